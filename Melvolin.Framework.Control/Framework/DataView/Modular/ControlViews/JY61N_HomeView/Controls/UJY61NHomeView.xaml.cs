/*
 * Code-behind for the home view, whose DataListBox UJY61NHomeViewModel fills with rows.
 */
using System.Windows.Controls;

namespace Melvolin.Framework.DataView.Modular.ControlViews.JY61N_HomeView.Controls
{
    /// <summary>
    /// UJY61NHomeView.xaml 的交互逻辑
    /// </summary>
    public partial class UJY61NHomeView : UserControl
    {
        public UJY61NHomeView()
        {
            InitializeComponent();
        }
    }
}
