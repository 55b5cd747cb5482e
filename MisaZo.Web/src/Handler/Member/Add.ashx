<%@ WebHandler Language="C#" CodeBehind="Add.ashx.cs" Class="MisaZo.Web.Handler.Member.Add" %>
