<%@ WebHandler Language="C#" CodeBehind="GetLocationList.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.GetLocationList" %>
