<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="testpage.aspx.cs" Inherits="MisaZo.Web.testpage" %>
<form id="form1" runat="server"><asp:Literal ID="Literal1" runat="server" /></form>
