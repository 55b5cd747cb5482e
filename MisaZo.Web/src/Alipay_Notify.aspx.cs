/*
 * Handles a payment notification posted back by Alipay. It reads the partner id and key from a
 * decrypted settings string, then asks the verify URL whether the posted notify_id is genuine. It
 * rebuilds a signature from the posted form fields: the keys are sorted with BubbleSort, the
 * fields are joined as key=value pairs without sign and sign_type, the key is appended, and the
 * result is hashed with GetMD5. The member is recharged only when that hash equals the posted sign
 * and the verify call returned "true". The response body is "success", "fail", or "error" when the
 * settings cannot be read.
 */
using System;
using System.Web;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Data;
using MisaZo.Entity;
using MisaZo.Common;
using System.Security.Cryptography;

public partial class Alipay_Notify : System.Web.UI.Page
{
    public static string GetMD5(string s)
    {
        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

        // The text is turned into GB2312 bytes before hashing, so non-ASCII values only match a
        // signature made with the same encoding.
        byte[] data = MD5.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(s));

        StringBuilder sb = new StringBuilder(32);

        for (int i = 0; i < data.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, for example 0x0a gives "0a", so a
            // 16-byte hash yields 32 characters.
            sb.Append(data[i].ToString("x").PadLeft(2, '0'));
        }

        return sb.ToString();
    }
    /// <summary>
    /// 冒泡排序法
    /// </summary>
    /// <param name="r">待排序的数组</param>
    /// <returns>排好顺序后的数组</returns>
    public static string[] BubbleSort(string[] r)
    {
        for (int i = 0; i < r.Length; i++)//外循环是循环的次数
        {
            bool didSwap = false;//设一个已经交换的标志
            // Each pass moves the smallest remaining key down to index i, sorting the array in
            // place. The ordinal comparison orders by character code, for example "a_b" before
            // "ab" because '_' is below 'b'.
            for (int j = r.Length - 2; j >= i; j--)
            {
                if (string.CompareOrdinal(r[j + 1], r[j]) < 0)//比较的是r[j]的键值 
                {
                    string ikey = r[j + 1];
                    r[j + 1] = r[j];
                    r[j] = ikey;
                    didSwap = true;
                }
            }
            // A pass with no swap means the array is already ordered, so the remaining passes are
            // skipped.
            if (!didSwap) break;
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
            // Lines are joined without line breaks, so a one-line reply of "true" reads back as
            // exactly "true". Any exception yields the error text instead, which never equals
            // "true".
            while (-1 != sr.Peek())
            {
                strBuilder.Append(sr.ReadLine());
            }

            strResult = strBuilder.ToString();
        }
        catch (Exception exp)
        {
            strResult = "错误：" + exp.Message;
        }
        return strResult;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        string verify_url = System.Configuration.ConfigurationManager.AppSettings["AlipayVerifyUrl"];

        string partner = "";
        string key = "";
        string strSignContension = string.Empty;
        try
        {
            strSignContension = Util.triDes.Decrypt(MisaZo.Logic.Shop.GetThirdPayModeDetails("支付宝"));
            if (strSignContension.Trim().Length > 0)
            {
                // The decrypted string is split on '|': part 2 is the partner id and part 1 the
                // key. A string with fewer than three parts throws here and is answered with
                // "error".
                partner = strSignContension.Split('|')[2];
                key = strSignContension.Split('|')[1];
            }
            else
            {
                Response.Write("error");
                return;
            }
        }
        catch (Exception)
        {
            Response.Write("error");
            return;
        }
        // The timeout is 120000 ms, which is two minutes.
        string str = Get_Http(verify_url + "&partner=" + partner + "&notify_id=" + Request.Form["notify_id"], 120000);
        NameValueCollection coll; //Load Form variables into NameValueCollection variable.
        coll = Request.Form;

        string[] requestarr = coll.AllKeys;

        string[] Sortedstr = BubbleSort(requestarr);

        string veristr = "";
        for (int i = 0; i < Sortedstr.Length; i++)
        {
            //sign不加入验证，签名文件对比不需要加入这个参数。

            //sign_type不加入验证，签名文件对比不需要加入这个参数。

            if (Request.Form[Sortedstr[i]] != "" && Sortedstr[i] != "sign" && Sortedstr[i] != "sign_type")
            {
                // An "&" follows each included pair except the one at the last sorted position.
                if (i == Sortedstr.Length - 1)
                {
                    veristr = veristr + Sortedstr[i] + "=" + Request.Form[Sortedstr[i]];
                }
                else
                {
                    veristr = veristr + Sortedstr[i] + "=" + Request.Form[Sortedstr[i]] + "&";
                }
             }
        }

        // The key is appended straight after the last pair, with no separator.
        string AllSortStr = veristr + key;
        string urlEncode = GetMD5(AllSortStr);
        string Sign = Request.Form["sign"];
        string OrderId = Request["out_trade_no"].ToString();
        // An unknown order id gives an empty OrderInfo, so MemberId is then whatever the new
        // entity holds.
        OrderInfo orderinfo = MisaZo.Web.Html.HtmlCart.GetOrderInfo(OrderId) ?? new OrderInfo();
        string MemberId = orderinfo.MemberId;
        decimal TotalFee = Util.ChangeStrToDecimal(Request["total_fee"].ToString());

        Member memberinfo = new Member();
        memberinfo.MemberId = MemberId;

        PayRecord payinfo = new PayRecord();
        payinfo.CurrencyName = "cny";
        payinfo.DepositNum = TotalFee;
        payinfo.MemberId = MemberId;


        orderinfo.OrderId = OrderId;
        if (urlEncode == Sign && str == "true")
        {
            // Only an order not yet flagged paid is recharged, and its payment is recorded only
            // when the recharge returns a positive count. "success" is still written for an
            // already-paid order, so a repeated notification is acknowledged without paying twice.
            if (orderinfo.PaidFlag != true && MisaZo.Logic.Shop.MemberRecharge(memberinfo, TotalFee, payinfo) > 0)
            {
                MisaZo.Logic.Shop.HandleMemberONlinePayRecord(memberinfo, orderinfo);
            }
            Response.Write("success");
        }
        else
        {
            Response.Write("fail");
        }
    }
}
