<%@ WebHandler Language="C#" CodeBehind="GetPayBankInfo.ashx.cs" Class="MisaZo.Web.Handler.Shopping.GetPayBankInfo" %>
