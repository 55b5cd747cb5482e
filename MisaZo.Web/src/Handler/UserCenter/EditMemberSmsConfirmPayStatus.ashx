<%@ WebHandler Language="C#" CodeBehind="EditMemberSmsConfirmPayStatus.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.EditMemberSmsConfirmPayStatus" %>
