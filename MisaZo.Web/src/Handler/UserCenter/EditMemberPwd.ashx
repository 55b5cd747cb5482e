<%@ WebHandler Language="C#" CodeBehind="EditMemberPwd.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.EditMemberPwd" %>
