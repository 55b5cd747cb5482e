<%@ WebHandler Language="C#" Class="MisaZo.Web.Admin.Handler.UploadBigOrSmallImg" %>
