<%@ WebHandler Language="C#" CodeBehind="ClearCartAction.ashx.cs" Class="MisaZo.Web.Handler.Shopping.ClearCart" %>
