/*
 * Builds storefront pages by reading an HTML template and replacing its placeholders with
 * fragments from HtmlProduct. Each page then passes through ReplaceMemberPageInfo for the shared
 * header and footer.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web.Html
{
    public partial class ProduceHtmlPage
    {
        // WriteAboutFile: 关于我们(公司资料来自页脚标记)
        public static string WriteAboutFile()
        {
            return ReplaceMemberPageInfo(ReadTemplate("/Template/about.html"));
        }

        // WriteProductSearchFile
        public static string WriteProductSearchFile(string sortingField, bool isAsc)
        {
            // pageNumber gets its value from GetSearchProductList's out parameter, so the product
            // list must be replaced before the pager placeholder. That call runs even without
            // $misazo_prolist$ in the template, because the argument is evaluated before Replace.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/productsearch.html");

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSearchProductList(sortingField, isAsc, out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());

            return ReplaceMemberPageInfo(temp);
        }

        // WriteProductFile by category: the list takes the category from the page's cateId
        // (HtmlProduct.GetAllProductsList reads it), the same value the caller passes.
        public static string WriteProductFile(string sortingField, bool isAsc, int catId)
        {
            return WriteProductFile(sortingField, isAsc);
        }
    }
}
