<%@ WebHandler Language="C#" CodeBehind="CheckMember.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckMember" %>
