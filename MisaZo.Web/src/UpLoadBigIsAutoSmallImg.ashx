<%@ WebHandler Language="C#" CodeBehind="UpLoadBigIsAutoSmallImg.ashx.cs" Class="MisaZo.Web.UpLoadBigIsAutoSmallImg" %>
