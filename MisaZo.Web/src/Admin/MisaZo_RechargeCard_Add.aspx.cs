/*
 * Admin page that creates recharge cards in one of three ways: a single card from the number and
 * password boxes, many cards from pasted lines, or a generated quantity through
 * Shop.AutoProducedRechargeCard. The shared fields are filled first on one RechargeCard object,
 * which every mode then reuses.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;


namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 充值卡添加操作
	/// </summary>
	public partial class MisaZo_RechargeCard_Add : BackPageParent
	{


		protected void Page_Load(object sender, EventArgs e)
		{
			IsNeedCheckRights = true;
			BrowerRightsIntValue = 212;
			base.Page_Load(sender, e);
		}


		protected void btnAdd_Click(object sender, EventArgs e)
		{
			RechargeCard rechargeCard = new RechargeCard();


			rechargeCard.Agent = txtAgent.Text;



			rechargeCard.DonateNum = ChangeStrToInt(txtDonateNum.Text);

			rechargeCard.ExpiringDate = ConvertToDateTime(txtExpiringDate.Value);


			rechargeCard.FaceValue = ChangeStrToDecimal(txtFaceValue.Text);


			rechargeCard.InnerCard = rbInner.Checked;

			rechargeCard.InnerSale = rbInnerSale.Checked;


			rechargeCard.MemberId = "";


			rechargeCard.Price = ChangeStrToDecimal(txtPrice.Text);


			rechargeCard.RelatingProductId = txtRelatingProId.Value.ToString();


			// Cards made here always get Status 1 and an empty MemberId.
			rechargeCard.Status = 1;



			rechargeCard.Unit = ddlSelect.Items[ddlSelect.SelectedIndex].Value;

			if (rbSingleAdd.Checked)
			{
				rechargeCard.CardNum = txtCardNum.Text;
				rechargeCard.CardPwd = txtCardPwd.Text;

				AddAlert(Logic.Shop.AddRechargeCard(rechargeCard), null);
			}
			else if (rbBatchAdd.Checked)
			{
				string seperate = txtSeperator.Value;
				// char.Parse needs exactly one character in the separator box and throws
				// otherwise.
				char seperator = char.Parse(seperate);

				string strBatch = txtBatch.Value;
				int flag = 0;//flag用来统计生成充值卡张数是不是和输入的条数一致


				// Lines may end in CRLF or LF, and blank lines are dropped before the lines are
				// counted.
				string[] strTxt = strBatch.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

				for (int i = 0; i < strTxt.Length; i++)
				{
					if (strTxt[i].Contains(seperator.ToString()))
					{
                        // Split fields 0 and 1 become the number and the password, so "A,B,C" with
                        // separator ',' gives number A and password B. The same object is saved
                        // again each time with only these two values changed.
                        rechargeCard.CardNum = strTxt[i].Split(seperator)[0];
						rechargeCard.CardPwd = strTxt[i].Split(seperator)[1];

						int result=Logic.Shop.AddRechargeCard(rechargeCard);
						
						if (result > 0)
						{
							flag++;
						}
					}
				}

				// Success is shown only when every line was saved: with three lines where one
				// lacks the separator, flag ends at 2 and no message appears.
				if (strTxt.Length == flag)
				{
					Alert(1, "批量添加充值卡成功！");
				}
			}
			else
			{
				// Reached when neither single nor batch mode is checked.
				rechargeCard.Quantity = ChangeStrToInt(txtQuantity.Text.ToString());

				if (Logic.Shop.AutoProducedRechargeCard(rechargeCard) > 0)
					Alert(1, "自动生成充值卡生成完毕！");
			}
		}
	}
}
