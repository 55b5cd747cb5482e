/*
 * Back-office management of recharge cards and member point logs. Card records are added, edited,
 * deleted, searched, or read into a RechargeCard object. AutoProducedRechargeCard creates a batch
 * by reusing one RechargeCard and giving it a fresh random number and password for each insert.
 * Point logs can be searched and deleted by a string id.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 充值卡
        public static int AddRechargeCard(RechargeCard rc)
        {
            return provider.AddRechargeCard(rc);
        }

        /// <summary>
        /// 按rc的各项自动生成Quantity张卡号、密码随机的充值卡，返回生成的张数
        /// </summary>
        public static int AutoProducedRechargeCard(RechargeCard rc)
        {
            // num adds up what AddRechargeCard returns for each insert, so it reports the rows the
            // provider says were added rather than Quantity. A Quantity of 0 or less adds nothing
            // and returns 0.
            int num = 0;
            for (int i = 0; i < rc.Quantity; i++)
            {
                // The same rc is sent on every pass with only CardNum and CardPwd replaced, so all
                // cards share the other values. After the call, rc holds the last card's number
                // and password.
                rc.CardNum = Util.CreateCoupon("", 16);
                rc.CardPwd = Util.CreateCoupon("", 8);
                num += provider.AddRechargeCard(rc);
            }
            return num;
        }

        public static int EditRechargeCard(RechargeCard rc)
        {
            return provider.EditRechargeCard(rc);
        }

        public static int DelRechargeCard(int AutoId)
        {
            return provider.DelRechargeCard(AutoId);
        }

        /// <summary>
        /// 取一张充值卡，没有时返回null
        /// </summary>
        public static RechargeCard GetRechargeCard(int AutoId)
        {
            using (DataSet ds = provider.GetRechargeCard(AutoId))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return null;
                }
                // Only the first row is read, and every column is copied, including CardPwd.
                DataRow dr = ds.Tables[0].Rows[0];
                RechargeCard rc = new RechargeCard();
                rc.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                rc.CardNum = dr["CardNum"].ToString();
                rc.CardPwd = dr["CardPwd"].ToString();
                rc.FaceValue = Util.ChangeStrToDecimal(dr["FaceValue"].ToString());
                rc.Price = Util.ChangeStrToDecimal(dr["Price"].ToString());
                rc.DonateNum = Util.ChangeStrToInt(dr["DonateNum"].ToString());
                rc.ExpiringDate = Util.ConvertToDateTime(dr["ExpiringDate"].ToString());
                rc.InnerCard = Util.ChangeStrToBool(dr["InnerCard"].ToString());
                rc.InnerSale = Util.ChangeStrToBool(dr["InnerSale"].ToString());
                rc.Agent = dr["Agent"].ToString();
                rc.MemberId = dr["MemberId"].ToString();
                rc.RelatingProductId = dr["RelatingProductId"].ToString();
                rc.Unit = dr["Unit"].ToString();
                rc.Status = Util.ChangeStrToInt(dr["Status"].ToString());
                return rc;
            }
        }

        /// <summary>
        /// 与SearchRechargeCard条件相同(用于取记录数)
        /// </summary>
        public static DataSet GetRechargeCard(RechargeCard rc)
        {
            return provider.SearchRechargeCard(rc);
        }

        public static DataSet SearchRechargeCard(RechargeCard rc)
        {
            return provider.SearchRechargeCard(rc);
        }
        #endregion

        #region 积分日志
        public static DataSet SearchPointLog(PointLog pl)
        {
            return provider.SearchPointLog(pl);
        }

        public static int DelPointLog(string AutoId)
        {
            // The id is parsed from its string form before the delete.
            return provider.DelPointLog(Util.ChangeStrToInt(AutoId));
        }
        #endregion
    }
}
