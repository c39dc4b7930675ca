/*
 * Prints each device's name and DeviceData key/value pairs into a text box on demand.
 * SetDeviceModelList supplies the list. Refersh, which the refresh button also runs, clears the
 * output, stamps the time and appends one block per device.
 */
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft;

namespace Melvolin.Framework.Control.Modular.DeviceModelDataSource
{
    /// <summary>
    /// DataSourceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DataSourceWindow : Window
    {
        List<DeviceModel> DeviceModelList { get; set; }

        //切换语言支持
        private Lang RefreshTimeTips = new Lang { ZHCN = "刷新时间：", EN = "Refresh time:" };
        private Lang RefreshFailedTips = new Lang { ZHCN = "刷新失败,请稍后打开数据源窗口", EN = "Refresh failed. Please open the data source window later" };
        private Lang DeviceNotOpenTips = new Lang { ZHCN = "未打开设备", EN = "Device not open" };
        private Lang DeviceNameTips = new Lang { ZHCN = "======设备名称:{0}======", EN = "======Device name: {0}======" };

        public DataSourceWindow()
        {
            InitializeComponent();
        }

        public void SetDeviceModelList(List<DeviceModel> deviceModels)
        {
            this.DeviceModelList = deviceModels; 
        }

        public void Refersh()
        {
            Clear();
            // The HH:mm:ss.fff format puts a time such as 14:05:09.123 after the label.
            RefreshTime.Content = RefreshTimeTips.ToString() + DateTime.Now.ToString("HH:mm:ss.fff");
            if (DeviceModelList == null)
            {
                // If no list was supplied through SetDeviceModelList, a message box is shown
                // instead of text.
                System.Windows.MessageBox.Show(RefreshFailedTips.ToString());
                return;
            }
            if (DeviceModelList == null || DeviceModelList.Count < 1)
            {
                // An empty list shows only the not-open text.
                OutputBox.Text = DeviceNotOpenTips.ToString();
                return;
            }
            for (int i = 0; i < DeviceModelList.Count; i++)
            {
                DeviceModel deviceModel = DeviceModelList[i];
                try
                {
                    // Errors for one device are swallowed so the remaining devices still print;
                    // lines already written for that device stay in the output.
                    AppendDeviceData(deviceModel);
                }
                catch (Exception)
                {
                }
            }
        }

        internal void AppendDeviceData(DeviceModel deviceModel)
        {
            // The device name fills the {0} slot in the banner.
            AppendLine(string.Format(DeviceNameTips.ToString(), deviceModel.DeviceName));
            Dictionary<string, string> dic = deviceModel.DeviceData;
            for (int i = 0; i < dic.Count; i++)
            {
                var element = dic.ElementAt(i);
                // Each pair becomes one line, for example key=a,value=1.
                AppendLine("key=" + element.Key + ",value=" + element.Value);
            }
            // AppendLine adds its own line break, so this leaves a blank line between devices.
            AppendLine("\r\n");
        }
      
     
        internal void AppendLine(Object msg)
        {
            // Rebuilds the whole text on each call; string concatenation converts msg with
            // ToString, and a null msg adds nothing.
            OutputBox.Text = OutputBox.Text + msg + "\r\n";
        }

        internal void Clear()
        {
            OutputBox.Text = "";
        }

        private void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            Refersh();
        }
    }
}
