/*
 * Handles the payment return from Alipay: it reads the partner id and key from the decrypted
 * third-party payment settings, asks the verify URL to confirm the notify_id, and recomputes the
 * MD5 signature over the query string. The member is credited only when the recomputed signature
 * equals the sign parameter and the verify call answers exactly "true". A six-character
 * out_trade_no is a plain recharge and is sent on to the user center. Any other id is also
 * recorded as an order payment, and the page answers "success" or shows the order details.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System.Collections.Specialized;

public partial class Alipay_Return : System.Web.UI.Page
{
    public static string GetMD5(string s)
    {
        MD5 md5 = new MD5CryptoServiceProvider();

        // Hashes the gb2312 bytes of the input, so the signed text must be encoded the same way by
        // both sides for the signatures to match.
        byte[] t = md5.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(s));

        StringBuilder sb = new StringBuilder(32);

        for (int i = 0; i < t.Length; i++)
        {
            // The "x" format drops a leading zero, so padding keeps two digits per byte; 0x0a
            // gives "0a", and the 16 bytes yield 32 lowercase hex characters.
            sb.Append(t[i].ToString("x").PadLeft(2, '0'));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Sorts the given array in place by ordinal comparison and returns that same array; for
    /// {"b","a","c"} the first pass swaps to {"a","b","c"}, and the second pass makes no swap and
    /// stops early.
    /// </summary>
    public static string[] BubbleSort(string[] r)
    {
        int i, j; //交换标志 
        string temp;

        bool exchange;

        for (i = 0; i < r.Length; i++) //最多做R.Length-1趟排序 
        {
            exchange = false; //本趟排序开始前，交换标志应为假

            // Walking down from the end moves the smallest remaining string to index i on each
            // pass.
            for (j = r.Length - 2; j >= i; j--)
            {
                if (string.CompareOrdinal(r[j + 1], r[j]) < 0)//交换条件
                {
                    temp = r[j + 1];

                    r[j + 1] = r[j];
                    r[j] = temp;

                    exchange = true; //发生了交换，故将交换标志置为真 
                }
            }

            if (!exchange) //本趟排序未发生交换，提前终止算法 
            {
                break;
            }

        }
        return r;
    }

    public string Get_Http(string a_strUrl, int timeout)
    {
        string strResult;
        try
        {
            HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
            myReq.Timeout = timeout;
            HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
            Stream myStream = HttpWResp.GetResponseStream();
            StreamReader sr = new StreamReader(myStream, Encoding.Default);
            StringBuilder strBuilder = new StringBuilder();
            // Lines are joined without separators, so a one-line "true" body stays "true".
            while (-1 != sr.Peek())
            {
                strBuilder.Append(sr.ReadLine());
            }

            strResult = strBuilder.ToString();
        }
        catch (Exception exp)
        {
            // This error text can never equal "true", so a failed request makes verification fail
            // instead of throwing.
            strResult = "错误：" + exp.Message;
        }
        return strResult;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        /// 获取支付宝POST过来反馈信息
        string url = System.Configuration.ConfigurationManager.AppSettings["AlipayVerifyUrl"];
        //第三方信息
        string partner = "";
        string key = "";
        string sec_id = string.Empty;
        ///获取第三方支付信息
        try
        {
            sec_id = Util.triDes.Decrypt(MisaZo.Logic.Shop.GetThirdPayModeDetails("支付宝"));
            if (sec_id.Trim().Length > 0)
            {
                // The decrypted settings are '|'-separated, with field 2 holding the partner id
                // and field 1 the signing key; fewer fields throw and land in the catch below.
                partner = sec_id.Split('|')[2];

                key = sec_id.Split('|')[1];
            }
            else
            {
                Response.Write("error");

                Response.Write("<br/>------------------" + HttpUtility.HtmlEncode(Request.QueryString["body"]));

                return;
            }
        }
        catch (Exception)
        {
            Response.Write("error");

            Response.Write("<br/>------------------" + HttpUtility.HtmlEncode(Request.QueryString["body"]));

            return;
        }
        url = url + "&partner=" + partner + "&notify_id=" + Request.QueryString["notify_id"];
        // The timeout is in milliseconds, so the verify call may wait up to 120 seconds.
        string verify_result = Get_Http(url, 120000);

        NameValueCollection nvc = Request.QueryString;

        string[] k = nvc.AllKeys;
        // k itself ends up sorted because BubbleSort works in place, so the loop below walks the
        // keys in ordinal order.
        string[] k_sort = BubbleSort(k);

        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < k.Length; i++)
        {
            if (k[i] != "sign" && k[i] != "sign_type")
            {
                if (i == k.Length - 1)
                {
                    builder.Append(k[i] + "=" + Request.QueryString[k[i]]);
                }
                else
                {
                    builder.Append(k[i] + "=" + Request.QueryString[k[i]] + "&");
                }
            }
        }

        // The key goes straight after the last pair with no separator before hashing.
        builder.Append(key);

        string mysign = GetMD5(builder.ToString());

        string sign = Request.QueryString["sign"];

        string orderid = Request["out_trade_no"].ToString();
        OrderInfo orderInfo = MisaZo.Web.Html.HtmlCart.GetOrderInfo(orderid) ?? new OrderInfo();
        // A six-character order id marks a balance recharge whose member comes from the cookie;
        // other ids take the member from the stored order, which is empty when the lookup returned
        // null.
        string memberId = orderid.Trim().Length == 6 ? MisaZoCookie.ReadMemberId() : orderInfo.MemberId;
        decimal totalFee = Util.ChangeStrToDecimal(Request["total_fee"].ToString());

        Member member = new Member(); member.MemberId = memberId;
        PayRecord record = new PayRecord();
        record.CurrencyName = "cny";
        record.DepositNum = totalFee;
        record.MemberId = memberId;
        orderInfo.OrderId = orderid;
        
        if (sign == mysign && verify_result == "true")
        {
            int result = MisaZo.Logic.Shop.MemberRecharge(member, totalFee, record);
            if (result > 0)
            {
                if (orderid.Trim().Length == 6)
                {
                    Server.Transfer("/UserCenter.aspx?act=recharge&result=" + Util.UrlParamEncrypt("success"));
                }
                else
                {
                    if (MisaZo.Logic.Shop.HandleMemberONlinePayRecord(member, orderInfo) > 0)
                    {
                        Response.Write("success");  //请不要修改或删除
                    }
                    else
                    {
                        // The recharge succeeded but recording the order payment did not, so the
                        // buyer is shown the order id, member and amount to report.
                        Response.Write("<span  style='color:red'>操作异常！牢记您的订单编号与支付金额！请尽快与我们取得联系！</span><br/>");

                        Response.Write(@"订单编号：" + HttpUtility.HtmlEncode(orderid) + "<br/>");

                        Response.Write(@"会员账号:" + HttpUtility.HtmlEncode(memberId) + "<br/>总金额:" + totalFee + "<br/>");
                    }
                }
            }
        }
        else
        {
            // Sent when either the signature or the remote verification does not match.
            Response.Write("fail");
        }


    }
}
