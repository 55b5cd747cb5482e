<%@ WebHandler Language="C#" CodeBehind="FindPassword.ashx.cs" Class="MisaZo.Web.FindPassword" %>
