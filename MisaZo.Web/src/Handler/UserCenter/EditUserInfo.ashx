<%@ WebHandler Language="C#" CodeBehind="EditUserInfo.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.EditUserInfo" %>
