/*
 * Administration of shipping fees, pick-up places and the region list, mostly forwarded to the
 * provider. Two readers turn one returned row into an object but behave differently when the row
 * is missing. GetShipingMethodByAutoId returns an empty ShippingMethod, while GetPickUpPlace(int)
 * returns null, so callers have to check each one differently.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 配送方式(运费)
        public static int AddShipingMethod(ShippingMethod sm)
        {
            return provider.AddShipingMethod(sm);
        }

        public static int EdtShipingMethod(ShippingMethod sm)
        {
            return provider.EdtShipingMethod(sm);
        }

        public static int DelShipingMethodByAutoId(int AutoId)
        {
            return provider.DelShipingMethodByAutoId(AutoId);
        }

        public static DataSet GetAllShipingMethod()
        {
            return provider.GetAllShipingMethod();
        }

        /// <summary>
        /// 某一运送方式(平邮、快递公司、EMS)的全部运费
        /// </summary>
        public static DataSet GetAllShipingMethod(string deliveryName)
        {
            return provider.GetAllShipingMethod(deliveryName);
        }

        /// <summary>
        /// 默认运费(地区为“其它地区”)
        /// </summary>
        public static DataSet GetShipingMethod()
        {
            return provider.GetShipingMethod();
        }

        /// <summary>
        /// An empty ShippingMethod when there is no such row.
        /// </summary>
        public static ShippingMethod GetShipingMethodByAutoId(int AutoId)
        {
            // The object is created before the lookup, so a missing row returns default values,
            // with AutoId 0, rather than null.
            ShippingMethod sm = new ShippingMethod();
            using (DataSet ds = provider.GetShipingMethodByAutoId(AutoId))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Every field is read with ToString and then converted with a Util helper, so
                    // a DBNull column becomes an empty string before conversion.
                    sm.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                    sm.TempId = Util.ChangeStrToInt(dr["TempId"].ToString());
                    sm.DeliveryName = dr["DeliveryName"].ToString();
                    sm.Methods = Util.ChangeStrToInt(dr["Methods"].ToString());
                    sm.Area = dr["Area"].ToString();
                    sm.SinglePrice = Util.ChangeStrToDecimal(dr["SinglePrice"].ToString());
                    sm.MultiplePrice = Util.ChangeStrToDecimal(dr["MultiplePrice"].ToString());
                    sm.IsDefault = Util.ChangeStrToBool(dr["IsDefault"].ToString());
                    sm.Remark = dr["Remark"].ToString();
                }
            }
            return sm;
        }
        #endregion

        #region 自提点
        public static int AddPickUpPlace(PickUpPlace pp)
        {
            return provider.AddPickUpPlace(pp);
        }

        public static int EditPickUpPlace(PickUpPlace pp)
        {
            return provider.EditPickUpPlace(pp);
        }

        public static int DelPickUpPlace(int AutoId)
        {
            return provider.DelPickUpPlace(AutoId);
        }

        public static DataSet GetPickUpPlace(PickUpPlace pp)
        {
            // This overload takes a PickUpPlace as criteria and returns rows; the int overload
            // below returns a single object.
            return provider.GetPickUpPlace(pp);
        }

        /// <summary>
        /// null when there is no such pick-up place.
        /// </summary>
        public static PickUpPlace GetPickUpPlace(int AutoId)
        {
            // The using block disposes the DataSet on both the null return and the normal return,
            // after the row has been copied into the object.
            using (DataSet ds = provider.GetPickUpPlace(AutoId))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return null;
                }
                // Only the first row is read. Fields are looked up by column name, so a renamed
                // column throws at run time.
                DataRow dr = ds.Tables[0].Rows[0];
                PickUpPlace pp = new PickUpPlace();
                pp.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                pp.AreaId = Util.ChangeStrToInt(dr["AreaId"].ToString());
                pp.Region = dr["Region"].ToString();
                pp.CityName = dr["CityName"].ToString();
                pp.EntityShopName = dr["EntityShopName"].ToString();
                pp.Address = dr["Address"].ToString();
                pp.Remarks = dr["Remarks"].ToString();
                return pp;
            }
        }

        /// <summary>
        /// 按城市、区域、门店名称查找(为空的条件不限)
        /// </summary>
        public static DataSet SearchPickUpPlace(PickUpPlace pp)
        {
            return provider.SearchPickUpPlace(pp);
        }
        #endregion

        #region 地区
        /// <summary>
        /// parentId 下一级的地区(AutoId, AreaName)；0为省
        /// </summary>
        public static DataSet GetLocation(int parentId)
        {
            return provider.GetLocation(parentId);
        }
        #endregion
    }
}
