<%@ WebHandler Language="C#" CodeBehind="UploadImgResult.ashx.cs" Class="MisaZo.Web.Admin.Handler.UploadImgResult" %>
