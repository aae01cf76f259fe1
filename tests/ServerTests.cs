/*
 * Runs Core and HrpHttp against the stub server. One ServerFixture starts it at the configured ip
 * for every test in the "server" collection and closes it afterwards. SAA1 rows last for the whole
 * run, so each test uses its own SAA01 and SAA09 values.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using Xunit;
using zentavel.qj.anzhuang.stubs;

namespace zentavel.qj.anzhuang.tests
{
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// An HttpListener prefix must end in a slash and the ip setting has none, so one is
        /// appended here.
        /// </summary>
        readonly HttpListener listener = HrpServer.Start(ConfigurationManager.AppSettings["ip"] + "/");

        public void Dispose() { listener.Close(); }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    [Collection("server")]
    public class ServerTests
    {
        static readonly string url = ConfigurationManager.AppSettings["ip"] + "/api/Orm/GetSAA1BySAA09";

        [Fact]
        public void GetGAX1ALLGivesTheRowsOfTheDataFile()
        {
            var rows = Core.GetGAX1ALL();
            // Expects the GAX1.json beside the test binaries to hold three rows.
            Assert.Equal(3, rows.Count);
            Assert.Equal("示例药房", rows[2].GAX02);
        }

        [Fact]
        public void InsertedSAA1RowIsFoundBySAA09AndItsSAA01OnlyOnce()
        {
            Assert.Equal("1", Core.InsertSAA1ForZhuChe("T1", "医院", "u", "139001", "1", "a", "b"));
            Assert.Contains("\"SAA01\":\"T1\",\"SAA06\":\"医院\"", Core.GetSAA1BySAA09("139001"));
            // Inserting the same SAA01 again gives "0" and stores nothing, so the new SAA09 finds
            // an empty JSON array.
            Assert.Equal("0", Core.InsertSAA1ForZhuChe("T1", "x", "x", "139002", "x", "x", "x"));
            Assert.Equal("[]", Core.GetSAA1BySAA09("139002"));
        }

        [Fact]
        public void SendSmsAnswersOne()
        {
            Assert.Equal("1", Core.SendSms("139003", "123456"));
        }

        [Fact]
        public void HttpPostOfAFormBodyGetsTheAnswer()
        {
            Core.InsertSAA1ForZhuChe("T4", "s", "u", "139004", "1", "a", "b");
            // The stub decodes every argument, so the value is encoded before it is sent.
            var body = "saa09=" + "139004".Encode();
            Assert.Contains("\"SAA01\":\"T4\"", HrpHttp.HttpPost(url, Encoding.UTF8.GetBytes(body)));
            // The test expects readable JSON from the byte overload but the still-encoded answer
            // from the string overload, so only this answer is decoded.
            Assert.Contains("\"SAA01\":\"T4\"", HrpHttp.HttpPost(url, body).Decode());
        }
    }
}
