/*
 * Drives the shop's admin pages for payment and delivery settings through a logged-in Browser.
 * Each change is checked twice: once in the alert text the page renders, and once through the Shop
 * logic layer or a direct Db query. Most tests make the same round trip: add a record named with a
 * Db.U() suffix, scrape its AutoId from a list page with a regex, edit it, delete it, then confirm
 * what the data access now returns. Pages with file inputs go through PostWithFiles or Upload so
 * the server receives a real multipart form. Shipping methods are driven through their ashx
 * handler, whose reply text is asserted directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using Xunit;
using static MisaZo.Tests.Site;

namespace MisaZo.Tests
{
    /// <summary>Admin payment and delivery settings: pay modes, third-party pay modes, delivery modes and areas, shipping methods, pick-up places, currencies.</summary>
    public class PayDeliveryTests
    {
        /// <summary>PostBack as a multipart form whose file inputs are sent empty, as a browser sends them.</summary>
        static string PostWithFiles(Browser b, string path, Dictionary<string, string> fields, params string[] fileFields)
        {
            // Loads the page first so Browser.Inputs collects every input the server rendered in
            // its form; the posted form carries all of them back along with the overridden fields.
            b.Get(path);
            var form = Browser.Inputs(b.Html);
            // Given values replace or add to the scraped ones by name, so a caller lists only the
            // fields under test.
            foreach (var f in fields) form[f.Key] = f.Value;
            var content = new MultipartFormDataContent();
            foreach (var f in form) content.Add(new StringContent(f.Value), f.Key);
            foreach (var name in fileFields)
            {
                // Each file part has no bytes and a quoted empty filename, which is how a browser
                // posts a file input left empty.
                var file = new ByteArrayContent(new byte[0]);
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + name + "\"", FileName = "\"\"" };
                content.Add(file);
            }
            // Sharing b.Cookies with the new HttpClient sends the admin session with the multipart
            // post, and BaseAddress lets path stay relative to the site root.
            using (var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(Browser.Root) })
            {
                // Blocks on .Result and stores the reply in b.Html, so Alert(b) and later scrapes
                // read this response as if the Browser had made the request.
                return b.Html = http.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Sends the action and its parameters as alternating names and values (e.g. "Action",
        /// "Add", ...) to the shipping-method handler. It returns the reply body, which for these
        /// actions is plain text or JSON rather than a page.
        /// </summary>
        static string Handler(Browser b, params string[] kv)
        {
            return b.Post("Admin/Handler/ShipingMethod.ashx", F(kv));
        }

        static DataRow Row(DataSet ds, string column, string value)
        {
            // Compares the column's string form, so numeric and text columns match alike. Only the
            // first table is searched, the first matching row wins, and null comes back when none
            // matches.
            foreach (DataRow r in ds.Tables[0].Rows) if (r[column].ToString() == value) return r;
            return null;
        }

        [Fact]
        public void BankPayMode_Add_Edit_Delete()
        {
            var b = Site.Admin(); string u = Db.U();
            // Both logo inputs are uploaded here, unlike the edit below, which sends them empty.
            Upload(b, "Admin/_PaymentMode_Add.aspx", F("txtPaymentModeName", "汇款" + u, "txtAccountId", "6222" + u, "txtPayee", "张三", "txtBankName", "工商银行",
                "txtPaymentModeDetails", "请汇款", "chkIsOpen", "on", "btnAdd", "添加"), "fileLogo", "fileSmallLogo");
            Assert.Equal("添加成功！", Alert(b));
            // A stored logo other than the default picture shows the uploaded file was saved in
            // its place.
            Assert.NotEqual("/Images/nopic.gif", Db.Scalar("select BankLogo from MisaZo_PaymentMode where PaymentModeName=@p0", "汇款" + u));
            Assert.Equal(HttpStatusCode.OK, Status("Images/nopic.gif")); // the shared default picture stays
            // In the list, the row's name cell is followed by its edit link. Singleline lets .*?
            // cross line breaks, and the lazy match takes the first edit link after this name,
            // whose autoid is group 1.
            string id = Regex.Match(b.Get("Admin/_PaymentMode.aspx"), "汇款" + u + "</td>.*?_PaymentMode_Edit.aspx\\?autoid=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            // Changes only the payee and the open switch, with both file inputs sent empty.
            PostWithFiles(b, "Admin/_PaymentMode_Edit.aspx?autoid=" + id, F("txtPayee", "李四" + u, "chkIsOpen", "on", "btnEdit", "保存"), "fileLogo", "fileSmallLogo");
            Assert.Equal("修改成功！", Alert(b));
            // Reads back through Shop.GetPaymentMode to confirm the payee was stored, not merely
            // reported by the alert.
            Assert.Equal("李四" + u, Shop.GetPaymentMode(Convert.ToInt32(id)).Tables[0].Rows[0]["Payee"]);
            Delete(b, "Admin/_PaymentMode.aspx", id);
            // The alert must report one record attempted and one deleted.
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            // A lookup by the deleted id returns an empty table rather than failing.
            Assert.Equal(0, Shop.GetPaymentMode(Convert.ToInt32(id)).Tables[0].Rows.Count);
        }

        [Fact]
        public void ThirdPartyPayMode_Keys_AreStoredEncrypted_AndOffered()
        {
            // keys has the pipe-separated two-part form the details field holds, e.g. "p{u}|k{u}",
            // so a value left by another run cannot satisfy the checks.
            var b = Site.Admin(); string u = Db.U(), keys = "p" + u + "|k" + u;
            // The pay mode may already be stored, in which case its encrypted details are kept to
            // be written back at the end. Empty means none is stored, and only then is one added.
            string old = Shop.GetThirdPayModeDetails("财富通");
            if (old.Length == 0)
            {
                PostWithFiles(b, "Admin/ThirdPartPayMode_Add.aspx", F("ddlPayModeName", "财富通", "chkIsOpen", "on", "txtRelatingInfo", keys, "btnAdd", "添加"), "fileLogo", "fileSmallLogo");
                Assert.Equal("添加成功！", Alert(b));
            }
            // Looks the row up by name through the paged list to get the AutoId the edit page
            // needs.
            var row = Row(Shop.GetThirdPartPayMode(new ThirdPartPayMode { ColumnList = "[AutoId],[PayModeName]", PageIndex = 0 }), "PayModeName", "财富通");
            Assert.NotNull(row);
            string edit = "Admin/ThirdPartPayMode_Edit.aspx?autoid=" + row["AutoId"];
            // Overwrites whatever was stored, so the decryption check below sees this run's keys.
            PostWithFiles(b, edit, F("chkIsOpen", "on", "txtRelatingInfo", keys, "btnEdit", "保存"), "fileLogo", "fileSmallLogo");
            Assert.Equal("修改成功！", Alert(b));
            // The stored value only equals the plain keys after Util.triDes.Decrypt.
            Assert.Equal(keys, Util.triDes.Decrypt(Shop.GetThirdPayModeDetails("财富通")));
            // The edit page shows the keys decrypted in its text box.
            Assert.Equal(keys, Browser.Inputs(b.Get(edit))["txtRelatingInfo"]);
            // A second add under a name already present is refused, whatever details it carries.
            PostWithFiles(b, "Admin/ThirdPartPayMode_Add.aspx", F("ddlPayModeName", "财富通", "txtRelatingInfo", "x|y", "btnAdd", "添加"), "fileLogo", "fileSmallLogo");
            Assert.Equal("对不起该支付类型已添加!", Alert(b));
            // Writes the original details back, decrypted first because the edit form takes plain
            // text, so tests reading this pay mode's key (such as the answer test in PaymentTests)
            // find it as before.
            if (old.Length > 0)
                PostWithFiles(b, edit, F("chkIsOpen", "on", "txtRelatingInfo", Util.triDes.Decrypt(old), "btnEdit", "保存"), "fileLogo", "fileSmallLogo");
        }

        [Fact]
        public void DeliveryMode_WithAreasAndCharges_IsOfferedAndPriced()
        {
            var b = Site.Admin(); string u = Db.U();
            // Creates an area first so the delivery mode can be limited to it.
            b.PostBack("Admin/_DeliveryArea_Add.aspx", F("txtAreaName", "区" + u, "chkShowStatus", "on", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // The area's id is scraped from List.3.aspx by the same name-then-edit-link pattern
            // used for pay modes.
            string areaId = Regex.Match(b.Get("Admin/List.3.aspx"), "区" + u + "</td>.*?_DeliveryArea_Edit.aspx\\?autoid=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            // Renames the area, so the delivery mode form below must list it under the new name.
            b.PostBack("Admin/_DeliveryArea_Edit.aspx?autoid=" + areaId, F("txtAreaName", "地区" + u, "chkShowStatus", "on", "btnEdit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            b.Get("Admin/_DeliveryMode_Add.aspx");
            // The add page renders one checkbox per area, named cblAvailableAreas$N by position;
            // the regex finds the one whose value is the renamed area so that exact box can be
            // ticked.
            string box = Regex.Match(b.Html, "name=\"(cblAvailableAreas\\$\\d+)\" value=\"地区" + u + "\"").Groups[1].Value;
            // hidValue carries per-area settings as "name:number:number"; the edit page must later
            // echo this string back unchanged.
            PostWithFiles(b, "Admin/_DeliveryMode_Add.aspx", F("txtDeliveryName", "快递" + u, "txtStartingWeight", "1", "txtPlusFeeWeight", "1", "txtDefaultFee", "12",
                "txtDefaultPlusFee", "5", "txtNoChargeNum", "500", box, "地区" + u, "chkIsOpen", "on", "hidValue", "地区" + u + ":10:4", "btnAdd", "添加"), "fileRelatingPic");
            Assert.Equal("添加成功！", Alert(b));
            // Finds the new mode by name among the modes on the first page.
            var offered = Row(Shop.GetDeliveryMode(new DeliveryMode { ColumnList = "*", PageIndex = 0 }), "DeliveryModeName", "快递" + u);
            Assert.NotNull(offered);
            // Available areas are stored as names each followed by "|", so one area gives
            // "地区{u}|".
            Assert.Equal("地区" + u + "|", offered["AvailableAreas"]);
            // Looking up by AutoId alone must return exactly this mode, with DefaultFee read as
            // the decimal 12.
            var byId = Shop.GetDeliveryMode(new DeliveryMode { AutoId = Convert.ToInt32(offered["AutoId"]) }).Tables[0];
            Assert.Equal(1, byId.Rows.Count);
            Assert.Equal(12m, byId.Rows[0]["DefaultFee"]);
            // The edit page renders the stored per-area settings into an areaConfig attribute.
            Assert.Contains("areaConfig=\"地区" + u + ":10:4\"", b.Get("Admin/DeliveryMode_Edit.aspx?autoid=" + offered["AutoId"]));
            // The edit repeats the hidValue settings and this time uploads a picture through
            // fileRelatingPic.
            Upload(b, "Admin/DeliveryMode_Edit.aspx?autoid=" + offered["AutoId"], F("hidValue", "地区" + u + ":10:4", "btnEdit", "保存"), "fileRelatingPic");
            Assert.Equal("修改成功！", Alert(b));
            // As with pay mode logos, the stored picture must differ from the default, and the
            // default file must still be served.
            Assert.NotEqual("/Images/nopic.gif", Db.Scalar("select DeliveryPic from MisaZo_DeliveryMode where AutoId=@p0", offered["AutoId"]));
            Assert.Equal(HttpStatusCode.OK, Status("Images/nopic.gif"));
        }

        [Fact]
        public void DeliveryModeEdit_WithoutId_SaysSo()
        {
            var b = Site.Admin();
            b.Get("Admin/DeliveryMode_Edit.aspx");
            // Without an autoid the page must answer with the page-parameter error alert instead
            // of failing.
            Assert.Equal("页面参数读取错误！", Alert(b));
        }

        [Fact]
        public void ShippingMethod_Add_Check_Edit_Delete()
        {
            var b = Site.Admin(); string u = Db.U(), area = "省" + u;
            // For Add the handler replies with the alert text itself.
            Assert.Equal("添加成功！", Handler(b, "Action", "Add", "DeliveryName", "EMS", "Area", area, "SinglePrice", "20", "MultiplePrice", "8", "IsDefault", "false", "Remark", "r" + u));
            // checking is given a comma-separated area list and answers with the areas already
            // taken by a method of this name, so only area comes back, not the unused second one.
            Assert.Equal(area, Handler(b, "Action", "checking", "DeliveryName", "EMS", "Area", area + ",别处" + u));
            // Many rows may be named EMS; the suffixed remark picks this test's row.
            var row = Row(Shop.GetAllShipingMethod("EMS"), "Remark", "r" + u);
            string id = row["AutoId"].ToString();
            // GetEdit returns the method as JSON, checked here through its Remark field.
            Assert.Contains("\"Remark\":\"r" + u + "\"", Handler(b, "Action", "GetEdit", "autoId", id));
            Assert.Equal("修改成功！", Handler(b, "Action", "Edit", "autoId", id, "DeliveryName", "EMS", "Area", area, "SinglePrice", "25", "MultiplePrice", "9", "IsDefault", "false", "Remark", "r" + u));
            Assert.Equal(25m, Shop.GetShipingMethodByAutoId(Convert.ToInt32(id)).SinglePrice);
            Assert.Contains(area, b.Get("Admin/MisaZo_ShipingMethod.aspx"));
            Delete(b, "Admin/MisaZo_ShipingMethod.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            // After deletion, the typed lookup returns an object with an empty DeliveryName
            // instead of null.
            Assert.Equal("", Shop.GetShipingMethodByAutoId(Convert.ToInt32(id)).DeliveryName);
        }

        [Fact]
        public void ShippingMethod_SecondDefaultFee_IsRefused()
        {
            var b = Site.Admin();
            // This add's reply is not checked, because a default fee for this name may already be
            // stored; either way one exists afterwards, so the next add must be refused.
            Handler(b, "Action", "Add", "DeliveryName", "平邮", "Area", "", "SinglePrice", "10", "MultiplePrice", "5", "IsDefault", "true", "Remark", "");
            Assert.Equal("平邮已经添加默认运费！", Handler(b, "Action", "Add", "DeliveryName", "平邮", "Area", "", "SinglePrice", "11", "MultiplePrice", "5", "IsDefault", "true", "Remark", ""));
        }

        [Fact]
        public void PickUpPlace_InACity_Add_Edit_Delete()
        {
            var b = Site.Admin(); string u = Db.U();
            // GetLocation(0) lists the top-level areas; the 广东 row's AutoId is the province id
            // that the city handler and the form take.
            string gd = Row(Shop.GetLocation(0), "AreaName", "广东")["AutoId"].ToString();
            // The city handler answers with JSON listing the province's cities, which must include
            // 广州.
            Assert.Contains("\"AreaName\":\"广州\"", b.Get("Admin/Handler/HandlerCity.ashx?autoId=" + gd));
            // The city is posted both as the drop-down's value and in hidCityName.
            b.PostBack("Admin/MisaZo_PickUpPlace_Add.aspx", F("ddlProName", gd, "ddlCityName", "广州", "hidCityName", "广州", "txtRegion", "天河区", "txtEntityShopName", "门店" + u, "txtAddress", "体育西路1号", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // Searches by shop name, then Row picks the row whose name equals it exactly.
            var row = Row(Shop.SearchPickUpPlace(new PickUpPlace { EntityShopName = "门店" + u, ColumnList = "*", PageIndex = 0 }), "EntityShopName", "门店" + u);
            Assert.Equal("广州", row["CityName"]);
            Assert.Contains("门店" + u, b.Get("Admin/MisaZo_PickUpPlace.aspx"));
            string id = row["AutoId"].ToString();
            // The edit posts the new city only in hidCityName, without ddlCityName, and the stored
            // city must change to it.
            b.PostBack("Admin/MisaZo_PickUpPlace_Edit.aspx?autoid=" + id, F("ddlProName", gd, "hidCityName", "深圳", "txtAddress", "深南大道" + u, "btnAdd", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            var pp = Shop.GetPickUpPlace(Convert.ToInt32(id));
            Assert.Equal("深圳", pp.CityName);
            Assert.Equal("深南大道" + u, pp.Address);
            Delete(b, "Admin/MisaZo_PickUpPlace.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            // After deletion, the lookup returns null rather than an empty object.
            Assert.Null(Shop.GetPickUpPlace(Convert.ToInt32(id)));
        }

        [Fact]
        public void Currency_Add_Edit_Delete()
        {
            var b = Site.Admin(); string u = Db.U();
            b.PostBack("Admin/_Currency_Add.aspx", F("txtCurrencyName", "币" + u, "txtCurrencyMark", "C" + u, "txtExchangeRate", "7", "btnAdd", "添加"));
            Assert.Equal("添加成功！", Alert(b));
            // Searching by the new name narrows the list, so the first edit link in the reply
            // belongs to this currency.
            b.PostBack("Admin/_Currency.aspx", F("txtACurrencyName", "币" + u, "Button1", "搜索"));
            string id = Regex.Match(b.Html, "_Currency_Edit.aspx\\?autoid=(\\d+)").Groups[1].Value;
            b.PostBack("Admin/_Currency_Edit.aspx?autoid=" + id, F("txtExchangeRate", "6.5", "btnEdit", "保存"));
            Assert.Equal("修改成功！", Alert(b));
            // Parsing to decimal lets the check hold however many places the page prints, e.g.
            // "6.50".
            Assert.Equal(6.5m, decimal.Parse(Browser.Inputs(b.Get("Admin/_Currency_Edit.aspx?autoid=" + id))["txtExchangeRate"]));
            Delete(b, "Admin/_Currency.aspx", id);
            Assert.Equal("进行1条记录删除操作,成功1条", Alert(b));
            Assert.Equal(0, Shop.GetCurrency(Convert.ToInt32(id)).Tables[0].Rows.Count);
        }

        [Fact]
        public void Operator_WithoutTheRight_IsRefused()
        {
            var b = Site.Admin(); string u = Db.U();
            // The operator is posted with only an account and passwords, and no rights fields.
            b.PostBack("Admin/Operator_Add.aspx", F("txtAccountId", "d" + u, "txtPassword", "pw" + u, "TextBox1", "pw" + u, "btnAdd", "添加"));
            var o = Site.Visitor();
            // A separate browser logs in as that operator, so the admin session in b plays no
            // part.
            Site.LogIn(o, "d" + u, "pw" + u);
            foreach (var page in new[] { "Admin/_PaymentMode.aspx", "Admin/DeliveryMode.aspx", "Admin/MisaZo_PickUpPlace.aspx", "Admin/_Currency_Add.aspx" })
            {
                o.Get(page);
                // Each module must answer with the no-permission alert and render no table of
                // data.
                Assert.Equal("对不起您没有权限访问该模块!", Alert(o));
                Assert.DoesNotContain("<table>", o.Html);
            }
        }
    }
}
