<%@ WebHandler Language="C#" CodeBehind="DelSiteNote.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.DelSiteNote" %>
