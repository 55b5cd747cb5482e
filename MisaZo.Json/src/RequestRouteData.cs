using System.Web;
using System.Web.Routing;

namespace MisaZo.Json.Util
{
    /// <summary>
    /// 当前请求的路由数据
    /// </summary>
    public class RequestRouteData
    {
        private RouteData _routeData = HttpContext.Current.Request.RequestContext.RouteData;

        public RouteData RouteData
        {
            get { return _routeData; }
        }

        /// <summary>
        /// The route value for the key as text, or an empty string when the route has none.
        /// </summary>
        public string GetRouteData(string key)
        {
            object value;
            return _routeData.Values.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
        }
    }
}
