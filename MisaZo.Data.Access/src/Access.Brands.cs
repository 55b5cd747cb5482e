/*
 * Maps order details, friend links, brands, product units, help categories and help entries onto
 * Access tables through OleDb, as part of the Access implementation of IDataProvider. Each write
 * method builds an insert, update or delete statement, pairs it with an array of typed parameters
 * made by AccessHelper.MakeInParam, and returns the int the helper reports. Each read method
 * returns a DataSet. Paged reads pass a table name, the entity's column list, an optional
 * condition fragment, page size, page index and an ordering column to AccessHelper.SqlBuilder,
 * then run the generated SQL. Every method begins by assigning a fresh StringBuilder to the shared
 * builder field (search methods also to sqlBuilder), so no SQL text carries over from one call to
 * the next.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using MisaZo.Entity;
using MisaZo.Data;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access:IDataProvider
    {
        #region 订单明细
        /// <summary>
        /// 搜索订单明细
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public DataSet SearchOrderDetail(OrderDetails od)
        {
            // Search methods collect zero or more condition fragments, each starting with " and ",
            // in builder. Each matching parameter goes into CoParams in the same order, because
            // the OleDb provider binds parameters by position rather than by name.
            builder = new StringBuilder();
            ArrayList CoParams = new ArrayList();

            // int.MinValue marks an unset order id. For example, OrderAutoId 42 gives the fragment
            // " and [OrderAutoId]=@OrderAutoId" and one parameter. int.MinValue leaves both the
            // fragment and the parameter list empty, so no order condition is added.
            if (od.OrderAutoId != int.MinValue)
            {
                builder.Append(" and [OrderAutoId]=@OrderAutoId");
                // MakeInParam is called as name, OleDbType, size, value throughout this class.
                CoParams.Add(AccessHelper.MakeInParam("@OrderAutoId", OleDbType.Integer, 4, od.OrderAutoId));
            }

            sqlBuilder = new StringBuilder();
            // The fragment becomes SqlBuilder's condition argument, and the page is ordered by
            // [AutoId]. PageSize and PageIndex come straight from the OrderDetails argument.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_OrderDetails", od.ColumnList,
                                                      builder.ToString(), od.PageSize, od.PageIndex, "[AutoId]"));

            // ToArray(typeof(OleDbParameter)) returns a typed array that can be cast directly.
            // With no filter it is a zero-length array, not null.
            OleDbParameter[] parameters = (OleDbParameter[])CoParams.ToArray(typeof(OleDbParameter));

            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 获取订单明细
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public DataSet GetOrderDetails(OrderDetails od)
        {
            // Same paged query as SearchOrderDetail but with a null condition, so no filter is
            // possible and no parameters are sent. The unparameterised RunSqlGetDataSet is used
            // instead.
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_OrderDetails", od.ColumnList,
                                                   null, od.PageSize, od.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 友情链接
        /// <summary>
        /// 添加友情链接
        /// </summary>
        /// <param name="fl"></param>
        /// <returns></returns>
        public int AddFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list must stay in the same order as the parms array
            // below, since placeholders are filled by position. Adding a column means adding its
            // parameter at the same index.
            builder.Append("insert into MisaZo_FriendLink([LinkType],[LinkText],[LinkUrl],[linkStatus],[AddingTime],[SortingValue],[Languages],[PicPath])");
            builder.Append("values(@LinkType,@LinkText,@LinkUrl,@LinkStatus,@AddingTime,@SortingValue,@Languages,@PicPath)");
            // AddingTime is stamped with the server's DateTime.Now rather than read from the
            // FriendLink argument, so the stored time is always the insert time.
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@LinkType",OleDbType.Integer,4,fl.linkType),
                AccessHelper.MakeInParam("@LinkText",OleDbType.VarChar,100,fl.linkText),
                AccessHelper.MakeInParam("@LinkUrl",OleDbType.VarChar,100,fl.linkUrl),
                AccessHelper.MakeInParam("@LinkStatus",OleDbType.Boolean,2,fl.LinkStatus),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,fl.SortingValue),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,fl.Languages),
                AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100,fl.PicPath)
            };

            // Callers receive whatever count the helper reports; a single VALUES row affects at
            // most one row.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 修改友情链接
        /// </summary>
        /// <param name="fl"></param>
        /// <returns></returns>
        public int EditFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_FriendLink set ");
            // Only type, text, URL, status, sort value and picture are changed, and AlteringTime
            // is refreshed. Languages and AddingTime keep their stored values. The WHERE on
            // [AutoId] limits the update to one row, so the count is 0 when no link has that id.
            builder.Append("[LinkType]=@LinkType,[LinkText]=@LinkText,[LinkUrl]=@LinkUrl,"
                            + "[linkStatus]=@linkStatus,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue,[PicPath]=@PicPath where [AutoId]=@AutoID");
            // The eight parameters follow the SET list and then the WHERE clause, ending with
            // @AutoId. Moving @AutoId earlier would bind the id to a SET column.
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@LinkType",OleDbType.Integer,1,fl.linkType),//友情链接类型
                AccessHelper.MakeInParam("@LinkText",OleDbType.VarChar,100,fl.linkText),//链接的文字
                AccessHelper.MakeInParam("@LinkUrl",OleDbType.VarChar,100,fl.linkUrl),//链接的url
                AccessHelper.MakeInParam("@LinkStatus",OleDbType.Boolean,2,fl.LinkStatus),//链接是否显示
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),//改变时间
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,fl.SortingValue),//排序
                AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100,fl.PicPath),//图片路径
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,fl.AutoId)//自动ID
            };

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除友情链接
        /// </summary>
        /// <param name="fl"></param>
        /// <returns></returns>
        public int DelFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Deletes by primary key only; an AutoId that matches nothing deletes no rows.
            builder.Append("delete from MisaZo_FriendLink where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,fl.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取友情链接
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetFriendLink(int AutoId)
        {
            builder = new StringBuilder();
            // Unpaged lookup of one link by id, returning every column; the DataSet's table has no
            // rows when the id does not exist.
            builder.Append("select * from MisaZo_FriendLink where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取友情链接
        /// </summary>
        /// <returns></returns>
        public DataSet GetFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            ArrayList CoParams = new ArrayList();

            // A null LinkStatus means no status filter, so links of both status values come back.
            // A true or false value restricts the page to that status.
            if (fl.LinkStatus != null)
            {
                builder.Append(" and [LinkStatus]=@LinkStatus"); CoParams.Add(AccessHelper.MakeInParam("@LinkStatus", OleDbType.Boolean, 2, fl.LinkStatus));
            }

            OleDbParameter[] parameters = (OleDbParameter[])CoParams.ToArray(typeof(OleDbParameter));

            sqlBuilder = new StringBuilder();
            // Results are paged by the FriendLink's PageSize and PageIndex and ordered by
            // [SortingValue].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_FriendLink", fl.ColumnList, builder.ToString(), fl.PageSize, fl.PageIndex, "[SortingValue]"));

            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);


        }

        /// <summary>
        /// 获取文字友情链接
        /// </summary>
        /// <param name="fl"></param>
        /// <returns></returns>
        public DataSet GetTextFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // The fixed condition keeps rows whose [LinkType] is 0 and whose [LinkStatus] is
            // nonzero, then narrows them to one language. That language is whatever
            // MisaZoCookie.ReadOperatorCurrLanguage returns at call time, not the Languages value
            // of the FriendLink argument.
            builder.Append(AccessHelper.SqlBuilder("misazo_friendlink", fl.ColumnList, "and [LinkType]=0 and [LinkStatus]<>0 and [Languages]=@Languages", fl.PageSize, fl.PageIndex, "[SortingValue]"));
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage())
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取图片友情链接
        /// </summary>
        /// <returns></returns>
        public DataSet GetImageFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            //如果链接是图片状态并且是显示状态
            builder.Append(AccessHelper.SqlBuilder("misazo_friendlink", fl.ColumnList, "and [LinkType]<>0 and [LinkStatus]<>0", fl.PageSize, fl.PageIndex, "[SortingValue]"));
            // This complements GetTextFriendLink: any nonzero [LinkType] qualifies, and no
            // language condition is applied, so links of every language are returned. With no
            // placeholders, the unparameterised runner is enough.
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索友情链接
        /// </summary>
        /// <returns></returns>
        public DataSet SearchFriendLink(FriendLink fl)
        {
            return null;
        }
        #endregion

        #region 品牌管理
        /// <summary>
        /// 增加品牌
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public int AddBrand(Brand b)
        {
            builder = new StringBuilder();
            // As with friend links, the insert columns, the VALUES placeholders and the parms
            // entries line up index by index. Position, not the placeholder text, decides which
            // value lands in which column.
            builder.Append("insert into MisaZo_Brand");
            builder.Append("([Name],[Briefintro],[BrandPic],[SmallBrandPic],[FirmSiteUrl],");
            builder.Append("[SortingValue],[AddingTime],[isrecommended],[Languages],[DisplayMode])");
            builder.Append("values(@Name,@Briefintro,@BrandPic,@SmallBrandPic,@FirmSiteUrl,"
             + "@SortingValue,@AddingTime,@isrecommnded,@Languages,@DisplayMode)");
            // Ten parameters, Name through DisplayMode, in column order. BriefIntro is sent as
            // LongVarChar with a large declared size so long descriptions fit; AddingTime is
            // always the current time.
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@Name",OleDbType.VarChar,50,b.Name),
                AccessHelper.MakeInParam("@Briefintro",OleDbType.LongVarChar,80000,b.BriefIntro),
                AccessHelper.MakeInParam("@BrandPic,",OleDbType.VarChar,100,b.BrandPic),
                AccessHelper.MakeInParam("@SmallBrandPic",OleDbType.VarChar,100,b.SmallBrandPic),
                AccessHelper.MakeInParam("@FirmSiteUrl",OleDbType.VarChar,50,b.FirmSiteUrl),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,b.SortingValue),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@isrecommended",OleDbType.Boolean,2,b.IsRecommended),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,b.Languages),
                AccessHelper.MakeInParam("@DisplayMode",OleDbType.Boolean,2,b.DisplayMode)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 修改品牌资料
        /// </summary>
        /// <returns></returns>
        public int EditBrand(Brand b)
        {
            builder = new StringBuilder();
            // Updates every editable brand field except Languages and AddingTime, and stamps
            // AlteringTime. The statement ends with the WHERE on [AutoId], so @AutoId must stay
            // the last of the ten parameters.
            builder.Append("update MisaZo_Brand set ");
            builder.Append("[Name] = @Name,[BriefIntro] = @BriefIntro,[FirmSiteUrl] = @FirmSiteUrl,");
            builder.Append("[SortingValue] = @SortingValue,[IsRecommended] = @IsRecommended,");
            builder.Append("[BrandPic] = @BrandPic,[SmallBrandPic]=@SmallBrandPic,[DisplayMode] = @DisplayMode,[AlteringTime]=@AlteringTime");
            builder.Append(" where [AutoId]=@AutoId");

            // Nine SET values in clause order (Name through AlteringTime), then the id.
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@Name",OleDbType.VarChar,50,b.Name),
                AccessHelper.MakeInParam("@BriefIntro",OleDbType.LongVarChar,80000,b.BriefIntro),
                AccessHelper.MakeInParam("@FirmSiteUrl",OleDbType.VarChar,100,b.FirmSiteUrl),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,b.SortingValue),
                AccessHelper.MakeInParam("@IsRecommended",OleDbType.Boolean,2,b.IsRecommended),
                AccessHelper.MakeInParam("@BrandPic",OleDbType.VarChar,100,b.BrandPic),
                AccessHelper.MakeInParam("@SmallBrandPic",OleDbType.VarChar,100,b.SmallBrandPic),
                AccessHelper.MakeInParam("@DisplayMode",OleDbType.Boolean,2,b.DisplayMode),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,b.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }


        /// <summary>
        /// 删除指定的品牌
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public int DelBrand(Brand b)
        {
            builder = new StringBuilder();
            // Removes the brand row without consulting misazo_product; CheckBrandInProduct is the
            // separate query that reports whether products still reference this brand id.
            builder.Append("delete from MisaZo_Brand where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,b.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取品牌资料
        /// </summary>
        /// <returns></returns>
        public DataSet GetBrand(int AutoId)
        {
            builder = new StringBuilder();
            // Unpaged single-row lookup by id, all columns.
            builder.Append("select * from MisaZo_Brand where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取品牌信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetBrand(Brand b)
        {
            builder = new StringBuilder();
            // Paged listing of every brand ordered by [SortingValue]. The column list comes from
            // the Brand's ColumList property, and no condition or parameters are passed.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Brand", b.ColumList, null, b.PageSize, b.PageIndex, "[SortingValue]"));

            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索品牌记录
        /// </summary>
        /// <returns></returns>
        public DataSet SearchBrand(Brand b)
        {
            // Two optional filters, in this order: a substring match on [Name] and an exact match
            // on [IsRecommended]. Each branch appends its text and its parameter together, so
            // placeholders and parameters stay aligned whichever branches run.
            sqlBuilder = new StringBuilder();
            builder = new StringBuilder();
            ArrayList CoParams = new ArrayList();

            if (b.Name != null)
            {
                // The wildcard pattern is assembled in SQL around the parameter, so the search
                // text is passed as a value and not spliced into the statement. A null Name skips
                // this filter, while an empty string still adds it.
                builder.Append(" and [Name] like '%'+@Name+'%'");
                CoParams.Add(AccessHelper.MakeInParam("@Name", OleDbType.VarChar, 20, b.Name));
            }

            // A null IsRecommended skips the flag filter. When both filters apply, the fragment
            // holds the Name condition first and the IsRecommended condition second, with two
            // parameters in that same order.
            if (b.IsRecommended != null)
            {
                builder.Append(" and [IsRecommended]=@IsRecommended");
                CoParams.Add(AccessHelper.MakeInParam("@IsRecommended", OleDbType.Boolean, 2, b.IsRecommended));
            }

            OleDbParameter[] parameters = (OleDbParameter[])CoParams.ToArray(typeof(OleDbParameter));

            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Brand",
                                                      b.ColumList, builder.ToString(), b.PageSize, b.PageIndex, "[SortingValue]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 获取品牌的名称
        /// </summary>
        /// <param name="b">当前品牌</param>
        /// <returns></returns>
        public string GetBrandName(Brand b)
        {
            object val = null;
            builder = new StringBuilder();
            builder.Append("Select [Name] from MisaZo_Brand Where [AutoId]=@AutoId");
            OleDbParameter[] parameters =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,b.AutoId)
            };
            // The helper returns a single value, the first cell of the result.
            val = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            // A null result becomes string.Empty, so callers see the same empty string whether the
            // value was null or an empty name; any other value goes through ToString.
            if (val != null)
            {
                return val.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 检查品牌是否被产品索引
        /// </summary>
        /// <returns>true 已被索引 false 未被索引</returns>
        public bool CheckBrandInProduct(Brand b)
        {
            builder = new StringBuilder();
            // Counts product rows whose [BrandId] equals this brand's AutoId.
            builder.Append("Select count([autoid]) from misazo_product where [BrandId]=@BrandId");
            OleDbParameter[] ms =
            {
                AccessHelper.MakeInParam("@BrandId",OleDbType.Integer,4,b.AutoId)
            };
            object obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), ms);
            // Example: three products with BrandId 7 give a count of 3 and true for brand 7. A
            // count of 0 gives false, and a null result is also treated as false.
            if (obj == null)
            {
                return false;
            }
            else if ((int)obj > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 单位管理
        /// <summary>
        /// 增加产品单位
        /// </summary>
        /// <param name="pu"></param>
        /// <returns></returns>
        public int AddProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Five placeholders follow the column list in order; AddingTime is taken from the
            // current time.
            builder.Append("insert into MisaZo_ProUnit");
            builder.Append("([UnitName],[Summary],[AddingTime],[Remarks],[Languages])");
            builder.Append("values(@UnitName,@Summary,@AddingTime,@Remarks,@Languages)");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@UnitName",OleDbType.VarChar,50,pu.UnitName),
                AccessHelper.MakeInParam("@Summary",OleDbType.VarChar,100,pu.Summary),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pu.Remarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,pu.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 修改指定产品单位
        /// </summary>
        /// <param name="pu"></param>
        /// <returns></returns>
        public int EditProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ProUnit Set ");
            // Updates name, summary and remarks and stamps AlteringTime; Languages and AddingTime
            // are not touched. The count is 0 when no unit has the AutoId.
            builder.Append("[UnitName]=@UnitName,[Summary]=@Summary,[AlteringTime]=@AlteringTime,[Remarks]=@Remarks where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@UnitName",OleDbType.VarChar,50,pu.UnitName),
                AccessHelper.MakeInParam("@Summary",OleDbType.VarChar,100,pu.Summary),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pu.Remarks),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pu.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除指定的产品单位
        /// </summary>
        /// <param name="pu"></param>
        /// <returns></returns>
        public int DelProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Deletes one unit by primary key.
            builder.Append("delete from MisaZo_ProUnit where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pu.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取产品单位信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetProUnit(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProUnit where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取产品单位
        /// </summary>
        /// <param name="pu"></param>
        /// <returns></returns>
        public DataSet GetProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Paged, unfiltered listing of units ordered by [SortingValue], with no parameters.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ProUnit", pu.ColumnList, null, pu.PageSize, pu.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 帮助管理
        #region 帮助类管理

        /// <summary>
        /// 添加帮助类
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public int AddHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // A help category stores only name, sort value and language; GetHelpType and
            // SearchHelpType order by that SortingValue.
            builder.Append("insert into MisaZo_HelpType([TypeName],[SortingValue],[Languages])");
            builder.Append("values(@TypeName,@SortingValue,@Languages)");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@TypeName",OleDbType.VarChar,100,ht.TypeName),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,ht.SortingValue),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ht.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 编辑指定的帮助类
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public int EditHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_HelpType Set ");
            // Updates name and sort value and stamps the [AlertingTime] column, leaving Languages
            // unchanged. @AutoId is the last parameter to match the WHERE clause.
            builder.Append("[TypeName]=@TypeName,[SortingValue]=@SortingValue,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@TypeName",OleDbType.VarChar,100,ht.TypeName),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,ht.SortingValue),
                AccessHelper.MakeInParam("@AlertingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ht.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除指定帮助类
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public int DelHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // Deletes only the category row. MisaZo_HelpItems rows whose typeId points to it are
            // not removed by this statement, so GetAllHelpItems, which joins on that id, no longer
            // lists them.
            builder.Append("delete from MisaZo_HelpType where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,ht.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取指定帮助类
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetHelpType(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_HelpType where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取所有的帮助类
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public DataSet GetHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // Paged listing of all categories ordered by [SortingValue], with no condition.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_HelpType", ht.ColumnList, null, ht.PageSize, ht.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索帮助类
        /// </summary>
        /// <param name="ht"></param>
        /// <returns></returns>
        public DataSet SearchHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            ArrayList CoParams = new ArrayList();

            // Only an empty TypeName skips the filter. Any other value, e.g. "ship", adds a
            // condition matching names that contain it, sent as a VarChar parameter of declared
            // size 50.
            if (ht.TypeName != "")
            {
                builder.Append(" and [TypeName] like '%'+@TypeName+'%'"); CoParams.Add(AccessHelper.MakeInParam("@TypeName", OleDbType.VarChar, 50, ht.TypeName));
            }

            OleDbParameter[] parameters = (OleDbParameter[])CoParams.ToArray(typeof(OleDbParameter));

            sqlBuilder = new StringBuilder();
            // Paged by the HelpType's PageSize and PageIndex, ordered by [SortingValue].
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_HelpType", ht.ColumnList, builder.ToString(), ht.PageSize, ht.PageIndex, "[SortingValue]"));

            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion

        #region 帮助条目管理
        /// <summary>
        /// 增加一条帮助信息
        /// </summary>
        /// <param name="hi"></param>
        /// <returns></returns>
        public int AddHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            // An entry is tied to its category by [typeId]; the value is written as given, with no
            // check here that the category exists.
            builder.Append("insert into MisaZo_HelpItems([typeId],[Title],[Content],[AddingTime],[Languages])");
            builder.Append("values(@typeId,@Title,@Content,@AddingTime,@Languages)");
            // Content uses LongVarChar so long article text is accepted; AddingTime is the current
            // time.
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@typeId",OleDbType.Integer,4,hi.typeID),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,hi.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,8000,hi.Content),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,hi.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 编辑指定的帮助条目
        /// </summary>
        /// <param name="hi"></param>
        /// <returns></returns>
        public int EditHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_HelpItems Set ");
            // A changed typeId moves the entry to another category. Title and content are replaced
            // and AlteringTime is stamped; @AutoId stays last for the WHERE clause.
            builder.Append("[typeId]=@typeId,[Title]=@Title,[Content]=@Content,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@typeId",OleDbType.Integer,4,hi.typeID),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,hi.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,8000,hi.Content),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,hi.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 删除指定的帮助条目
        /// </summary>
        /// <param name="hi"></param>
        /// <returns></returns>
        public int DelHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            // Deletes one entry by primary key; its category is unaffected.
            builder.Append("delete from MisaZo_HelpItems where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,hi.Autoid)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }
        /// <summary>
        /// 获取指定帮助条目，详细资料
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetHelpItems(int AutoId)
        {
            builder = new StringBuilder();
            // Full row of one entry by id, unpaged.
            builder.Append("select * from MisaZo_HelpItems where [AutoId]=@AutoId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取指定类型的帮助条目
        /// </summary>
        /// <param name="TypeId"></param>
        /// <returns></returns>
        public DataSet GetHelpItemsByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns every entry of one category, unpaged and in no set order, since the SELECT
            // has no ORDER BY.
            builder.Append("select * from MisaZo_HelpItems where [TypeId]=@typeId");
            OleDbParameter[] parms =
            {
                AccessHelper.MakeInParam("@typeId",OleDbType.Integer,4,TypeId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取所有的帮助条目
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllHelpItems()
        {
            builder = new StringBuilder();
            // The WHERE equality acts as an inner join, so categories without entries are absent
            // and each row is one entry. The subquery repeats the total category count on every
            // row as typenum. Example: three categories, two of which hold five entries in total,
            // give five rows, each with typenum 3 plus the category name, typeid, itemid and
            // title.
            builder.Append("select (select count(autoid) from misazo_helptype) as typenum, misazo_helptype.TypeName,"
                          +"MisaZo_HelpType.AutoId as typeid,misazo_helpitems.autoid as itemid,misazo_helpitems.title from misazo_helptype,misazo_helpitems "
                          +"where misazo_helpitems.typeid=misazo_helptype.autoid ");
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion
        #endregion

    }
}
