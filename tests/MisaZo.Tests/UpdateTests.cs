/*
 * Checks the admin system-update page end to end by planting files in the update folder under
 * Site.Stubs, triggering the update first as a guest and then as the admin, and reading the served
 * files back over HTTP. A file with a fresh marker and a current write time should replace the
 * site's copy, with the old copy moved under bakFile. A file with an old write time should not be
 * applied. The finally block empties the folder again so later runs start from an empty update
 * set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace MisaZo.Tests
{
    /// <summary>System update against the update server stand-in that scripts/start runs, offering $RUN/stubs/update.</summary>
    public class UpdateTests
    {

        /// <summary>
        /// Raw bytes are fetched without the Browser session, so no cookies are sent and a served
        /// file can be checked as it is.
        /// </summary>
        static byte[] Download(string path) { using (var c = new WebClient()) return c.DownloadData(Browser.Root + path); }

        /// <summary>
        /// ASCII decoding is enough because the markers are ASCII comments; non-ASCII bytes only
        /// become '?' and cannot form a match.
        /// </summary>
        static bool Has(byte[] bytes, string marker) { return Encoding.ASCII.GetString(bytes).Contains(marker); }

        [Fact]
        public void Update_ReplacesTheNewerFile_BacksUpTheOld_AndLeavesTheOlder()
        {
            string folder = Path.Combine(Site.Stubs, "update");
            // Fresh GUIDs make each marker unique, so a file left over from another run cannot
            // satisfy the asserts.
            string newer = "<!-- newer " + Guid.NewGuid().ToString("N") + " -->", older = "<!-- older " + Guid.NewGuid().ToString("N") + " -->";
            Directory.CreateDirectory(Path.Combine(folder, "Admin"));
            var admin = Site.Admin();
            byte[] progressBar = Download("ProgressBar.htm");
            admin.Get("Admin/Main.aspx");
            File.WriteAllBytes(Path.Combine(folder, "ProgressBar.htm"), Concat(progressBar, newer));
            File.WriteAllText(Path.Combine(folder, "Admin", "Main.aspx"), admin.Html + older);
            // The old write time marks this copy as older than the site's own, and the final
            // assert shows its marker never reaches the served page.
            File.SetLastWriteTime(Path.Combine(folder, "Admin", "Main.aspx"), new DateTime(2001, 1, 1));

            try
            {
                // The guest post comes first so that the assert after it shows an update needs the
                // admin session.
                Site.Visitor().PostBack("Admin/MisaZo_SystemUpdate.aspx", new Dictionary<string, string> { { "btnUpdate", "检查并升级" } });
                Assert.False(Has(Download("ProgressBar.htm"), newer), "a visitor updates nothing");
                admin.PostBack("Admin/MisaZo_SystemUpdate.aspx", new Dictionary<string, string> { { "btnUpdate", "检查并升级" } });
                Assert.Contains("SetCompleted('更新完成.')", admin.Html);
                Assert.True(Has(Download("ProgressBar.htm"), newer), "the newer file replaced the site's");
                Assert.False(Has(Download("bakFile/ProgressBar.htm"), newer), "the old file went to bakFile");
                admin.Get("Admin/Main.aspx");
                Assert.DoesNotContain(older, admin.Html);
            }
            finally
            {
                Directory.Delete(folder, true);
                Directory.CreateDirectory(folder);
            }
        }

        static byte[] Concat(byte[] a, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s), r = new byte[a.Length + b.Length];
            a.CopyTo(r, 0); b.CopyTo(r, a.Length);
            return r;
        }
    }
}
