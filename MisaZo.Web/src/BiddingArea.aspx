<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BiddingArea.aspx.cs" Inherits="MisaZo.Web.BiddingArea" %>
