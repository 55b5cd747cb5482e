using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 网站模板
        /// <summary>
        /// -10 when the template name is taken. A template added as in use takes the place of the one in use.
        /// </summary>
        public static int AddTemplate(Templates t)
        {
            if (provider.CheckExists("MisaZo_Templates", "TempName", t.TempName) > 0)
            {
                return -10;
            }
            return provider.AddTemplate(t);
        }

        /// <summary>
        /// -10 when another template has the name.
        /// </summary>
        public static int EditTemplate(Templates t)
        {
            return provider.EditTemplate(t);
        }

        public static int DelTemplate(int AutoId)
        {
            return provider.DelTemplate(AutoId);
        }

        public static DataSet GetTemplate(Templates t)
        {
            return provider.GetTemplate(t);
        }

        /// <summary>
        /// null when there is no such template.
        /// </summary>
        public static Templates GetTemplate(int AutoId)
        {
            using (DataSet ds = provider.GetTemplate(AutoId))
            {
                return ToTemplates(ds);
            }
        }

        /// <summary>
        /// 当前使用的模板；没有时为null
        /// </summary>
        public static Templates GetCurrentInUseTemplate()
        {
            using (DataSet ds = provider.GetCurrentInUseTemplate())
            {
                return ToTemplates(ds);
            }
        }

        private static Templates ToTemplates(DataSet ds)
        {
            if (!Util.CheckDataSet(ds))
            {
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            Templates t = new Templates();
            t.AutoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
            t.TempName = dr["TempName"].ToString();
            t.Path = dr["Path"].ToString();
            t.Author = dr["Author"].ToString();
            t.ForFree = Util.ChangeStrToBool(dr["ForFree"].ToString());
            t.InUse = Util.ChangeStrToBool(dr["InUse"].ToString());
            return t;
        }
        #endregion
    }
}
