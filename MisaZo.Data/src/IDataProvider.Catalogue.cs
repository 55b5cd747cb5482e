/*
 * Declares provider operations for product attributes, member-rank prices, retail-price and rank
 * lookups, child categories with counts, and batch publishing or shelving. Methods taking
 * autoIdList receive several ids in one string. GetProAttribute is overloaded to take either an
 * entity or a single AutoId.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：商品属性、会员等级价格
    /// </summary>
    public partial interface IDataProvider
    {
        int AddProAttribute(ProAttribute pa);
        int EditProAttribute(ProAttribute pa);
        int DelProAttribute(int AutoId);
        DataSet GetProAttribute(ProAttribute pa);
        DataSet GetProAttribute(int AutoId);
        DataSet SearchProAttribute(ProAttribute pa);
        int AddMemberRankPrice(MemberRankPrice mrp);
        int UpdateMemberRankPrice(MemberRankPrice mrp);
        DataSet SearchMemberRankPrice(MemberRankPrice mrp);
        decimal GetRetailPrice(int proId);
        DataSet GetMemberRank();
        int AddSettingsProAttribute(SettingsProAttribute spa);
        DataSet GetSettingsProAttribute(string autoIdList);
        DataSet GetCategoryLowerAndCountChild(int parentId);
        DataSet GetRelatingProductsInAutoId(string autoIdList);
        int BatchPublishedOrShelveProducts(string autoIdList, bool isPublished);
    }
}
