<%@ WebHandler Language="C#" CodeBehind="AddUserAddress.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.AddUserAddress" %>
