<%@ WebHandler Language="C#" CodeBehind="ChangeCartInfo.ashx.cs" Class="MisaZo.Web.Handler.Shopping.ChangeCartInfo" %>
