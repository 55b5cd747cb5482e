<%@ WebHandler Language="C#" CodeBehind="CheckMemberPayPwd.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckMemberPayPwd" %>
