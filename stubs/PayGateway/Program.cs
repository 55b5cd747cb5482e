// Stand-in for the outside payment gateways (Alipay, Tenpay) that MisaZo.Pay / MisaZo.Plugin.Pay address through
// appSettings AlipayGatewayUrl and TenpayGatewayUrl. It never takes a payment:
//  - a pay request (any path) is appended as one line (time, path and query) to requests.log and answered with a
//    page saying the order is unpaid;
//  - a notify check (query service=notify_verify&notify_id=...) answers "true" only for a notify_id listed in
//    verified.txt (one per line, written by a test that makes its own signed notify), otherwise "false".
// Usage: mono PayGateway.exe [port=8092] [folder=.]
using System;
using System.IO;
using System.Net;
using System.Text;

class Program
{
    static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8092";
        string folder = args.Length > 1 ? args[1] : ".";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Payment gateway stand-in on http://127.0.0.1:" + port + "/ (everything stays unpaid)");
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            var query = ctx.Request.QueryString;
            string answer;
            string contentType = "text/plain";
            if (query["service"] == "notify_verify")
            {
                string file = Path.Combine(folder, "verified.txt");
                string id = query["notify_id"];
                answer = "false";
                if (!string.IsNullOrEmpty(id) && File.Exists(file) && Array.IndexOf(File.ReadAllLines(file), id) >= 0)
                {
                    answer = "true";
                }
            }
            else
            {
                File.AppendAllText(Path.Combine(folder, "requests.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + ctx.Request.Url.PathAndQuery + Environment.NewLine, new UTF8Encoding(false));
                answer = "<html><head><meta charset=\"utf-8\"><title>unpaid</title></head><body>支付网关模拟：订单 " + WebUtility.HtmlEncode(query["out_trade_no"] ?? query["sp_billno"] ?? "") + " 未支付 (unpaid)</body></html>";
                contentType = "text/html; charset=utf-8";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.ContentType = contentType;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
