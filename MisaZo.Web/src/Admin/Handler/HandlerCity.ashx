<%@ WebHandler Language="C#" CodeBehind="HandlerCity.ashx.cs" Class="MisaZo.Web.Admin.Handler.HandlerCity" %>
