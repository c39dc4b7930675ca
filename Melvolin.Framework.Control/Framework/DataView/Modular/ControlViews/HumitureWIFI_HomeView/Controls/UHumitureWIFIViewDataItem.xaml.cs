/*
 * Defines one row of the temperature and humidity list. The UserControl is bound through its
 * DataContext to a plain model holding a device name, a title visibility and two value strings.
 * UHumitureWIFIViewModel builds both objects and writes new readings into the model.
 */
using HandyControl.Tools.Extension;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.DataView.Modular.ControlViews.HumitureWIFI_HomeView.Controls
{
    /// <summary>
    /// UHumitureWIFIViewDataItem.xaml 的交互逻辑
    /// </summary>
    public partial class UHumitureWIFIViewDataItem : UserControl
    {
        public UHumitureWIFIViewDataItem()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Called by UHumitureWIFIViewModel.Init right after construction. The same model object is
        /// stored in that class's updateDict, which is where readings are written.
        /// </summary>
        internal void SetViewModel(UHumitureWIFIViewDataItemModel viewDataItemModel)
        {
            this.DataContext = viewDataItemModel;
        }
    }




    internal class UHumitureWIFIViewDataItemModel
    {

        /// <summary>
        /// 设备名
        /// </summary>
        public string deviceName { get => _deviceName ; set => _deviceName = value; }
        
        /// <summary>
        /// 标题是否可视
        /// </summary>
        private System.Windows.Visibility _titleVisible;

        /// <summary>
        /// Never assigned in the code shown, so it keeps the enum default, Visibility.Visible.
        /// </summary>
        public System.Windows.Visibility titleVisible { get => _titleVisible; set => _titleVisible = value; }

        /// <summary>
        /// 数据1的值
        /// </summary>
        public string data1Value { get => _data1Value; set => _data1Value = value; }
        /// <summary>
        /// 数据2的值
        /// </summary>
        public string data2Value { get => _data2Value; set => _data2Value = value; }

        /// <summary>
        /// A row shows an empty name and "0" for both values until its first update; the
        /// placeholder row used when there are no devices always keeps these defaults.
        /// </summary>
        private string _deviceName="";
        private string _data1Value="0";
        private string _data2Value="0";
    }
}
