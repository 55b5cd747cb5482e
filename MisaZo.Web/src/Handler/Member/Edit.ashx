<%@ WebHandler Language="C#" CodeBehind="Edit.ashx.cs" Class="MisaZo.Web.Handler.Member.Edit" %>
