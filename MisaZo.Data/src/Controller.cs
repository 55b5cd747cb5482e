using System;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据库访问类。
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// 创建Lib库中的部件，以避免Data的循环引用。
        /// </summary>
        /// <returns>返回部件对象</returns>
        public static object CreateProvider()
        {
            // GetValue throws if the DbType key is missing.
            System.Configuration.AppSettingsReader reader = new System.Configuration.AppSettingsReader();
            // DbType "Abc" loads type MisaZo.Data.Abc from assembly MisaZo.Data.Abc; an
            // unresolvable name makes CreateInstance throw.
            return Activator.CreateInstance(Type.GetType(string.Format("MisaZo.Data.{0}, MisaZo.Data.{0}", reader.GetValue("DbType", typeof(string)).ToString())));
        }
    }
}
