<%@ WebHandler Language="C#" CodeBehind="CartIsHaveProduct.ashx.cs" Class="MisaZo.Web.Handler.Shopping.CartIsHaveProduct" %>
