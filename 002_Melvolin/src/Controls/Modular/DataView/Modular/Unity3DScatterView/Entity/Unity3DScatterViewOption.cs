namespace Melvolin.Controls.Modular.DataView.Modular.Unity3DScatterView.Entity
{
    /// <summary>
    /// 散点图的配置信息
    /// </summary>
    public class Unity3DScatterViewOption
    {
        /// <summary>
        /// 标题名称
        /// </summary>
        public string Title { get; set; } = "散点图";
    }
}
