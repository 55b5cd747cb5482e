<%@ WebHandler Language="C#" CodeBehind="GetCartList.ashx.cs" Class="MisaZo.Web.Handler.Shopping.GetCartList" %>
