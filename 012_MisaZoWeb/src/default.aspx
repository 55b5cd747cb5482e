<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="refresh" content="0;url=Install.aspx" /><title>MisaZo</title></head>
<body><a href="Install.aspx">安装 MisaZo</a></body>
</html>
