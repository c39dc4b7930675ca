/*
 * Code-behind for the per-device row control; it only loads its XAML, and the values it shows come
 * from the data context that UJY61NHomeViewModel sets.
 */
using System.Windows.Controls;
using static Melvolin.Framework.Control.Modular.DataView.Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig;

namespace Melvolin.Framework.DataView.Modular.ControlViews.JY61N_HomeView.Controls
{
    /// <summary>
    /// UJY61NHomeViewDataItem.xaml 的交互逻辑
    /// </summary>
    public partial class UJY61NHomeViewDataItem : UserControl
    {
        public UJY61NHomeViewDataItem()
        {
            InitializeComponent();
        }
    }
}
