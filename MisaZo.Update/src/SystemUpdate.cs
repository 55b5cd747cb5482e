/*
 * Keeps a self-update system for a web application by listing the site's files with their times in
 * an XML file and comparing that list with one fetched from an update web service.
 * RefreshFileListInfo empties the list, then walks the application folder through
 * CreateClientFileInfoList, which appends one "file" element per file through AddNode.
 * CheckToUpdate sends a progress page to the browser and replaces files whose remote time is
 * later, keeping a backup of each. It then downloads remote files that have no local entry and
 * appends them to the list. Every path is resolved through HttpContext.Current, so these methods
 * must run inside a request.
 */
using System;
using System.IO;
using System.Xml;
using System.Web;
using System.Text;
using System.Configuration;
using MisaZo.Common;

using MisaZo.Web.Service;
namespace MisaZo.Update
{
	public class SystemUpdate
	{
		#region 文件成员列表
		/// <summary>
		/// Virtual path of the local list, resolved with Server.MapPath against the application
		/// root; used together with xmlRootName by AddNode and ClearNodes.
		/// </summary>
		string xmlFileName = "FileList.xml";
		string xmlRootName = "fileList";
		/// <summary>
		/// Filled from the UpdateServer app setting in CheckToUpdate and used only to prefix
		/// entries in downLoadList.
		/// </summary>
		string updateServer = string.Empty;
		/// <summary>
		/// Collects "server/path|" entries, one for each file found newer on the server; it is
		/// reset at the start of every CheckToUpdate call.
		/// </summary>
		StringBuilder downLoadList = new StringBuilder();
		#endregion
        
		public SystemUpdate()
		{
		}
 

		/// <summary>
		/// 当更新的版本发生变动时,必须执行此方法,重建客户端文件名及时间列表(清除所有节点,再重新添加)
		/// </summary>
		public void RefreshFileListInfo()
		{
			   
			// Clearing must come first because AddNode only appends; without it a second refresh
			// would list every file twice.
			ClearNodes(xmlFileName, xmlRootName);
			// The walk starts at the physical application root, so the list stores absolute
			// physical paths.
			DirectoryInfo folder = new DirectoryInfo(HttpContext.Current.Request.PhysicalApplicationPath);
			CreateClientFileInfoList(folder,xmlFileName,xmlRootName);

		}

		/// <summary>
		/// 将本地及服务器端文件列表进行比较,确定哪些文件需要进行更新
		/// </summary>
		public void CheckToUpdate(string localXmlFileName,string localXmlRootNodeName,string localTimeAttrName,string remoteXmlFileName,string remoteXmlRootNodeName,string remoteTimeAttrName, string remoteResourceFolderName)
		{

			// The page is read as gb2312 and flushed to the client before any work starts, so the
			// browser shows it while the script lines written later arrive one at a time.
			string clientProgressBar = Path.Combine(HttpContext.Current.Request.PhysicalApplicationPath, "ProgressBar.htm");
			StreamReader s = new StreamReader(clientProgressBar, System.Text.Encoding.GetEncoding("gb2312"));
			string content = s.ReadToEnd();
			s.Close();
			HttpContext.Current.Response.Write(content);
			HttpContext.Current.Response.Flush();
			
			string script = string.Empty;
			// Each local entry waits this many milliseconds before its progress script is sent;
			// after entry 100 the wait drops to 10.
			int sleepTime = 200;
			downLoadList = new StringBuilder();
			// ToString is called on the setting's value, so a missing UpdateServer key throws
			// NullReferenceException here.
			updateServer = ConfigurationManager.AppSettings["UpdateServer"].ToString();
			bool bFindFile = false;
			string localFile = string.Empty;
			string localFile1 = string.Empty;
			string localTime = string.Empty;
			DateTime localDateTime = Util.ConvertToDateTime("2000-01-01");
			int localListCount = 0;
			string remoteFile = string.Empty;
			string remoteTime = string.Empty;
			DateTime remoteDateTime = Util.ConvertToDateTime("2000-01-02");
			int remoteListCount =0;

			

			XmlDocument xmlDocLocal = new XmlDocument();
			xmlDocLocal.Load(HttpContext.Current.Server.MapPath(localXmlFileName));
			// If the root name is absent, SelectSingleNode returns null and reading ChildNodes
			// throws.
			XmlNodeList childNodeListLocal = xmlDocLocal.SelectSingleNode(localXmlRootNodeName).ChildNodes;//本地节点
			localListCount = childNodeListLocal.Count;

			XmlDocument xmlDocRemote = new XmlDocument();
			// With a null resolver, Load does not fetch external resources such as DTDs that the
			// service's XML may reference.
			xmlDocRemote.XmlResolver = null;
			// The remote list arrives from the web service as a byte array and is wrapped in a
			// MemoryStream so it can be loaded.
			Stream o=BytesToStream(Web.Service.Update.GetFileList());
			xmlDocRemote.Load(o);
			XmlNodeList childNodeListRemote = xmlDocRemote.SelectSingleNode(remoteXmlRootNodeName).ChildNodes ;//服务器节点
			remoteListCount = childNodeListRemote.Count;

			//为备份文件而的目而创建目录
			CreateFolder("~/bakFile");

			//检测哪些文件需要更新
			for(int i = 0;i<childNodeListLocal.Count;i++)
			{
				
				XmlNode xn = childNodeListLocal[i];
				XmlElement xe = (XmlElement)xn;
				localFile = xe.InnerText.Trim();
				// Turns a physical path into a root-relative URL path, the form used to match
				// remote entries; with root C:\site\ and entry C:\site\js\a.js the result is
				// "/js/a.js".
				string logicPath = "/" + localFile.Replace(HttpContext.Current.Server.MapPath("~/"),"").Replace("\\","/");
				localTime = xe.Attributes[localTimeAttrName].Value.ToString().Trim();
				localDateTime = Util.ConvertToDateTime(localTime);//客端文件最后修改时间
				System.Threading.Thread.Sleep(sleepTime);
				// For the first 101 entries the index itself is sent as the percent. Beyond that
				// the bar stays at 100 and shows a "nearly done" message.
				script = (i<=100)?"<script>SetPorgressBar('正在处理:"+ logicPath + "','"+ i + "'); </script>":((i == localListCount)?"<script>SetPorgressBar('正在进行文件较验:"+ logicPath + "','100'); </script>":"<script>SetPorgressBar('即将完成,请稍等:" + logicPath + "','100'); </script>");
				sleepTime=(i>100)?10:sleepTime;
				HttpContext.Current.Response.Write(script); 
				HttpContext.Current.Response.Flush();
				// Every remote entry is scanned for each local one, and paths match only by exact,
				// case-sensitive string equality.
				foreach (XmlNode xn1 in childNodeListRemote)
				{
					XmlElement xe1 = (XmlElement)xn1;					
					remoteFile = xe1.InnerText.Trim();  
					remoteTime = xe1.Attributes[remoteTimeAttrName].Value.ToString().Trim();
					remoteDateTime = Util.ConvertToDateTime(remoteTime);//服务器端文件最后修改时间
					if (remoteFile.Equals(logicPath))//找到同一文件
					{
						bFindFile = true;
						// Only a strictly later remote time causes a replacement; equal times are
						// left alone.
						if (remoteDateTime>localDateTime)//比较最后修改时间,如果找到的远程文件比较新,则添加到下载列表中
						{
							//1.先添加到文件列表中
							downLoadList.Append(updateServer  + "/" + remoteFile);
							downLoadList.Append("|");
							//2.然后解决物理文件:备份后执行文件替换
							if(File.Exists(localFile))
							{
								FileInfo fileSerInfo = new FileInfo(localFile);
								// The backup mirrors the relative path, so /js/a.js is copied to
								// ~/bakFile/js/a.js.
								string bakFilePath = HttpContext.Current.Server.MapPath("~/bakFile" + logicPath);
								// Creates the nested folders the backup needs, because only
								// ~/bakFile itself was created before the loop.
								Directory.CreateDirectory(Path.GetDirectoryName(bakFilePath));
								MoveFile(localFile, bakFilePath);
								File.Delete(localFile);
								DownLoadSingleFile(localFile,remoteFile);
								fileSerInfo.LastAccessTime = remoteDateTime; 
							}
							else//这行主要解决文件直接从客户端删除的情况.
							{
								// The entry is in the list but the file is missing from disk, so
								// it is downloaded straight to its recorded path and no backup is
								// made.
								DownLoadSingleFile(localFile,remoteFile);
								FileInfo fileSerInfo = new FileInfo(localFile);
								fileSerInfo.LastAccessTime = remoteDateTime;
							}
						}

					}  
				} 
			}

			//从服务器下载全部的文件,当然,应当经过时间比较后再下载 start

			//增加进度条显示 
			
			script = "<script>SetPorgressBar('即将完成,请稍等:'" + ",'100'); </script>";
			sleepTime = 20; 
			HttpContext.Current.Response.Write(script); 
			HttpContext.Current.Response.Flush();

			// Second pass: remote entries that match no local entry are treated as new files.
			foreach (XmlNode xn in childNodeListRemote)
			{
				XmlElement xe = (XmlElement)xn;
				remoteFile = xe.InnerText.Trim();  
				remoteTime = xe.Attributes[remoteTimeAttrName].Value.ToString().Trim();
				remoteDateTime = Util.ConvertToDateTime(remoteTime);//服务器端文件最后修改时间
				// Reset for each remote entry, then set if any local entry maps to the same URL
				// path.
				bFindFile = false;
				localFile1 = string.Empty;
				foreach (XmlNode xn1 in childNodeListLocal)
				{
					XmlElement xe1 = (XmlElement)xn1;
					localFile = xe1.InnerText.Trim();
					localFile1 = "/" + localFile.Replace(HttpContext.Current.Server.MapPath("~/"),"").Replace("\\","/"); 
					localTime = xe1.Attributes[localTimeAttrName].Value.ToString().Trim();
					localDateTime = Util.ConvertToDateTime(localTime);//客端文件最后修改时间
					if (remoteFile.Equals(localFile1))//找到同一文件
					{
						bFindFile = true;
					}
				}
				if(!bFindFile)//没有找到该文件需要创建新文件并收到下载列表中.
				{
					//1.先创建物理文件
					string fileName = remoteFile.Substring(remoteFile.LastIndexOf('/')+1);
					// Splits the remote path into a folder and a file name and collapses doubled
					// slashes. For "/img/x.png" under application path "/site", the folder becomes
					// "/site/img" and the name "x.png".
					string vitrualPath = remoteFile.Substring(0,remoteFile.LastIndexOf('/')).Replace("//","/");
					vitrualPath = HttpContext.Current.Request.ApplicationPath + vitrualPath;
					string aimPhysicalPath = string.Empty;
					aimPhysicalPath = HttpContext.Current.Server.MapPath(vitrualPath+"/"+fileName);
					// Entries whose mapped physical path falls outside the application root are
					// skipped without being downloaded.
					if(!IsInsideFolder(aimPhysicalPath, HttpContext.Current.Request.PhysicalApplicationPath))
					{
						continue;
					}
					CreateFolder(vitrualPath.Replace("//","/"));
					DownLoadSingleFile(aimPhysicalPath,remoteFile);
					FileInfo fileServerInfo = new FileInfo(aimPhysicalPath);
					//2.执行的下载文件和记录新文件信息
					fileServerInfo.LastAccessTime = remoteDateTime;
					// Appending the new file to the local list lets later checks match it as a
					// known file.
					AddNode(aimPhysicalPath,fileServerInfo.LastAccessTime,xmlFileName,xmlRootName);
				}
			}
			//从服务器下载全部的文件,当然,应当经过时间比较后再下载 end


			HttpContext.Current.Response.Write("<script>SetCompleted('更新完成.'); </script>"); 
			HttpContext.Current.Response.Flush();
		}
		

		/// <summary>
		/// GetFullPath resolves ".." segments on both sides. The trailing separator stops
		/// "C:\site2\x" from counting as inside "C:\site", and case is ignored when comparing.
		/// </summary>
		private static bool IsInsideFolder(string physicalPath, string baseFolder)
		{
			string fullPath = Path.GetFullPath(physicalPath);
			string root = Path.GetFullPath(baseFolder);
			if(!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 下载单个文件,而无需用户确认时的下载方法
		/// </summary>
		/// <param name="localFilePhysicalName">要保存的本地文件名(带物理全路径)</param>
		/// <param name="remoteFileVirtualPath">远程文件名(用虚拟路径表示)</param>
		public void DownLoadSingleFile(string localFilePhysicalName,string remoteFileVirtualPath)
		{
			// FileMode.Create truncates any existing file, and the whole byte array from the
			// service is written in one call.
			FileStream f=new FileStream(localFilePhysicalName,FileMode.Create);
			BinaryWriter w=new BinaryWriter(f);
			w.Write(Web.Service.Update.DownLoadFile(remoteFileVirtualPath));
			w.Close();
		}

		/// <summary>
		/// 最先创建本地文件名及其最后修改时间列表.
		/// </summary>
		/// <param name="di">遍历是的文件夹</param>
		/// <param name="xmlFileName">要保存的xml文件名(虚拟路径及文件名)</param>
		/// <param name="rootNodeName">根节点名</param>
		public static void CreateClientFileInfoList(DirectoryInfo di,string xmlFileName,string rootNodeName)
		{

			//1.得到第一层文件
			if(!File.Exists(HttpContext.Current.Server.MapPath(xmlFileName)))
			{
				// The new document's root is always "fileList", whatever rootNodeName was passed.
				CreateXmlFile(xmlFileName,"<?xml version=\"1.0\" encoding=\"gb2312\"?><fileList></fileList>");
			}

			// Files in this folder are listed first, then the method recurses into each subfolder,
			// so the walk covers the whole tree in depth-first order.
			FileInfo[] fileInfos = di.GetFiles();
			for(int i = 0;i < fileInfos.Length;i++)
			{
				FileInfo fileInfo = fileInfos[i];
				// Each AddNode call loads and saves the XML file, so the list is rewritten once
				// for every file.
				AddNode(fileInfo.FullName,fileInfo.LastWriteTime,xmlFileName,rootNodeName);
			}

			//2.得到第二层文件
			DirectoryInfo[] sonFolders = di.GetDirectories();
			for(int i=0;i<sonFolders.Length;i++)
			{
				DirectoryInfo sonFolder = sonFolders[i];
				CreateClientFileInfoList(sonFolder,xmlFileName,rootNodeName);
			}
		}

		
		/// <summary>
		/// 临时方法：向现存xml中添加节点（增加文件更新）
		/// </summary>
		public static void AddNode(string fileFuleName,System.DateTime lModifyTime,string xmlFileName,string rootNodeName)
		{
			if(!File.Exists(HttpContext.Current.Server.MapPath(xmlFileName)))
			{
				CreateXmlFile(xmlFileName,"<?xml version=\"1.0\" encoding=\"gb2312\"?><fileList></fileList>");
			}
			// Takes the text after the last backslash, so thumbs.db is skipped in any folder and
			// in any letter case.
			string logicPathFileName=fileFuleName.Substring(fileFuleName.LastIndexOf('\\')+1);
			if(logicPathFileName.ToLower().Trim().Equals("thumbs.db"))
				return;
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.Load(HttpContext.Current.Server.MapPath(xmlFileName));
			XmlNode root=xmlDoc.SelectSingleNode(rootNodeName);
			XmlElement node=xmlDoc.CreateElement("file");
			node.InnerText=fileFuleName;
			// DateTime.ToString uses the current culture's format; CheckToUpdate reads the value
			// back through Util.ConvertToDateTime.
			node.SetAttribute("time",lModifyTime.ToString());
			root.AppendChild(node);
			xmlDoc.Save(HttpContext.Current.Server.MapPath(xmlFileName));
		}

		public static void ClearNodes(string xmlFileName,string rootNodeName)
		{
			if(File.Exists(HttpContext.Current.Server.MapPath(xmlFileName)))
			{
				XmlDocument xmlDoc=new XmlDocument();
				xmlDoc.Load(HttpContext.Current.Server.MapPath(xmlFileName));
				XmlNode root=xmlDoc.SelectSingleNode(rootNodeName);
				// RemoveAll drops both the child elements and the attributes, leaving an empty
				// root element.
				root.RemoveAll();
				xmlDoc.Save(HttpContext.Current.Server.MapPath(xmlFileName));
			}
		}

		/// <summary>
		///  创建xml文件
		/// </summary>
		/// <param name="xmlFileName">xml文件路径及文件名</param>
		public static bool CreateXmlFile(string xmlFileName,string xmlFileContent)
		{
			//检查指定的文件是否存在?

			if(!File.Exists(HttpContext.Current.Server.MapPath(xmlFileName)))
			{
				//创建该xml文件
				try
				{
					XmlDocument xmlDoc=new XmlDocument();
					// Malformed content makes the method return false. An existing file returns
					// true without its contents being checked.
					xmlDoc.LoadXml(xmlFileContent);
					xmlDoc.Save(HttpContext.Current.Server.MapPath(xmlFileName));
				}
				catch(XmlException)
				{
					return false;
				}
			}
			return true;
		}

     
		/// <summary>
		/// 文件的复制粘帖操作-由物理全路径名得到所在目录.
		/// </summary>
		/// <param name="srcPhysicalPath">文件的全路径</param>
		/// <param name="aimPhysicalPath">备份目录</param>
		public static void MoveFile(string srcPhysicalPath,string aimPhysicalPath)
		{
			if(!File.Exists(srcPhysicalPath))
			{
				throw new Exception("待备份的Access文件不存在,操作无法完成.请检查文件路径[" + srcPhysicalPath + "]是否正确！");
			}
			try
			{
				// The source is copied, not moved, and the copy overwrites any existing target;
				// the caller deletes the original afterwards.
				File.Copy(srcPhysicalPath,aimPhysicalPath,true);
			}
			catch(IOException io)
			{
				throw new Exception(io.ToString());
			}
		}

		/// <summary>
		/// 创建目录
		/// </summary>
		/// <param name="virtualPathAndName">目录的虚拟路径及目录名</param>
		public static void CreateFolder(string virtualPathAndName)
		{
			// File.Exists returns false for a directory, so CreateDirectory runs on every call; it
			// returns normally when the folder already exists.
			if(!File.Exists(HttpContext.Current.Server.MapPath(virtualPathAndName)))
			{
				try
				{
					Directory.CreateDirectory(HttpContext.Current.Server.MapPath(virtualPathAndName));
				}
				catch(IOException io)
				{
					throw new IOException("目录创建失败：" + io.Message.ToString());
				}
			}
		}

		/// <summary>
		/// 流转换成Byte[]
		/// </summary>
        public byte[] StreamToBytes(Stream stream)
        {
            // Reads Length bytes in one Read call and then seeks back, so the stream must support
            // Length and Seek.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }
        /// <summary>
        /// Byte[]转换成流
        /// </summary>
        public Stream BytesToStream(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }
        /// <summary>
        /// 流转换成文件
        /// </summary>
        public void StreamToFile(Stream stream, string fileName)
        {
            // 把 Stream 转换成 byte[]
            byte[] bytes = new byte[stream.Length];
            // Same read as StreamToBytes; the bytes are then written through FileMode.Create,
            // which overwrites any existing file.
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);

            // 把 byte[] 写入文件
            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }

	}
}
