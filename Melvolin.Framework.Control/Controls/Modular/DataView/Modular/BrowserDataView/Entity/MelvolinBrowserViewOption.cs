#region

using System.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;


#endregion

namespace Melvolin.Controls.Modular.DataView.Modular.BrowserDataView.Entity
{
    /// <summary>
    /// Settings for the browser data view: the page URL to open and a title that defaults to
    /// Chinese text.
    /// </summary>
    public class MelvolinBrowserViewOption
    {

        public string URL { get; set; }
        public string Title { get; set; } = "浏览器数据视图";
    }
}
