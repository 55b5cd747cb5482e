<%@ WebHandler Language="C#" CodeBehind="Exit.ashx.cs" Class="MisaZo.Web.Handler.Member.Exit" %>
