/*
 * Serves a fragment of HTML chosen by the GetCityOrArea request value. A value made only of '1'
 * characters gets an option list of the city areas for the named city. A value made only of '0'
 * characters gets list items with radio buttons for the pickup places in the named area. Both
 * branches fetch a DataSet from Logic.Shop, check it with Util.CheckDataSet, build the markup row
 * by row in a StringBuilder and write it straight to the response.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web
{
    public class ACityAreaList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string cityNameOrArea = Request["cityNameOrArea"].ToString();
            //1为取得城市 0为取得取货点(可选)
            string GetCityOrArea = Request["GetCityOrArea"].ToString();
            // Removing every '1' and testing for zero length accepts "1" and "11", and also an
            // empty string, so an empty value takes this branch and never the pickup branch below.
            if (GetCityOrArea.Replace("1", "").Length == 0)
            {
                using (DataSet ds = Logic.Shop.GetCityAreaListByCityName(cityNameOrArea))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow row;

                        StringBuilder html = new StringBuilder();
                        // A blank first option lets the list start with nothing selected.
                        html.Append("<option></option>");
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            row = ds.Tables[0].Rows[i];

                            html.Append("<option  value='");
                            // Each area name is HTML-encoded both as the option value and as its
                            // visible text, so quotes and angle brackets in the data are written
                            // as entities.
                            html.Append(HttpUtility.HtmlEncode(row["cityarea"].ToString()));
                            html.Append("'>");
                            html.Append(HttpUtility.HtmlEncode(row["cityarea"].ToString()));
                            html.Append("</option>\r");
                        }
                        Response.Write(html.ToString());
                    }
                    else
                    {
                        // When there are no areas for the city, the response body is empty.
                        Response.Write("");
                    }
                }
            }
            else if (GetCityOrArea.Replace("0", "").Length == 0)
            {
                using (DataSet ds = Logic.Shop.GetPickUpPlaceByAreaName(cityNameOrArea))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow row;

                        StringBuilder html = new StringBuilder();
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            row = ds.Tables[0].Rows[i];

                            html.Append("<li class='padl20'>");
                            html.Append("<span class=\"buyername\">");
                            // The four fields are joined with two spaces between them, and this
                            // text is what the radio button copies into the #pickupplace element.
                            string placeText = row["cityname"].ToString() + "  " + row["region"].ToString() + "  " + row["address"].ToString() + "  " + row["entityshopname"].ToString();
                            // The place text is first JavaScript-string-encoded for the
                            // single-quoted literal in the onclick handler, then HTML-encoded
                            // because that handler sits inside a double-quoted attribute. The
                            // radio's own value stays empty, so the chosen place reaches the page
                            // only through the #pickupplace value that jQuery sets.
                            html.Append("<input name=\"pickupplace\" type=\"radio\" onclick=\"if(this.checked){$('#pickupplace').attr('value','" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(placeText)) + "');}\" value=\"\" />");

                            html.Append(HttpUtility.HtmlEncode(row["entityshopname"].ToString()));
                            html.Append("</span>");
                            html.Append("              ");

                            html.Append(HttpUtility.HtmlEncode(row["address"].ToString()));
                            html.Append("</li>\r");
                        }
                        Response.Write(html.ToString());
                    }
                    else
                    {
                        // Unlike the city branch, an empty result here writes a visible message
                        // saying there is no pickup point in this area, instead of an empty body.
                        Response.Write("本区暂无取货点！");
                    }
                }
            }
        }
    }
}
