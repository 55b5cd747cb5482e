using Newtonsoft.Json;

namespace MisaZo.Json.Util
{
    /// <summary>
    /// Ajax返回结果：{"Success":true,"DataItem":...}
    /// </summary>
    public class JsonResult<T>
    {
        private bool _success;
        private T _dataItem;

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// A DataSet is written as {"表名":[{列:值,…},…]}, an entity as its public properties.
        /// </summary>
        public T DataItem
        {
            get { return _dataItem; }
            set { _dataItem = value; }
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
