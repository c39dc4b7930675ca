/*
 * Holds the display settings for the data view; Title defaults to "数据".
 */
namespace Melvolin.Controls.Modular.DataView.Modular.TitDataView.Entity
{
    public class TitDataViewOption
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; } = "数据";
    }
}
