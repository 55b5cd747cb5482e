<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BiddingAreaInfo.aspx.cs" Inherits="MisaZo.Web.BiddingAreaInfo" %>
