<%@ WebHandler Language="C#" CodeBehind="LastLoginTime.ashx.cs" Class="MisaZo.Web.LastLoginTime" %>
