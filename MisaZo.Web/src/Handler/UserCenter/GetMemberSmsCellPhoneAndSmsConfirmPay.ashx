<%@ WebHandler Language="C#" CodeBehind="GetMemberSmsCellPhoneAndSmsConfirmPay.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.GetMemberSmsCellPhoneAndSmsConfirmPay" %>
