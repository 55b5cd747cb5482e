<%@ WebHandler Language="C#" CodeBehind="CheckMemberId.ashx.cs" Class="MisaZo.Web.CheckMemberId" %>
