<%@ WebHandler Language="C#" CodeBehind="UpdateReSiteNote.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.UpdateReSiteNote" %>
