<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddWishList.aspx.cs" Inherits="MisaZo.Web.AddWishList" %>
