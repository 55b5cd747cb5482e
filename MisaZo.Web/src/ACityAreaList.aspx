<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ACityAreaList.aspx.cs" Inherits="MisaZo.Web.ACityAreaList" %>
