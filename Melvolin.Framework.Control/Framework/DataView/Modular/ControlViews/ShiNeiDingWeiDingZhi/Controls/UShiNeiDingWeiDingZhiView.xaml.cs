/*
 * WPF view for a grid of readings. The constructor keeps the view model, builds the XAML, and then
 * passes itself to SetView. This order is needed because SetView sets dataGrid.ItemsSource, and
 * dataGrid exists only after InitializeComponent has run.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.DataView.Modular.ControlViews.ShiNeiDingWeiDingZhi.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System.Security.Cryptography.X509Certificates;

namespace Melvolin.Framework.DataView.Modular.ControlViews.ShiNeiDingWeiDingZhi.Controls
{
    /// <summary>
    /// UShiNeiDingWeiDingZhiView.xaml 的交互逻辑
    /// </summary>
    public partial class UShiNeiDingWeiDingZhiView : UserControl
    {
        private UShiNeiDingWeiDingZhiViewModel ViewModel;

        public UShiNeiDingWeiDingZhiView(UShiNeiDingWeiDingZhiViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
            InitializeComponent();
            ViewModel.SetView(this);

        }
    }
}
