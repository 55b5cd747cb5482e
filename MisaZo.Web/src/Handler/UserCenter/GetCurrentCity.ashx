<%@ WebHandler Language="C#" CodeBehind="GetCurrentCity.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.GetCurrentCity" %>
