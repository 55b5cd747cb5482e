<%@ WebHandler Language="C#" CodeBehind="BindMemberSmsCellPhone.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.BindMemberSmsCellPhone" %>
