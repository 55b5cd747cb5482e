<%@ WebHandler Language="C#" CodeBehind="AddMessage.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.AddMessage" %>
