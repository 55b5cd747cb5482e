<%@ WebHandler Language="C#" CodeBehind="CheckEmail.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckEmail" %>
