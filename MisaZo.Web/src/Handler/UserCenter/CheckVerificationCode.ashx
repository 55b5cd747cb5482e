<%@ WebHandler Language="C#" CodeBehind="CheckVerificationCode.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckVerificationCode" %>
