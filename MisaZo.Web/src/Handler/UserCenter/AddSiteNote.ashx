<%@ WebHandler Language="C#" Class="MisaZo.Web.Handler.UserCenter.AddSiteNote" %>
