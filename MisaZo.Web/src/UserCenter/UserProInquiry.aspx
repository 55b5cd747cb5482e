<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserProInquiry.aspx.cs" Inherits="MisaZo.Web.UserCenter.UserProInquiry" %>
