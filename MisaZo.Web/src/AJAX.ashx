<%@ WebHandler Language="C#" CodeBehind="AJAX.ashx.cs" Class="MisaZo.Web.Ajax1" %>
