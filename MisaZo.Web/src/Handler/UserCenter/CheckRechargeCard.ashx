<%@ WebHandler Language="C#" CodeBehind="CheckRechargeCard.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.CheckRechargeCard" %>
