<%@ WebHandler Language="C#" CodeBehind="DeleteOrder.ashx.cs" Class="MisaZo.Web.Handler.Shopping.DeleteOrder" %>
