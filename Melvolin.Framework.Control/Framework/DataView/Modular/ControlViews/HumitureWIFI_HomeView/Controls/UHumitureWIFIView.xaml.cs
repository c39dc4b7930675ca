/*
 * WPF user control whose code-behind only attaches a view model: SetViewModel keeps it in a field
 * and makes it the DataContext, so the XAML bindings read from it only after that call.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.DataView.Modular.ControlViews.HumitureWIFI_HomeView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Windows;
using System.Windows.Controls;


namespace Melvolin.Framework.DataView.Modular.ControlViews.HumitureWIFI_HomeView.Controls
{
    /// <summary>
    /// UHumitureWIFIView.xaml 的交互逻辑
    /// </summary>
    public partial class UHumitureWIFIView : UserControl
    {
        private UHumitureWIFIViewModel ViewModel;

        public UHumitureWIFIView()
        {
            InitializeComponent();
        }

        internal void SetViewModel(UHumitureWIFIViewModel rTKPositionMapViewModel)
        {
            this.ViewModel = rTKPositionMapViewModel;
            this.DataContext = ViewModel;
        }
    }
}
