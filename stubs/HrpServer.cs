// Stands in for the hospital server's web API that Core calls: an SMS outbox on the console,
// a SAA1 table in memory and a GAX1 table loaded from GAX1.json. Every value comes and goes through CEncoder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace zentavel.qj.anzhuang.stubs
{
    public static class HrpServer
    {
        static readonly string[] saa1Columns = { "SAA01", "SAA06", "SAA08", "SAA09", "SAA27", "SAA24", "SAA25" };
        static readonly List<Dictionary<string, string>> saa1 = new List<Dictionary<string, string>>();

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8089/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string url)
        {
            var gax1 = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GAX1.json"));
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { Answer(listener.GetContext(), gax1); }
                    catch (HttpListenerException) { }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string gax1)
        {
            var query = new NameValueCollection(context.Request.QueryString);
            if (context.Request.HasEntityBody)
            {
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                foreach (var pair in body.Split('&').Select(p => p.Split('=')))
                {
                    query[pair[0]] = Uri.UnescapeDataString(pair.Length > 1 ? pair[1] : "");
                }
            }
            Func<string, string> arg = name => (query[name] ?? "").Decode();
            string answer;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/api/Orm/SendSms":
                    Console.WriteLine("SMS to {0}: {1}", arg("phone"), arg("no"));
                    answer = "1";
                    break;
                case "/api/Orm/InsertSAA1ForZhuChe":
                    var row = saa1Columns.ToDictionary(c => c, c => arg(c.ToLower()));
                    var isNew = !saa1.Any(r => r["SAA01"] == row["SAA01"]);
                    if (isNew)
                    {
                        saa1.Add(row);
                    }
                    answer = isNew ? "1" : "0";
                    break;
                case "/api/Orm/GetSAA1BySAA09":
                    answer = JsonConvert.SerializeObject(saa1.Where(r => r["SAA09"] == arg("saa09")));
                    break;
                case "/api/GYS/GetGAX1ALL":
                    answer = gax1;
                    break;
                default:
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
            }
            var bytes = Encoding.UTF8.GetBytes(answer.Encode());
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
