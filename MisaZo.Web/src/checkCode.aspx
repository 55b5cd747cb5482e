<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="checkCode.aspx.cs" Inherits="checkCode" %>
