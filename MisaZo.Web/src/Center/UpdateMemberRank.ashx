<%@ WebHandler Language="C#" CodeBehind="UpdateMemberRank.ashx.cs" Class="MisaZo.Web.Center.UpdateMemberRank" %>
