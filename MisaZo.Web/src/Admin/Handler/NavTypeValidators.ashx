<%@ WebHandler Language="C#" CodeBehind="NavTypeValidators.ashx.cs" Class="MisaZo.Web.Admin.Handler.NavTypeValidators" %>
