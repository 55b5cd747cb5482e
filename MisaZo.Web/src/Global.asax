<%@ Application Language="C#" %>
<script runat="server">
    // Mono sends text/html without a charset; the pages are UTF-8.
    // Windows finds a file whatever the case of its URL (the code links prodetail.aspx for ProDetail.aspx); this host
    // does not, so a path that names no file is taken to the file that it names but for case.
    protected void Application_BeginRequest(object sender, EventArgs e)
    {
        Response.Charset = "utf-8";
        string path = Request.PhysicalApplicationPath;
        if (System.IO.File.Exists(Request.PhysicalPath) || System.IO.Directory.Exists(Request.PhysicalPath)) return;
        foreach (string part in Request.AppRelativeCurrentExecutionFilePath.Substring(2).Split('/'))
        {
            if (!System.IO.Directory.Exists(path)) return;
            path = Array.Find(System.IO.Directory.GetFileSystemEntries(path), f => string.Equals(System.IO.Path.GetFileName(f), part, StringComparison.OrdinalIgnoreCase));
            if (path == null) return;
        }
        Context.RewritePath("~/" + path.Substring(Request.PhysicalApplicationPath.Length), Request.PathInfo, Request.Url.Query.TrimStart('?'));
    }

    // ASP.NET ends an Application.Lock() that its request left open (e.g. on an error); this host does not.
    protected void Application_EndRequest(object sender, EventArgs e)
    {
        Application.UnLock();
    }

    // Admin/Error.aspx shows Application["error"]: the last unhandled error, empty until one happens.
    protected void Application_Start(object sender, EventArgs e)
    {
        Application["error"] = string.Empty;
    }

    protected void Application_Error(object sender, EventArgs e)
    {
        Exception ex = Server.GetLastError();
        if (ex != null)
        {
            string message = ex.GetBaseException().Message;
            Application["error"] = message;
            // 写入错误日志(Admin/_ErrorLog.aspx)；数据库尚未安装时跳过
            MisaZo.Entity.ErrorLog log = new MisaZo.Entity.ErrorLog();
            log.ErrorInfo = message;
            log.ErrorPageUrl = Request.RawUrl;
            log.ErrorIP = Request.UserHostAddress;
            log.Languages = "";
            try { MisaZo.Logic.Shop.AddErrorLog(log); } catch { }
        }
    }
</script>
