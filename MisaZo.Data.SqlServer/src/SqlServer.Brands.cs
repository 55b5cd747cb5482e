/*
 * Implements the brand, product-unit, help-category, help-item and activity operations of the SQL
 * Server data provider by building SQL text and handing it to SqlHelper to run. Each method that
 * runs SQL first replaces the shared builder field with a new StringBuilder, and the searches and
 * the paged help-item query do the same with sqlBuilder, so text from an earlier call never
 * carries into the next. Insert, update and delete methods return the count from
 * SqlHelper.RunParamedSqlReturnAffectedRowNum. Lookups return a DataSet or a single converted
 * cell. Paged listings and searches pass table name, the entity's column list, an optional
 * condition fragment, page size, page index and an ORDER BY column to SqlHelper.SqlBuilder.
 * Searches grow that fragment and a matching parameter list together, one optional filter at a
 * time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MisaZo.Entity;


namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        #region 品牌管理
        /// <summary>
        /// 添加品牌
        /// </summary>
        /// <param name="b">品牌对象</param>
        /// <returns>返回影响行数</returns>
        public int AddBrand(Brand b)
        {
            // AddingTime is taken from the application clock at call time, not from b, and as a
            // SQL Server smalldatetime it keeps only minute precision. AutoId is not inserted, and
            // this method does not read back the new row's id.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Brand([Name],[Briefintro],[BrandPic],[SmallBrandPic],[FirmSiteUrl],[SortingValue],[AddingTime],[isrecommended],[Languages],[DisplayMode])values(@Name,@Briefintro,@BrandPic,@SmallBrandPic,@FirmSiteUrl,@SortingValue,@AddingTime,@isrecommended,@Languages,@DisplayMode)");
            // SqlClient binds these values by name for a text command, so their order does not
            // matter, but each @name in the statement needs one matching entry here.
            SqlParameter[] param ={
                                  SqlHelper.MakeInParam("@Name",SqlDbType.NVarChar,50,b.Name),
                                  SqlHelper.MakeInParam("@Briefintro",SqlDbType.NText,80000,b.BriefIntro),
                                  SqlHelper.MakeInParam("@BrandPic",SqlDbType.NVarChar,100,b.BrandPic),
                                  SqlHelper.MakeInParam("@SmallBrandPic",SqlDbType.NVarChar,100,b.SmallBrandPic),
                                  SqlHelper.MakeInParam("@FirmSiteUrl",SqlDbType.NVarChar,50,b.FirmSiteUrl),
                                  SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,b.SortingValue),
                                  SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                  SqlHelper.MakeInParam("@isrecommended",SqlDbType.Bit,2,b.IsRecommended),
                                  SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,b.Languages),
                                  SqlHelper.MakeInParam("@DisplayMode",SqlDbType.Bit,2,b.DisplayMode)
                                  };
            // The result is the affected row count, so 1 means the brand row was written.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 修改品牌信息
        /// </summary>
        /// <param name="b">品牌对象</param>
        /// <returns>返回影响行数</returns>
        public int EditBrand(Brand b)
        {
            // Rows are matched on b.AutoId, so an id with no row changes nothing and yields 0.
            // Languages and AddingTime are not in the SET list and keep the values written by
            // AddBrand. AlteringTime is stamped with the current time on every edit, even when no
            // other value differs.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Brand set ");
            builder.Append("[Name] = @Name,[BriefIntro] = @BriefIntro,[FirmSiteUrl] = @FirmSiteUrl,");
            builder.Append("[SortingValue] = @SortingValue,[IsRecommended] = @IsRecommended,");
            builder.Append("[BrandPic] = @BrandPic,[SmallBrandPic]=@SmallBrandPic,[DisplayMode] = @DisplayMode,[AlteringTime]=@AlteringTime");
            builder.Append(" where [AutoId]=@AutoId");

            SqlParameter[] param ={
                                  SqlHelper.MakeInParam("@Name",SqlDbType.NVarChar,50,b.Name),
                                  SqlHelper.MakeInParam("@BriefIntro",SqlDbType.NText,80000,b.BriefIntro),
                                  SqlHelper.MakeInParam("@FirmSiteUrl",SqlDbType.NVarChar,100,b.FirmSiteUrl),
                                  SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,b.SortingValue),
                                  SqlHelper.MakeInParam("@IsRecommended",SqlDbType.Bit,2,b.IsRecommended),
                                  SqlHelper.MakeInParam("@BrandPic",SqlDbType.NVarChar,100,b.BrandPic),
                                  SqlHelper.MakeInParam("@SmallBrandPic",SqlDbType.NVarChar,100,b.SmallBrandPic),
                                  SqlHelper.MakeInParam("@DisplayMode",SqlDbType.Bit,2,b.DisplayMode),
                                  SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                                  SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,b.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 删除品牌
        /// </summary>
        /// <param name="b">品牌对象</param>
        /// <returns>返回影响行数</returns>
        public int DelBrand(Brand b)
        {
            // Only the brand row is deleted. Products whose BrandId points at it are not touched,
            // and this method does not call CheckBrandInProduct itself.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Brand where [AutoId]=@AutoId");


            SqlParameter[] param ={
                                  SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,b.AutoId)
                                  };

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }

        /// <summary>
        /// 根据AutoId获取品牌信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetBrand(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the rows whose AutoId equals the argument.
            builder.Append("select * from MisaZo_Brand where [AutoId]=@AutoId");

            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据布尔值获取品牌信息
        /// </summary>
        /// <param name="b">品牌对象</param>
        /// <returns>DataSet</returns>
        public DataSet GetBrand(Brand b)
        {
            builder = new StringBuilder();
            // The condition argument is null, so the listing covers every brand whatever its
            // language or recommendation flag. b supplies only the column list and paging, and
            // rows are ordered by SortingValue. No parameter array is needed because the statement
            // has no @ placeholders.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Brand", b.ColumList, null, b.PageSize, b.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据品牌名搜索（可以模糊搜索）
        /// </summary>
        /// <param name="b">品牌对象</param>
        public DataSet SearchBrand(Brand b)
        {
            // builder collects the optional " and ..." filter fragment. sqlBuilder receives the
            // full statement that SqlHelper.SqlBuilder produces from it.
            sqlBuilder = new StringBuilder();
            builder = new StringBuilder();
            System.Collections.ArrayList parmsList = new System.Collections.ArrayList();
            // A null Name skips the name filter, but an empty string still adds it, and '%'+''+'%'
            // then matches any non-null Name. With a value, the match is by containment, e.g.
            // "pik" matches a brand named "spike".
            if (b.Name != null)
            {
                builder.Append(" and [Name] like '%'+@Name+'%'");
                parmsList.Add(SqlHelper.MakeInParam("@Name", SqlDbType.NVarChar, 20, b.Name));
            }

            // IsRecommended is nullable. With null either flag value is accepted, while true or
            // false narrows the result to brands with that flag.
            if (b.IsRecommended.HasValue)
            {
                builder.Append(" and [IsRecommended]=@IsRecommended");
                parmsList.Add(SqlHelper.MakeInParam("@IsRecommended", SqlDbType.Bit, 2, b.IsRecommended));
            }
            // The array comes from the same list as the fragment, so it holds one parameter per
            // placeholder. With no filters the array is empty and the fragment is an empty string.
            SqlParameter[] para = (SqlParameter[])parmsList.ToArray(typeof(SqlParameter));
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Brand", b.ColumList, builder.ToString(), b.PageSize, b.PageIndex, "[SortingValue]"));
            // Rows are ordered by SortingValue, the same as in the unfiltered GetBrand(Brand).
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
        /// <summary>
        /// 通过AutoId获取品牌的名称
        /// </summary>
        /// <param name="b">品牌对象</param>
        /// <returns>返回品牌名称</returns>
        public string GetBrandName(Brand b)
        {
            // Reads the first cell of the result, which is the Name column.
            object o = null;
            builder = new StringBuilder();
            builder.Append("Select [Name] from MisaZo_Brand Where [AutoId]=@AutoId");
            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,b.AutoId)
                                 };
            o = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null result from the helper becomes string.Empty, so callers always receive a
            // string.
            return o == null ? string.Empty : o.ToString();
        }

        /// <summary>
        /// 检查某品牌下是否有所属商品
        /// </summary>
        /// <param name="b">品牌对象</param>
        public bool CheckBrandInProduct(Brand b)
        {
            builder = new StringBuilder();
            // Counts the products whose BrandId equals the brand's AutoId.
            builder.Append("Select count([autoid]) from misazo_product where [BrandId]=@BrandId");
            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@BrandId",SqlDbType.Int,4,b.AutoId)
                                 };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null result is treated as "no products".
            if (o == null)
                return false;
            // The unboxing cast works because SQL COUNT yields an int. Any positive count gives
            // true, and zero gives false.
            if ((int)o > 0)
                return true;
            return false;
        }
        #endregion

        #region 商品规格管理
        /// <summary>
        /// 添加规格信息
        /// </summary>
        /// <param name="pu">规格对象</param>
        /// <returns>返回影响行数</returns>
        public int AddProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // As with brands, AddingTime comes from DateTime.Now and AutoId is not supplied.
            builder.Append("insert into MisaZo_ProUnit([UnitName],[Summary],[AddingTime],[Remarks],[Languages])values(@UnitName,@Summary,@AddingTime,@Remarks,@Languages)");
            SqlParameter[] param ={SqlHelper.MakeInParam("@UnitName",SqlDbType.NVarChar,50,pu.UnitName),
                                   SqlHelper.MakeInParam("@Summary",SqlDbType.NVarChar,100,pu.Summary),
                                   SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                   SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pu.Remarks),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,pu.Languages)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑规格信息
        /// </summary>
        /// <param name="pu">规格对象</param>
        /// <returns>返回影响行数</returns>
        public int EditProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Languages is not updated, so a unit keeps the language it was added with.
            // AlteringTime is reset to the current time on every edit.
            builder.Append("update MisaZo_ProUnit Set [UnitName]=@UnitName,[Summary]=@Summary,[AlteringTime]=@AlteringTime,[Remarks]=@Remarks where [AutoId]=@AutoId");
            SqlParameter[] param ={SqlHelper.MakeInParam("@UnitName",SqlDbType.NVarChar,50,pu.UnitName),
                                   SqlHelper.MakeInParam("@Summary",SqlDbType.NVarChar,100,pu.Summary),
                                   SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                   SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pu.Remarks),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pu.AutoId)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除规格信息
        /// </summary>
        /// <param name="pu">规格对象</param>
        /// <returns>返回影响行数</returns>
        public int DelProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Removes the unit with this AutoId and returns 0 when no such row exists.
            builder.Append("delete from MisaZo_ProUnit where [AutoId]=@AutoId");
            SqlParameter[] param ={
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pu.AutoId)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 根据AutoId获取规格信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetProUnit(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProUnit where [AutoId]=@AutoId");

            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 根据布尔条件获取规格信息
        /// </summary>
        /// <param name="pu">规格对象</param>
        public DataSet GetProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Units are listed with no condition and in AutoId order, unlike brands, which are
            // ordered by SortingValue.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ProUnit", pu.ColumnList, null, pu.PageSize, pu.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 帮助管理
        #region 帮助分类管理
        /// <summary>
        /// 添加帮助分类信息
        /// </summary>
        /// <param name="ht">帮助类型对象</param>
        /// <returns>返回影响行数</returns>
        public int AddHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // Unlike the other Add methods in this file, no AddingTime column is written for a
            // help category.
            builder.Append("insert into MisaZo_HelpType([TypeName],[SortingValue],[Languages])values(@TypeName,@SortingValue,@Languages)");

            SqlParameter[] param ={SqlHelper.MakeInParam("@TypeName",SqlDbType.NVarChar,100,ht.TypeName),
                                   SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,ht.SortingValue),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,ht.Languages)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑帮助分类信息
        /// </summary>
        /// <param name="ht">帮助类型对象</param>
        /// <returns>返回影响行数</returns>
        public int EditHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // TypeName and SortingValue are rewritten and a timestamp is set. Languages is left as
            // inserted.
            builder.Append("update MisaZo_HelpType Set [TypeName]=@TypeName,[SortingValue]=@SortingValue,[AlertingTime]=@AlertingTime where [AutoId]=@AutoId");

            SqlParameter[] param ={SqlHelper.MakeInParam("@TypeName",SqlDbType.NVarChar,100,ht.TypeName),
                                   SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,ht.SortingValue),
                                   SqlHelper.MakeInParam("@AlertingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ht.Autoid)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除帮助分类信息
        /// </summary>
        /// <param name="ht">帮助类型对象</param>
        /// <returns>返回影响行数</returns>
        public int DelHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // This deletes only the category row. Any help items with this typeId remain in
            // MisaZo_HelpItems.
            builder.Append("delete from MisaZo_HelpType where [AutoId]=@AutoId");


            SqlParameter[] param ={
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,ht.Autoid)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 根据AutoId获取帮助类型信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetHelpType(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the category with this AutoId.
            builder.Append("select * from MisaZo_HelpType where [AutoId]=@AutoId");

            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 根据设定的布尔值初始化查询返回的结果
        /// </summary>
        /// <param name="ht">帮助类型对象</param>
        public DataSet GetHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // Help categories are listed by SortingValue with no filter. ht provides only the
            // columns and paging.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_HelpType", ht.ColumnList, null, ht.PageSize, ht.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据帮助分类名称搜索（可以模糊搜索）
        /// </summary>
        /// <param name="ht">帮助类型对象</param>
        public DataSet SearchHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            System.Collections.ArrayList parmsList = new System.Collections.ArrayList();
            // An empty TypeName turns off the name filter. Any other value adds a containment
            // match, e.g. "pay" matches a category named "prepay options".
            if (ht.TypeName != "")
            {
                builder.Append(" and [TypeName] like '%'+@TypeName+'%'");
                parmsList.Add(SqlHelper.MakeInParam("@TypeName", SqlDbType.NVarChar, 50, ht.TypeName));
            }
            SqlParameter[] para = (SqlParameter[])parmsList.ToArray(typeof(SqlParameter));
            // sqlBuilder is created only after the fragment and parameter array are complete, and
            // it receives the finished condition string.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_HelpType", ht.ColumnList, builder.ToString(), ht.PageSize, ht.PageIndex, "[SortingValue]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
        #endregion

        #region 帮助条目管理

        /// <summary>
        /// 添加帮助条目
        /// </summary>
        /// <param name="hi">帮助条目对象</param>
        /// <returns>返回影响行数</returns>
        public int AddHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            // typeId links the item to MisaZo_HelpType.AutoId. That link is what GetAllHelpItems
            // joins on.
            builder.Append("insert into MisaZo_HelpItems([typeId],[Title],[Content],[AddingTime],[Languages])values(@typeId,@Title,@Content,@AddingTime,@Languages)");
            SqlParameter[] param ={SqlHelper.MakeInParam("@typeId",SqlDbType.Int,4,hi.typeID),
                                   SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,hi.Title),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.NText,8000,hi.Content),
                                   SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,hi.Languages)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑帮助条目信息
        /// </summary>
        /// <param name="hi">帮助条目对象</param>
        /// <returns>返回受影响的行数</returns>
        public int EditHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            // Changing typeId moves the item to another category. Languages and AddingTime stay as
            // they were inserted.
            builder.Append("update MisaZo_HelpItems Set [typeId]=@typeId,[Title]=@Title,[Content]=@Content,[AlteringTime]=@AlteringTime where [AutoId]=@AutoId");
            SqlParameter[] param ={SqlHelper.MakeInParam("@typeId",SqlDbType.Int,4,hi.typeID),
                                   SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,hi.Title),
                                   SqlHelper.MakeInParam("@Content",SqlDbType.NText,8000,hi.Content),
                                   SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,hi.Autoid)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="hi">帮助条目对象</param>
        /// <returns>返回受影响行数</returns>
        public int DelHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            // Removes one item by AutoId. Its category row is not affected.
            builder.Append("delete from MisaZo_HelpItems where [AutoId]=@AutoId");



            SqlParameter[] param ={
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,hi.Autoid)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 根据AutoId查询条目信息
        /// </summary>
        /// <param name="AutoId">条目编号</param>
        /// <returns>返回该编号关联的对象</returns>
        public DataSet GetHelpItems(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_HelpItems where [AutoId]=@AutoId");

            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 根据typeid查询条目信息
        /// </summary>
        /// <param name="TypeId">类型编号</param>
        public DataSet GetHelpItemsByTypeId(int TypeId)
        {
            builder = new StringBuilder();
            // Returns every item of one category at once, with no paging and no ORDER BY, unlike
            // GetHelpItems(HelpItems).
            builder.Append("select * from MisaZo_HelpItems where [TypeId]=@typeId");
            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@typeId",SqlDbType.Int,4,TypeId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 查询出帮助条目信息分页显示
        /// </summary>
        /// <param name="hi">帮助条目对象</param>
        /// <returns>返回相应的结果集</returns>
        public DataSet GetHelpItems(HelpItems hi)
        {
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            System.Collections.ArrayList parmsList = new System.Collections.ArrayList();
            // A typeID of 0 means no category filter, so all items are paged. Any other value
            // restricts the result to that category.
            if (hi.typeID != 0)
            {
                builder.Append(" and [typeId]=@typeId");
                parmsList.Add(SqlHelper.MakeInParam("@typeId", SqlDbType.Int, 4, hi.typeID));
            }
            // Rows are ordered by AutoId. The statement and the parameter array both come from the
            // same fragment and list, so building the statement first does not change the result.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_HelpItems", hi.ColumnList, builder.ToString(), hi.PageSize, hi.PageIndex, "[AutoId]"));
            SqlParameter[] para = (SqlParameter[])parmsList.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }

        /// <summary>
        /// 根据编号获取帮助类型名称
        /// </summary>
        /// <param name="typeId">帮助类型编号</param>
        public string GetTypeName(int typeId)
        {
            builder = new StringBuilder();
            // Looks up a category name by its AutoId.
            builder.Append("select [typename] from MisaZo_HelpType where [autoid]= @autoid ");
            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,typeId)
                                 };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null result becomes string.Empty, the same convention as GetBrandName.
            return o == null ? string.Empty : o.ToString();
        }

        /// <summary>
        /// 搜索帮助条目信息，当前总是返回 null
        /// </summary>
        public DataSet SearchHelpItems(HelpItems hi)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// 获取所有的帮助列表，在对应帮助分类下显示相应的帮助条目,(数据表结构为：TypeName(帮助类型),TypeId(帮助类型编号)，ItemID(条目编号),Title(条目标题))
        /// </summary>
        public DataSet GetAllHelpItems()
        {
            builder = new StringBuilder();
            // The comma join with typeid = autoid acts as an inner join, so categories with no
            // items produce no rows. The typenum subquery counts all categories and repeats on
            // every row. For example, three categories holding 2, 1 and 0 items give three rows,
            // each with typenum 3. No Languages filter applies, so items of every language are
            // returned.
            builder.Append("select (select count(autoid) from misazo_helptype) as typenum, misazo_helptype.TypeName,MisaZo_HelpType.AutoId as typeid,misazo_helpitems.autoid as itemid,misazo_helpitems.title from misazo_helptype,misazo_helpitems where misazo_helpitems.typeid=misazo_helptype.autoid ");
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 活动管理
        /// <summary>
        /// 添加活动
        /// </summary>
        /// <param name="a">活动对象</param>
        /// <returns>返回影响行数</returns>
        public int AddActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            // StartTime and EndTime are taken from a, not from the clock. BottomConsumeCost is
            // sent as SQL money, and no AddingTime column is written.
            builder.Append("insert into MisaZo_Activity([Content],[StartTime],[EndTime],[Remarks],[BottomConsumeCost],[Languages],[Title])values(@Content,@StartTime,@EndTime,@Remarks,@BottomConsumeCost,@Languages,@Title)");
            SqlParameter[] param ={SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,a.Content),
                                   SqlHelper.MakeInParam("@StartTime",SqlDbType.SmallDateTime,4,a.StartTime),
                                   SqlHelper.MakeInParam("@EndTime",SqlDbType.SmallDateTime,4,a.EndTime),
                                   SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,a.Remarks),
                                   SqlHelper.MakeInParam("@BottomConsumeCost",SqlDbType.Money,8,a.BottomConsumeCost),
                                   SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,a.Languages),
                                   SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,a.Title)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 编辑活动
        /// </summary>
        /// <param name="a">活动对象</param>
        /// <returns>返回影响的行数</returns>
        public int EditActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            // Languages is not in the SET list, so an activity keeps its language. Unlike the
            // other edit methods, no modification timestamp is written.
            builder.Append("update MisaZo_Activity Set [Content]=@Content,[StartTime]=@StartTime,[EndTime]=@EndTime,[Remarks]=@Remarks,[BottomConsumeCost]=@BottomConsumeCost,[Title]=@Title where [AutoId]=@AutoId");
            SqlParameter[] param ={SqlHelper.MakeInParam("@Content",SqlDbType.NText,0,a.Content),
                                   SqlHelper.MakeInParam("@StartTime",SqlDbType.SmallDateTime,0,a.StartTime),
                                   SqlHelper.MakeInParam("@EndTime",SqlDbType.SmallDateTime,0,a.EndTime),
                                   SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,a.Remarks),
                                   SqlHelper.MakeInParam("@BottomConsumeCost",SqlDbType.Money,0,a.BottomConsumeCost),
                                   SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,a.Title),
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,a.AutoId)
                                  };

            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 删除活动
        /// </summary>
        /// <param name="a">活动对象</param>
        /// <returns>返回影响的行数</returns>
        public int DelActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            // Removes the activity with this AutoId and returns 0 when none matches.
            builder.Append("delete from MisaZo_Activity where [AutoId]=@AutoId");
            SqlParameter[] param ={
                                   SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,a.AutoId)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// 根据AutoId获取活动信息
        /// </summary>
        /// <param name="AutoId">AutoId值</param>
        public DataSet GetActivity(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Activity where [AutoId]=@AutoId");

            SqlParameter[] para ={
                                 SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 根据布尔条件获取活动信息
        /// </summary>
        /// <param name="a">活动对象</param>
        public DataSet GetActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            // Activities are listed with no condition, ordered by AutoId.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Activity", a.ColumnList, null, a.PageSize, a.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 获取指定语言的一个活动信息
        /// </summary>
        /// <param name="a">活动对象</param>
        public DataSet GetAvailableActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            // Filters only on Languages and returns at most one row because of "top 1". StartTime
            // and EndTime are not compared with the current date in this query.
            builder.Append("Select top 1 * From MisaZo_Activity Where [Languages]=@Languages");
            SqlParameter[] param ={
                                 SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,a.Languages)
                                 };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), param);
        }
        /// <summary>
        /// 根据条件搜索
        /// </summary>
        /// <param name="a">活动对象</param>
        public DataSet SearchActivity(Entity.Activity a)
        {
            builder = new StringBuilder();
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // An empty Title turns off the title filter. Otherwise it is a containment match, like
            // the brand name search.
            if (a.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                list.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50, a.Title));
            }

            // DateTime.MinValue means "not set". When @StartTime is midnight of a day, the two
            // bounds select start times from that midnight up to, but not including, the next
            // midnight, which is that whole calendar day.
            if (!a.StartTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [StartTime] >=@StartTime and [StartTime]<dateadd(day,1,@StartTime)");
                list.Add(SqlHelper.MakeInParam("@StartTime", SqlDbType.SmallDateTime, 8, a.StartTime));
            }

            // EndTime follows the same MinValue convention. When it is set, only activities ending
            // no later than @EndTime can match.
            if (!a.EndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [EndTime] <=@EndTime and [EndTime]>datediff(day,1,@EndTime)");
                list.Add(SqlHelper.MakeInParam("@EndTime", SqlDbType.SmallDateTime, 8, a.EndTime));
            }

            // decimal.MinValue marks the cost as unset. Any other value, including 0, requires an
            // exact match on BottomConsumeCost.
            if (a.BottomConsumeCost != decimal.MinValue)
            {
                builder.Append(" and [BottomConsumeCost]=@BottomConsumeCost");
                list.Add(SqlHelper.MakeInParam("@BottomConsumeCost", SqlDbType.Decimal, 4, a.BottomConsumeCost));
            }
            // The list was filled in the same order as the fragment, one parameter per
            // placeholder, and it is empty when no filter was set.
            SqlParameter[] param = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // Search results are paged and ordered by AutoId, the same as the unfiltered
            // GetActivity(Activity).
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Activity", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), param);
        }
        #endregion
    }
}
