/*
 * A static business-logic layer for a web shop. Nearly every public method forwards to one shared
 * data provider, created when the class is first used, and returns the provider's int status,
 * DataSet or string unchanged. Most administrative writes first build an OperationLog row from the
 * operator id, the client IP, the opType name and a key value. They call the provider's write only
 * when that log insert returns a positive number, and otherwise return 0. Many add methods run a
 * CheckExists test first and return a negative code such as -2 on a clash, and some deletes are
 * blocked by a reference check that also raises an alert. A separate group renders the category
 * and department hierarchies from an in-memory DataTable, by recursive ParentId walks, into dTree
 * script, HTML rows, option tags or list-control items. The static fields Text, IDNum and
 * FatherIdNum carry state between those helper calls, so overlapping calls share them.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;
using MisaZo.Plugin;
using System.Web.UI.WebControls;

namespace MisaZo.Logic
{
    /// <summary>
    /// Shop 的摘要说明
    /// </summary>
    public partial class Shop
    {
        /// <summary>
        /// One provider is shared by every static method for the life of the app domain.
        /// </summary>
        private static IDataProvider provider = (IDataProvider)Controller.CreateProvider();
        /// <summary>
        /// Shared buffer for the dTree script. CategoryTree starts it and BindAddStr appends to it.
        /// Because it is public and static, any caller can read or overwrite it between those
        /// calls, and two overlapping calls write into the same string.
        /// </summary>
        public static string Text = "";

        /// <summary>
        /// Stored as text (add, delete, update, select) in OperationLog.OperatorType.
        /// </summary>
        private enum opType : int
        {
            /// <summary>
            /// Only the member names reach storage, because each log sets OperatorType from
            /// ToString(), which gives "add" and not 1. Renaming a member changes the stored text,
            /// while the numbers are never written by this class.
            /// </summary>
            add = 1,
            delete = 2,
            update = 3,
            select = 4,
        }

        /// <summary>
        /// Stores file metadata through the provider and returns its result unchanged. Files get no
        /// CheckExists test and no audit record, unlike most administrative inserts further down.
        /// </summary>
        public static int AddFile(FileInformation fi)
        {
            return provider.AddFile(fi);
        }

        /// <summary>
        /// Deletes a file row by AutoId with no reference check and no audit entry. The returned
        /// int is the provider's, so whether it is a row count or a status is decided there.
        /// </summary>
        public static int DeleteFile(int autoId)
        {
            return provider.DeleteFile(autoId);
        }

        /// <summary>
        /// Parameterless overload. The two overloads that follow narrow the same kind of query,
        /// either to one AutoId or to the fields set on a FileInformation object.
        /// </summary>
        public static DataSet GetFileInfo()
        {
            return provider.GetFileInfo();
        }

        /// <summary>
        /// Single-file lookup by AutoId. Nothing is checked here, so an id with no row yields
        /// whatever DataSet the provider builds for it.
        /// </summary>
        public static DataSet GetFileInfo(int AutoId)
        {
            return provider.GetFileInfo(AutoId);
        }

        /// <summary>
        /// Returns only the stored path string for the id, so callers do not have to read it out of
        /// the DataSet from GetFileInfo.
        /// </summary>
        public static string GetFilePath(int autoId)
        {
            return provider.GetFilePath(autoId);
        }

        /// <summary>
        /// Filter overload. Which FileInformation properties act as conditions is decided by the
        /// provider; this method adds none of its own.
        /// </summary>
        public static DataSet GetFileInfo(FileInformation fi)
        {
            return provider.GetFileInfo(fi);
        }

        #region 随机推荐产品部分

        /// <summary>
        /// Random category pick for the recommendation block. Nothing is cached here, so every call
        /// goes back to the provider and may return a different category.
        /// </summary>
        public static DataSet GetRandCategory()
        {
            return provider.GetRandCategory();
        }

        /// <summary>
        /// The category id is passed through with no range or existence test, so an id of 0, or one
        /// with no products, is left for the provider to handle.
        /// </summary>
        public static DataSet GetRandProduct(int CateId)
        {
            return provider.GetRandProduct(CateId);
        }
        #endregion

        #region 群发邮件操作

        /// <summary>
        /// Queues a mass-mail row with no duplicate test and no audit record, so the same message
        /// added twice is stored twice unless the provider refuses it.
        /// </summary>
        public static int AddSendMail(SendMail sm)
        {
            return provider.AddSendMail(sm);
        }

        /// <summary>
        /// Search by the fields set on the SendMail object; the provider decides which of them
        /// count as conditions.
        /// </summary>
        public static DataSet SearchSendMail(SendMail sm)
        {
            return provider.SearchSendMail(sm);
        }

        /// <summary>
        /// Id overload of GetSendMail, returning the provider's DataSet for one AutoId.
        /// </summary>
        public static DataSet GetSendMail(int AutoId)
        {
            return provider.GetSendMail(AutoId);
        }

        /// <summary>
        /// Object overload. It maps to the provider's GetSendMail rather than SearchSendMail, so
        /// the two can filter differently even when given the same object.
        /// </summary>
        public static DataSet GetSendMail(SendMail sm)
        {
            return provider.GetSendMail(sm);
        }
        /// <summary>
        /// Deletion takes the whole SendMail object rather than an id and, like the other mail
        /// methods, writes nothing to the operation log.
        /// </summary>
        public static int DelSendMail(SendMail sm)
        {
            return provider.DelSendMail(sm);
        }

        #endregion

        #region 短信相关操作

        /// <summary>
        /// Adds an SMS send-list row directly; no audit record is written for SMS sending.
        /// </summary>
        public static int AddSmsSend(SmsSendList ssl)
        {
            return provider.AddSmsSend(ssl);
        }

        /// <summary>
        /// Deletes one SMS send row by AutoId and returns the provider's int unchanged.
        /// </summary>
        public static int DelSmsSend(int AutoId)
        {
            return provider.DelSmsSend(AutoId);
        }

        /// <summary>
        /// Spelled with a lower-case g, while the provider method is GetSmsSend. Callers must use
        /// this spelling, since this class has no GetSmsSend.
        /// </summary>
        public static DataSet getSmsSend(SmsSendList ssl)
        {
            return provider.GetSmsSend(ssl);
        }

        /// <summary>
        /// Search counterpart of getSmsSend, taking the same SmsSendList object as a filter.
        /// </summary>
        public static DataSet SearchSmsSend(SmsSendList ssl)
        {
            return provider.SearchSmsSend(ssl);
        }

        /// <summary>
        /// Inserts an SMS account configuration with no CheckExists test. CheckSmsConfigAccount
        /// further down is the separate call that looks for an existing account.
        /// </summary>
        public static int AddSmsConfig(Sms s)
        {
            return provider.AddSmsConfig(s);
        }

        /// <summary>
        /// Updates an SMS configuration as given; neither a uniqueness test nor audit logging
        /// applies.
        /// </summary>
        public static int EditSmsConfig(Sms s)
        {
            return provider.EditSmsConfig(s);
        }

        /// <summary>
        /// Deletes an SMS configuration by AutoId without any log.
        /// </summary>
        public static int DelSmsConfig(int AutoId)
        {
            return provider.DelSmsConfig(AutoId);
        }

        /// <summary>
        /// Object-filtered read of the SMS configurations.
        /// </summary>
        public static DataSet GetSmsConfig(Sms s)
        {
            return provider.GetSmsConfig(s);
        }

        /// <summary>
        /// Single SMS configuration by AutoId.
        /// </summary>
        public static DataSet GetSmsConfig(int AutoId)
        {
            return provider.GetSmsConfig(AutoId);
        }

        /// <summary>
        /// Takes no argument, so which configuration rows get their open flag changed, and to what,
        /// is decided wholly by the provider.
        /// </summary>
        public static int SetSmsConfigIsOpen()
        {
            return provider.SetSmsConfigIsOpen();
        }

        /// <summary>
        /// Returns the configurations the provider treats as open; nothing here limits the result
        /// to one row.
        /// </summary>
        public static DataSet GetSmsConfigIsOpen()
        {
            return provider.GetSmsConfigIsOpen();
        }

        /// <summary>
        /// Returns the provider's int for the account name with no threshold applied. Unlike the
        /// CheckExists callers in this class, the caller must decide what a positive value means.
        /// </summary>
        public static int CheckSmsConfigAccount(string Account)
        {
            return provider.CheckSmsConfigAccount(Account);
        }

        #endregion

        #region 缺货登记操作

        /// <summary>
        /// Stores an out-of-stock registration immediately with no existence test, so repeated
        /// registrations are not merged here.
        /// </summary>
        public static int AddItemShortage(ItemShortage IS)
        {
            return provider.AddItemShortage(IS);
        }

        /// <summary>
        /// Searches shortage registrations using the fields set on the object.
        /// </summary>
        public static DataSet SearchItemShortage(ItemShortage IS)
        {
            return provider.SearchItemShortage(IS);
        }

        /// <summary>
        /// Deletes by the ItemShortage object rather than by id, with no audit record.
        /// </summary>
        public static int DelItemShortage(ItemShortage IS)
        {
            return provider.DelItemShortage(IS);
        }

        /// <summary>
        /// One shortage registration by AutoId.
        /// </summary>
        public static DataSet GetItemShortage(int AutoId)
        {
            return provider.GetItemShortage(AutoId);
        }

        /// <summary>
        /// Object overload of GetItemShortage. It reaches a different provider member from
        /// SearchItemShortage, even though both take the same object.
        /// </summary>
        public static DataSet GetItemShortage(ItemShortage IS)
        {
            return provider.GetItemShortage(IS);
        }

        #endregion

        #region 文章相关的操作

        /// <summary>
        /// Inserts an article with no title check and no audit entry, and returns the provider's
        /// insert result.
        /// </summary>
        public static int AddArticle(Article a)
        {
            return provider.AddArticle(a);
        }

        /// <summary>
        /// Updates an article as given; article changes are not logged.
        /// </summary>
        public static int EditArticle(Article a)
        {
            return provider.EditArticle(a);
        }

        /// <summary>
        /// Deletes an article by AutoId, again without an audit record.
        /// </summary>
        public static int DelArticle(int AutoId)
        {
            return provider.DelArticle(AutoId);
        }

        /// <summary>
        /// One article by AutoId.
        /// </summary>
        public static DataSet GetArticle(int AutoId)
        {
            return provider.GetArticle(AutoId);
        }

        /// <summary>
        /// Search filtered by type name, with the rest of the Article object passed along as well.
        /// </summary>
        public static DataSet SearchArticleListByTypeName(Article a)
        {
            return provider.SearchArticleListByTypeName(a);
        }

        /// <summary>
        /// Takes a plain type-name string instead of an object, for callers that only have the
        /// type's name.
        /// </summary>
        public static DataSet GetArticlesByTypeName(string typeName)
        {
            return provider.GetArticlesByTypeName(typeName);
        }

        /// <summary>
        /// Object overload of GetArticle.
        /// </summary>
        public static DataSet GetArticle(Article a)
        {
            return provider.GetArticle(a);
        }
        /// <summary>
        /// Articles of one type, chosen by the type's numeric id instead of its name.
        /// </summary>
        public static DataSet GetArticleByTypeId(int TypeId)
        {
            return provider.GetArticleByTypeId(TypeId);
        }
        #endregion

        #region 文章类型操作

        /// <summary>
        /// A duplicate type name gives -2 and nothing is inserted.
        /// </summary>
        public static int AddArticleType(ArticleType at)
        {
            // A result of 0 or less from CheckExists is read as "no such name", the same reading
            // every add method in this class uses. Only a positive result blocks the insert.
            if (provider.CheckExists("MisaZo_ArticleType", "TypeName", at.TypeName) <= 0)
            {
                // Article types are inserted without an audit record, unlike categories or brands.
                return provider.AddArticleType(at);
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Edits skip the name test that AddArticleType makes, so an edit that sets an existing
        /// type name goes straight to the provider.
        /// </summary>
        public static int EditArticleType(ArticleType at)
        {
            return provider.EditArticleType(at);
        }

        /// <summary>
        /// Deletes a type by AutoId without checking whether any articles still use it.
        /// </summary>
        public static int DelArticleType(int AutoId)
        {
            return provider.DelArticleType(AutoId);
        }

        /// <summary>
        /// One article type by AutoId.
        /// </summary>
        public static DataSet GetArticleType(int AutoId)
        {
            return provider.GetArticleType(AutoId);
        }

        /// <summary>
        /// Object-filtered list of article types.
        /// </summary>
        public static DataSet GetArticleType(ArticleType at)
        {
            return provider.GetArticleType(at);
        }

        /// <summary>
        /// Takes the same filter object as GetArticleType but is routed to the provider's query for
        /// open types.
        /// </summary>
        public static DataSet GetArticleOpenType(ArticleType at)
        {
            return provider.GetArticleOpenType(at);
        }


        #endregion

        #region 第三方支付方式相关操作

        /// <summary>
        /// Inserts a third-party payment mode with no name test and no audit entry.
        /// </summary>
        public static int AddThirdPartPayMode(ThirdPartPayMode tppm)
        {
            return provider.AddThirdPartPayMode(tppm);
        }

        /// <summary>
        /// Updates a third-party payment mode; nothing is logged.
        /// </summary>
        public static int EditThirdPartPayMode(ThirdPartPayMode tppm)
        {
            return provider.EditThirdPartPayMode(tppm);
        }

        /// <summary>
        /// Looks the mode up by name rather than by id and returns its details as a single string
        /// from the provider.
        /// </summary>
        public static string GetThirdPayModeDetails(string modeName)
        {
            return provider.GetThirdPayModeDetails(modeName);
        }

        /// <summary>
        /// When any order still uses this payment mode, the user gets an alert and the result is
        /// -1.
        /// </summary>
        public static int DelThirdPartPayMode(ThirdPartPayMode tppm)
        {
            // Any count above zero from the order check blocks the delete. Zero or a negative
            // value lets the provider delete run.
            if (CheckTPPMExistsInOrderInfo(tppm) <= 0)
            {
                return provider.DelThirdPartPayMode(tppm);
            }
            else
            {
                // The alert is raised here before returning, so by the time a caller sees -1 the
                // user has already been told.
                MsgBox.AlertNoDel();
                return -1;
            }
        }

        /// <summary>
        /// Object-filtered list of third-party payment modes.
        /// </summary>
        public static DataSet GetThirdPartPayMode(ThirdPartPayMode tppm)
        {
            return provider.GetThirdPartPayMode(tppm);
        }

        /// <summary>
        /// One third-party payment mode by AutoId.
        /// </summary>
        public static DataSet GetThirdPartPayMode(int AutoId)
        {
            return provider.GetThirdPartPayMode(AutoId);
        }

        /// <summary>
        /// Returns only the mode name for the AutoId set on tppm. GetPayModeNameByAutoIdAndPayType
        /// builds such an object when isPayByCard is false.
        /// </summary>
        public static string GetThirdPartPayModeNameByAutoId(ThirdPartPayMode tppm)
        {
            return provider.GetThirdPartPayModeNameByAutoId(tppm);
        }

        /// <summary>
        /// 买家确认收货或者管理员手动把订单状态修改为已签收状态
        /// </summary>
        /// <returns></returns>
        public static int UpdateOrderStaus(int AutoId, bool Roler)
        {
            // Forwards the order id and the Roler flag together. Which status each flag value
            // writes is decided by the provider, and no audit record is made.
            return provider.UpdateOrderStaus(AutoId, Roler);
        }

        /// <summary>
        /// Returns the provider's count of orders that use this mode. DelThirdPartPayMode treats
        /// anything above zero as in use.
        /// </summary>
        public static int CheckTPPMExistsInOrderInfo(ThirdPartPayMode tppm)
        {
            return provider.CheckTPPMExistsInOrderInfo(tppm);
        }

        #endregion

        #region 会员发布、会员发布关联订单信息

        /// <summary>
        /// Runs the provider's member update for this order. Only on a positive result does it add
        /// a points log for the order's donated points. The point log's own result is not checked,
        /// so the caller only ever sees the first value.
        /// </summary>
        public static int HandleMemberInfoOfRelatingOrderInfo(OrderInfo oi)
        {
            int value = provider.HandleMemberInfoOfRelatingOrderInfo(oi);
            // A zero or negative result skips the points log, so a failed update leaves no points
            // record behind.
            if (value > 0)
            {
                PointLog pl = new PointLog();
                pl.MemberId = oi.MemberId;
                // PointSum is copied from PointsDonation with no check, so an order with 0 donated
                // points still gets a log row showing 0 points.
                pl.PointSum = oi.PointsDonation;
                // IsPlus is always true on this path, so it only ever records points being added.
                pl.IsPlus = true;
                // The remark embeds the order id and the point count. For order A100 with 50
                // points it reads "订单 A100 赠送积分 50".
                pl.Remarks = "订单 " + oi.OrderId + " 赠送积分 " + oi.PointsDonation.ToString();
                // AddPointLog goes straight to the provider and bypasses AddOperationLog, so no
                // operator audit record is written for the donation.
                provider.AddPointLog(pl);
            }
            return value;
        }

        #endregion

        #region 信息类型操作（non_materialized）

        /// <summary>
        /// Maps to the provider's AddMessagesType, whose name carries an extra s. The same
        /// one-to-one mapping holds for the edit, delete and get methods below.
        /// </summary>
        public static int AddMessageType(MessageType mt)
        {
            return provider.AddMessagesType(mt);
        }

        /// <summary>
        /// Updates a message type with no log.
        /// </summary>
        public static int EditMessageType(MessageType mt)
        {
            return provider.EditMessagesType(mt);
        }

        /// <summary>
        /// Deletes by the whole MessageType object rather than an id, without checking for messages
        /// of that type.
        /// </summary>
        public static int DelMessageType(MessageType mt)
        {
            return provider.DelMessagesType(mt);
        }

        /// <summary>
        /// Object-filtered list of message types.
        /// </summary>
        public static DataSet GetMessagesType(MessageType mt)
        {
            return provider.GetMessagesType(mt);
        }

        /// <summary>
        /// One message type by AutoId.
        /// </summary>
        public static DataSet GetMessagesType(int AutoId)
        {
            return provider.GetMessagesType(AutoId);
        }

        #endregion

        #region 会员收藏操作（non_materialized）

        /// <summary>
        /// Lists a member's collection rows, filtered by the object's fields.
        /// </summary>
        public static DataSet GetMemberCollection(MemberCollection mc)
        {
            return provider.GetMemberCollection(mc);
        }

        /// <summary>
        /// Row-level delete of one collection entry, with no log.
        /// </summary>
        public static int DelMemberCollection(MemberCollection mc)
        {
            return provider.DelMemberCollection(mc);
        }

        /// <summary>
        /// Adds a collection entry without testing whether the member has already collected the
        /// same item.
        /// </summary>
        public static int AddMemberCollection(MemberCollection mc)
        {
            return provider.AddMemberCollection(mc);
        }

        /// <summary>
        /// Uses the MemberId variant of the provider delete, as opposed to the row-level
        /// DelMemberCollection above.
        /// </summary>
        public static int DelMemberCollectionByMemberId(MemberCollection mc)
        {
            return provider.DelMemberCollectionByMemberId(mc);
        }

        #endregion

        #region 会员操作

        /// <summary>
        /// No hashing or validation happens here. The password string reaches the provider exactly
        /// as passed, together with the member id string.
        /// </summary>
        public static int EditMemberPwd(string UserPwd, string MemberId)
        {
            return provider.EditMemberPwd(UserPwd, MemberId);
        }

        /// <summary>
        /// Returns -2 if the member id is taken, -3 if the email is taken, and -4 if both are.
        /// Otherwise it returns the provider's insert result.
        /// </summary>
        public static int AddMember(Member m)
        {
            int userId = 0;
            int email = 0;
            // Both checks run before the insert, so which error code comes back depends on both.
            userId = provider.CheckExists("MisaZo_Member", "MemberId", m.MemberId);
            email = provider.CheckExists("MisaZo_Member", "Email", m.Email);

            // Example: id free (0) and email taken (1). The first test fails, the second fails
            // because userId is 0, and the third fails because email is above 0, so the result
            // falls to the final -3.
            if (userId <= 0 && email <= 0)
            {
                // Self-registration writes no audit record, so only the provider's insert result
                // is returned.
                return provider.AddMember(m);
            }
            else if (email > 0 && userId > 0)
            {
                return -4;	//同时用户名及email均已存在
            }
            else if (email <= 0 && userId > 0)
            {
                return -2;	//用户名已存在
            }
            else
            {
                return -3;  //email已存在
            }
        }

        /// <summary>
        /// Updates a member without logging. Compare DelMember, which logs first.
        /// </summary>
        public static int EditMember(Member m)
        {
            return provider.EditMember(m);
        }

        /// <summary>
        /// A separate provider update for use during checkout; which member fields it writes is
        /// decided by the provider.
        /// </summary>
        public static int EditMemberWhenShopping(Member m)
        {
            return provider.EditMemberWhenShopping(m);
        }

        /// <summary>
        /// The parameter named Member is a member id string, not a Member object. The time stamp
        /// itself is set by the provider.
        /// </summary>
        public static int SetLastLoginTime(string Member)
        {
            return provider.SetLastLoginTime(Member);
        }

        /// <summary>
        /// Member edit routed to the provider's UI member-id variant; nothing is logged.
        /// </summary>
        public static int EditUIMemberId(Member m)
        {
            return provider.EditUIMemberId(m);
        }

        /// <summary>
        /// UI-side member update, passed through without a log.
        /// </summary>
        public static int EditUIMember(Member m)
        {
            return provider.EditUIMember(m);
        }

        /// <summary>
        /// Returns an int rather than a DataSet, so callers get the provider's count or status for
        /// the search, not rows.
        /// </summary>
        public static int SearchUIMember(Member m)
        {
            return provider.SearchUIMember(m);
        }

        /// <summary>
        /// USER
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static DataSet GetMemberByMemberId(Member m)
        {
            // Looks the member up by the MemberId string set on m.
            return provider.GetMemberByMemberId(m);
        }

        /// <summary>
        /// Returns the rank discount as a decimal exactly as the provider computes it; no default
        /// or clamp is applied here.
        /// </summary>
        public static decimal GetRankDiscountByMemberId(Member m)
        {
            return provider.GetRankDiscountByMemberId(m);
        }

        /// <summary>
        /// SetMemberRank calls this with a fresh Member on which only MemberId and RankId are set,
        /// and treats a positive result as success.
        /// </summary>
        public static int UpdateMemberRank(Member m)
        {
            return provider.UpdateMemberRank(m);
        }

        #region 按条件筛选会员

        /// <summary>
        /// The balance range is passed beside the Member filter. Nothing here checks that
        /// startBalance is not above endBalance.
        /// </summary>
        public static DataSet GetMemberListByConditions(Member m, decimal startBalance, decimal endBalance)
        {
            return provider.GetMemberListByConditions(m, startBalance, endBalance);
        }

        #endregion

        /// <summary>
        /// The audit record is written first. If it fails, 0 comes back and the member is not
        /// deleted.
        /// </summary>
        public static int DelMember(Member m)
        {
            OperationLog ol = new OperationLog();
            // AccountId and OperatorIp come from helper calls about the current operator and
            // client, not from the member being deleted.
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = m.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            // MemberId is a string, so the key is marked as non-integer. A null MemberId makes
            // ToString throw before anything is written.
            ol.PKFieldValue = m.MemberId.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Member";

            // The log insert acts as the gate: a zero or negative result returns 0, and the
            // provider delete never runs.
            if (AddOperationLog(ol) > 0)
            {
                return provider.DelMember(m);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Object-filtered member list.
        /// </summary>
        public static DataSet GetMember(Member m)
        {
            return provider.GetMember(m);
        }

        /// <summary>
        /// One member by AutoId.
        /// </summary>
        public static DataSet GetMember(int AutoId)
        {
            return provider.GetMember(AutoId);
        }

        /// <summary>
        /// Search over members using the object's fields.
        /// </summary>
        public static DataSet SearchMember(Member m)
        {
            return provider.SearchMember(m);
        }

        /// <summary>
        /// Suspends a member with no audit record, although deleting one is logged.
        /// </summary>
        public static int SuspendMember(Member m)
        {
            return provider.SuspendMember(m);
        }

        /// <summary>
        /// Balance of the member set on m, as a decimal from the provider.
        /// </summary>
        public static decimal GetMemberBalance(Member m)
        {
            return provider.GetMemberBalance(m);
        }

        /// <summary>
        /// Undoes SuspendMember through the provider, again without logging.
        /// </summary>
        public static int ReStartMember(Member m)
        {
            return provider.ReStartMember(m);
        }

        /// <summary>
        /// The pay record is written only after the balance change succeeds, and its own result is
        /// ignored. The caller gets the recharge result.
        /// </summary>
        public static int MemberRecharge(Member m, decimal rechargeNum, PayRecord pr)
        {
            int result = 0;
            // The balance change goes through the provider's MemberRecharge, not AddMemberBalance.
            // That is why the record below is added with PureAddPayRecord, which credits nothing a
            // second time.
            result = provider.MemberRecharge(m, rechargeNum);
            if (result > 0)
            {
                PureAddPayRecord(pr);
                return result;
            }
            else
            {
                // Negative provider codes are flattened to 0, so the caller only learns that the
                // recharge did not succeed, not why.
                return 0;
            }
        }

        /// <summary>
        /// 注册时检调验证查找会员 是否存在
        /// </summary>
        /// <param name="m"></param>
        /// <param name="checkEmail"></param>
        /// <returns></returns>
        public static int CheckMember(Member m, bool checkEmail)
        {
            // checkEmail chooses whether the email is included in the existence test; the meaning
            // of the returned int is the provider's.
            return provider.CheckMember(m, checkEmail);
        }

        public static string GetMemberLanguage(Member m)
        {
            // Returns the member's stored language string from the provider.
            return provider.GetMemberLanguage(m);
        }

        #endregion

        #region 会员等级操作
        public static int AddMemberRank(MemberRank mr)
        {
            // A taken rank name returns -2 before any log is written; only a free name reaches the
            // audit step.
            if (provider.CheckExists("MisaZo_MemberRank", "RankName", mr.RankName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = mr.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // The rank name, not an id, is the log key for add, edit and delete of ranks. The
                // three log rows for one rank therefore match only while the rank keeps its name.
                ol.PKFieldValue = mr.RankName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_MemberRank";

                if (AddOperationLog(ol) > 0)
                {
                    // Runs only after the log row is stored. A failed log leaves the rank table
                    // untouched and returns 0.
                    return provider.AddMemberRank(mr);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <param name="updatePattern">true为按总的消费额度算而false为按会员积分算</param>
        /// <param name="currPointsNum">Member.PointsNum</param>
        /// <param name="currConsumingNum">Member.ConsumNum</param>
        /// <param name="memberId">Member.MemberId</param>
        /// <param name="language">语言简称（大写）</param>
        /// <returns>若会员的等级进行了修改则返回true否则返回false</returns>
        public static bool SetMemberRank(bool updatePattern, int currPointsNum, decimal currConsumingNum, string memberId, string language, ConfigController cc)
        {
            // result serves both as the "band found" flag during the search and as the final
            // return value.
            bool result = false;
            // These hold the lower and upper thresholds of the band under test; only the pair for
            // the active pattern is filled.
            int thePointsNum = 0;
            int theNextPointsNum = 0;
            decimal theConsumingNum = 0;
            decimal theNextConsumingNum = 0;
            // rankId stays 0 unless a band is found, and it is written to the member only when
            // result is true.
            int rankId = 0;
            MemberRank mr = new MemberRank(); 
            mr.Languages = language;

            // The rank rows are filtered by language, so each language has its own rank ladder.
            DataSet ds = GetMemberRank(mr);
            try
            {
                // Each missing level (null DataSet, no tables, no rows) simply falls through,
                // leaving result false and making no update.
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Sorting is done on a view, so the rows can be walked in threshold
                            // order without touching the loaded table.
                            DataView dv = ds.Tables[0].DefaultView;
                            // The sort column follows cc.MemberUpgradePattern, not the
                            // updatePattern argument.
                            if (cc.MemberUpgradePattern)
                            {
                                dv.Sort = "NeedConsumingMoney";
                            }
                            else
                            {
                                dv.Sort = "NeedPointsNum";
                            }
                            // ToTable copies the rows into a new table in sorted order, so
                            // dv.Table.Rows below is in ascending threshold order. Without this
                            // step dv.Table would still be the unsorted original.
                            dv = dv.ToTable().DefaultView;

                            // Only MemberId is set on this Member. RankId is added once a band is
                            // chosen, and that pair is all UpdateMemberRank receives.
                            Member m = new Member();
                            m.MemberId = memberId;
                            if (dv.Count > 0)
                            {
                                // With a single rank the member is always assigned it, whatever
                                // the member's total.
                                if (dv.Count == 1)
                                {
                                    rankId = Util.ChangeStrToInt(dv.Table.Rows[0]["AutoId"].ToString());
                                    if (cc.MemberUpgradePattern)
                                    {
                                        theConsumingNum = Util.ChangeStrToDecimal(dv.Table.Rows[0]["NeedConsumingMoney"].ToString());
                                    }
                                    else
                                    {
                                        thePointsNum = Util.ChangeStrToInt(dv.Table.Rows[0]["NeedPointsNum"].ToString());
                                    }
                                    m.RankId = rankId;
                                    // result mirrors whether the provider reported a positive
                                    // count for the rank update.
                                    if (UpdateMemberRank(m) > 0)
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    // From here on Rows.Count is at least 2, which keeps the Count
                                    // - 2 indexes below in range.
                                    if (cc.MemberUpgradePattern)
                                    {
                                        // The loop stops one row early because each step reads row
                                        // i+1. It stops at the first matching band.
                                        for (int i = 0; i < dv.Table.Rows.Count - 1; i++)
                                        {
                                            // Example with thresholds 0, 100 and 500 and a total
                                            // of 250. At i = 0 the band [0, 100) misses; at i = 1
                                            // the band [100, 500) matches, so the rank in row 1 is
                                            // chosen.
                                            theConsumingNum = Util.ChangeStrToDecimal(dv.Table.Rows[i]["NeedConsumingMoney"].ToString());
                                            theNextConsumingNum = Util.ChangeStrToDecimal(dv.Table.Rows[i + 1]["NeedConsumingMoney"].ToString());
                                            // Because rows ascend, a total below this row's
                                            // threshold is also below every later one, though the
                                            // loop still runs to its end.
                                            if (currConsumingNum < theConsumingNum)
                                            {
                                                result = false;
                                            }
                                            else
                                            {
                                                if (currConsumingNum >= theConsumingNum && currConsumingNum < theNextConsumingNum)
                                                {
                                                    rankId = Util.ChangeStrToInt(dv.Table.Rows[i]["AutoId"].ToString());
                                                    result = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // A total at or above the highest threshold is not caught
                                        // in the loop; this block checks the last band and assigns
                                        // the top rank.
                                        if (result == false)
                                        {
                                            // Example with thresholds 0, 100 and 500 and a total
                                            // of 800. The loop finds no band; this block sees 800
                                            // at or above 500 and picks the last row's AutoId.
                                            theConsumingNum = Util.ChangeStrToDecimal(dv.Table.Rows[dv.Table.Rows.Count - 2]["NeedConsumingMoney"].ToString());
                                            theNextConsumingNum = Util.ChangeStrToDecimal(dv.Table.Rows[dv.Table.Rows.Count - 1]["NeedConsumingMoney"].ToString());
                                            // Example with thresholds 100 and 500 and a total of
                                            // 50. Nothing matches, result stays false, and no rank
                                            // update is made.
                                            if (currConsumingNum < theConsumingNum)
                                            {
                                                result = false;
                                            }
                                            else
                                            {
                                                if (currConsumingNum >= theConsumingNum && currConsumingNum < theNextConsumingNum)
                                                {
                                                    rankId = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 2]["AutoId"].ToString());
                                                    result = true;
                                                }
                                                else
                                                {
                                                    // The test is >=, so a total exactly equal to the
                                                    // top threshold also reaches the top rank.
                                                    if (currConsumingNum >= theNextConsumingNum)
                                                    {
                                                        rankId = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 1]["AutoId"].ToString());
                                                        result = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same band search as above, but using points instead of
                                        // money.
                                        for (int i = 0; i < dv.Table.Rows.Count - 1; i++)
                                        {
                                            // Example with point thresholds 0, 200 and 1000 and a
                                            // total of 1000 points. Each band's upper bound is
                                            // exclusive, so the loop misses and the block below
                                            // assigns the top rank.
                                            thePointsNum = Util.ChangeStrToInt(dv.Table.Rows[i]["NeedPointsNum"].ToString());
                                            theNextPointsNum = Util.ChangeStrToInt(dv.Table.Rows[i + 1]["NeedPointsNum"].ToString());
                                            if (currPointsNum < thePointsNum)
                                            {
                                                result = false;
                                            }
                                            else
                                            {
                                                if (currPointsNum >= thePointsNum && currPointsNum < theNextPointsNum)
                                                {
                                                    rankId = Util.ChangeStrToInt(dv.Table.Rows[i]["AutoId"].ToString());
                                                    result = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (result == false)
                                        {
                                            // As in the money branch, Rows.Count is at least 2
                                            // here, so both indexes are valid.
                                            thePointsNum = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 2]["NeedPointsNum"].ToString());
                                            theNextPointsNum = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 1]["NeedPointsNum"].ToString());
                                            if (currPointsNum < thePointsNum)
                                            {
                                                result = false;
                                            }
                                            else
                                            {
                                                if (currPointsNum >= thePointsNum && currPointsNum < theNextPointsNum)
                                                {
                                                    rankId = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 2]["AutoId"].ToString());
                                                    result = true;
                                                }
                                                else
                                                {
                                                    // 1000 points against a top threshold of 1000 lands
                                                    // here and picks the highest rank.
                                                    if (currPointsNum >= theNextPointsNum)
                                                    {
                                                        rankId = Util.ChangeStrToInt(dv.Table.Rows[dv.Table.Rows.Count - 1]["AutoId"].ToString());
                                                        result = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The rank is written only when a band was found. result is
                                    // then replaced by the update outcome, so a found band with a
                                    // failed update still returns false.
                                    if (result)
                                    {
                                        m.RankId = rankId;
                                        result = UpdateMemberRank(m) > 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The DataSet is disposed even if a conversion throws, and result keeps false
                // unless a rank was found.
                if (ds != null)
                    ds.Dispose();
            }

            return result;
        }

        public static int EditMemberRank(MemberRank mr)
        {
            // Edits are logged under the RankName as passed in, with no name test, so renaming a
            // rank to an existing name is not stopped here.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = mr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = mr.RankName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_MemberRank";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditMemberRank(mr);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Deletes after logging, without checking for members that still hold this rank.
        /// </summary>
        public static int DelMemberRank(MemberRank mr)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = mr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = mr.RankName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_MemberRank";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelMemberRank(mr);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// SetMemberRank reads AutoId, NeedConsumingMoney and NeedPointsNum from the first table
        /// returned here, filtered by the language set on mr.
        /// </summary>
        public static DataSet GetMemberRank(MemberRank mr)
        {
            return provider.GetMemberRank(mr);
        }

        /// <summary>
        /// One rank by AutoId.
        /// </summary>
        public static DataSet GetMemberRank(int AutoId)
        {
            return provider.GetMemberRank(AutoId);
        }

        /// <summary>
        /// Search over ranks using the object's fields.
        /// </summary>
        public static DataSet SearchMemberRank(MemberRank mr)
        {
            return provider.SearchMemberRank(mr);
        }

        /// <summary>
        /// Only the rank name for the id on mr, as a string.
        /// </summary>
        public static string GetRankNameByRankId(MemberRank mr)
        {
            return provider.GetRankNameByRankId(mr);
        }

        #endregion

        #region 产品系列操作（non_materialized）

        /// <summary>
        /// A duplicate name gives -2. If the audit insert fails, 0 comes back and nothing is
        /// written.
        /// </summary>
        public static int AddCategory(Category c)
        {
            // The test is given only the name, with no parent id, so it cannot tell apart the same
            // name placed under different parents.
            if (provider.CheckExists("MisaZo_Category", "CatName", c.CatName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // The category name, not its id, is the log key for add, edit and delete alike.
                ol.PKFieldValue = c.CatName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Category";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddCategory(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Categories the provider returns as attributed; this call takes no filter argument.
        /// </summary>
        public static DataSet GetAttributedCategory()
        {
            return provider.GetAttributedCategory();
        }

        /// <summary>
        /// Edits are logged under the new name and skip the duplicate test that AddCategory makes.
        /// </summary>
        public static int EditCategory(Category c)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = c.CatName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Category";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditCategory(c);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// retStr goes to the provider together with the category, and the combined id string comes
        /// back; nothing is parsed here.
        /// </summary>
        public static string GetSubcatIdByParentId(Category c, string retStr)
        {
            return provider.GetSubcatIdByParentId(c, retStr);
        }

        /// <summary>
        /// The category is deleted only when no product references it. Otherwise
        /// CheckExistsInProduct alerts the user and the result is -6.
        /// </summary>
        public static int DelCategory(Category c)
        {
            if (CheckExistsInProduct(c) == false)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.delete.ToString();
                ol.PKFieldValue = c.CatName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Category";

                // Reached only for a category that no product uses. A failed log returns 0 and the
                // category stays.
                if (AddOperationLog(ol) > 0)
                {
                    return provider.DelCategory(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -6;
            }

        }

        /// <summary>
        /// Object-filtered categories. The tree builders below call this with a fixed column list
        /// and PageIndex 0.
        /// </summary>
        public static DataSet GetCategory(Category c)
        {
            return provider.GetCategory(c);
        }

        /// <summary>
        /// Every category, with no filter object.
        /// </summary>
        public static DataSet GetAllCategory()
        {
            return provider.GetAllCategory();
        }

        /// <summary>
        /// Categories under one parent id; the parameter name is spelled ParmentId.
        /// </summary>
        public static DataSet GetCategory(int ParmentId)
        {
            return provider.GetCategory(ParmentId);
        }

        /// <summary>
        /// Filtered search. GetCategoryPageLeft calls it with IsPublished set to true.
        /// </summary>
        public static DataSet SearchCategory(Category c)
        {
            return provider.SearchCategory(c);
        }

        /// <summary>
        /// Only the name, as a string, for the category set on c.
        /// </summary>
        public static string GetCategoryName(Category c)
        {
            return provider.GetCategoryName(c);
        }

        /// <summary>
        /// This overload returns a DataTable rather than a DataSet, unlike the filtered
        /// SearchCategory.
        /// </summary>
        public static DataTable SearchCategory()
        {
            return provider.SearchCategory();
        }

        /// <summary>
        /// Builds a self-contained dTree block: a div, expand and collapse links, then a script
        /// that creates the tree object d, adds the root and one node per category, and writes the
        /// tree out. The string is assembled in the static Text field and returned from it.
        /// </summary>
        public static string CategoryTree()
        {

          // Text is a static field, so every call resets it here and the result is valid only
          // until the next call from any request.
          Text = "        <div class=\"dtree\">\r\n";

            // The links call openAll and closeAll on the same d that the script below creates, so
            // the variable name and the link code must change together.
            Text += "\t<p><a href=\"javascript: d.openAll();\">全部展开</a> | <a href=\"javascript: d.closeAll();\">全部收起</a></p>\t\r\n";

            // The script body sits inside an HTML comment marker, which is closed in the final
            // append.
            Text += "<script type=\"text/javascript\">\t\r\n" +
                   "\t<!--\t\r\n" +
                   "\td = new dTree('d');\r\n";

            // Node 0 with parent -1 is the tree root; categories with ParentId 0 are attached to
            // it because GetTexNum returns 0 when no row matches.
            Text += "d.add(0,-1,'产品类别');\r\n";
            
            // Appends one d.add line per category onto Text, so it must run after the root node is
            // written and before the closing script.
            BindAddStr();

            // document.write(d) renders the tree where the script runs, so the returned string has
            // to be placed in the page markup itself.
            Text += " document.write(d);\r\n" +
                    "\t\t\t\t//-->\t\r\n" +
                    "</script>\r\n" +
                    "</div>  \r\n" +
              "  </div>";

            return Text;
        }

        /// <summary>
        /// Emits each category as a dTree node whose id is its 1-based row position, not its
        /// AutoId; GetTexNum maps a parent AutoId to that same position.
        /// </summary>
        public static void BindAddStr()
        {
            // PageIndex 0 is the value every tree builder in this class passes when it loads
            // categories.
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId],[AddingTime]";
            c.PageIndex = 0;
            // Tables[0] is read with no null or count check, so a DataSet with no tables throws
            // here instead of producing an empty tree.
            DataTable dt = GetCategory(c).Tables[0];
            
            // Example: row 1 is A (AutoId 5, ParentId 0) and row 2 is B (AutoId 9, ParentId 5).
            // This writes d.add(1,0,...) for A and d.add(2,1,...) for B, because GetTexNum(5)
            // finds A at position 1.
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // The name is escaped for a single-quoted JavaScript string, backslashes before
                // quotes so that the added escapes are not doubled again. AutoId goes into the
                // checkbox value and id as is.
                DataRow dr = dt.Rows[i];
                // GetTexNum reloads the whole category table for every row, so this loop queries
                // the provider once per category plus once for itself.
                Text = Text + "d.add(" + (i + 1).ToString() + "," + GetTexNum(int.Parse(dr["ParentID"].ToString())) + ",'<input type=\"checkbox\" value=\"" + dr["AutoId"].ToString() +
                     "\" name=\"ckbAll\" id=\"ckb" + dr["AutoId"].ToString() + "\" />" +
                       dr["CatName"].ToString().Replace("\\", "\\\\").Replace("'", "\\'") +
                "','#');\r\n";
            }
        }

        /// <summary>
        /// 得到表的id 关键在 AddTreeView 中的i 值
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public static int GetTexNum(int ParentID)
        {

            // The column list and page index must stay the same as in BindAddStr, or the positions
            // returned here stop lining up with the node ids written there.
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId],[AddingTime]";
            c.PageIndex = 0;
            DataTable dt = GetCategory(c).Tables[0];

            // Besides the root case, a ParentId whose row is missing also yields 0, so that
            // category is drawn under the root.
            int tableId = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (int.Parse(dt.Rows[i]["AutoId"].ToString()) == ParentID)
                {
                    // Positions are 1-based to match the i + 1 node ids that BindAddStr writes.
                    tableId = i + 1;
                    break;
                }
            }
            return tableId;
        }
        #region 分类树展示
        /// <summary>
        /// 判断此树下是否还有下级菜单
        /// </summary>
        /// <param name="AutoId"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool CheckSonText(int AutoId, DataTable dt)
        {
            // The filter is built as text, for example "ParentID=12". true means at least one row
            // names AutoId as its parent.
            DataRow[] dr = dt.Select("ParentID=" + AutoId);
            if (dr.Length > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 基于表格的类别展示
        /// </summary>
        /// <returns></returns>
        public static string GetCategoryTableTree(int count)
        {

            // One StringBuilder is shared down the recursion, so rows come out depth first: each
            // top-level row followed by all its descendants.
            StringBuilder strBuilder = new StringBuilder();
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId],[AddingTime]";
            c.PageIndex = 0;
            // Tables[0] is read without a check, so a result with no tables throws here.
            DataTable dt = GetCategory(c).Tables[0];

            // Top-level categories are the rows with ParentID 0.
            DataRow[] dr = dt.Select("ParentID= " + 0);

            string res = string.Empty;
            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                // The value of res is not used in the markup built below.
                res = rootId(count);
                // Top-level names get a plain "|-" prefix instead of the MakeFelgefu indent that
                // their descendants get.
                catName = "|-" + catName;

                // The row id comes from the category's depth, for example tree_1 for a top-level
                // row and tree_2 for its child.
                strBuilder.Append("<tr id=\"" + GetLiID(Util.ChangeStrToInt(autoId), dt) + "\" class=\"gri_Row\">\r\n");
                // The four cells are 4, 64, 10 and 20 percent wide, and the third cell is left
                // empty.
                strBuilder.Append("<td style=\"width: 4%\">\r\n");
                strBuilder.Append("<input name=\"ckbAll\" value=\"" + item["AutoId"].ToString() + "\" type=\"checkbox\" /></td>\r\n");
                strBuilder.Append("<td style=\"width: 64%\">\r\n");
                strBuilder.Append(catName);
                strBuilder.Append("</td>\r\n");
                strBuilder.Append("<td style=\"width: 10%\">\r\n");
                strBuilder.Append("</td>\r\n");
                strBuilder.Append("<td style=\"width: 20%\">\r\n");
                strBuilder.Append(item["AddingTime"].ToString());
                strBuilder.Append("</td>\r\n");

                strBuilder.Append("</tr>\r\n");

                // With count 1, children get MakeFelgefu(2) and grandchildren MakeFelgefu(3), one
                // more ideographic space per level.
                int AutoIds = Util.ChangeStrToInt(autoId);
                // The recursion has no depth limit and relies on the ParentId links having no
                // cycle.
                CategoryNodeTableTree(AutoIds, count + 1, dt, strBuilder);
            }

            return strBuilder.ToString();
        }
        /// <summary>
        /// 基于表格的类别展示
        /// </summary>
        /// <param name="parentid"></param>
        /// <param name="count"></param>
        /// <param name="dt"></param>
        /// <param name="builder"></param>
        private static void CategoryNodeTableTree(int parentid, int count, DataTable dt, StringBuilder builder)
        {
            // Each call selects the direct children of parentid from the table already in memory,
            // so the whole tree is built from one provider query.
            DataRow[] dr = dt.Select("ParentID= " + parentid);

            int i = 0;
            string res = string.Empty;
            foreach (DataRow item in dr)
            {
                i++;
                res = rootId(count);
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                // The indent comes from MakeFelgefu; with count 2 the name gets one ideographic
                // space and then "├".
                catName = MakeFelgefu(count) + catName;

                // GetLiID resets and refills the static counters for this row, so the id is
                // computed before the next row starts.
                builder.Append("<tr id=\"" + GetLiID(Util.ChangeStrToInt(autoId), dt) + "\" class=\"gri_Row\">\r\n");
                builder.Append("<td style=\"width: 4%\">\r\n");
                builder.Append("<input name=\"ckbAll\" value=\"" + item["AutoId"].ToString() + "\" type=\"checkbox\" /></td>\r\n");
                builder.Append("<td style=\"width: 64%\">\r\n");
                builder.Append(catName);
                builder.Append("</td>\r\n");
                builder.Append("<td style=\"width: 10%\">\r\n");
                builder.Append("</td>\r\n");
                builder.Append("<td style=\"width: 20%\">\r\n");
                builder.Append(item["AddingTime"].ToString());
                builder.Append("</td>\r\n");
                builder.Append("</tr>\r\n");

                int AutoId = Util.ChangeStrToInt(autoId);
                // Recursing right after appending keeps each subtree directly below its parent
                // row.
                CategoryNodeTableTree(AutoId, count + 1, dt, builder);
            }
        }

        /// <summary>
        /// These are static and shared by all callers. They only mean something right after GetLiID
        /// sets them, since GetIdNum and GetFatherIdNum write them as they recurse.
        /// </summary>
        private static int IDNum = 1;
        /// <summary>
        /// After GetLiID runs, this holds the 1-based position of the row's top-level ancestor
        /// among the rows whose ParentId is 0.
        /// </summary>
        private static int FatherIdNum = 0;
        /// <summary>
        /// 根据分类id得到td的liid
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        private static string GetLiID(int AutoId, DataTable dt)
        {
            // Both counters must be reset here, because the recursive helpers only add to or
            // overwrite them.
            IDNum = 1;
            FatherIdNum = 1;
            // GetFatherIdNum sets FatherIdNum, but the id built below uses only IDNum.
            GetIdNum(AutoId, dt);
            GetFatherIdNum(AutoId, dt);

            // Example: a top-level category gives tree_1, its child tree_2 and a grandchild
            // tree_3, since IDNum starts at 1 and GetIdNum adds one per parent step.
            return "tree_" + IDNum;
        }
        /// <summary>
        /// 得到classId
        /// </summary>
        /// <param name="AutoId"></param>
        private static void GetIdNum(int AutoId, DataTable dt)
        {

            // Walks up the ParentId chain, adding 1 per step, until it reaches a row with ParentId
            // 0 or an id that is not in the table.
            DataRow[] dr = dt.Select("AutoId=" + AutoId);
            if (dr.Length > 0)
            {
                int ParentID = int.Parse(dr[0]["ParentId"].ToString());
                // A ParentId that points to a missing row still adds 1 before the walk stops, so
                // such an orphan gets tree_2.
                if (ParentID != 0)
                {
                    IDNum = IDNum + 1;
                    GetIdNum(ParentID, dt);
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 得到 父分类的id
        /// </summary>
        /// <param name="AutoId"></param>
        private static void GetFatherIdNum(int AutoId, DataTable dt)
        {

            // Climbs to the top-level ancestor, then finds that ancestor's position among the rows
            // whose ParentId is 0.
            DataRow[] dr = dt.Select("AutoId=" + AutoId);
            if (dr.Length > 0)
            {
                int ParentID = int.Parse(dr[0]["ParentId"].ToString());
                if (ParentID != 0)
                {
                    GetFatherIdNum(ParentID, dt);
                }
                else
                {
                    DataRow[] fatherIdRow = dt.Select("ParentId=0");
                    for (int i = 0; i < fatherIdRow.Length; i++)
                    {
                        // There is no break, so if AutoId appears more than once the last position
                        // wins. If it is not found, FatherIdNum keeps the 1 that GetLiID set.
                        if (int.Parse(fatherIdRow[i]["AutoId"].ToString()) == AutoId)
                        {
                            FatherIdNum = i + 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 前台分类显示使用
        /// </summary>
        /// <returns></returns>
        private static string rootId(int count)
        {
            // Example: count 3 gives "_0_1_2". A count of 0 or less gives an empty string because
            // the loop never runs.
            string re = "";
            for (int i = 0; i < count; i++)
            {
                // Inserting at re.Length appends, so the parts keep their order.
                re = re.Insert(re.Length, "_" + i);
            }
            return re;
            
        }

        /// <summary>
        /// Lists only published categories. Each top-level category is a bold link, followed by its
        /// direct children as inline links; grandchildren are not shown.
        /// </summary>
        public static string GetCategoryPageLeft()
        {
            int num = 1;
            StringBuilder strBuilder = new StringBuilder();
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId]";
            c.PageIndex = 0;
            c.IsPublished = true;
            // Only published rows are in this table, and the walk starts from ParentID 0 rows. A
            // published child under an unpublished parent is therefore never reached.
            DataTable dt = SearchCategory(c).Tables[0];

            DataRow[] dr = dt.Select("ParentID= " + 0);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                // The top-level link carries an inline colour and passes the category id as the
                // cateid query value.
                string catName = "<a style=\"color:#d93c96\" href=\"product.aspx?cateid=" + autoId + "\">" + item["catName"].ToString() + "</a>";

                // Each top-level entry is wrapped in its own ul, and its children are appended
                // after it as bare links.
                strBuilder.Append("<ul>                    <li class=\"calor_big\" >---<strong>" + catName + "</strong>---</li>                </ul>");
                // The depth argument passed here is not used by CategoryNodePageLeft.
                CategoryNodePageLeft(int.Parse(autoId), num, dt, strBuilder);
            }

            return strBuilder.ToString();
        }

        private static void CategoryNodePageLeft(int parentid, int count, DataTable dt, StringBuilder builder)
        {
            // Filters the same in-memory table, so no further query is made for the children.
            DataRow[] dr = dt.Select("ParentID= " + parentid);

            string catName = string.Empty;
            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                // Every child link is followed by a separator, so the last child also ends with
                // one.
                catName = "<a href=\"product.aspx?cateid=" + autoId + "\">" + item["catName"].ToString() + "</a>&nbsp;&nbsp;|&nbsp;&nbsp;"; 

                builder.Append(catName);

                // The parsed id is not used because this level does not recurse.
                int AutoId = Util.ChangeStrToInt(autoId);
            }
        }
        #endregion

        #region 产品类别下拉选择菜单使用
        /// <summary>
        /// Returns option tags for every category: a "0" placeholder first, then the tree depth
        /// first. Top-level names start with "|-" and deeper ones get the MakeFelgefu indent.
        /// </summary>
        public static string GetCategorySelectOption()
        {
            int num = 1;
            StringBuilder strBuilder = new StringBuilder();
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId]";
            c.PageIndex = 0;
            // Unlike GetCategoryPageLeft, this reads all categories, published or not, through
            // GetCategory.
            DataTable dt = GetCategory(c).Tables[0];

            // The placeholder option uses value 0, the same number that marks a top-level
            // ParentId.
            strBuilder.Append("\t<option value=\"0\">选择商品分类</option>\r\n\t");
            DataRow[] dr = dt.Select("ParentID= " + 0);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                catName = "|-" + catName;

                // Each option's value is the category AutoId, so the selected value can be passed
                // back directly as a category or parent id.
                strBuilder.Append("<option value=\"" + autoId + "\">" + catName + "</option>\r\n\t");
                int parentid = Util.ChangeStrToInt(autoId);
                // Children start at depth 2, so the first level below the top gets one ideographic
                // space before "├".
                CategoryNode(parentid, num + 1, dt, strBuilder);
            }

            return strBuilder.ToString();
        }

        private static void CategoryNode(int parentid, int count, DataTable dt, StringBuilder builder)
        {
            // A grandchild at count 3 gets two ideographic spaces before "├", and each further
            // level adds one more.
            DataRow[] dr = dt.Select("ParentID= " + parentid);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                catName = MakeFelgefu(count) + catName;

                builder.Append("<option value=\"" + autoId + "\">" + catName + "</option>\r\n\t");

                int AutoId = Util.ChangeStrToInt(autoId);
                // count + 1 is the only thing that changes per level, so depth alone decides the
                // indent.
                CategoryNode(AutoId, count + 1, dt, builder);
            }
        }

        /// <summary>
        /// Right-aligns "├" in a field of count characters, padded with U+3000. count 1 gives "├"
        /// and count 3 gives two ideographic spaces and then "├". count 0 returns an empty string;
        /// a negative count would make PadLeft throw.
        /// </summary>
        private static string MakeFelgefu(int count)
        {
            string felgefu = String.Empty;

            if (count == 0)
            {
                felgefu = "";
            }
            else
            {
                felgefu = "├".PadLeft(count, '\u3000');
            }

            return felgefu;
        }

        /// <summary>
        /// Fills the drop-down list with every category, depth first, after a "0" placeholder item.
        /// Each level below the top adds four more dashes in front of the name.
        /// </summary>
        public static void GetCategory(ListControl ddlCategory)
        {
            Category c = new Category();
            c.ColumnList = "[AutoId],[CatName],[ParentId]";
            c.PageIndex = 0;
            // Same column list as GetCategorySelectOption, so both produce the same depth-first
            // order.
            DataTable dt = GetCategory(c).Tables[0];

            // Clears the list first so repeated binding does not duplicate items.
            ddlCategory.Items.Clear();
            // The placeholder item has value "0", the same number that top-level rows carry as
            // ParentId.
            ddlCategory.Items.Add(new ListItem("选择商品分类", "0"));
            DataRow[] dr = dt.Select("ParentID= " + 0);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                // Top-level items get "|-", matching the option-tag builder.
                catName = "|-" + catName;

                ddlCategory.Items.Add(new ListItem(catName, autoId));
                int parentid = Util.ChangeStrToInt(autoId);

                string blank = "----";

                CategoryNode(parentid, dt, blank, ddlCategory);
            }

            ddlCategory.DataBind();
        }

        /// <summary>
        /// Refills the category list as GetCategory does and keeps the category that was chosen, so a
        /// search or page change that rebinds the list still reads it.
        /// </summary>
        public static void GetCategoryKeepingChoice(ListControl ddlCategory)
        {
            // The selection is read before GetCategory clears the items, because the clear drops
            // it.
            string selectedCategory = ddlCategory.SelectedValue;
            GetCategory(ddlCategory);
            // If the old value is missing from the rebuilt list, the selection that the rebuild
            // left is kept and no exception is raised.
            if (ddlCategory.Items.FindByValue(selectedCategory) != null)
                ddlCategory.SelectedValue = selectedCategory;
        }

        private static void CategoryNode(int parentid, DataTable dt, string blank, ListControl ddlCategory)
        {
            // Works on the caller's DataTable, so the list is filled without further queries.
            DataRow[] dr = dt.Select("ParentID= " + parentid);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string catName = item["catName"].ToString();
                catName = blank + catName;

                ddlCategory.Items.Add(new ListItem(catName, autoId));

                int AutoId = Util.ChangeStrToInt(autoId);
                // Each level adds four dashes, so a grandchild's name starts with "--------".
                string newBlank = blank + "----";
                CategoryNode(AutoId, dt, newBlank, ddlCategory);
            }
        }

        /// <summary>
        /// One category by AutoId.
        /// </summary>
        public static DataSet GetCategoryByAutoId(int AutoId)
        {
            return provider.GetCategoryByAutoId(AutoId);
        }
        #endregion

        /// <summary>
        /// Shows the no-delete alert as a side effect whenever it returns true.
        /// </summary>
        public static bool CheckExistsInProduct(Category c)
        {
            // DelCategory treats true as "in use" and returns -6 after this alert.
            if (provider.CheckExistsInProduct(c) == true)
            {
                MsgBox.AlertNoDel();

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 产品操作（non_materialized）

        public static int AddProduct(Product p)
        {
            // The table name has the language code appended, so product codes only need to be
            // unique within one language.
            if (provider.CheckExists("MisaZo_Product" + p.Languages, "ProCode", p.ProCode) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = p.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // The log key is p.AutoId as the caller set it before the insert, marked as an
                // integer key, unlike the name keys that most other logs use.
                ol.PKFieldValue = p.AutoId.ToString();
                ol.PKIsInt = true;
                ol.Remarks = string.Empty;
                // The logged table name carries the same language suffix as the existence check.
                ol.TableName = "MisaZo_Product" + p.Languages;

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddProduct(p);
                }
                else
                {
                    // An audit failure also gives -2, the same as a duplicate code, so callers
                    // cannot tell the two apart.
                    return -2;
                }
            }
            else
            {
                return -2;
            }
        }


        /// <summary>
        /// Product edits write no audit record, although the insert above does.
        /// </summary>
        public static int EditProduct(Product p)
        {
            return provider.EditProduct(p);
        }

        /// <summary>
        /// Product deletes are not logged and not checked for orders that refer to the product.
        /// </summary>
        public static int DelProduct(Product p)
        {
            return provider.DelProduct(p);
        }

        /// <summary>
        /// Object-filtered product list.
        /// </summary>
        public static DataSet GetProduct(Product p)
        {
            return provider.GetProduct(p);
        }

        /// <summary>
        /// Only the product name for the id, as a string.
        /// </summary>
        public static string GetProductName(int autoId)
        {
            return provider.GetProductName(autoId);
        }

        /// <summary>
        /// Products the provider returns as attributed, with no filter argument.
        /// </summary>
        public static DataSet GetAttributedProduct()
        {
            return provider.GetAttributedProduct();
        }

        /// <summary>
        /// Increments one product's click count without an audit record.
        /// </summary>
        public static int AddClickNum(int proId)
        {
            return provider.AddClickNum(proId);
        }

        /// <summary>
        /// One product by AutoId.
        /// </summary>
        public static DataSet GetProduct(int AutoId)
        {
            return provider.GetProduct(AutoId);
        }

        /// <summary>
        /// Filtered product search.
        /// </summary>
        public static DataSet SearchProduct(Product p)
        {
            return provider.SearchProduct(p);
        }

        /// <summary>
        /// The same search with a parent category id passed beside the filter; how the parent
        /// affects the match is decided by the provider.
        /// </summary>
        public static DataSet SearchProduct(Product p, int parentCatId)
        {
            return provider.SearchProduct(p, parentCatId);
        }

        /// <summary>
        /// Calls the same provider GetGift as the GetGift method further down, so both names return
        /// the same data for the same Product.
        /// </summary>
        public static DataSet GetGiftedProduct(Product p)
        {
            return provider.GetGift(p);
        }

        #region 相关配套产品

        /// <summary>
        /// 基于ProAutoId选择性的获取相应的配套产品
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataSet GetRelatingProducts(Product p)
        {
            // Related products for the product set on p, straight from the provider.
            return provider.GetRelatingProducts(p);
        }

        #endregion

        #region 点击量相关

        /// <summary>
        /// rowNum, the category id list string and the Category all go to the provider unchanged;
        /// nothing is parsed here.
        /// </summary>
        public static DataSet GetBestClickByCatList(int rowNum, string catIdList, Category c)
        {
            return provider.GetBestClickByCatList(rowNum, catIdList, c);
        }
        #endregion

        #region 右侧链接相关操作

        /// <summary>
        /// Side links are added, edited and deleted without audit records.
        /// </summary>
        public static int AddSideView(SideView sv)
        {
                return provider.AddSideView(sv);
        }

        /// <summary>
        /// Side-link update with no log.
        /// </summary>
        public static int EditSideView(SideView sv)
        {
            return provider.EditSideView(sv);
        }

        /// <summary>
        /// Side-link delete with no log.
        /// </summary>
        public static int DelSideView(SideView sv)
        {
            return provider.DelSideView(sv);
        }

        /// <summary>
        /// Object-filtered side links.
        /// </summary>
        public static DataSet GetSideView(SideView sv)
        {
            return provider.GetSideView(sv);
        }

        /// <summary>
        /// Side-link search by the object's fields.
        /// </summary>
        public static DataSet SearchSideView(SideView sv)
        {
            return provider.SearchSideView(sv);
        }

        /// <summary>
        /// Side links for the product id set on sv.
        /// </summary>
        public static DataSet GetSideViewByProId(SideView sv)
        {
            return provider.GetSideViewByProId(sv);
        }

        #endregion

        #endregion

        #region 订单操作

        public static int AddOrderInfo(OrderInfo oi)
        {
            // A clash on OrderId returns -2. Orders created here write no audit record.
            if (provider.CheckExists("MisaZo_OrderInfo", "OrderId", oi.OrderId) <= 0)
            {
                return provider.AddOrderInfo(oi);
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Lookup by an order number string, separate from GetOrderInfoByOrderId and from the
        /// object and AutoId overloads.
        /// </summary>
        public static DataSet GetOrderInfo(string orderNo)
        {
            return provider.GetOrderInfo(orderNo);
        }

        /// <summary>
        /// user
        /// </summary>
        /// <param name="oi"></param>
        /// <returns></returns>
        public static int EditOrderWhenShopping(OrderInfo oi)
        {
            // Checkout-time order update without logging.
            return provider.EditOrderWhenShopping(oi);
        }

        public static int EditOrderInfo(OrderInfo oi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = oi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            // Orders are logged by their OrderId string, so the key is marked as non-integer.
            ol.PKFieldValue = oi.OrderId.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_OrderInfo";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditOrderInfo(oi);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// User
        /// </summary>
        /// <param name="oi"></param>
        /// <returns></returns>
        public static int EditOrderInfoWhenShoppingAddress(OrderInfo oi)
        {
            // Updates the order's delivery address during checkout, with no log.
            return provider.EditOrderInfoWhenShoppingAddress(oi);
        }

        public static int EditOrderWhenCoupon(string relatingCoupons, decimal couponMoneyValue, string orderNo)
        {
            // Passes the coupon list string, the coupon amount and the order number in that order,
            // with no audit record.
            return provider.EditOrderWhenCoupon(relatingCoupons, couponMoneyValue, orderNo);

        }

        /// <summary>
        /// Overload that sets only the cancel flag by AutoId, without a log, unlike the object
        /// overload above.
        /// </summary>
        public static int EditOrderInfo(int AutoId, bool IsCanceled)
        {
            return provider.EditOrderInfo(AutoId, IsCanceled);
        }

        /// <summary>
        /// Reads back the cancel flag for an order id.
        /// </summary>
        public static bool GetIsCanceledValue(int AutoId)
        {
            return provider.GetIsCanceledValue(AutoId);
        }

        /// <summary>
        /// Order total as a decimal, straight from the provider.
        /// </summary>
        public static decimal GetOrderTotalCost(OrderInfo oi)
        {
            return provider.GetOrderTotalCost(oi);
        }

        public static int HandleMemberONlinePayRecord(Member m, OrderInfo oi)
        {
            // Takes both the member and the order; what it writes for an online payment is done
            // entirely by the provider.
            return provider.HandleMemberONlinePayRecord(m, oi);
        }

        public static int DelOrderInfo(OrderInfo oi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = oi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            // Same OrderId key as EditOrderInfo, so the edit and delete rows of one order share a
            // key in the log.
            ol.PKFieldValue = oi.OrderId.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_OrderInfo";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelOrderInfo(oi);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetOrderInfo(OrderInfo oi)
        {
            // Object-filtered orders.
            return provider.GetOrderInfo(oi);
        }

        public static DataSet GetOrderInfoByOrderId(string orderId)
        {
            // Order by its OrderId string.
            return provider.GetOrderInfoByOrderId(orderId);
        }

        public static DataSet GetOrderInfo(int AutoId)
        {
            // Order by AutoId.
            return provider.GetOrderInfo(AutoId);
        }

        public static DataSet SearchOrderInfo(OrderInfo oi)
        {
            // Order search by the object's fields.
            return provider.SearchOrderInfo(oi);
        }

        public static int GetMemberOrderNumLastThirdDays(OrderInfo oi)
        {
            // Returns an order count for the member set on oi, as the provider counts it.
            return provider.GetMemberOrderNumLastThirdDays(oi);
        }

        public static int GetOrderAutoIdByOrderId(OrderInfo oi)
        {
            // Maps an OrderId to its AutoId.
            return provider.GetOrderAutoIdByOrderId(oi);
        }

        #endregion

        #region 订单状态操作

        /// <summary>
        /// A duplicate status name gives -2 and a duplicate sorting value gives -5. The name is
        /// checked first.
        /// </summary>
        public static int AddOrderStatus(OrderStatus os)
        {
            if (provider.CheckExists("MisaZo_OrderStatus", "StatusName", os.StatusName) <= 0)
            {
                // Example: a free name with sorting value 3 already in use fails here and returns
                // -5. A taken name never reaches this test and returns -2.
                if (provider.CheckExists("MisaZo_OrderStatus", "SortingValue", os.SortingValue) <= 0)
                {
                    OperationLog ol = new OperationLog();
                    ol.AccountId = MisaZoCookie.ReadOperatorId();
                    ol.Languages = os.Languages;
                    ol.OperatorIp = Util.GetUserIP();
                    ol.OperatorType = opType.add.ToString();
                    ol.PKFieldValue = os.StatusName.ToString();
                    ol.PKIsInt = false;
                    ol.Remarks = string.Empty;
                    ol.TableName = "MisaZo_OrderStatus";

                    if (AddOperationLog(ol) > 0)
                    {
                        return provider.AddOrderStatus(os);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return -5;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Maps a sorting value to the AutoId of the status that uses it.
        /// </summary>
        public static int GetStatusIdBySortingValue(OrderStatus os)
        {
            return provider.GetStatusIdBySortingValue(os);
        }

        /// <summary>
        /// Checks only the sorting value, not the name. A clash returns -5, a failed log 0, and
        /// otherwise the provider's update result.
        /// </summary>
        public static int EditOrderStatus(OrderStatus os)
        {
            // The five-argument form appears to exclude the row's own AutoId, so a status can keep
            // its own sorting value.
            if (provider.CheckExists("MisaZo_OrderStatus", "SortingValue", os.SortingValue.ToString(), "AutoId", os.AutoId.ToString()) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = os.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = os.StatusName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_OrderStatus";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditOrderStatus(os);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -5;
            }
        }

        /// <summary>
        /// There is no check for orders that still hold this status; the log is written and then
        /// the delete runs.
        /// </summary>
        public static int DelOrderStatus(OrderStatus os)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = os.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = os.StatusName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_OrderStatus";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelOrderStatus(os);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetOrderStatus(OrderStatus os)
        {
            // Object-filtered statuses.
            return provider.GetOrderStatus(os);
        }

        public static DataSet GetOrderStatus(int AutoId)
        {
            // One status by AutoId.
            return provider.GetOrderStatus(AutoId);
        }

        public static DataSet SearchOrderStatus(OrderStatus os)
        {
            // Status search by the object's fields.
            return provider.SearchOrderStatus(os);
        }

        public static string GetStatusName(int autoId)
        {
            // Status name for an AutoId, as a string.
            return provider.GetStatusName(autoId);
        }

        #endregion

        #region 订单详细操作

        /// <summary>
        /// User
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public static int AddOrderDetails(OrderDetails od)
        {
            // Order lines are added without a log, while the edits and deletes below are logged.
            return provider.AddOrderDetails(od);
        }

        public static DataSet SearchOrderDetail(OrderDetails od)
        {
            // Search over order lines.
            return provider.SearchOrderDetail(od);
        }

        public static DataSet GetOrderProList(string orderId)
        {
            // Lines of one order, selected by its OrderId string.
            return provider.GetOrderProList(orderId);
        }

        public static int EditOrderDetails(OrderDetails od)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = od.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            // Order lines are logged by their numeric AutoId, so PKIsInt is true here.
            ol.PKFieldValue = od.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_OrderDetails";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditOrderDetails(od);
            }
            else
            {
                return 0;
            }
        }

        public static int DelOrderDetails(OrderDetails od)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = od.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = od.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_OrderDetails";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelOrderDetails(od);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetOrderDetails(OrderDetails od)
        {
            // Object-filtered order lines.
            return provider.GetOrderDetails(od);
        }

        /// <summary>
        /// User
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public static DataSet GetOrderDetailsByOrderAutoId(OrderDetails od)
        {
            // Lines for the order AutoId set on od.
            return provider.GetOrderDetailsByOrderAutoId(od);
        }

        #endregion

        #region 友情链接操作

        /// <summary>
        /// Friend links are logged under linkText for add, edit and delete, with no duplicate check
        /// on add.
        /// </summary>
        public static int AddFriendLink(FriendLink fl)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = fl.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = fl.linkText.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_FriendLink";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddFriendLink(fl);
            }
            else
            {
                return 0;
            }
        }

        public static int EditFriendLink(FriendLink fl)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = fl.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = fl.linkText.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_FriendLink";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditFriendLink(fl);
            }
            else
            {
                return 0;
            }
        }

        public static int DelFriendLink(FriendLink fl)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = fl.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = fl.linkText.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_FriendLink";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelFriendLink(fl);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Object-filtered friend links.
        /// </summary>
        public static DataSet GetFriendLink(FriendLink fl)
        {
            return provider.GetFriendLink(fl);
        }

        /// <summary>
        /// One friend link by AutoId.
        /// </summary>
        public static DataSet GetFriendLink(int AutoId)
        {
            return provider.GetFriendLink(AutoId);
        }

        /// <summary>
        /// Spelled SearchFriedLink, while the provider call is SearchFriendLink. Callers must use
        /// this spelling.
        /// </summary>
        public static DataSet SearchFriedLink(FriendLink fl)
        {
            return provider.SearchFriendLink(fl);
        }

        /// <summary>
        /// 得到带图片的友链
        /// </summary>
        /// <returns></returns>
        public static DataSet GetImageFriendLink(FriendLink fl)
        {
            // Takes the same filter object as GetFriendLink but is routed to the provider's
            // image-link query.
            return provider.GetImageFriendLink(fl);
        }

        #endregion

        #region 品牌操作

        public static int AddBrand(Brand b)
        {
            // A brand name must be free before the log and insert run; a taken name returns -2.
            if (provider.CheckExists("MisaZo_Brand", "Name", b.Name) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = b.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = b.Name.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Brand";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddBrand(b);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Brand edits are logged by name and skip the name test.
        /// </summary>
        public static int EditBrand(Brand b)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = b.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = b.Name.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Brand";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditBrand(b);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The brand is deleted only if no product uses it. Otherwise the user gets an alert and
        /// the result is -6.
        /// </summary>
        public static int DelBrand(Brand b)
        {
            // CheckBrandInProduct raises the alert itself, so this branch returns -6 without a
            // second message.
            if (CheckBrandInProduct(b) == false)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = b.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.delete.ToString();
                ol.PKFieldValue = b.Name.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Brand";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.DelBrand(b);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -6;
            }
        }

        public static bool CheckBrandInProduct(Brand b)
        {
            // true means the provider found the brand in use, and the alert is raised before
            // returning.
            if (provider.CheckBrandInProduct(b) == true)
            {
                MsgBox.AlertNoDel();

                return true;
            }
            else
            {
                return false;
            }
        }

        public static DataSet GetBrand(Brand b)
        {
            // Object-filtered brands.
            return provider.GetBrand(b);
        }

        public static DataSet GetBrand(int AutoId)
        {
            // One brand by AutoId.
            return provider.GetBrand(AutoId);
        }

        public static DataSet SearchBrand(Brand b)
        {
            // Brand search by the object's fields.
            return provider.SearchBrand(b);
        }

        public static string GetBrandName(Brand b)
        {
            // Brand name as a string, for the brand set on b.
            return provider.GetBrandName(b);
        }

        #endregion

        #region 产品单位操作

        public static int AddProUnit(ProUnit pu)
        {
            // A taken unit name returns -2; otherwise the usual log-then-insert runs.
            if (provider.CheckExists("MisaZo_ProUnit", "UnitName", pu.UnitName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pu.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = pu.UnitName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ProUnit";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddProUnit(pu);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Unit edits are logged by name and skip the name test.
        /// </summary>
        public static int EditProUnit(ProUnit pu)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pu.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = pu.UnitName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_ProUnit";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditProUnit(pu);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Deletes after logging, without checking products for this unit.
        /// </summary>
        public static int DelProUnit(ProUnit pu)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pu.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = pu.UnitName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_ProUnit";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelProUnit(pu);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetProUnit(ProUnit pu)
        {
            // Object-filtered units.
            return provider.GetProUnit(pu);
        }

        public static DataSet GetProUnit(int AutoId)
        {
            // One unit by AutoId.
            return provider.GetProUnit(AutoId);
        }

        #endregion

        #region 帮助类型操作

        public static int AddHelpType(HelpType ht)
        {
            // Help types use the same name test and logging steps as units.
            if (provider.CheckExists("MisaZo_HelpType", "TypeName", ht.TypeName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = ht.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = ht.TypeName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_HelpType";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddHelpType(ht);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Help-type edits are logged by TypeName.
        /// </summary>
        public static int EditHelpType(HelpType ht)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ht.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = ht.TypeName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_HelpType";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditHelpType(ht);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Deletes after logging, with no check for help items of this type.
        /// </summary>
        public static int DelHelpType(HelpType ht)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ht.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = ht.TypeName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_HelpType";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelHelpType(ht);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetHelpType(HelpType ht)
        {
            // Object-filtered help types.
            return provider.GetHelpType(ht);
        }

        public static DataSet GetHelpType(int AutoId)
        {
            // One help type by AutoId.
            return provider.GetHelpType(AutoId);
        }

        public static DataSet SearchHelpType(HelpType ht)
        {
            // Help-type search by the object's fields.
            return provider.SearchHelpType(ht);
        }

        #endregion

        #region 帮助项目操作

        /// <summary>
        /// Help items have no duplicate test, and the Title is the log key for all three writes.
        /// </summary>
        public static int AddHelpItems(HelpItems hi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = hi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = hi.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_HelpItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddHelpItems(hi);
            }
            else
            {
                return 0;
            }
        }

        public static int EditHelpItems(HelpItems hi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = hi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = hi.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_HelpItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditHelpItems(hi);
            }
            else
            {
                return 0;
            }
        }

        public static int DelHelpItems(HelpItems hi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = hi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = hi.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_HelpItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelHelpItems(hi);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Every help item, with no filter.
        /// </summary>
        public static DataSet GetAllHelpItems()
        {
            return provider.GetAllHelpItems();
        }

        /// <summary>
        /// Calls the provider's GetTypeName and returns the help type's name for the id.
        /// </summary>
        public static string GetHelpTypeName(int typeId)
        {
            return provider.GetTypeName(typeId);
        }

        public static DataSet GetHelpItems(HelpItems hi)
        {
            // Object-filtered help items.
            return provider.GetHelpItems(hi);
        }

        public static DataSet GetHelpItems(int AutoId)
        {
            // One help item by AutoId.
            return provider.GetHelpItems(AutoId);
        }

        /// <summary>
        /// 没有关联嫌疑
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchHelpItems(HelpItems hi)
        {
            return provider.SearchHelpItems(hi);
        }

        public static DataSet GetHelpItemsByTypeId(int TypeId)
        {
            // Help items of one type id.
            return provider.GetHelpItemsByTypeId(TypeId);
        }

        #endregion

        #region 最新活动

        /// <summary>
        /// Activities are logged under their Content text for add, edit and delete.
        /// </summary>
        public static int AddActivity(Activity a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = a.Content.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Activity";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddActivity(a);
            }
            else
            {
                return 0;
            }
        }

        public static int EditActivity(Activity a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = a.Content.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Activity";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditActivity(a);
            }
            else
            {
                return 0;
            }
        }

        public static int DelActivity(Activity a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = a.Content.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Activity";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelActivity(a);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetActivity(Activity a)
        {
            // Object-filtered activities.
            return provider.GetActivity(a);
        }

        public static DataSet GetActivity(int AutoId)
        {
            // One activity by AutoId.
            return provider.GetActivity(AutoId);
        }

        public static DataSet SearchActivity(Activity a)
        {
            // Activity search by the object's fields.
            return provider.SearchActivity(a);
        }

        /// <summary>
        /// 得到当前可用的最新活动
        /// </summary>
        /// <returns></returns>
        public static DataSet GetAvailableActivity(Activity a)
        {
            // Activities the provider treats as currently available, filtered by the object.
            return provider.GetAvailableActivity(a);
        }

        #endregion

        #region Config操作

        public static int AddConfig(Config c)
        {
            // Config rows are keyed by language, so a second config for the same language returns
            // -2.
            if (provider.CheckExists("MisaZo_Config", "Languages", c.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = c.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Config";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddConfig(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// The parameter Text hides the static Text field inside this method, so it is the value
        /// passed in that reaches the provider.
        /// </summary>
        public static int EditRegistrationAgreement(string Text, string Languages)
        {
            return provider.EditRegistrationAgreement(Text, Languages);
        }

        /// <summary>
        /// Works as an upsert keyed by language: a missing row is inserted and logged as add; an
        /// existing one is updated and logged as update.
        /// </summary>
        public static int EditConfig(Config c)
        {
            // The two branches differ only in the opType logged and in which provider call follows
            // a successful log.
            if (provider.CheckExists("MisaZo_Config", "Languages", c.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = c.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Config";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddConfig(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = c.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Config";
                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditConfig(c);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static DataSet GetConfig(Config c)
        {
            // Config rows filtered by the object, typically by its language.
            return provider.GetConfig(c);
        }

        public static int DelConfig(Config c)
        {
            // Config deletes are logged under the language, the same key used for add and edit.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = c.Languages;
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Config";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelConfig(c);
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region 用于产品赠品类别的产品调用

        /// <summary>
        /// 已带有第三方赠品验证
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataSet GetGift(Product p)
        {
            // Same provider call as GetGiftedProduct above.
            return provider.GetGift(p);
        }

        /// <summary>
        /// 已带有第三方赠品验证
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataSet SearchGift(Product p)
        {
            // Search counterpart of GetGift.
            return provider.SearchGift(p);
        }

        #endregion

        #region 送货地址清单操作

        /// <summary>
        /// Address rows are added, edited and deleted without logs.
        /// </summary>
        public static int AddList(AddressList al)
        {
            return provider.AddList(al);
        }

        public static int EditList(AddressList al)
        {
            // Address update with no log.
            return provider.EditList(al);
        }

        public static DataSet GetAddressList(AddressList al)
        {
            // Object-filtered addresses.
            return provider.GetAddressList(al);
        }

        public static int DelAddressList(int AutoId)
        {
            // Address delete by AutoId.
            return provider.DelAddressList(AutoId);
        }

        public static DataSet GetComposedAddressList(AddressList al)
        {
            // Addresses as the provider's composed form for the object.
            return provider.GetComposedAddressList(al)  ;
        }

        public static DataSet GetAddressListByAutoId(int AutoId)
        {
            // One address by AutoId.
            return provider.GetAddressListByAutoId(AutoId);
        }

        #endregion

        #region 错误日志操作

        /// <summary>
        /// Error logs bypass AddOperationLog, so recording a failure never depends on the audit
        /// table.
        /// </summary>
        public static int AddErrorLog(ErrorLog el)
        {
            return provider.AddErrorLog(el);
        }

        public static int DelErrorLog(int AutoId)
        {
            // Error-log delete by id, not itself logged.
            return provider.DelErrorLog(AutoId);
        }

        public static DataSet GetErrorLog(int AutoId)
        {
            // One error log by AutoId.
            return provider.GetErrorLog(AutoId);
        }

        public static DataSet GetErrorLog(ErrorLog el)
        {
            // Object-filtered error logs.
            return provider.GetErrorLog(el);
        }

        public static DataSet SearchErrorLog(ErrorLog el)
        {
            // Error-log search by the object's fields.
            return provider.SearchErrorLog(el);
        }
        #endregion

        #region 登录日志操作

        /// <summary>
        /// Login logs are written directly, with no audit record of their own.
        /// </summary>
        public static int AddLoginLog(LoginLog ll)
        {
            return provider.AddLoginLog(ll);
        }

        public static int DelLoginLog(LoginLog ll)
        {
            // Login-log delete, not logged.
            return provider.DelLoginLog(ll);
        }

        public static DataSet GetLoginLog(LoginLog ll)
        {
            // Object-filtered login logs.
            return provider.GetLoginLog(ll);
        }

        public static DataSet GetLoginLog(int AutoId)
        {
            // One login log by AutoId.
            return provider.GetLoginLog(AutoId);
        }

        public static DataSet SearchLoginLog(LoginLog ll)
        {
            // Login-log search by the object's fields.
            return provider.SearchLoginLog(ll);
        }

        #endregion

        #region 操作日志操作

        /// <summary>
        /// Every audited write in this class goes through here, and only a positive return lets the
        /// real write run.
        /// </summary>
        public static int AddOperationLog(OperationLog ol)
        {
            return provider.AddOperationLog(ol);
        }

        /// <summary>
        /// Deleting audit rows is not itself logged.
        /// </summary>
        public static int DelOperationLog(OperationLog ol)
        {
            return provider.DelOperationLog(ol);
        }

        public static DataSet GetOperationLog(OperationLog ol)
        {
            // Object-filtered audit rows.
            return provider.GetOperationLog(ol);
        }

        public static DataSet GetOperationLog(int AutoId)
        {
            // One audit row by AutoId.
            return provider.GetOperationLog(AutoId);
        }

        public static DataSet SearchOperationLog(OperationLog ol)
        {
            // Audit search by the object's fields.
            return provider.SearchOperationLog(ol);
        }

        #endregion

        #region 部门操作

        /// <summary>
        /// Departments are written without logs or name tests.
        /// </summary>
        public static int AddDepartment(Department d)
        {
            return provider.AddDepartment(d);
        }

        public static int EditDepartment(Department d)
        {
            // Department update, not logged.
            return provider.EditDepartment(d);
        }

        public static int DelDepartment(Department d)
        {
            // There is no check for child departments that name this one as their parent.
            return provider.DelDepartment(d);
        }

        public static DataSet GetDepartment(Department d)
        {
            // Object-filtered departments.
            return provider.GetDepartment(d);
        }

        public static DataSet GetDepartment(int AutoId)
        {
            // One department by AutoId.
            return provider.GetDepartment(AutoId);
        }

        public static DataSet SearchDepartment(Department d)
        {
            // Department search by the object's fields.
            return provider.SearchDepartment(d);
        }

        /// <summary>
        /// Fills the list with departments, depth first, after a "0" placeholder. The first level
        /// below the top starts with "....", and each further level adds one "─".
        /// </summary>
        public static void GetDepName(DropDownList ddlDep)
        {
            Department d = new Department();
            d.ColumnList = "[AutoId],[DepName],[ParentDepId]";
            d.PageIndex = 0;
            // Tables[0] is read without a check, and the tree is rebuilt in memory from
            // ParentDepId links.
            DataTable dt = GetDepartment(d).Tables[0];

            ddlDep.Items.Clear();
            ddlDep.Items.Add(new ListItem("选择上级部门", "0"));
            // Top-level departments are the rows whose ParentDepId is 0.
            DataRow[] dr = dt.Select("ParentDepId= " + 0);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string text = item["DepName"].ToString();
                text = "├" + text;

                ddlDep.Items.Add(new ListItem(text, autoId));
                // int.Parse throws on a non-numeric AutoId, while the category helpers use
                // Util.ChangeStrToInt.
                int parentid = int.Parse(autoId);
                // Example: a top-level "Sales" shows "├Sales", its child "East" shows "....East",
                // and a grandchild shows "....─North".
                string blank = "....";
                DepNode(parentid, dt, blank, ddlDep);
            }

            ddlDep.DataBind();
        }

        private static void DepNode(int parentid, DataTable dt, string blank, DropDownList ddlDep)
        {
            // Recurses without a depth limit, following ParentDepId links within the same table.
            DataRow[] dr = dt.Select("ParentDepId= " + parentid);

            foreach (DataRow item in dr)
            {
                string autoId = item["AutoId"].ToString();
                string text = item["DepName"].ToString();
                text = blank + text;

                ddlDep.Items.Add(new ListItem(text, autoId));

                int AutoId = int.Parse(autoId);
                string newBlank = blank + "─";
                DepNode(AutoId, dt, newBlank, ddlDep);
            }
        }
        #endregion

        #region 操作员操作

        public static int AddOperator(Operator o)
        {
            // An operator needs a free AccountId; a taken one returns -2.
            if (provider.CheckExists("MisaZo_Operator", "AccountId", o.AccountId) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                // Operator logs set the language to an empty string instead of reading one from
                // the Operator.
                ol.Languages = string.Empty;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // The AccountId is the log key for add, edit and delete of operators.
                ol.PKFieldValue = o.AccountId.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Operator";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddOperator(o);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        public static int EditOperator(Operator o)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = string.Empty;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = o.AccountId.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Operator";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditOperator(o);
            }
            else
            {
                return 0;
            }
        }

        public static int DelOperator(Operator o)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = string.Empty;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = o.AccountId.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Operator";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelOperator(o);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetOperator(Operator o)
        {
            // Object-filtered operators.
            return provider.GetOperator(o);
        }

        public static DataSet GetOperator(int AutoId)
        {
            // One operator by AutoId.
            return provider.GetOperator(AutoId);
        }

        public static DataSet SearchOperator(Operator o)
        {
            // Operator search by the object's fields.
            return provider.SearchOperator(o);
        }

        public static string GetOperatorRights(Operator o)
        {
            // The rights of one operator, as a single string from the provider.
            return provider.GetOperatorRights(o);
        }

        public static string GetOperatorAccountId(Operator o)
        {
            // Account id string for the operator set on o.
            return provider.GetOperatorAccountId(o);
        }

        public static int SuspendOperator(Operator o)
        {
            // Suspends without an audit record, although add, edit and delete are logged.
            return provider.SuspendOperator(o);
        }

        public static int EditOperatorRights(Operator o)
        {
            // Rights changes are not logged here.
            return provider.EditOperatorRights(o);
        }

        public static int ReStartOperator(Operator o)
        {
            // Undoes SuspendOperator, again without a log.
            return provider.ReStartOperator(o);
        }

        /// <summary>
        /// A non-null id greater than 0 counts as a login. Only then is rightsList loaded; on
        /// failure it is left empty.
        /// </summary>
        public static bool CheckOperatorWhenLogon(Operator o, out string rightsList)
        {
            object result = provider.CheckOperatorWhenLogon(o);
            int id = -1;
            // rightsList is set before any return because an out parameter must be assigned on
            // every path.
            rightsList = "";
            if (result != null)
            {
                // The cast assumes the provider returns a boxed int; any other type would throw
                // here.
                id = (int)result;
                if (id > 0)
                {
                    // Rights are read with a second provider call by account id, only after the
                    // login check has passed.
                    rightsList = provider.GetOperatorRightsListByAccountId(o);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region 新闻资讯操作

        /// <summary>
        /// News items are logged by Title for add, edit and delete.
        /// </summary>
        public static int AddNews(News n)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = n.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = n.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_News";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddNews(n);
            }
            else
            {
                return 0;
            }
        }

        public static int EditNews(News n)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = n.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = n.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_News";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditNews(n);
            }
            else
            {
                return 0;
            }
        }

        public static int DelNews(News n)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = n.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = n.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_News";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelNews(n);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetNews(News n)
        {
            // Object-filtered news.
            return provider.GetNews(n);
        }

        public static DataSet GetNews(int AutoId)
        {
            // One news item by AutoId.
            return provider.GetNews(AutoId);
        }

        public static DataSet SearchNews(News n)
        {
            // News search by the object's fields.
            return provider.SearchNews(n);
        }

        #endregion

        #region 邮件模板操作

        public static int AddEmailTemplate(EmailTemplate et)
        {
            // A template name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_EmailTemplate", "TemplateName", et.TemplateName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = et.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = et.TemplateName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_EmailTemplate";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddEmailTemplate(et);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Template edits are logged by TemplateName and skip the name test.
        /// </summary>
        public static int EditEmailTemplate(EmailTemplate et)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = et.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = et.TemplateName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_EmailTemplate";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditEmailTemplate(et);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Template deletes are logged by TemplateName.
        /// </summary>
        public static int DelEmailTemplate(EmailTemplate et)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = et.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = et.TemplateName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_EmailTemplate";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelEmailTemplate(et);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetEmailTemplate(EmailTemplate et)
        {
            // Object-filtered templates.
            return provider.GetEmailTemplate(et);
        }

        public static DataSet GetEmailTemplate(int AutoId)
        {
            // One template by AutoId; SendMailByEmailTemplate uses the object overload instead.
            return provider.GetEmailTemplate(AutoId);
        }

        public static DataSet SearchEmailTemplate(EmailTemplate et)
        {
            // Template search by the object's fields.
            return provider.SearchEmailTemplate(et);
        }

        #endregion

        #region 投票选项操作

        /// <summary>
        /// Vote items are logged by ItemContent for all three writes.
        /// </summary>
        public static int AddVoteItem(VoteItem vi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = vi.ItemContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteItem";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddVoteItem(vi);
            }
            else
            {
                return 0;
            }
        }

        public static int EditVoteItem(VoteItem vi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = vi.ItemContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteItem";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditVoteItem(vi);
            }
            else
            {
                return 0;
            }
        }

        public static int DelVoteItem(VoteItem vi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = vi.ItemContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteItem";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelVoteItem(vi);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetVoteItem(VoteItem vi)
        {
            // Object-filtered vote items.
            return provider.GetVoteItem(vi);
        }

        public static DataSet GetVoteItemByThemeId(VoteItem vi)
        {
            // Items of one theme, selected by the theme id on vi.
            return provider.GetVoteItemByThemeId(vi);
        }

        public static DataSet GetVoteItem(int AutoId)
        {
            // One vote item by AutoId.
            return provider.GetVoteItem(AutoId);
        }

        /// <summary>
        /// 没有涉及到产品关联
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchVoteItem(VoteItem vi)
        {
            return provider.SearchVoteItem(vi);
        }

        public static int SetVoteItemValue(int AutoId)
        {
            // Records a vote on one item by id with no log, so each vote goes straight to the
            // provider.
            return provider.SetVoteItemValue(AutoId);
        }

        #endregion

        #region 投票主题操作

        /// <summary>
        /// Vote themes are logged by ThemeContent.
        /// </summary>
        public static int AddVoteTheme(VoteTheme vt)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vt.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = vt.ThemeContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteTheme";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddVoteTheme(vt);
            }
            else
            {
                return 0;
            }
        }

        public static int GetVoteOpenThemeId()
        {
            // Returns the id of the theme the provider treats as open, as an int.
            return provider.GetVoteOpenThemeId();
        }

        public static int EditVoteTheme(VoteTheme vt)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vt.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = vt.ThemeContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteTheme";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditVoteTheme(vt);
            }
            else
            {
                return 0;
            }
        }

        public static int DelVoteTheme(VoteTheme vt)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = vt.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = vt.ThemeContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_VoteTheme";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelVoteTheme(vt);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetVoteTheme(VoteTheme vt)
        {
            // Object-filtered themes.
            return provider.GetVoteTheme(vt);
        }

        public static DataSet GetVoteOpenTheme(VoteTheme vt)
        {
            // Filtered open theme; the parameterless overload below takes no filter.
            return provider.GetVoteOpenTheme(vt);
        }

        public static DataSet GetVoteOpenTheme()
        {
            return provider.GetVoteOpenTheme();
        }

        public static DataSet GetVoteTheme(int AutoId)
        {
            // One theme by AutoId.
            return provider.GetVoteTheme(AutoId);
        }

        public static DataSet SearchVoteTheme(VoteTheme vt)
        {
            // Theme search by the object's fields.
            return provider.SearchVoteTheme(vt);
        }

        #endregion

        #region 付款方式操作（自带线程管理）

        public static int AddPaymentMode(PaymentMode pm)
        {
            // A taken payment-mode name returns -2.
            if (provider.CheckExists("MisaZo_PaymentMode", "PaymentModeName", pm.PaymentModeName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = pm.PaymentModeName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PaymentMode";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPaymentMode(pm);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Payment-mode edits are logged by name and skip the name test.
        /// </summary>
        public static int EditPaymentMode(PaymentMode pm)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = pm.PaymentModeName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PaymentMode";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditPaymentMode(pm);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Starts at -100 and then takes the usage count. Any positive count blocks the delete with
        /// an alert and is returned as it is.
        /// </summary>
        public static int DelPaymentMode(PaymentMode pm)
        {
            int executeRes = -100;

            // Example: a mode used by 3 orders returns 3 after the alert, while a count of 0 goes
            // on to the log and the delete.
            executeRes = CheckPMExistsInOrderInfo(pm);

            if (executeRes <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.delete.ToString();
                ol.PKFieldValue = pm.PaymentModeName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PaymentMode";

                if (AddOperationLog(ol) > 0)
                {
                    // executeRes now holds the provider's delete result in place of the zero or
                    // negative count.
                    executeRes = provider.DelPaymentMode(pm);
                }
                else
                {
                    executeRes = 0;
                }
            }
            else
            {
                MsgBox.AlertNoDel();
            }
            return executeRes;
        }

        public static DataSet GetPaymentMode(PaymentMode pm)
        {
            // Object-filtered payment modes.
            return provider.GetPaymentMode(pm);
        }

        public static DataSet SearchPaymentMode(PaymentMode pm)
        {
            // Payment-mode search by the object's fields.
            return provider.SearchPaymentMode(pm);
        }

        public static DataSet GetPaymentMode(int AutoId)
        {
            // One payment mode by AutoId.
            return provider.GetPaymentMode(AutoId);
        }

        public static string GetPayModeNameByAutoId(PaymentMode pm)
        {
            // Mode name for the id on pm.
            return provider.GetPayModeNameByAutoId(pm);
        }

        /// <summary>
        /// isPayByCard picks the table: true looks the id up in the payment modes, false in the
        /// third-party modes.
        /// </summary>
        public static string GetPayModeNameByAutoIdAndPayType(int autoId, bool isPayByCard)
        {
            if (isPayByCard)
            {
                // A new PaymentMode carrying only the id is enough for the name lookup; the other
                // branch does the same with a ThirdPartPayMode.
                PaymentMode pm = new PaymentMode();
                pm.AutoId = autoId;
                return provider.GetPayModeNameByAutoId(pm);
            }
            else
            {
                ThirdPartPayMode tppm = new ThirdPartPayMode();
                tppm.AutoId = autoId;
                return provider.GetThirdPartPayModeNameByAutoId(tppm);
            }
        }

        public static int CheckPMExistsInOrderInfo(PaymentMode pm)
        {
            // The count DelPaymentMode uses; anything above zero blocks the delete.
            return provider.CheckPMExistsInOrderInfo(pm);
        }

        #endregion

        #region 访问配置操作（自带线程管理）

        /// <summary>
        /// Returns -2 when the existence check is positive, 0 when the log fails, and otherwise the
        /// insert result. The IP to shield is the log key.
        /// </summary>
        public static int AddIPAccessConfig(IPAccessConfig iac)
        {
            if (provider.CheckExists("MisaZo_IPAccessConfig", "IpToShield", iac.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = iac.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = iac.IpToShield.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_IPAccessConfig";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddIPAccessConfig(iac);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Access-config edits are logged by IpToShield.
        /// </summary>
        public static int EditIPAccessConfig(IPAccessConfig iac)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = iac.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = iac.IpToShield.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_IPAccessConfig";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditIPAccessConfig(iac);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Access-config deletes are logged by IpToShield.
        /// </summary>
        public static int DelIPAccessConfig(IPAccessConfig iac)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = iac.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = iac.IpToShield.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_IPAccessConfig";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelIPAccessConfig(iac);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetIPAccessConfig(IPAccessConfig iac)
        {
            // Object-filtered access configs.
            return provider.GetIPAccessConfig(iac);
        }

        public static DataSet SearchIPAccessConfig(IPAccessConfig iac)
        {
            // Access-config search by the object's fields.
            return provider.SearchIPAccessConfig(iac);
        }

        public static DataSet GetIPAccessConfig(int AutoId)
        {
            // One access config by AutoId.
            return provider.GetIPAccessConfig(AutoId);
        }

        #endregion

        #region 广告操作（自带线程管理）

        /// <summary>
        /// Advertisements are logged by their Link for all three writes.
        /// </summary>
        public static int AddAdvertisement(Advertisement a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = a.Link.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Advertisement";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddAdvertisement(a);
            }
            else
            {
                return 0;
            }
        }

        public static int EditAdvertisement(Advertisement a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = a.Link.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Advertisement";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditAdvertisement(a);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetAdvertisement(int AutoId)
        {
            // One advertisement by AutoId.
            return provider.GetAdvertisement(AutoId);
        }

        public static int DelAdvertisement(Advertisement a)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = a.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = a.Link.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Advertisement";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelAdvertisement(a);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetAdvertisement(Advertisement a)
        {
            // Object-filtered advertisements.
            return provider.GetAdvertisement(a);
        }

        /// <summary>
        /// 基于广告类别选取具有固定广告条目数的最新广告
        /// </summary>
        /// <param name="catName"></param>
        /// <returns></returns>
        public static DataSet GetTopAdvertisementByCatName(string catName)
        {
            // Selects by a category name string; how many rows come back is set by the provider.
            return provider.GetTopAdvertisementByCatName(catName);
        }

        public static DataSet SearchAdvertisement(Advertisement a)
        {
            // Advertisement search by the object's fields.
            return provider.SearchAdvertisement(a);
        }

        #endregion

        #region 消费积分相关操作

        /// <summary>
        /// Consumption records are added without a log, while the edits and deletes below log by
        /// the numeric AutoId.
        /// </summary>
        public static int AddConsumeRecord(ConsumeRecord cr)
        {
            return provider.AddConsumeRecord(cr);
        }

        public static int EditConsumeRecord(ConsumeRecord cr)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = cr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = cr.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_ConsumeRecord";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditConsumeRecord(cr);
            }
            else
            {
                return 0;
            }
        }

        public static int DelConsumeRecord(ConsumeRecord cr)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = cr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = cr.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_ConsumeRecord";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelConsumeRecord(cr);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 消费积分查询
        /// </summary>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static DataSet GetConsumeRecord(ConsumeRecord cr)
        {
            // Object-filtered consumption records.
            return provider.GetConsumeRecord(cr);
        }

        public static DataSet GetConsumeRecord(int AutoId)
        {
            // One consumption record by AutoId.
            return provider.GetConsumeRecord(AutoId);
        }

        /// <summary>
        /// 消费积分管理（状态及查询条件）
        /// </summary>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static DataSet SearchConsumeRecord(ConsumeRecord cr)
        {
            // Consumption search with the object's status and conditions.
            return provider.SearchConsumeRecord(cr);
        }

        #endregion

        #region 优惠卷相关操作

        /// <summary>
        /// Serial numbers must be unique; the duplicate branch below returns 0.
        /// </summary>
        public static int AddCoupon(Coupon c)
        {
            if (provider.CheckExists("MisaZo_Coupon", "SerialNum", c.SerialNum) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = c.SerialNum.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Coupon";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddCoupon(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // A duplicate serial number gives 0, which is also the audit-failure result.
                return 0;
            }
        }

        /// <summary>
        /// Coupon edits are logged by SerialNum.
        /// </summary>
        public static int EditCoupon(Coupon c)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = c.SerialNum.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Coupon";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditCoupon(c);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Coupon deletes are logged by SerialNum.
        /// </summary>
        public static int DelCoupon(Coupon c)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = c.SerialNum.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Coupon";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelCoupon(c);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetCoupon(Coupon c)
        {
            // Object-filtered coupons.
            return provider.GetCoupon(c);
        }

        public static DataSet GetCoupon(int AutoId)
        {
            // One coupon by AutoId.
            return provider.GetCoupon(AutoId);
        }

        /// <summary>
        /// 没有带有关联
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchCoupon(Coupon c)
        {
            // Coupon search by the object's fields.
            return provider.SearchCoupon(c);
        }

        public static DataSet GetCouponBySerialNum(Coupon c)
        {
            // Lookup by the SerialNum set on c.
            return provider.GetCouponBySerialNum(c);
        }

        public static int SetCouponInfo(Coupon c)
        {
            // Updates coupon data without a log.
            return provider.SetCouponInfo(c);
        }

        public static int HandleOrderByCoupon(decimal couponOdd, string couponNo, string orderId)
        {
            // The arguments reach the provider as amount, coupon number and order id, in that
            // order.
            return provider.HandleOrderByCoupon(couponOdd, couponNo, orderId);
        }

        #endregion

        #region 优惠码消费记录以及购物车相应事项执行

        public static int AddCouponLog(CouponLog cl)
        {
            // Coupon usage logs are written directly, with no audit record.
            return provider.AddCouponLog(cl);
        }

        public static int DelCouponLog(CouponLog cl)
        {
            // Coupon-log delete, not logged.
            return provider.DelCouponLog(cl);
        }

        public static DataSet GetCouponLog(CouponLog cl)
        {
            // Object-filtered coupon logs.
            return provider.GetCouponLog(cl);
        }

        /// <summary>
        /// 没有涉及到人员的关联信息
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchCouponLog(CouponLog cl)
        {
            // Coupon-log search by the object's fields.
            return provider.SearchCouponLog(cl);
        }

        public static int EditCouponBalance(Coupon c)
        {
            // Balance changes on a coupon are not logged.
            return provider.EditCouponBalance(c);
        }
        #endregion

        #region 货币操作

        public static int AddCurrency(Currency c)
        {
            // A currency name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_Currency", "CurrencyName", c.CurrencyName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = c.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = c.CurrencyName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Currency";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddCurrency(c);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Currency edits are logged by CurrencyName.
        /// </summary>
        public static int EditCurrency(Currency c)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = c.CurrencyName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Currency";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditCurrency(c);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Currency deletes are logged by CurrencyName.
        /// </summary>
        public static int DelCurrency(Currency c)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = c.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = c.CurrencyName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Currency";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelCurrency(c);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetCurrency(Currency c)
        {
            // Object-filtered currencies.
            return provider.GetCurrency(c);
        }

        public static DataSet SearchCurrency(Currency c)
        {
            // Currency search by the object's fields.
            return provider.SearchCurrency(c);
        }

        public static DataSet GetCurrency(int AutoId)
        {
            // One currency by AutoId.
            return provider.GetCurrency(AutoId);
        }
        #endregion

        #region 送货区域操作

        public static int AddDeliveryArea(DeliveryArea da)
        {
            // An area name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_DeliveryArea", "AreaName", da.AreaName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = da.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = da.AreaName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_DeliveryArea";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddDeliveryArea(da);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Area edits are logged by AreaName.
        /// </summary>
        public static int EditDeliveryArea(DeliveryArea da)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = da.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = da.AreaName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_DeliveryArea";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditDeliveryArea(da);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Area deletes are logged by AreaName.
        /// </summary>
        public static int DelDeliveryArea(DeliveryArea da)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = da.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = da.AreaName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_DeliveryArea";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelDeliveryArea(da);
            }
            else
            {
                return 0;
            }
        }

        public static string GetDeliveryAreaName(int autoId)
        {
            // Area name string for an id.
            return provider.GetDeliveryAreaName(autoId);
        }

        public static DataSet GetDeliveryArea(DeliveryArea da)
        {
            // Object-filtered areas.
            return provider.GetDeliveryArea(da);
        }

        public static DataSet SearchDeliveryArea(DeliveryArea da)
        {
            // Area search by the object's fields.
            return provider.SearchDeliveryArea(da);
        }

        /// <summary>
        /// 带状态的送货方式
        /// </summary>
        /// <returns></returns>
        public static DataSet GetDeliveryArea(int AutoId, bool? ShowStatus)
        {
            // ShowStatus is nullable, so null is forwarded as a case of its own; what it selects
            // is up to the provider.
            return provider.GetDeliveryArea(AutoId, ShowStatus);
        }
        #endregion

        #region 配送方式操作

        public static int AddDeliveryMode(DeliveryMode dm)
        {
            // A delivery-mode name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_DeliveryMode", "DeliveryModeName", dm.DeliveryModeName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = dm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = dm.DeliveryModeName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_DeliveryMode";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddDeliveryMode(dm);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Delivery-mode edits are logged by DeliveryModeName.
        /// </summary>
        public static int EditDeliveryMode(DeliveryMode dm)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = dm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = dm.DeliveryModeName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_DeliveryMode";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditDeliveryMode(dm);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Delivery-mode deletes are logged by DeliveryModeName.
        /// </summary>
        public static int DelDeliveryMode(DeliveryMode dm)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = dm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = dm.DeliveryModeName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_DeliveryMode";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelDeliveryMode(dm);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetDeliveryMode(DeliveryMode dm)
        {
            // Object-filtered delivery modes.
            return provider.GetDeliveryMode(dm);
        }

        public static DataSet SearchDeliveryMode(DeliveryMode dm)
        {
            // Delivery-mode search by the object's fields.
            return provider.SearchDeliveryMode(dm);
        }

        /// <summary>
        /// 基于自动编号得到配送方式名称
        /// </summary>
        /// <param name="dm"></param>
        /// <returns></returns>
        public static string GetDeliveryModeNameByAutoId(DeliveryMode dm)
        {
            return provider.GetDeliveryModeNameByAutoId(dm);
        }

        public static DataSet GetDeliveryMode(int AutoId)
        {
            // One delivery mode by AutoId.
            return provider.GetDeliveryMode(AutoId);
        }

        #endregion

        #region Config-Controller操作

        public static int AddConfigController(ConfigController cc)
        {
            // One controller row per language; a second one returns -2.
            if (provider.CheckExists("MisaZo_ConfigController", "Languages", cc.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = cc.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = cc.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ConfigController";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddConfigController(cc);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }            
        }

        
        /// <summary>
        /// Upsert by language, like EditConfig.
        /// </summary>
        public static int EditConfigController(ConfigController cc)
        {
            // Same upsert as EditConfig. A language with no row is logged as add and inserted; an
            // existing one is logged as update and edited.
            if (provider.CheckExists("MisaZo_ConfigController", "Languages", cc.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = cc.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = cc.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ConfigController";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddConfigController(cc);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = cc.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = cc.Languages;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ConfigController";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditConfigController(cc);
                }
                else
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// Lower-case c in this name, while the provider method is GetConfigController.
        /// SetMemberRank takes such a ConfigController to pick its pattern.
        /// </summary>
        public static DataSet GetConfigcontroller(ConfigController cc)
        {
            return provider.GetConfigController(cc);
        }

        #endregion

        #region RemitRecord---以付款记录的方式变相的管理用户交易

        /// <summary>
        /// The member's balance is credited first; the pay record is inserted only if that
        /// succeeds.
        /// </summary>
        public static int AddPayRecord(PayRecord pr)
        {
            // The Member used for the balance change carries only the record's MemberId.
            Member m = new Member();
            m.MemberId = pr.MemberId;
            // DepositNum is credited as is; its sign is not checked here, so a negative deposit
            // reaches the provider unchanged.
            decimal money = pr.DepositNum;
            if (provider.AddMemberBalance(m, money) > 0)
            {
                return provider.AddPayRecord(pr);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts the record without touching the member's balance.
        /// </summary>
        public static int PureAddPayRecord(PayRecord pr)
        {
            // MemberRecharge calls this after its own balance change, which is why no second
            // credit happens here.
            return provider.AddPayRecord(pr);
        }

        /// <summary>
        /// Pay records are logged by their numeric AutoId.
        /// </summary>
        public static int EditPayRecord(PayRecord pr)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = pr.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PayRecord";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditPayRecord(pr);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Pay-record deletes are logged by AutoId.
        /// </summary>
        public static int DelPayRecord(PayRecord pr)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pr.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = pr.AutoId.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PayRecord";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelPayRecord(pr);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetPayRecord(PayRecord pr)
        {
            // Object-filtered pay records.
            return provider.GetPayRecord(pr);
        }

        public static DataSet GetPayRecord(int AutoId)
        {
            // One pay record by AutoId.
            return provider.GetPayRecord(AutoId);
        }

        public static DataSet SearchPayRecord(PayRecord pr)
        {
            // Pay-record search by the object's fields.
            return provider.SearchPayRecord(pr);
        }

        #endregion

        #region 图片尺寸大小操作（自带线程处理机制）

        /// <summary>
        /// Upsert by language: inserts the size settings when none exist for this language,
        /// otherwise updates them.
        /// </summary>
        public static int EditPicSize(PicSize ps)
        {
            // The language is both the existence key and the log key.
            if (provider.CheckExists("MisaZo_PicSize", "Languages", ps.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = ps.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = ps.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicSize";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPicSize(ps);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = ps.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = ps.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicSize";
                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditPicSize(ps);
                }
                else
                {
                    return 0;
                }
            }

        }


        public static DataSet GetPicSize()
        {
            // Every picture-size row, with no filter.
            return provider.GetPicSize();
        }

        public static DataSet GetPicSize(PicSize ps)
        {
            // Picture sizes filtered by the object, typically by its language.
            return provider.GetPicSize(ps);
        }

        public static int AddPicSize(PicSize ps)
        {
            // Unlike EditPicSize, an existing row for the language returns -2 instead of being
            // updated.
            if (provider.CheckExists("MisaZo_PicSize", "Languages", ps.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = ps.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = ps.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicSize";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPicSize(ps);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }
        #endregion

        #region 图片水印操作（自带线程管理）

        /// <summary>
        /// Upsert by language, like EditPicSize.
        /// </summary>
        public static int EditPicWaterMark(PicWaterMark pwm)
        {
            // The log key is the language string in both branches.
            if (provider.CheckExists("MisaZo_PicWaterMark", "Languages", pwm.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pwm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = pwm.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicWaterMark";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPicWaterMark(pwm);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pwm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = pwm.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicWaterMark";
                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditPicWaterMark(pwm);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static DataSet GetPicWaterMark()
        {
            // Every watermark row, with no filter.
            return provider.GetPicWaterMark();
        }

        public static int AddPicWaterMark(PicWaterMark pwm)
        {
            // As in AddPicSize, an existing row for the language returns -2.
            if (provider.CheckExists("MisaZo_PicWaterMark", "Languages", pwm.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pwm.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = pwm.Languages.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_PicWaterMark";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPicWaterMark(pwm);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        public static DataSet GetPicWaterMark(PicWaterMark pwm)
        {
            // Watermark settings filtered by the object.
            return provider.GetPicWaterMark(pwm);
        }

        #endregion

        #region 产品评论管理

        /// <summary>
        /// Adding, replying to and editing comments write no audit record; only the delete below is
        /// logged.
        /// </summary>
        public static int AddProComment(ProComment pc)
        {
            return provider.AddProComment(pc);
        }

        public static int ReplyProComment(ProComment pc)
        {
            // The reply is written by the provider from the fields set on pc.
            return provider.ReplyProComment(pc);
        }

        public static int EditProComment(ProComment pc)
        {
            // Comment edit without a log.
            return provider.EditProComment(pc);
        }

        public static int AddMemberProComment(ProComment pc)
        {
            // Member-side comment insert, reaching a different provider member from AddProComment.
            return provider.AddMemberProComment(pc);
        }

        public static int DelProComment(ProComment pc)
        {
            // Comments are logged by Title when deleted.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pc.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = pc.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_ProComment";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelProComment(pc);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetProComment(int AutoId)
        {
            // One comment by AutoId.
            return provider.GetProComment(AutoId);
        }

        public static DataSet GetProCommentbyProId(int proId)
        {
            // Comments for one product id.
            return provider.GetProCommentbyProId(proId);
        }

        public static DataSet GetProComment(ProComment pc)
        {
            // Object-filtered comments.
            return provider.GetProComment(pc);
        }

        public static DataSet GetProComment(string MemberId)
        {
            // Comments by one member id string.
            return provider.GetProComment(MemberId);
        }

        /// <summary>
        /// 没有涉及到产品自动编号的筛选显示
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public static DataSet SearchProComment(ProComment pc)
        {
            return provider.SearchProComment(pc);
        }
        #endregion

        #region 产品初始化管理

        public static int AddProInitialData(ProInitialData pid)
        {
            // One initial-data row per language; a second returns -2.
            if (provider.CheckExists("MisaZo_ProInitialData", "Languages", pid.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pid.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // The language is trimmed for the log key but passed untrimmed to the existence
                // check, so " EN" and "EN" log the same key. A null Languages throws on Trim.
                ol.PKFieldValue = pid.Languages.Trim().ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ProInitialData";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddProInitialData(pid);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }

        }

        /// <summary>
        /// Upsert by language, like EditConfig.
        /// </summary>
        public static int EditProInitialData(ProInitialData pid)
        {
            if (provider.CheckExists("MisaZo_ProInitialData", "Languages", pid.Languages) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pid.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                // Same trimmed key as in AddProInitialData.
                ol.PKFieldValue = pid.Languages.Trim().ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ProInitialData";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddProInitialData(pid);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = pid.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.update.ToString();
                ol.PKFieldValue = pid.Languages.Trim().ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_ProInitialData";
                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditProInitialData(pid);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static DataSet GetProInitialData(ProInitialData pid)
        {
            // Initial data filtered by the object.
            return provider.GetProInitialData(pid);
        }

        public static int DelProInitialData(ProInitialData pid)
        {
            // The delete goes to the provider without a log, although add and edit are logged.
            return provider.DelProInitialData(pid);
        }

        #endregion

        #region 促销讯息操作

        public static int AddPromotionMessage(PromotionMessage pm)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = pm.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PromotionMessage";

            // Publishing a message first resets the existing rows through ResetPromotionMessage,
            // so that only the new one stays published. The reset result is not checked here.
            if (pm.IsPublished.Value)
            {
                // IsPublished.Value throws InvalidOperationException when the flag is null. With 0
                // rows there is nothing to reset, so the log and insert run at once.
                int rowCount = provider.GetPromotionMessageRowCount();
                int resetRows = 0;
                if (rowCount == 0)
                {
                    if (AddOperationLog(ol) > 0)
                    {
                        return provider.AddPromotionMessage(pm);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    resetRows = provider.ResetPromotionMessage(pm);
                    if (AddOperationLog(ol) > 0)
                    {
                        return provider.AddPromotionMessage(pm);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddPromotionMessage(pm);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static int EditPromotionMessage(PromotionMessage pm)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = pm.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PromotionMessage";

            // When publishing and the count is not 1, the edit goes ahead only if the reset
            // changed at least one row.
            if (pm.IsPublished.Value)
            {
                // IsPublished.Value throws when the flag is null. When a reset is needed, the log
                // is written only after the reset changes rows, so a reset with no effect leaves
                // no log row.
                int rowCount = provider.GetPromotionMessageRowCount();
                int resetRows = 0;
                if (rowCount == 1)
                {
                    if (AddOperationLog(ol) > 0)
                    {
                        return provider.EditPromotionMessage(pm);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    resetRows = provider.ResetPromotionMessage(pm);
                    if (resetRows > 0)
                    {
                        if (AddOperationLog(ol) > 0)
                        {
                            return provider.EditPromotionMessage(pm);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                if (AddOperationLog(ol) > 0)
                {
                    return provider.EditPromotionMessage(pm);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static int DelPromotionMessage(PromotionMessage pm)
        {
            // Promotion deletes are logged by Title.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = pm.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = pm.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_PromotionMessage";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelPromotionMessage(pm);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetPromotionMessage(PromotionMessage pm)
        {
            // Object-filtered promotion messages.
            return provider.GetPromotionMessage(pm);
        }

        public static DataSet GetPromotionMessage(int AutoId)
        {
            // One promotion message by AutoId.
            return provider.GetPromotionMessage(AutoId);
        }

        public static DataSet SearchPromotionMessage(PromotionMessage pm)
        {
            // Promotion search by the object's fields.
            return provider.SearchPromotionMessage(pm);
        }

        #endregion

        #region 留言板操作

        public static int AddMessage(Message m)
        {
            // Messages are logged by Title for all three writes.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = m.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = m.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Message";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddMessage(m);
            }
            else
            {
                return 0;
            }
        }

        public static int EditMessage(Message m)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = m.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = m.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Message";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditMessage(m);
            }
            else
            {
                return 0;
            }
        }

        public static int DelMessage(Message m)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = m.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = m.Title.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Message";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelMessage(m);
            }
            else
            {
                return 0;
            }
        }
        
        public static DataSet GetMessage(Message m)
        {
            // Object-filtered messages.
            return provider.GetMessage(m);
        }

        public static DataSet GetMessage(int AutoId)
        {
            // One message by AutoId.
            return provider.GetMessage(AutoId);
        }

        /// <summary>
        /// 没有人员关联内容
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchMessage(Message m)
        {
            // Message search by the object's fields.
            return provider.SearchMessage(m);
        }

        public static DataSet GetMessagebyMemberID(string MemberId)
        {
            // Messages of one member id.
            return provider.GetMessagebyMemberID(MemberId);
        }

        #endregion

        #region 回复销售管理

        public static int AddReply(Reply r)
        {
            // Replies are logged by ReplyingContent.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = r.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = r.ReplyingContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Reply";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddReply(r);
            }
            else
            {
                return 0;
            }
        }

        public static int EditReply(Reply r)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = r.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = r.ReplyingContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Reply";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditReply(r);
            }
            else
            {
                return 0;
            }
        }

        public static int DelReply(Reply r)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = r.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = r.ReplyingContent.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Reply";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelReply(r);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetReply(Reply r)
        {
            // Object-filtered replies.
            return provider.GetReply(r);
        }

        public static DataSet GetReply(int QuestionId)
        {
            // Replies to one question id, through the provider's GetReplyByQuestionId.
            return provider.GetReplyByQuestionId(QuestionId);
        }

        public static DataSet SearchReply(Reply r)
        {
            // Calls the provider's GetReply, the same call as GetReply(Reply), so the two return
            // the same set for the same object.
            return provider.GetReply(r);
        }

        #endregion

        #region 邮件订阅管理

        public static int CheckSubscriptionEmail(SubscriptionInfo ssi)
        {
            // Returns the provider's int for the email; the caller decides what a positive value
            // means.
            return provider.CheckSubscriptionEmail(ssi);
        }

        public static int AddSubScriptionInfo(SubscriptionInfo ssi)
        {
            // A taken email returns -2, and subscribing writes no audit record.
            if (provider.CheckExists("MisaZo_SubscriptionInfo", "Email", ssi.Email) <= 0)
            {
                return provider.AddSubScriptionInfo(ssi);
            }
            else
            {
                return -2;
            }
        }

        public static int EditSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Subscription edits are logged by Email.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ssi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = ssi.Email.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_SubscriptionInfo";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditSubScriptionInfo(ssi);
            }
            else
            {
                return 0;
            }
        }

        public static int DelSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Subscription deletes are logged by Email.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ssi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = ssi.Email.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_SubscriptionInfo";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelSubScriptionInfo(ssi);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Deletes by email instead of by id, logged the same way as DelSubScriptionInfo.
        /// </summary>
        public static int DelSubScriptionInfoByEmail(SubscriptionInfo ssi)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ssi.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = ssi.Email.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_SubscriptionInfo";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelSubScriptionInfoByEmail(ssi);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Object-filtered subscriptions.
            return provider.GetSubScriptionInfo(ssi);
        }

        public static DataSet GetSubScriptionInfo(int AutoId)
        {
            // One subscription by AutoId.
            return provider.GetSubScriptionInfo(AutoId);
        }

        /// <summary>
        /// 管理类
        /// </summary>
        public static DataSet SearchSubScriptionInfo(SubscriptionInfo ssi)
        {
            // Subscription search by the object's fields.
            return provider.SearchSubScriptionInfo(ssi);
        }

        /// <summary>
        /// 隐性部分
        /// </summary>
        /// <returns></returns>
        public static DataSet GetAvailableSubsciptionInfo()
        {
            // Subscriptions the provider treats as available, with no filter.
            return provider.GetAvailableSubsciptionInfo();
        }
        #endregion

        #region 供应商操作

        public static int AddSupplier(Supplier s)
        {
            // A supplier name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_Supplier", "SupplierName", s.SupplierName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = s.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = s.SupplierName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Supplier";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddSupplier(s);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Supplier edits are logged by SupplierName.
        /// </summary>
        public static int EditSupplier(Supplier s)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = s.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = s.SupplierName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_Supplier";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditSupplier(s);
            }
            else
            {
                return 0;
            }
        }

        public static int DelSupplier(Supplier s)
        {
            //验证是否是重要信息
            string id = s.AutoId.ToString();
            // CheckForUniform returns false and shows an alert when a product still points at this
            // supplier, or on a lookup error. The result is then 0.
            if (Shop.CheckForUniform(id, new string[] { "MisaZo_Product" }, new string[] { "ProviderId" }, new string[] { "" }))
            {
                // Reached only when no product references the supplier. The alerts come from
                // CheckForUniform's own fixed texts, not from the empty tip passed in.
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = s.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.delete.ToString();
                ol.PKFieldValue = s.SupplierName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Supplier";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.DelSupplier(s);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetSupplier(Supplier s)
        {
            // Object-filtered suppliers.
            return provider.GetSupplier(s);
        }

        public static DataSet GetSupplier(int AutoId)
        {
            // One supplier by AutoId.
            return provider.GetSupplier(AutoId);
        }

        public static DataSet SearchSupplier(Supplier s)
        {
            // Supplier search by the object's fields.
            return provider.SearchSupplier(s);
        }

        public static string GetSupplierName(int autoId)
        {
            // Supplier name string for an id.
            return provider.GetSupplierName(autoId);
        }

        #endregion

        #region 邮件配置操作

        /// <summary>
        /// When the new config is open and others exist, the open flag is reset on the rest first.
        /// The insert happens only if that reset touched rows; otherwise the reset result is
        /// returned.
        /// </summary>
        public static int AddEmailConfig(EmailConfig ec)
        {
            // -100 is only a starting value; every path that returns resultStatus assigns it
            // first.
            int resultStatus = -100;
            int rowCount = 0;
            if (ec.IsOpen == true)
            {
                // Example: adding an open config while 2 rows exist resets them first. If the
                // reset returns 0, that 0 comes back and the new config is not added.
                rowCount = Shop.GetAllConfigRows();
                if (rowCount > 0)
                {
                    resultStatus = Shop.ResetOpenStatus(ec);
                    if (resultStatus > 0)
                    {
                        return provider.AddEmailConfig(ec);
                    }
                    else
                    {
                        return resultStatus;
                    }
                }
                else
                {
                    // With no rows yet there is nothing to reset, so the insert runs straight
                    // away.
                    return provider.AddEmailConfig(ec);
                }
            }
            else
            {
                // A closed config is inserted without touching the others.
                return provider.AddEmailConfig(ec);
            }
        }

        /// <summary>
        /// A successful open edit with other rows present returns 1, not the provider's count,
        /// whatever the reset returns.
        /// </summary>
        public static int EditEmailConfig(EmailConfig ec)
        {
            int resultStatus = -100;
            int rowCount = 0;
            if (ec.IsOpen == true)
            {
                rowCount = Shop.GetAllConfigRows();
                if (rowCount > 0)
                {
                    // Here the edit comes first and the reset second. Any exception from the reset
                    // gives 0 even though the edit is already saved.
                    resultStatus = provider.EditEmailConfig(ec);
                    if (resultStatus > 0)
                    {
                        try
                        {
                            Shop.ResetOpenStatus(ec);
                            return 1;
                        }
                        catch (Exception)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return resultStatus;
                    }
                }
                else
                {
                    // With a row count of 0 there is nothing to reset, so the edit result is
                    // returned directly.
                    return provider.EditEmailConfig(ec);
                }
            }
            else
            {
                return provider.EditEmailConfig(ec);
            }
        }

        public static int DelEmailConfig(EmailConfig ec)
        {
            // Email configurations are deleted without a log.
            return provider.DelEmailConfig(ec);
        }

        public static DataSet GetEmailConfig(EmailConfig ec)
        {
            // Object-filtered email configs.
            return provider.GetEmailConfig(ec);
        }

        public static DataSet SearchEmailConfig(EmailConfig ec)
        {
            // Email-config search by the object's fields.
            return provider.SearchEmailConfig(ec);
        }

        public static DataSet GetEmailConfig(int AutoId)
        {
            // One email config by AutoId.
            return provider.GetEmailConfig(AutoId);
        }

        /// <summary>
        /// 设置开启状态为 false
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public static int ResetOpenStatus(EmailConfig ec)
        {
            // Used by both the add and the edit of email configs whenever a config is opened.
            return provider.ResetOpenStatus(ec);
        }

        /// <summary>
        /// 获取配置行数
        /// </summary>
        /// <returns></returns>
        public static int GetAllConfigRows()
        {
            // The row count that decides whether a reset is needed before a config is opened.
            return provider.GetAllConfigRows();
        }

        /// <summary>
        /// 获取开启状态的邮件配置
        /// </summary>
        /// <returns></returns>
        public static DataSet GetOpenEmailConfig()
        {
            // The open config set, as the provider selects it.
            return provider.GetOpenEmailConfig();
        }

        #endregion

        #region 导航栏操作

        public static int AddNavItems(NavItems ni)
        {
            // Nav items are logged by Content on add, but by the numeric Autoid on edit and
            // delete.
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ni.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.add.ToString();
            ol.PKFieldValue = ni.Content.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_NavItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.AddNavItems(ni);
            }
            else
            {
                return 0;
            }
        }

        public static int EditNavItems(NavItems ni)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ni.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = ni.Autoid.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_NavItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditNavItems(ni);
            }
            else
            {
                return 0;
            }
        }

        public static int DelNavItems(NavItems ni)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = ni.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = ni.Autoid.ToString();
            ol.PKIsInt = true;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_NavItems";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelNavItems(ni);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetNavItems(NavItems ni)
        {
            // Object-filtered nav items.
            return provider.GetNavItems(ni);
        }

        public static DataSet GetNavItems(int AutoId)
        {
            // One nav item by AutoId.
            return provider.GetNavItems(AutoId);
        }

        /// <summary>
        /// 有项目导航配置项
        /// </summary>
        /// <returns></returns>
        public static DataSet SearchNavItems(NavItems ni)
        {
            // Nav-item search by the object's fields.
            return provider.SearchNavItems(ni);
        }

        #endregion

        #region 导航栏类型操作

        public static int AddNavType(NavType nt)
        {
            // A nav type name must be free; a taken one returns -2.
            if (provider.CheckExists("MisaZo_NavType", "NavName", nt.NavName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = nt.Languages;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = nt.NavName.ToString();
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_NavType";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddNavType(nt);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Nav-type edits are logged by NavName.
        /// </summary>
        public static int EditNavType(NavType nt)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = nt.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.update.ToString();
            ol.PKFieldValue = nt.NavName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_NavType";

            if (AddOperationLog(ol) > 0)
            {
                return provider.EditNavType(nt);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Nav-type deletes are logged by NavName.
        /// </summary>
        public static int DelNavType(NavType nt)
        {
            OperationLog ol = new OperationLog();
            ol.AccountId = MisaZoCookie.ReadOperatorId();
            ol.Languages = nt.Languages;
            ol.OperatorIp = Util.GetUserIP();
            ol.OperatorType = opType.delete.ToString();
            ol.PKFieldValue = nt.NavName.ToString();
            ol.PKIsInt = false;
            ol.Remarks = string.Empty;
            ol.TableName = "MisaZo_NavType";

            if (AddOperationLog(ol) > 0)
            {
                return provider.DelNavType(nt);
            }
            else
            {
                return 0;
            }
        }

        public static DataSet GetNavType(int AutoId)
        {
            // One nav type by AutoId.
            return provider.GetNavType(AutoId);
        }

        public static DataSet GetNavType(NavType nt)
        {
            // Object-filtered nav types.
            return provider.GetNavType(nt);
        }

        /// <summary>
        /// 没有导航条目的内容
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public static DataSet SearchNavType(NavType nt)
        {
            // Nav-type search by the object's fields.
            return provider.SearchNavType(nt);
        }

        #endregion

        #region 语言配置操作

        public static int AddLanguage(LanguageNews ln)
        {
            // A language name must be free. Both the log language and the log key are that name.
            if (provider.CheckExists("MisaZo_Language", "LanguageName", ln.LanguageName) <= 0)
            {
                OperationLog ol = new OperationLog();
                ol.AccountId = MisaZoCookie.ReadOperatorId();
                ol.Languages = ln.LanguageName;
                ol.OperatorIp = Util.GetUserIP();
                ol.OperatorType = opType.add.ToString();
                ol.PKFieldValue = ln.LanguageName;
                ol.PKIsInt = false;
                ol.Remarks = string.Empty;
                ol.TableName = "MisaZo_Language";

                if (AddOperationLog(ol) > 0)
                {
                    return provider.AddLanguage(ln);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -2;
            }
        }

        public static DataSet GetLanguage(LanguageNews ln)
        {
            // Object-filtered languages.
            return provider.GetLanguage(ln);
        }

        public static DataSet GetLanguage(int AutoId)
        {
            // One language by AutoId.
            return provider.GetLanguage(AutoId);
        }

        public static int DelLanguage(LanguageNews ln)
        {
            // Language deletes are not logged.
            return provider.DelLanguage(ln);
        }

        public static int GetAllLanguage(string Name, string FileName)
        {
            // Returns an int for the name and file name, straight from the provider.
            return provider.GetAllLanguage(Name, FileName);
        }

        public static void CopyTable(LanguageNews ln)
        {
            // Returns nothing, so a failure inside the provider can only surface as an exception.
            provider.AddCreateTable(ln); 
        }

        public static string ReadXMLMode(string XMLModeName)
        {
            // Goes to the languages helper rather than the data provider and returns its string.
            return MisaZo.Languages.languages.ReadXMLFile(XMLModeName);
        }

        public static bool CreateXMLFile(string XMLFileName, string Text)
        {
            // Writes an XML file through the languages helper; the parameter Text hides the static
            // Text field here.
            return MisaZo.Languages.languages.CreateXMLFile(XMLFileName, Text);
        }

        /// <summary>
        /// 更改是/否为开启状态
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        public static int EditLanguage(LanguageNews ln)
        {
            // Updates a language row without a log.
            return provider.EditLanguage(ln);
        }


        #endregion

        #region 见邮件模板操作

        /// <summary>
        /// Fills the template's placeholders and sends the mail. It returns -3 when the template is
        /// missing, -4 when the count of replacement values differs from the placeholder count, and
        /// otherwise the mail result.
        /// </summary>
        public static int SendMailByEmailTemplate(int templateId, string[] replacement, string mailFrom, string mailTo, string subject, string mailPwd, string smtpServer)
        {
            string[] symbolList = null;
            string content = string.Empty;
            // -50 is overwritten on every path that reaches the return.
            int resultValue = -50;

            // The template is looked up by id alone, through the constructor that takes it.
            DataSet ds = GetEmailTemplate(new EmailTemplate(templateId));
            try
            {
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            content = dr["TemplateContent"].ToString();
                            // Placeholders are stored as a "|"-separated list with "$" marks, and
                            // the marks are removed before matching. "$name$|$code$" becomes
                            // ["name", "code"], and replacement[i] fills symbolList[i].
                            symbolList = dr["SymbolIntroduction"].ToString().Replace("$", "").Split('|');
                            // Example: two placeholders with three replacement values returns -4
                            // and sends nothing.
                            if (symbolList.Length == replacement.Length)
                            {
                                content = Util.WholeLengthReplacement(content, symbolList, replacement);
                                // From here the result is whatever Mail.SendMail returns; mailPwd
                                // and smtpServer are used only for this call.
                                resultValue = Mail.SendMail(mailFrom, mailTo, subject, content, mailPwd, smtpServer);
                            }
                            else
                            {
                                resultValue = -4;
                            }
                        }
                        else
                        {
                            resultValue = -3;
                        }
                    }
                    else
                    {
                        resultValue = -3;
                    }
                }
                else
                {
                    resultValue = -3;
                }
            }
            finally
            {
                // The template DataSet is disposed whether or not sending throws.
                if (ds != null)
                    ds.Dispose();
            }

            return resultValue;
        }
        #endregion

        #region 数据库进程服务

        public static bool BackupDB(string srcPath, string aimFolderName, string path, string DBname, bool isVirtualPath, System.Web.UI.WebControls.Label lblTips, string UserName, string UserPwd, string BackName)
        {
            // A page Label and the database credentials go to the provider along with the paths.
            // The bool result is returned, and nothing is logged here.
            return provider.BackupDB(srcPath, aimFolderName, path, DBname, isVirtualPath, lblTips, UserName, UserPwd, BackName);
        }

        public static bool RestoreDB(string backFilePath, string mdbFilePathToRestore, bool isFilePathVirtual, string path, string DBname, System.Web.UI.WebControls.Label lbl, string UserName, string UserPwd)
        {
            // Restore takes the backup path, the target path and a Label, all passed straight
            // through.
            return provider.RestoreDB(backFilePath, mdbFilePathToRestore, isFilePathVirtual, path, DBname, lbl, UserName, UserPwd);
        }

        public static bool CompressDB(string DBPath, System.Web.UI.WebControls.Label lbl)
        {
            // Compacts the database at DBPath and reports through the Label given.
            return provider.CompressDB(DBPath, lbl);
        }

        public static bool ChangeMySql(string ConStr)
        {
            // Calls the provider's MySqlInstall with the connection string, despite the word
            // Change in this name.
            return provider.MySqlInstall(ConStr);
        }

        public static bool ChangeMSSql(string ConStr)
        {
            // Likewise calls the provider's MsSqlInstall with the connection string.
            return provider.MsSqlInstall(ConStr);
        }

        #endregion

        /// <summary>
        /// 得到产品表中排序最大值
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string GetMaxSortingValue(string tableName, string language)
        {
            // Returns the highest sorting value for the table and language as a string, so callers
            // must parse it.
            return provider.GetMaxSortingValue(tableName, language);
        }

        #region 通用查询

        /// <summary>
        /// 多表查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">搜索条件</param>
        /// <param name="ColumnwhereName">表里的列名 (可重复)</param>
        /// <param name="ColumnWhereValue">列名值 (可重复)</param>
        /// <returns></returns>
        public static DataSet SearchDataSet(string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue)
        {
            // Overload chosen by its arguments: arrays of condition column names and values
            // against one table.
            return provider.SearchDataSet(tableName, ColumnListName, ColumnwhereName, ColumnWhereValue);
        }

        /// <summary>
        /// 多表查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">搜索条件</param>
        /// <param name="ColumnwhereName">表列名(不可以重名)</param>
        /// <param name="ColumnWhereValue">如果列名里面有 IsPublish 那么设置为 true|true</param>
        /// <returns></returns>
        public static DataSet SearchDataSet(int rowNum, string tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string sortingCol)
        {
            // rowNum and sortingCol are passed along with the column and condition arrays.
            return provider.SearchDataSet(rowNum, tableName, ColumnListName, ColumnwhereName, ColumnWhereValue, sortingCol);
        }

        /// <summary>
        /// 多表查询
        /// </summary>
        /// <param name="tableName">表列数</param>
        /// <param name="tableName2">表列数对应的 列数组</param>
        /// <param name="strWhere">多个表以“-”分隔</param>
        /// <param name="strWhere">每个表里面的字段以“,”分隔</param>
        /// <param name="Relatedconditions">添加字段名如果以IsPublish结尾都设置为true如果有外接条件用AND-连接 如果要与(SQL查询指令是没有WHERE一词，如果是要搜寻IsPublish为true以及CatID的值为45的某个产品列表条件，那用String的formate方式下Relatedconditions引起来的条件要改成：Convert.ToString(true)-(CatId=45))</param>
        /// <returns></returns>
        public static DataSet SearchDataSet(string[] tableName, string[] ColumnListName, string[] ColumnwhereName, string[] ColumnWhereValue, string Relatedconditions)
        {
            // Multi-table form: the table names and their column lists go as arrays, with
            // Relatedconditions as extra text.
            return provider.SearchDataSet(tableName, ColumnListName, ColumnwhereName, ColumnWhereValue, Relatedconditions);
        }

        /// <summary>
        /// 单表查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="ColumnListName">你要查的字段</param>
        /// <param name="ColumnwhereName">你要做的搜索条件</param>
        /// <param name="ColumnWhereValue">ColumnwhereName字段里对应的相等值</param>
        /// <returns></returns>
        public static DataSet SearchDataSet(string tableName, string[] ColumnListName, string ColumnwhereName, string ColumnWhereValue)
        {
            // Single-table form with one condition column and one value.
            return provider.SearchDataSet(tableName, ColumnListName, ColumnwhereName, ColumnWhereValue);
        }
     
        /// <summary>
        /// 单表查询
        /// </summary>
        /// <param name="val">你要验证的字段值</param>
        /// <param name="tables">要比较的表名（用“,”号分隔）</param>
        /// <param name="columns">要比较的列（同上）</param>
        /// <param name="tips">验证值在表中已经存在的提示信息</param>
        /// <returns></returns>
        public static bool CheckForUniform(string val, string[] tables, string[] columns, string[] tips)
        {
            // 0 不存在
            // 1 存在
            // -1 发生错误

            switch (provider.CheckForUniform(val, tables, columns, tips))
            {
                // 1 means the value is still referenced. Deletion is refused and the user is told
                // why.
                case 1:
                    // Both failure cases raise an alert before returning false, so callers such as
                    // DelSupplier only return 0 after it.
                    MsgBox.Alert(-1, "对不起，基于数据完整性要求，当前记录无法删除!");
                    return false;
                // -1 means the lookup failed; this also returns false, so no delete goes ahead.
                case -1:
                    MsgBox.Alert(-1, "未知错误，请联系管理员！");
                    return false;
            }


            // Any other code, including 0 (not found), allows the delete.
            return true;
        }

        /// <summary>
        /// 可以适合广泛的单表独立的指令执行。
        /// 
        /// 若不明白的话，则按格式自行分析每个参数扮演的角色。
        /// 使用下面代码的时候请先安装 MisaZo.Data.dll
        /// 
        /// MisaZo.Data.Access.GeneralQuery("MisaZo_Product", "ProName,SortingValue", "AutoId", "=", 1, null)
        /// 
        /// AutoId等于产品自动编号的产品名称和排序。排序在这里无效。
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colsToQuery"></param>
        /// <param name="colToQueryBy"></param>
        /// <param name="terms"></param>
        /// <param name="valToQueryBy"></param>
        /// <param name="orderTerms"></param>
        /// <returns>对应的Dataset结果集</returns>
        public static DataSet GeneralQuery(string tableName, string colsToQuery, string colToQueryBy, string terms, Object valToQueryBy, Object orderTerms)
        {
            // Calls the data library's static GeneralQuery directly, instead of going through the
            // provider field used everywhere else in this class.
            return MisaZo.Data.Access.GeneralQuery(tableName, colsToQuery, colToQueryBy, terms, valToQueryBy, orderTerms);
        }

        #region 收货地址
        /// <summary>
        /// 有用户名和地址能查出重复的数据。
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public static DataSet SearchAddressList(AddressList al) {
            // Address search by the fields set on al.
            return provider.SearchAddressList(al);
        }

        #endregion
        #endregion
    }
}
