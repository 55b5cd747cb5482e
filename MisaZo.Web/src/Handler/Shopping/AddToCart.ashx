<%@ WebHandler Language="C#" CodeBehind="AddToCart.ashx.cs" Class="MisaZo.Web.Handler.Shopping.AddToCart" %>
