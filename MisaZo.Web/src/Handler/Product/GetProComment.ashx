<%@ WebHandler Language="C#" CodeBehind="GetProComment.ashx.cs" Class="MisaZo.Web.Handler.Product.GetProComment" %>
