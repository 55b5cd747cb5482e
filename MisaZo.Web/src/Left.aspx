<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="Admin_Left" %>
<!DOCTYPE html>
<html>
<head><title>菜单</title></head>
<body>
<b>商品管理</b>
<ul>
  <li><a href="Admin/MisaZo_Category.aspx" target="main">商品分类</a></li>
  <li><a href="Admin/_Category_Add.aspx" target="main">添加分类</a></li>
  <li><a href="Admin/Product.aspx" target="main">商品列表</a></li>
  <li><a href="Admin/Product_Add.aspx" target="main">添加商品</a></li>
  <li><a href="Admin/_Product_Sell.aspx" target="main">在售商品</a></li>
  <li><a href="Admin/_Product_StopSell.aspx" target="main">下架商品</a></li>
  <li><a href="Admin/MisaZo_ProAttribute.aspx" target="main">商品属性</a></li>
  <li><a href="Admin/MisaZo_ProAttribute_Add.aspx" target="main">添加商品属性</a></li>
  <li><a href="Admin/Brand.aspx" target="main">品牌管理</a></li>
  <li><a href="Admin/_Brand_Add.aspx" target="main">添加品牌</a></li>
  <li><a href="Admin/_ProUnit.aspx" target="main">商品单位</a></li>
  <li><a href="Admin/ProUnit_Add.aspx" target="main">添加单位</a></li>
  <li><a href="Admin/Supplier.aspx" target="main">供应商管理</a></li>
  <li><a href="Admin/Supplier_Add.aspx" target="main">添加供应商</a></li>
  <li><a href="Admin/ProInitialData.aspx" target="main">商品初始数据</a></li>
</ul>
<b>客户服务</b>
<ul>
  <li><a href="Admin/Message.aspx" target="main">留言管理</a></li>
  <li><a href="Admin/Messages_List.aspx" target="main">留言列表</a></li>
  <li><a href="Admin/MessageType.aspx" target="main">留言类型</a></li>
  <li><a href="Admin/MessageType_Add.aspx" target="main">添加留言类型</a></li>
  <li><a href="Admin/Message_Add.aspx" target="main">添加留言</a></li>
  <li><a href="Admin/_ProComment.aspx" target="main">商品评论</a></li>
  <li><a href="Admin/MisaZo_ProInquiry.aspx" target="main">商品咨询</a></li>
  <li><a href="Admin/ItemShortage.aspx" target="main">缺货登记</a></li>
  <li><a href="Admin/MisaZo_SiteNote.aspx" target="main">会员站内短信</a></li>
  <li><a href="Admin/MisaZo_ReSiteNote.aspx" target="main">已发站内短信</a></li>
  <li><a href="Admin/MisaZo_InitiateSiteNote.aspx" target="main">发送站内短信</a></li>
</ul>
<b>订单管理</b>
<ul>
  <li><a href="Admin/OrderInfo.aspx" target="main">订单管理</a></li>
  <li><a href="Admin/Manage.aspx" target="main">订单状态</a></li>
  <li><a href="Admin/OrderStatus_Add.aspx" target="main">添加订单状态</a></li>
  <li><a href="Admin/Order_Add.aspx" target="main">添加订单</a></li>
  <li><a href="Admin/OrderExport.aspx" target="main">订单导出</a></li>
  <li><a href="Admin/MisaZo_OrderImport.aspx" target="main">订单导入</a></li>
</ul>
<b>会员管理</b>
<ul>
  <li><a href="Admin/_Member.aspx" target="main">会员管理</a></li>
  <li><a href="Admin/MemberRank.aspx" target="main">会员等级</a></li>
  <li><a href="Admin/_MemberRank_Add.aspx" target="main">添加会员等级</a></li>
  <li><a href="Admin/MisaZo_UserFund.aspx" target="main">会员资金</a></li>
  <li><a href="Admin/Recharge.aspx" target="main">会员充值</a></li>
  <li><a href="Admin/_PayRecord.aspx" target="main">充值记录</a></li>
  <li><a href="Admin/_ConSumeRecord.aspx" target="main">消费记录</a></li>
  <li><a href="Admin/MisaZo_PointLog.aspx" target="main">积分记录</a></li>
  <li><a href="Admin/MisaZo_RechargeCard.aspx" target="main">充值卡</a></li>
  <li><a href="Admin/MisaZo_RechargeCard_Add.aspx" target="main">添加充值卡</a></li>
  <li><a href="Admin/_FinanceManagement.aspx" target="main">财务管理</a></li>
  <li><a href="Admin/FinancialLog.aspx" target="main">财务日志</a></li>
  <li><a href="Admin/MemberFinancialQuery.aspx" target="main">会员财务查询</a></li>
  <li><a href="Admin/MisaZo_MemberRanking.aspx" target="main">会员排行</a></li>
</ul>
<b>内容管理</b>
<ul>
  <li><a href="Admin/_News.aspx" target="main">最新资讯</a></li>
  <li><a href="Admin/_News_Add.aspx" target="main">添加资讯</a></li>
  <li><a href="Admin/Article.aspx" target="main">文章管理</a></li>
  <li><a href="Admin/Article_Add.aspx" target="main">添加文章</a></li>
  <li><a href="Admin/MisaZo_ArticleType.aspx" target="main">文章类型</a></li>
  <li><a href="Admin/_ArticleType_Add.aspx" target="main">添加文章类型</a></li>
  <li><a href="Admin/HelpItems.aspx" target="main">帮助信息管理</a></li>
  <li><a href="Admin/HelpItems_Add.aspx" target="main">添加帮助信息</a></li>
  <li><a href="Admin/HelpType_Add.aspx" target="main">添加帮助类型</a></li>
  <li><a href="Admin/NavType_List.aspx" target="main">导航栏设置</a></li>
  <li><a href="Admin/NavType_Add.aspx" target="main">添加导航类型</a></li>
  <li><a href="Admin/List.aspx" target="main">导航项目</a></li>
  <li><a href="Admin/Add.aspx" target="main">添加导航项目</a></li>
  <li><a href="Admin/FriendLink.aspx" target="main">友情链接</a></li>
  <li><a href="Admin/FriendLink_Add.aspx" target="main">添加友情链接</a></li>
  <li><a href="Admin/advertisement.aspx" target="main">广告管理</a></li>
  <li><a href="Admin/_Advertisement_Add.aspx" target="main">添加广告</a></li>
  <li><a href="Admin/_VoteTheme.aspx" target="main">投票主题</a></li>
  <li><a href="Admin/VoteTheme_Add.aspx" target="main">添加投票主题</a></li>
  <li><a href="Admin/_VoteItem.aspx" target="main">投票项目</a></li>
  <li><a href="Admin/FileInformation.aspx" target="main">文件管理</a></li>
  <li><a href="Admin/MisaZo_FileInfo_Add.aspx" target="main">添加文件</a></li>
  <li><a href="Admin/MisaZo_BiaoQian.aspx" target="main">标签管理</a></li>
</ul>
<b>促销管理</b>
<ul>
  <li><a href="Admin/Activity.aspx" target="main">促销活动</a></li>
  <li><a href="Admin/activity_add.aspx" target="main">添加促销活动</a></li>
  <li><a href="Admin/_Coupon.aspx" target="main">优惠券</a></li>
  <li><a href="Admin/Coupon_Add.aspx" target="main">添加优惠券</a></li>
  <li><a href="Admin/MisaZo_CouponLog.aspx" target="main">优惠券使用记录</a></li>
  <li><a href="Admin/Gift.aspx" target="main">赠品管理</a></li>
  <li><a href="Admin/Gift_Add.aspx" target="main">添加赠品</a></li>
  <li><a href="Admin/_PromotionMessage.aspx" target="main">促销信息</a></li>
  <li><a href="Admin/promotionmessage_add.aspx" target="main">添加促销信息</a></li>
  <li><a href="Admin/MisaZo_QueryWords.aspx" target="main">搜索关键字</a></li>
  <li><a href="QueryWords_Add.aspx" target="main">添加搜索关键字</a></li>
</ul>
<b>系统设置</b>
<ul>
  <li><a href="Admin/_Config.aspx" target="main">网站配置</a></li>
  <li><a href="Admin/ConfigController.aspx" target="main">功能开关</a></li>
  <li><a href="Admin/Admin_Seo.aspx" target="main">SEO设置</a></li>
  <li><a href="Admin/_PaymentMode.aspx" target="main">支付方式</a></li>
  <li><a href="Admin/_PaymentMode_Add.aspx" target="main">添加支付方式</a></li>
  <li><a href="Admin/MisaZo_ThirdPartPayMode.aspx" target="main">第三方支付</a></li>
  <li><a href="Admin/ThirdPartPayMode_Add.aspx" target="main">添加第三方支付</a></li>
  <li><a href="Admin/DeliveryMode.aspx" target="main">配送方式</a></li>
  <li><a href="Admin/_DeliveryMode_Add.aspx" target="main">添加配送方式</a></li>
  <li><a href="Admin/List.3.aspx" target="main">配送区域</a></li>
  <li><a href="Admin/_DeliveryArea_Add.aspx" target="main">添加配送区域</a></li>
  <li><a href="Admin/MisaZo_ShipingMethod.aspx" target="main">运费设置</a></li>
  <li><a href="Admin/MisaZo_ShipingMethod_Add.aspx" target="main">添加运费设置</a></li>
  <li><a href="Admin/MisaZo_PickUpPlace.aspx" target="main">自提点</a></li>
  <li><a href="Admin/MisaZo_PickUpPlace_Add.aspx" target="main">添加自提点</a></li>
  <li><a href="Admin/_Currency.aspx" target="main">货币管理</a></li>
  <li><a href="Admin/_Currency_Add.aspx" target="main">添加货币</a></li>
  <li><a href="Admin/MisaZo_Template.aspx" target="main">模板管理</a></li>
  <li><a href="Admin/MisaZo_Template_Add.aspx" target="main">添加模板</a></li>
  <li><a href="Admin/MisaZo_FileTemplate.aspx" target="main">模板文件</a></li>
  <li><a href="Admin/MisaZo_Css.aspx" target="main">样式管理</a></li>
  <li><a href="Admin/Lanauage.aspx" target="main">语言管理</a></li>
  <li><a href="Admin/Language_Add.aspx" target="main">添加语言</a></li>
  <li><a href="Admin/_IPAccessConfig.aspx" target="main">IP访问设置</a></li>
  <li><a href="Admin/IPAccessConfigAdd.aspx" target="main">添加IP访问规则</a></li>
  <li><a href="Admin/_PicSize.aspx" target="main">图片尺寸</a></li>
  <li><a href="Admin/_PicWaterMark.aspx" target="main">图片水印</a></li>
  <li><a href="Admin/MisaZo_RegAgreement.aspx" target="main">注册协议</a></li>
</ul>
<b>邮件短信</b>
<ul>
  <li><a href="Admin/List.2.aspx" target="main">邮箱管理</a></li>
  <li><a href="Admin/EmailConfig_Add.aspx" target="main">添加邮箱</a></li>
  <li><a href="Admin/EmailTemplate.aspx" target="main">邮件模板</a></li>
  <li><a href="Admin/_EmailTemplate_Add.aspx" target="main">添加邮件模板</a></li>
  <li><a href="Admin/EmailSend.aspx" target="main">已发邮件</a></li>
  <li><a href="Admin/EmailSendMessage.aspx" target="main">发送邮件</a></li>
  <li><a href="Admin/MisaZo_EmailReceive.aspx" target="main">接收邮件</a></li>
  <li><a href="Admin/_SubscriptionInfo.aspx" target="main">邮件订阅</a></li>
  <li><a href="Admin/SubscriptionInfo_Add.aspx" target="main">添加订阅</a></li>
  <li><a href="Admin/SmsConfig.aspx" target="main">短信配置</a></li>
  <li><a href="Admin/_SmsSend.aspx" target="main">发送短信</a></li>
  <li><a href="MisaZo_SmsSendList.aspx" target="main">短信发送记录</a></li>
  <li><a href="Admin/MisaZo_SmsTemplate.aspx" target="main">短信模板</a></li>
</ul>
<b>管理员与权限</b>
<ul>
  <li><a href="Admin/_Operator.aspx" target="main">管理员</a></li>
  <li><a href="Admin/Operator_Add.aspx" target="main">添加管理员</a></li>
  <li><a href="Admin/MisaZo_Dep.aspx" target="main">部门管理</a></li>
  <li><a href="Admin/Dep_Add.aspx" target="main">添加部门</a></li>
  <li><a href="Admin/MisaZo_Department.aspx" target="main">部门设置</a></li>
  <li><a href="Admin/MisaZo_Department_Add.aspx" target="main">添加下级部门</a></li>
</ul>
<b>日志与统计</b>
<ul>
  <li><a href="Admin/_LoginLog.aspx" target="main">登录日志</a></li>
  <li><a href="Admin/OperationLog.aspx" target="main">操作日志</a></li>
  <li><a href="Admin/_ErrorLog.aspx" target="main">错误日志</a></li>
  <li><a href="Admin/OrderStatistics.aspx" target="main">订单统计</a></li>
  <li><a href="Admin/MisaZo_OrderSaleDetail.aspx" target="main">销售明细</a></li>
  <li><a href="Admin/MisaZo_ProductSaleStatistics.aspx" target="main">商品销售统计</a></li>
  <li><a href="Admin/MisaZo_SaleTotalStatistics.aspx" target="main">销售总额统计</a></li>
  <li><a href="Admin/MisaZo_SaleTargetAnalyse.aspx" target="main">销售目标分析</a></li>
  <li><a href="Admin/MisaZo_UserStatistics.aspx" target="main">会员统计</a></li>
  <li><a href="Admin/_FinancialStatistics.aspx" target="main">财务统计</a></li>
</ul>
<b>数据库</b>
<ul>
  <li><a href="Admin/_BackupDataBase.aspx" target="main">备份数据库</a></li>
  <li><a href="Admin/_ResumptionDataBase.aspx" target="main">恢复数据库</a></li>
  <li><a href="Admin/Manage.2.aspx" target="main">压缩数据库</a></li>
  <li><a href="Admin/MisaZo_DataBase_Change.aspx" target="main">切换数据库</a></li>
  <li><a href="Admin/ImportorExportDB.aspx" target="main">导入导出数据</a></li>
</ul>
<b>静态页面</b>
<ul>
  <li><a href="Admin/MisaZo_CreateHtml.aspx" target="main">生成静态页面</a></li>
  <li><a href="Admin/MisaZo.CreateAllHtml.aspx" target="main">生成全部页面</a></li>
  <li><a href="Admin/MisaZo_CreateIndexHtml.aspx" target="main">生成首页</a></li>
  <li><a href="Admin/MisaZo.CreateProductHtml.aspx" target="main">生成商品页面</a></li>
  <li><a href="Admin/MisaZo_CreateContentHtml.aspx" target="main">生成内容页面</a></li>
</ul>
<b>系统</b>
<ul>
  <li><a href="Admin/MisaZo_SystemUpdate.aspx" target="main">系统更新</a></li>
  <li><a href="Admin/SytemCheck.aspx" target="main">系统信息</a></li>
</ul>
</body>
</html>
