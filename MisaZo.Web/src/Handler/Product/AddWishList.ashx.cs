/*
 * Adds a product to the logged-in member's favourites. It reads ProId from the request and the
 * member id and language from the cookie, calls Logic.Shop.AddMemberCollection, turns the result
 * into a message, and writes that message as plain text.
 */
using System.Web;

using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Handler.Product
{
    public class AddWishList : IHttpHandler
    {
        public string Result = string.Empty;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            HandleRequest(context);
        }

        /// <summary>
        /// 添加商品到收藏夹
        /// </summary>
        /// <param name="context"></param>
        private void HandleRequest(HttpContext context)
        {
            if (Util.IsMemberLogged())
            {
                MemberCollection collection = new MemberCollection();
                collection.ProId = Util.GetPageParamsAndToInt("ProId");
                collection.MemberId = MisaZoCookie.ReadMemberId();
                collection.Languages = MisaZoCookie.ReadMemberLanguage();

                int returnvalue = Logic.Shop.AddMemberCollection(collection);

                // A positive value means the product was added, -2 means it is already in the
                // favourites, and any other value, such as 0 or -1, gives the generic failure
                // message.
                if (returnvalue > 0)
                {
                    Result = "收藏成功!";
                }
                else if (returnvalue == -2)
                {
                    Result = "对不起,该商品您已经添加收藏!请选择其他商品!";
                }
                else
                {
                    Result = "对不起,发生未知错误,添加失败,请联系我们!";
                }
            }
            else
            {
                Result = "对不起,请登陆后继续本操作!";
            }
            context.Response.Write(Result);
        }
		
		public bool IsReusable
		{
			get
			{
				// Returning false makes ASP.NET create a new handler for each request, so the
				// Result field does not carry over between requests.
				return false;
			}
		}
	}
}
