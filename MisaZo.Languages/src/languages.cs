/*
 * Reads and writes XML label files in web-app folders resolved with Server.MapPath, so each call
 * needs a current HttpContext. Every path goes through MapFile, which rejects names that resolve
 * outside their folder. The readers join child text from a MisaZo root with # after each value, or
 * turn labels into a one-row DataTable. CreateXMLFile overwrites a file and reads it back through
 * GetBool to check it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.IO;
namespace MisaZo.Languages
{
    public class languages
    {     
        private static string MapFile(string folder, string name)
        {
            // Both paths are made absolute and the base ends in exactly one separator, so a
            // sibling folder like XMLx/ fails the prefix test, and a name such as ../a.xml throws
            // ArgumentException.
            string baseDir = Path.GetFullPath(HttpContext.Current.Server.MapPath(folder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(HttpContext.Current.Server.MapPath(folder + name));
            if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name.", "name");
            return full;
        }
           
        public static string GetItemValue(string fileName,string itemName)
        {
            string n = string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(MapFile("XML/", fileName + ".xml"));
            // SelectSingleNode on the document matches only a root element named MisaZo; any other
            // root leaves node null and the next line throws.
            XmlNode node = doc.SelectSingleNode("MisaZo");
            XmlNodeList nodeList = node.ChildNodes;
            foreach (XmlNode xn in nodeList)
            {
                if (!(xn is XmlElement))
                    continue;
                XmlElement xe = (XmlElement)xn;
                // Only the element name is lowercased, so itemName must already be lowercase to
                // match. Children of MisaZo that are not elements are skipped.
                if (string.Compare(xe.Name.Trim().ToLower(), itemName) == 0)
                {
                    string value = xe.InnerText;
                    // The loop breaks here, so the result is "value#" for the first match, or an
                    // empty string when nothing matches.
                    n = n + value + "#";
                    break;
                }
            }
            return n;
        
        }



        public static string GetItemValue(string roler)
        {
            string n = "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(MapFile("../", roler + ".xml"));
            XmlNode node = doc.SelectSingleNode("MisaZo");
            XmlNodeList nodeList = node.ChildNodes;
            int count = nodeList.Count;
            
            // Children with text x and y give "x#y#"; values are not escaped, so a # inside a
            // value looks like a separator.
            for (int i = 0; i < count; i++)
            {
              
                n = n + nodeList.Item(i).InnerText.ToString() + "#";
            }
            return n;
        }




        public static string GetBool(string roler)
        {
            string n = "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Reads the same way as the one-argument GetItemValue, but from ../Language/, where
            // CreateXMLFile writes.
            doc.Load(MapFile("../Language/", roler + ".xml"));
            XmlNode node = doc.SelectSingleNode("MisaZo");
            XmlNodeList nodeList = node.ChildNodes;
            int count = nodeList.Count;

            for (int i = 0; i < count; i++)
            {

                n = n + nodeList.Item(i).InnerText.ToString() + "#";
            }
            return n;
           
           
        }

        public static bool CreateXMLFile(string LanguageName,string FileText)
        {
            string path = MapFile("../Language/", LanguageName + ".xml");
            // old stays null for a new file, so a failed check leaves the unparsable file in
            // place.
            byte[] old = File.Exists(path) ? File.ReadAllBytes(path) : null;
            // FileMode.Create truncates an existing file; errors here or in MapFile are outside
            // the try and propagate instead of returning false.
            FileStream aFile = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(aFile);
            sw.Write(FileText);
            sw.Close();   
            aFile.Close();
            try
            {
                // Loading the saved file back through GetBool is the parse check; the previous
                // content is written back when this returns false.
                string aa = GetBool(LanguageName);
                return true;
            }
            catch
            {
                if (old != null)
                    File.WriteAllBytes(path, old);
                return false;
            }
                     
        }

        public static string  ReadXMLFile(string FileName)
        {
            // Unlike the other methods, FileName must include its extension.
            FileStream aFile = new FileStream(MapFile("../Language/", FileName), FileMode.Open, FileAccess.Read);
            StreamReader sw = new StreamReader(aFile);
            string s = sw.ReadToEnd();
            sw.Close();
            aFile.Close();
            return s;        
        }
        /// <summary>
        /// 根据语言返回列名datatable
        /// </summary>
        /// <param name="Languaes">语言</param>
        /// <returns>datatable</returns>
        public static System.Data.DataTable ReaderXMLLanguages(string Languaes)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(MapFile("XML/", Languaes + ".xml"));
            XmlNode node = doc.SelectSingleNode("root");
            XmlNodeList nodeList = node.ChildNodes;

            DataTable dt = new DataTable();

            foreach (XmlNode xn in nodeList)
            {
                // Only comments are skipped; any other non-element child makes the cast throw, and
                // an element without a name attribute throws NullReferenceException.
                if (xn is XmlComment)
                    continue;
                XmlElement xe = (XmlElement)xn;
                // Each label adds a column and sets its value in the single row of the table.
                // A repeated name throws DuplicateNameException.
                dt.Columns.Add(xe.Attributes["name"].Value.Trim(), typeof(string));
                // The row is added once, for the first label, so <root><label
                // name="Id">Code</label></root> yields column Id holding Code; an empty root gives
                // no columns and no rows.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dt.NewRow());
                DataRow dr = dt.Rows[0];
               
                dr[xe.Attributes["name"].Value.Trim()] = xe.InnerText.Trim();

            }
            return dt;
        }
    }
}
