/*
 * Reads a member record into a Member entity, and resets a member's password by email. Both
 * methods look the member up through Shop.GetMemberByMemberId. The reset then takes the enabled
 * mail settings from Shop.GetOpenEmailConfig and mails a generated password. It writes that
 * password through the shop layer only after SendMail reports success, so a failed send leaves the
 * stored password unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    public partial class HtmlUser
    {
        #region 会员详细信息
        /// <summary>
        /// 按会员ID读取会员(等级、积分、余额等)
        /// </summary>
        /// <param name="MemberId">会员ID</param>
        public static Member GetMemberDetails(string MemberId)
        {
            // When no row comes back, the returned Member holds only MemberId, with its other
            // fields left unset. The point and recharge pages then show whatever those unset
            // values print as.
            Member m = new Member();
            m.MemberId = MemberId;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(m))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    m.FullName = dr["FullName"].ToString();
                    m.Email = dr["Email"].ToString();
                    m.RankId = Util.ChangeStrToInt(dr["RankId"].ToString());
                    m.PointNum = Util.ChangeStrToInt(dr["PointNum"].ToString());
                    m.AccountBalance = Util.ChangeStrToDecimal(dr["AccountBalance"].ToString());
                }
            }
            return m;
        }
        #endregion

        #region 找回密码(重置并发送邮件)
        /// <summary>
        /// 会员ID与安全邮箱相符时生成新密码，经开启的邮箱配置发送到该邮箱后保存。
        /// pwdtype：0 登录密码，1 支付密码。
        /// 返回：1 成功，0 会员ID与邮箱不符，-1 邮件发送失败(密码不变)
        /// </summary>
        public static int RefreshMemberPwdAndSendMail(string MemberId, string Email, int pwdtype)
        {
            Member m = new Member();
            m.MemberId = MemberId;
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(m))
            {
                if (!Util.CheckDataSet(ds) || Email == "" || ds.Tables[0].Rows[0]["Email"].ToString() != Email)
                {
                    return 0;
                }
            }
            // The password is generated once, so the same value goes into the mail and into
            // storage.
            string newPwd = Util.CreateCoupon("", 8);
            string pwdName = pwdtype == 1 ? "支付密码" : "登录密码";
            using (DataSet ds = MisaZo.Logic.Shop.GetOpenEmailConfig())
            {
                if (!Util.CheckDataSet(ds))
                {
                    return -1;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                string body = "<div style='margin:5px;'>账号:" + MemberId + "<br/>您的新" + pwdName + ":" + newPwd + "<br/>请登录后及时修改。</div>";
                // The configured sender address is also the SMTP login name, and Pwd and
                // SmtpServer come from the same config row.
                if (!Plugin.Mail.SendMail(dr["Email"].ToString(), Email, "找回" + pwdName, body, dr["Email"].ToString(), dr["Pwd"].ToString(), dr["SmtpServer"].ToString()))
                {
                    return -1;
                }
            }
            // pwdtype 1 updates the pay password; any other value updates the login password,
            // which is stored as the "MD5" result of Util.EncryptPassword.
            if (pwdtype == 1)
            {
                MisaZo.Logic.Shop.EditMemberPayPassword(MemberId, newPwd);
            }
            else
            {
                MisaZo.Logic.Shop.EditMemberPwd(Util.EncryptPassword(newPwd, "MD5"), MemberId);
            }
            return 1;
        }
        #endregion
    }
}
