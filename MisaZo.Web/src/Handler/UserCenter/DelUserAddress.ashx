<%@ WebHandler Language="C#" CodeBehind="DelUserAddress.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.DelUserAddress" %>
