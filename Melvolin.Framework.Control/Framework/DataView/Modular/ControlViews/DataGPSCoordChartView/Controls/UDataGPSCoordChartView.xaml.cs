/*
 * WPF host for the GPS coordinate chart: setViewModel makes the view model the DataContext and
 * keeps it for the Clear button, which forwards to its ClearData.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Controls
{
    /// <summary>
    /// UDataGPSCoordChartView.xaml 的交互逻辑
    /// </summary>
    public partial class UDataGPSCoordChartView : UserControl
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        public UDataGPSCoordChartViewModel ViewModel { get; private set; }

        /// <summary>
        /// GPS坐标图控件
        /// </summary>
        public UDataGPSCoordChartView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置绑定视图模型
        /// </summary>
        /// <param name="uDataGPSCoordChartViewModel"></param>
        internal void setViewModel(UDataGPSCoordChartViewModel uDataGPSCoordChartViewModel)
        {
            DataContext = uDataGPSCoordChartViewModel;
            this.ViewModel = uDataGPSCoordChartViewModel;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ClearData();
        }

        private void content_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the content 1.1 times as wide as it is tall; e.g. 500 high gives 550 wide.
            content.Width = content.ActualHeight * 1.1;
        }
    }
}
