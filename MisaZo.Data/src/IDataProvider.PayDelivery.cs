/*
 * Declares provider operations for shipping methods, pick-up places and locations. Shipping
 * methods can be listed in full, filtered by delivery name, or fetched by AutoId. Pick-up places
 * have add, edit, delete, get and search calls, and locations are listed by parent id.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：配送方式(运费)、自提点、地区
    /// </summary>
    public partial interface IDataProvider
    {
        int AddShipingMethod(ShippingMethod sm);
        int EdtShipingMethod(ShippingMethod sm);
        int DelShipingMethodByAutoId(int AutoId);
        DataSet GetAllShipingMethod();
        DataSet GetAllShipingMethod(string deliveryName);
        DataSet GetShipingMethod();
        DataSet GetShipingMethodByAutoId(int AutoId);
        int AddPickUpPlace(PickUpPlace pp);
        int EditPickUpPlace(PickUpPlace pp);
        int DelPickUpPlace(int AutoId);
        DataSet GetPickUpPlace(PickUpPlace pp);
        DataSet GetPickUpPlace(int AutoId);
        DataSet SearchPickUpPlace(PickUpPlace pp);
        DataSet GetLocation(int parentId);
    }
}
