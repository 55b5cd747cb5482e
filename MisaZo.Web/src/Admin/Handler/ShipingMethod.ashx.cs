/*
 * Serves the admin shipping-fee screen through one HTTP handler whose Action request field picks
 * one of four branches: checking, Add, GetEdit and Edit. Each request creates its own Logic.Shop
 * and reads form or query values from context.Request. checking, Add and Edit answer with plain
 * text, and GetEdit with a serialized JsonResult. Area and the two price fields travel as
 * '/'-separated lists paired by position, so the nth area gets the nth first-unit price and the
 * nth follow-up price. An empty Area means the single catch-all row labelled 其它地区, and every saved
 * row gets TempId 1 and a Methods code taken from the delivery name.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Json;
using MisaZo.Json.Util;

namespace MisaZo.Web.Admin.Handler
{
    /// <summary>
    /// ShipingMethod 的摘要说明
    /// </summary>
    public class ShipingMethod : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Logic.Shop Shop = new Logic.Shop();
            context.Response.ContentType = "text/plain";
            // When Action is empty or absent, none of the branches below match and the response is
            // an empty text/plain body.
            string Action = "";
            if (context.Request["Action"] != "")
            {
                Action = Convert.ToString(context.Request["Action"]);
            }
            ///邮寄地区验证
            if (Action == "checking")
            {
                string Area = context.Request["Area"].ToString();//接收要添加的地区
                string deliveryName = context.Request["DeliveryName"].ToString();//接收运送方式
                

                int i = 0;
                string result = "";
               
                // The Area values of the existing rows for this delivery name are joined with
                // commas, and the last comma is cut so that a later Split yields no empty trailing
                // entry.
                DataSet ds = Shop.GetAllShipingMethod(deliveryName);
                string newArea = "";
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    newArea += ds.Tables[0].Rows[j]["Area"].ToString() + ',';
                }
                if (newArea.Length > 0)
                {
                    newArea = newArea.Substring(0, newArea.Length - 1);
                }

                // Each submitted comma-separated area is looked up in the existing list. For
                // example, existing areas A and B with a request of B,C collect only B, so the
                // reply names just the areas this delivery name already covers.
                ArrayList arr =ArrayList.Adapter( Area.Split(','));
                for (int j1 = 0; j1 < arr.Count; j1++)
                {
                    i = Array.IndexOf(newArea.Split(','), arr[j1]);
                    if (i >= 0)
                    {
                        result += arr[j1] + ",";
                    }
                }
                // The reply is the comma-joined matches without a trailing comma, or an empty body
                // when none of the submitted areas exist yet.
                if (result != "")
                {
                    result = result.Substring(0, result.Length - 1);
                    context.Response.Write(result);
                }
                else
                {
                    context.Response.Write(result);
                }

            }

            // 添加加载的方法
            if (Action == "Add")
            {
                string DeliveryName = context.Request["DeliveryName"].ToString();//名称
                // Methods encodes the delivery name: 平邮 gives 1, 快递公司 gives 2, EMS gives 3, and
                // any other name leaves 0.
                int Methods = 0;
                if (DeliveryName == "平邮")
                {
                    Methods = 1;
                }
                else if (DeliveryName == "快递公司")
                {
                    Methods = 2;
                }
                else if (DeliveryName == "EMS")
                {
                    Methods = 3;
                }
                // alArea stays empty when the Area field is an empty string, which sends the
                // request to the catch-all branch further down; otherwise Area is split on '/'.
                string Area = " ";//所在地
                ArrayList alArea = new ArrayList();
                if (context.Request["Area"] != "")
                {
                    Area = context.Request["Area"].ToString();//地区
                    alArea = ArrayList.Adapter(Area.Split('/'));
                }
                string SinglePrice = context.Request["SinglePrice"].ToString();//首价单价
                string MultiplePrice = context.Request["MultiplePrice"].ToString();//续价单价
                bool IsDefault = Convert.ToBoolean(context.Request["IsDefault"].ToString());//是否默认
                string Remark = context.Request["Remark"].ToString();//配送备注
                // Prices are split on '/' and matched to the areas by index. For example, Area A/B
                // with SinglePrice 10/12 saves A at 10 and B at 12. Each price list needs at least
                // as many entries as there are areas for the index lookups below.
                ArrayList alSinglePrice = ArrayList.Adapter(SinglePrice.Split('/'));
                ArrayList alMultiplePrice = ArrayList.Adapter(MultiplePrice.Split('/'));

                
                int i = 0;
                int ret = 0;
                string strReturn = "";
                if (alArea.Count > 0)
                {
                    // 如果填写的邮寄地址有指定地区
                    foreach (string area in alArea)
                    {                    
                        MisaZo.Entity.ShippingMethod model = new MisaZo.Entity.ShippingMethod();
                        model.DeliveryName = DeliveryName;
                        model.Area = area;
                        model.Methods = Methods;
                        model.SinglePrice = Convert.ToDecimal(alSinglePrice[i]);
                        model.MultiplePrice = Convert.ToDecimal(alMultiplePrice[i]);
                        model.IsDefault = IsDefault;
                        model.TempId = 1;
                        model.Remark = Remark;
                        ret = Shop.AddShipingMethod(model);
                        i++;
                    }
                    // ret holds only the result of the last AddShipingMethod call, so the success
                    // text depends on the final area's insert alone.
                    if (ret > 0)
                    {
                        strReturn = "添加成功！";
                    }
                    else
                    {
                        strReturn = "添加失败！";
                    }
                }
                else
                {

                    // 邮寄地区填写其他地区的情况
                    DataSet ds = Shop.GetShipingMethod();
                    // The DeliveryName values of all rows from GetShipingMethod are joined and
                    // split again to test whether this name already has a row. If it does, nothing
                    // is added and the reply says a default fee already exists.
                    string str = "";
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        str = str + ds.Tables[0].Rows[j]["DeliveryName"].ToString() + ",";
                    }
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    int J = Array.IndexOf(str.Split(','), DeliveryName);
                    if (J >= 0)
                    {
                        strReturn = DeliveryName + "已经添加默认运费！";
                    }
                    else
                    {
                        MisaZo.Entity.ShippingMethod model = new MisaZo.Entity.ShippingMethod();
                        model.DeliveryName = DeliveryName;
                        model.Area = "其它地区";
                        model.Methods = Methods;
                        // In this branch each price field must hold a single decimal, because it
                        // is parsed whole and not split on '/'.
                        model.SinglePrice = Convert.ToDecimal(SinglePrice);
                        model.MultiplePrice = Convert.ToDecimal(MultiplePrice);
                        model.IsDefault = IsDefault;
                        model.TempId = 1;
                        model.Remark = Remark;
                        ret = Shop.AddShipingMethod(model);
                        if (ret > 0)
                        {
                            strReturn = "添加成功！";
                        }
                        else
                        {
                            strReturn = "添加失败！";
                        }
                    }
                }
                context.Response.Write(strReturn);

            }



            // 根据主键编号分得到运费信息
            if (Action == "GetEdit" && context.Request["autoId"] != "")
            {
                // A missing autoId still passes the empty-string test, and Convert.ToInt32 of a
                // null string yields 0.
                int ShippingMethodId = Convert.ToInt32(context.Request["autoId"]);//获取运费编码
                MisaZo.Entity.ShippingMethod sm = Shop.GetShipingMethodByAutoId(ShippingMethodId);
                JsonResult<MisaZo.Entity.ShippingMethod> ret = new JsonResult<MisaZo.Entity.ShippingMethod>();

                //编辑框绑定运费信息
                ret.DataItem = sm;
                // Success is set to true whatever GetShipingMethodByAutoId returned; the client
                // reads DataItem to fill the edit dialog.
                ret.Success = true;
                context.Response.Write(ret.Serialize());
            }

            // 编辑方法
            if (Action == "Edit" && context.Request["autoId"] != "")
            {
                int ShippingMethodsId = Convert.ToInt32(context.Request["autoId"]);
                string DeliveryName = context.Request["DeliveryName"].ToString();//名称
                int Methods = 0;
                if (DeliveryName == "平邮")
                {
                    Methods = 1;
                }
                else if (DeliveryName == "快递公司")
                {
                    Methods = 2;
                }
                else if (DeliveryName == "EMS")
                {
                    Methods = 3;
                }
                string Area = " ";//所在地
                ArrayList alArea = new ArrayList();
                if (context.Request["Area"] != "")
                {
                    Area = context.Request["Area"].ToString();//地区
                    alArea = ArrayList.Adapter(Area.Split('/'));
                }
                string SinglePrice = context.Request["SinglePrice"].ToString();//首价单价
                string MultiplePrice = context.Request["MultiplePrice"].ToString();//续价单价
                bool IsDefault = Convert.ToBoolean(context.Request["IsDefault"].ToString());//是否默认
                string Remark = context.Request["Remark"].ToString();//配送备注
                ArrayList alSinglePrice = ArrayList.Adapter(SinglePrice.Split('/'));
                ArrayList alMultiplePrice = ArrayList.Adapter(MultiplePrice.Split('/'));

                int ret = 0;
                // The first area updates the row named by autoId, and each later area in the list
                // is inserted as a new row through AddShipingMethod. For example, Area A/B/C
                // rewrites the row as A and adds rows for B and C.
                if (alArea.Count > 0)
                {
                    MisaZo.Entity.ShippingMethod model = new MisaZo.Entity.ShippingMethod();
                    model.AutoId = ShippingMethodsId;
                    model.DeliveryName = DeliveryName;
                    model.Area = alArea[0].ToString();
                    model.Methods = Methods;
                    model.SinglePrice = Convert.ToDecimal(alSinglePrice[0]);
                    model.MultiplePrice =Convert.ToDecimal(alMultiplePrice[0]);
                    model.IsDefault = IsDefault;
                    model.TempId = 1;
                    model.Remark = Remark;
                    ret = Shop.EdtShipingMethod(model);

                    for (int i = 1; i < alArea.Count; i++)
                    {
                        MisaZo.Entity.ShippingMethod model1 = new MisaZo.Entity.ShippingMethod();
                        model1.AutoId = ShippingMethodsId;
                        model1.DeliveryName = DeliveryName;
                        model1.Area = alArea[i].ToString();
                        model1.Methods = Methods;
                        model1.SinglePrice = Convert.ToDecimal(alSinglePrice[i]);
                        model1.MultiplePrice = Convert.ToDecimal(alMultiplePrice[i]);
                        model1.IsDefault = IsDefault;
                        model1.TempId = 1;
                        model1.Remark = Remark;
                        ret = Shop.AddShipingMethod(model1);
                    }
                }
                else
                {
                    // With no areas, the row becomes the catch-all 其它地区 entry, and the full price
                    // strings are parsed as single decimals.
                    MisaZo.Entity.ShippingMethod model = new MisaZo.Entity.ShippingMethod();
                    model.AutoId = ShippingMethodsId;
                    model.DeliveryName = DeliveryName;
                    model.Area = "其它地区";
                    model.Methods = Methods;
                    model.SinglePrice = Convert.ToDecimal(SinglePrice);
                    model.MultiplePrice = Convert.ToDecimal(MultiplePrice);
                    model.IsDefault = IsDefault;
                    model.TempId = 1;
                    model.Remark = Remark;
                    ret = Shop.EdtShipingMethod(model);
                }
                // ret is overwritten by every call in the area loop, so the message reflects the
                // last update or insert made.
                if (ret > 0)
                {
                    context.Response.Write("修改成功！");
                }
                else
                {
                    context.Response.Write("修改失败！");
                }
            }
        }

        /// <summary>
        /// Returning false stops ASP.NET from reusing one handler instance across requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
