<%@ WebHandler Language="C#" CodeBehind="FindPwd.ashx.cs" Class="MisaZo.Web.Handler.Member.FindPwd" %>
