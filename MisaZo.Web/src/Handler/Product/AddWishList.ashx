<%@ WebHandler Language="C#" CodeBehind="AddWishList.ashx.cs" Class="MisaZo.Web.Handler.Product.AddWishList" %>
