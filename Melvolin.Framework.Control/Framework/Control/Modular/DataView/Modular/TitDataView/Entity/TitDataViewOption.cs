namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity
{
    /// <summary>
    /// 参数类
    /// </summary>
    public class TitDataViewOption
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; } = "数据";
    }
}
