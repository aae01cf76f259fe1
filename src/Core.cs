/*
 * Wraps calls to a remote HTTP API. Each method builds a GET URL on a base address taken from the
 * ip app setting, with a built-in fallback. It encrypts every query value with Encode, fetches
 * through HrpHttp.HttpGet and decrypts the whole response body with Decode. A null from HttpGet,
 * which signals a failed request, is passed back as null. GetGAX1ALL sends no parameters and also
 * turns the decrypted text into GAX1 records through FromJson.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace zentavel.qj.anzhuang
{
    public static class Core
    {
        /// <summary>
        /// Never assigned here, so FromJson passes null settings and Json.NET uses its defaults.
        /// </summary>
        private static JsonSerializerSettings _jsonSettings;
        /// <summary>
        /// IP地址
        /// </summary>
        private static string ip = ConfigurationManager.AppSettings["ip"] ?? "http://203.0.113.10:8089";
        public static string SendSms(string phone, string no)
        {

            var result = HrpHttp.HttpGet(string.Format(ip + "/api/Orm/SendSms?phone={0}&no={1}", phone.Encode(), no.Encode()));
            if (result == null)
            {
                return null;
            }
            using (var reader = new StreamReader(result))
            {
                // Decode returns an empty string on any decryption failure, so callers cannot tell
                // that apart from an empty reply.
                return reader.ReadToEnd().Decode();
            }
        }

        public static string InsertSAA1ForZhuChe(string saa01,string saa06, string saa08, string saa09, string saa27, string saa24,  string saa25)
        {
            var result = HrpHttp.HttpGet(string.Format(ip + "/api/Orm/InsertSAA1ForZhuChe?saa01={0}&saa06={1}&saa08={2}&saa09={3}&saa27={4}&saa24={5}&saa25={6}", saa01.Encode(), saa06.Encode(), saa08.Encode(), saa09.Encode(), saa27.Encode(), saa24.Encode(), saa25.Encode()));
            if (result == null)
            {
                return null;
            }
            using (var reader = new StreamReader(result))
            {
                return reader.ReadToEnd().Decode();
            }
        }

        public static string GetSAA1BySAA09(string saa09)
        {

            var result = HrpHttp.HttpGet(string.Format(ip + "/api/Orm/GetSAA1BySAA09?saa09={0}", saa09.Encode()));
            if (result == null)
            {
                return null;
            }
            using (var reader = new StreamReader(result))
            {
                return reader.ReadToEnd().Decode();
            }
        }


        public static List<GAX1> GetGAX1ALL()
        {
            var result = HrpHttp.HttpGet(ip + "/api/GYS/GetGAX1ALL");


            if (result == null)
            {
                return null;
            }
            using (var reader = new StreamReader(result))
            {
                return FromJson<List<GAX1>>(reader.ReadToEnd().Decode());
            }
        }




        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _jsonSettings);
        }
    }


    /// <summary>
    /// Plain data holder whose property names match the JSON fields returned by GetGAX1ALL.
    /// </summary>
    public class GAX1
    {
        public string GAX01 { get; set; }
        public string GAX02 { get; set; }
        public string GAX03 { get; set; }
        public string GAX04 { get; set; }
    }
}
