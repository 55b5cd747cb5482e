<%@ WebHandler Language="C#" CodeBehind="Login.ashx.cs" Class="MisaZo.Web.Handler.Member.Login" %>
