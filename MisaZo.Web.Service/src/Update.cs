/*
 * Calls the update web service over HTTP GET. The method name and query are appended to the
 * UpdateServiceUrl app setting, the XML reply is loaded, and its root element's text is decoded
 * from base64 into bytes. Both public calls go through Invoke.
 */
using System;
using System.Configuration;
using System.Net;
using System.Web;
using System.Xml;

namespace MisaZo.Web.Service
{
    /// <summary>
    /// 系统升级 Web 服务客户端（服务地址为 appSettings UpdateServiceUrl，按 Web 服务的 HTTP GET 方式调用，返回 base64Binary）
    /// </summary>
    public class Update
    {
        /// <summary>
        /// 取得服务器端的文件列表（FileList.xml 内容）
        /// </summary>
        public static byte[] GetFileList()
        {
            return Invoke("GetFileList");
        }

        /// <summary>
        /// 下载服务器端的单个文件
        /// </summary>
        /// <param name="remoteFileVirtualPath">远程文件名(用虚拟路径表示)</param>
        public static byte[] DownLoadFile(string remoteFileVirtualPath)
        {
            // The path is URL-encoded, so slashes and spaces arrive as one query value.
            return Invoke("DownLoadFile?remoteFileVirtualPath=" + HttpUtility.UrlEncode(remoteFileVirtualPath));
        }

        private static byte[] Invoke(string methodAndQuery)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external resources that the reply
            // references.
            doc.XmlResolver = null;
            using (WebClient client = new WebClient())
            {
                doc.LoadXml(client.DownloadString(ConfigurationManager.AppSettings["UpdateServiceUrl"] + "/" + methodAndQuery));
            }
            return Convert.FromBase64String(doc.DocumentElement.InnerText);
        }
    }
}
