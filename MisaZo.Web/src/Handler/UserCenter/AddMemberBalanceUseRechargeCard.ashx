<%@ WebHandler Language="C#" CodeBehind="AddMemberBalanceUseRechargeCard.ashx.cs" Class="MisaZo.Web.Handler.UserCenter.AddMemberBalanceUseRechargeCard" %>
