/*
 * Shared Alipay helpers. Create_linkstring turns "name=value" entries into the canonical string
 * that gets signed, and Build_mysign hashes that string with the key appended. log_result writes
 * text to a file. Callers run Create_linkstring first and pass its result to Build_mysign, as
 * AliPay, AlipayService and AlipayNotify do.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MisaZo.Pay.Alipay
{
    /// <summary>
    /// 支付宝接口公用函数
    /// </summary>
    public static class AlipayFunction
    {
        /// <summary>
        /// 把"参数名=参数值"数组按参数名排序，去掉空值、sign 与 sign_type 后用"&amp;"连接
        /// </summary>
        public static string Create_linkstring(ArrayList sArray)
        {
            ArrayList list = new ArrayList();
            foreach (object item in sArray)
            {
                string pair = item.ToString();
                // The entry is split at the first '=', so "a=b=c" gives name "a" and value "b=c".
                // An entry with no '=' gets an empty value and is dropped.
                int i = pair.IndexOf('=');
                string name = i < 0 ? pair : pair.Substring(0, i);
                string value = i < 0 ? "" : pair.Substring(i + 1);
                if (value == "" || name == "sign" || name == "sign_type")
                {
                    continue;
                }
                list.Add(pair);
            }
            // The ordinal sort compares whole "name=value" strings by code unit. Because '='
            // (0x3D) sorts before '_' (0x5F), "logistics_fee=…" comes before "logistics_fee_1=…".
            list.Sort(StringComparer.Ordinal);
            return string.Join("&", (string[])list.ToArray(typeof(string)));
        }

        /// <summary>
        /// 签名：待签名串后接安全校验码，按字符编码取 MD5（小写十六进制）
        /// </summary>
        internal static string Build_mysign(string linkString, string key, string input_charset)
        {
            // The key is appended with no separator. input_charset must be a name that
            // Encoding.GetEncoding accepts, or the call throws.
            byte[] data = Encoding.GetEncoding(input_charset).GetBytes(linkString + key);
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(data);
            }
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in hash)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16-byte hash becomes 32
                // characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把日志内容写入文件
        /// </summary>
        public static void log_result(string sPath, string sWord)
        {
            // The parent folder is created first. The false argument makes each call overwrite the
            // file instead of appending to it.
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            using (StreamWriter fs = new StreamWriter(sPath, false, Encoding.UTF8))
            {
                fs.Write(sWord);
            }
        }
    }
}
