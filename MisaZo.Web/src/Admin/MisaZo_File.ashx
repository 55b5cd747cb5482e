<%@ WebHandler Language="C#" Class="MisaZo.Web.Admin.MisaZo_FileUpload" %>
