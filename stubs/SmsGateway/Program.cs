// Stand-in for the outside SMS gateway that MisaZo.Plugin.SMS posts to (appSettings SmsGatewayUrl).
// Listens on http://127.0.0.1:<port>/ , takes the form fields account, password, mobile, content,
// appends one tab-separated line (time, account, mobile, content) to the record file and answers "0" (sent).
// Usage: mono SmsGateway.exe [port=8091] [file=sms.log]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

class Program
{
    static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8091";
        string file = args.Length > 1 ? args[1] : "sms.log";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("SMS gateway stand-in on http://127.0.0.1:" + port + "/ recording to " + file);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + form["account"] + "\t" + form["mobile"] + "\t" + (form["content"] ?? "").Replace("\r", " ").Replace("\n", " ");
            File.AppendAllText(file, line + Environment.NewLine, new UTF8Encoding(false));
            byte[] answer = Encoding.UTF8.GetBytes("0");
            ctx.Response.ContentType = "text/plain";
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }
    }
}
