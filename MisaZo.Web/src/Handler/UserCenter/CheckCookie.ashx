<%@ WebHandler Language="C#" CodeBehind="CheckCookie.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckCookie" %>
