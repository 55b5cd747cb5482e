<%@ WebHandler Language="C#" Class="MisaZo.Web.Handler.Shopping.SetOrderTransSuccess" %>
