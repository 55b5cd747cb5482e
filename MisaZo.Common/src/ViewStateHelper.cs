/*
 * Compresses and restores byte arrays with GZip, using one MemoryStream in each direction, so the
 * output of Compress is what Decompress expects.
 */
using System.IO;
using System.IO.Compression;

namespace MisaZo.Common
{
    /// <summary>
    /// 视图状态压缩(GZip)
    /// </summary>
    public static class ViewStateHelper
    {
        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // Passing true for leaveOpen keeps output usable after the GZip stream is
                // disposed. Disposing it first writes the final block and footer, so ToArray must
                // run after this inner using ends.
                using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress, true))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] data)
        {
            using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                // CopyTo reads to the end of the GZip data, so output holds all of it. Input that
                // is not GZip throws here.
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
