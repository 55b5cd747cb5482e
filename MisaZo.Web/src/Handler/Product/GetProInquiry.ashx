<%@ WebHandler Language="C#" CodeBehind="GetProInquiry.ashx.cs" Class="MisaZo.Web.Handler.Product.GetProInquiry" %>
