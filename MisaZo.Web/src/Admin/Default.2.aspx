<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.2.aspx.cs" Inherits="MisaZo.Web.Admin.Default" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html>
<head><title>MisaZo 后台管理</title></head>
<frameset rows="60,*">
  <frame name="top" src="Top.aspx" scrolling="no" />
  <frameset cols="200,*">
    <frameset rows="50,*">
      <frame name="lefttop" src="MisaZo_LeftTop.aspx" scrolling="no" />
      <frame name="left" src="../Left.aspx" />
    </frameset>
    <frame name="main" src="Main.aspx" />
  </frameset>
</frameset>
</html>
