/*
 * Checks the encoding round trip, and checks that the HTTP helpers return null rather than
 * throwing when the connection fails, so neither test needs the stub server.
 */
using System.Text;
using Xunit;

namespace zentavel.qj.anzhuang.tests
{
    public class LibraryTests
    {
        [Fact]
        public void EncodeThenDecodeGivesTheTextBack()
        {
            Assert.Equal("挂号 SAA1 row 01", "挂号 SAA1 row 01".Encode().Decode());
            // Text the decoder cannot read gives an empty string, not an exception.
            Assert.Equal(string.Empty, "not hex".Decode());
        }

        [Fact]
        public void RequestsToAPortWhereNothingListensGiveNull()
        {
            const string url = "http://127.0.0.1:1/api/Orm/SendSms";
            Assert.Null(HrpHttp.HttpGet(url));
            Assert.Null(HrpHttp.HttpPost(url, "phone=1"));
            Assert.Null(HrpHttp.HttpPost(url, Encoding.UTF8.GetBytes("phone=1")));
        }
    }
}
