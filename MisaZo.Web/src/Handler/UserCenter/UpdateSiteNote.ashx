<%@ WebHandler Language="C#" CodeBehind="UpdateSiteNote.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.UpdateSiteNote" %>
