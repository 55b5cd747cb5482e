<%@ WebHandler Language="C#" CodeBehind="CheckMemberIsLogin.ashx.cs" Class="MisaZo.Web.Handler.Member.CheckMemberIsLogin" %>
