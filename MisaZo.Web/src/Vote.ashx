<%@ WebHandler Language="C#" CodeBehind="Vote.ashx.cs" Class="MisaZo.Web.Vote" %>
