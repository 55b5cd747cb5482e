<%@ WebHandler Language="C#" CodeBehind="UploadImg.ashx.cs" Class="MisaZo.Web.Admin.Handler.UploadImg" %>
