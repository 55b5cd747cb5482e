<%@ WebHandler Language="C#" CodeBehind="GetShippingAddress.ashx.cs" Class="MisaZo.Web.Handler.Shopping.GetShippingAddress" %>
