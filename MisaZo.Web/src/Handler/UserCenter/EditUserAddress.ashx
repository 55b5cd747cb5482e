<%@ WebHandler Language="C#" CodeBehind="EditUserAddress.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.EditUserAddress" %>
