<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Notify.aspx.cs" Inherits="Alipay_Notify" %>
