<%@ WebHandler Language="C#" CodeBehind="DelReSiteNote.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.DelReSiteNote" %>
