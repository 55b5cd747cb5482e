<%@ WebHandler Language="C#" CodeBehind="AddProcommend.ashx.cs" Class="MisaZo.Web.AddProcommend" %>
