<%@ WebHandler Language="C#" CodeBehind="CreateOrder.ashx.cs" Class="MisaZo.Web.Handler.Shopping.CreateOrder" %>
