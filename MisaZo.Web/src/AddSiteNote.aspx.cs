/*
 * Handles a member's note request chosen by the Type parameter (add a note, delete a note, or
 * delete a re-note) and answers with a numeric text code. Logged-out callers get "-1", Add gets
 * "1" or "0", DelSiteNote gets "2" or "-2", and DelReSiteNote gets "3" or "-3". An unrecognised
 * Type writes nothing.
 */
using System;
using MisaZo;
namespace MisaZo.Web
{    
	/// <summary>
	/// 处理前台发布留言
	/// </summary>
	public class AddSiteNote : System.Web.UI.Page
	{

		/// <summary>
		/// Page_Load 调度程序获得一个添加或修改或者删除留言的请求
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			HandleRequest();
		}
		/// <summary>
		/// 处理留言的一系列操作
		/// 调用相应的操作完成 添加、修改、删除操作任务
		/// </summary>
		private void HandleRequest()
		{
			//得到类型
			string type = Request["Type"].ToString();

			//用户名
			string username =string.Empty;

			//必须是已经登录的用户才可
			if (Common.Util.IsMemberLogged())
			{
				//添加一条
				if(type.Equals("Add"))
				{
					string title = Server.UrlDecode(Request["Title"].ToString());
					string content = Server.UrlDecode(Request["Content"].ToString());

					// The cookie's member id becomes the note's owner, and the delete branches
					// compare against it.
					username = Common.MisaZoCookie.ReadMemberId();

					Entity.SiteNote siteNote = new Entity.SiteNote();

					siteNote.Content = content;
					siteNote.IsOld = false;
					siteNote.MemberId = username;
					siteNote.Title = title;

					if(Logic.Shop.AddSiteNote(siteNote) > 0)
					{
						Response.Write("1");
					}
					else
					{
						Response.Write("0");
					}

				}//删除最新留言
				else if(type.Equals("DelSiteNote"))
				{
					int id = Common.Util.ChangeStrToInt(Request["Id"].ToString());
					System.Data.DataSet ds = Logic.Shop.GetSiteNote(id);

					// Short-circuiting means DelSiteNote runs only after the row exists and its
					// MemberId matches the caller.
					if(Common.Util.CheckDataSet(ds) && ds.Tables[0].Rows[0]["MemberId"].ToString() == Common.MisaZoCookie.ReadMemberId() && Logic.Shop.DelSiteNote(id) > 0)
					{
						
						Response.Write("2");
						
					}
					else
					{
						Response.Write("-2");
					}
				}//删除失效的留言
				else if(type.Equals("DelReSiteNote"))
				{

					int id = Common.Util.ChangeStrToInt(Request["Id"].ToString());

					// The delete runs only when the stored owner equals the cookie's member id.
					if(Logic.Shop.GetReSiteNote(id).MemberId == Common.MisaZoCookie.ReadMemberId() && Logic.Shop.DelReSiteNote(id) > 0)
					{
						Response.Write("3");
					}
					else
					{
						Response.Write("-3");
					}

				}
			}
			else
			{
				Response.Write("-1");
			}
		}

	}
}
