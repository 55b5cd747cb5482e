<%@ WebHandler Language="C#" CodeBehind="ShoppingCart.ashx.cs" Class="MisaZo.Web.Handler.Shopping.GuestIdea" %>
