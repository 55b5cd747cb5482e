/*
 * Answers an autocomplete request for the "q" query value by writing the result of
 * Shop.GetQueryWords, then records the keyword. A new keyword is added with the client IP and the
 * member id, or "匿名用户" when the cookie gives none; a known keyword is passed to
 * Shop.HandleQueryNum instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web
{
	/// <summary>
	/// 自动完成匹配自动完成文件
	/// </summary>
	public class AutoCompleteData : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			string strKey = Request.QueryString["q"];
			string query_result_text = Shop.GetQueryWords(strKey);

            Response.Write(query_result_text);

			if (Shop.CheckQueryWordsExists(strKey) == 0)
			{
				QueryWords word = new QueryWords();
				word.Adder = MisaZoCookie.ReadMemberId();
				word.Adder = word.Adder.Length > 0 ? word.Adder : "匿名用户";
				word.AdderIp = Util.GetUserIP();
				word.KeyWords = strKey;
				Shop.AddQueryWords(word);
			}
			else
			{
				QueryWords word = new QueryWords();
				word.KeyWords = strKey;
				Shop.HandleQueryNum(word);
			}
			// Response.End stops the page here, so only the suggestion text is sent.
			Response.End();
		}

	}
}
