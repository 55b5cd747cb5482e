<%@ WebHandler Language="C#" CodeBehind="UpdateOrderMemberRemark.ashx.cs" Class="MisaZo.Web.Handler.Shopping.UpdateOrderMemberRemark" %>
