/*
 * Thin HTTP helpers over WebRequest: a GET that hands back the raw response stream, and two
 * form-encoded POSTs that read the reply as UTF-8 text. All three catch every exception and return
 * null, so a null result is the only failure signal callers get. The string POST encodes its body
 * as GB2312 and returns the reply unchanged. The byte-array POST sends the buffer as given and
 * decrypts the reply with CEncoder.Decode.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace zentavel.qj.anzhuang
{
    /// <summary>
    /// http请求
    /// </summary>
    public static class HrpHttp
    {

        public static Stream HttpGet(string Url)
        {
            try
            {
                WebRequest myWebRequest = WebRequest.Create(Url);
                //发送并接受http请求响应
                WebResponse myWebResponse = myWebRequest.GetResponse();

                // The caller owns the returned stream and must dispose it, which Core does by
                // wrapping it in a StreamReader using block.
                return myWebResponse.GetResponseStream();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 使http请求以POST请求
        /// </summary>
        /// <param name="URL">URL：请求路劲-HTTP://</param>
        /// <param name="strPostdata">strPostdata：POST的内容（xml格式的字符串）</param>
        public static string HttpPost(string URL, string strPostdata)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                req.Method = "post";
                req.Accept = "text/html, application/xhtml+xml, */*";
                req.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must be the byte count after GB2312 encoding, not the character
                // count, because multibyte characters take more bytes.
                byte[] postData = Encoding.GetEncoding("GB2312").GetBytes(strPostdata);
                req.ContentLength = postData.Length;
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                WebResponse myResponse = req.GetResponse();
                using (StreamReader reader = new StreamReader(myResponse.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        public static string HttpPost(string URL, byte[] buffer)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                req.Method = "POST";
                req.Accept = "text/html, application/xhtml+xml, */*";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = buffer.Length;
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(buffer, 0, buffer.Length);
                reqStream.Close();
                WebResponse myResponse = req.GetResponse();
                using (StreamReader reader = new StreamReader(myResponse.GetResponseStream(), Encoding.UTF8))
                {
                    // A reply that fails to decrypt comes back as an empty string, not null.
                    return CEncoder.Decode(reader.ReadToEnd());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
