<%@ WebHandler Language="C#" CodeBehind="CheckMemberPwd.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckMemberPwd" %>
