<%@ WebHandler Language="C#" CodeBehind="ShipingMethod.ashx.cs" Class="MisaZo.Web.Admin.Handler.ShipingMethod" %>
