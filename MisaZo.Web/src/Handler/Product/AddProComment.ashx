<%@ WebHandler Language="C#" CodeBehind="AddProComment.ashx.cs" Class="MisaZo.Web.Handler.Product.AddProComment" %>
