// Stand-in for the maker's update server behind MisaZo.Web.Service.Update (appSettings UpdateServiceUrl =
// http://127.0.0.1:<port>/Update.asmx, UpdateServer = http://127.0.0.1:<port>). It answers the two web-service
// methods in their HTTP GET form, each result a <base64Binary> document:
//  - GetFileList: a <fileList> of every file under the offered folder, <file time="yyyy-MM-dd HH:mm:ss">/path</file>,
//    the time being the file's last write time;
//  - DownLoadFile?remoteFileVirtualPath=/path: the bytes of that file.
// Usage: mono UpdateServer.exe [port=8093] [folder=files]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

class Program
{
    static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8093";
        string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "files");
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Update server stand-in on http://127.0.0.1:" + port + "/Update.asmx offering " + folder);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            byte[] result = null;
            string path = ctx.Request.Url.AbsolutePath;
            if (path.EndsWith("/GetFileList"))
            {
                StringBuilder list = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><fileList>");
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    string logicPath = file.Substring(folder.Length).Replace('\\', '/');
                    list.Append("<file time=\"" + File.GetLastWriteTime(file).ToString("yyyy-MM-dd HH:mm:ss") + "\">" + System.Security.SecurityElement.Escape(logicPath) + "</file>");
                }
                list.Append("</fileList>");
                result = Encoding.UTF8.GetBytes(list.ToString());
            }
            else if (path.EndsWith("/DownLoadFile"))
            {
                string file = Path.GetFullPath(folder + "/" + ctx.Request.QueryString["remoteFileVirtualPath"]);
                if (file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    result = File.ReadAllBytes(file);
                }
            }
            if (result == null)
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                continue;
            }
            byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<base64Binary xmlns=\"http://tempuri.org/\">" + Convert.ToBase64String(result) + "</base64Binary>");
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }
    }
}
