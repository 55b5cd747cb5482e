<%@ WebHandler Language="C#" CodeBehind="GetTransActionRecord.ashx.cs" Class="MisaZo.Web.Handler.Product.GetTransActionRecord" %>
