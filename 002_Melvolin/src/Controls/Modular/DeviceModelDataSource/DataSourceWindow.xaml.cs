/*
 * Shows a text dump of each device's key/value data in a window. SetDeviceModelList stores a
 * reference to the caller's list. Refersh can be called directly or from the refresh button. It
 * clears the output box, stamps the time and passes each device to AppendDeviceData.
 * AppendDeviceData writes a heading, one line per entry and a trailing blank line, all through
 * AppendLine. Because only a reference is kept, changes the caller makes to the list appear on the
 * next refresh.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using System.Diagnostics;

namespace Melvolin.Controls.Modular.DeviceModelDataSource
{
    /// <summary>
    /// Interaction logic for DataSourceWindow.xaml
    /// </summary>
    public partial class DataSourceWindow : Window
    {
        /// <summary>
        /// Each Lang pairs the Chinese and English wording of a message, and the window shows it
        /// through ToString.
        /// </summary>
        private Lang RefreshTimeTips = new Lang { ZHCN = "刷新时间：", EN = "Refresh time:" };//"刷新时间：";
        private Lang RefreshFailedTips = new Lang { ZHCN = "刷新失败,请稍后打开数据源窗口", EN = "Refresh failed. Please open the data source window later" };//"刷新失败,请稍后打开数据源窗口";
        private Lang DeviceNotOpenTips = new Lang { ZHCN = "未打开设备", EN = "Device not open" };//"未打开设备";
        private Lang DeviceNameTips = new Lang { ZHCN = "======设备名称:{0}======", EN = "======Device name: {0}======" };//"======设备名称:{0}======";

        /// <summary>
        /// Stays null until SetDeviceModelList is called; Refersh treats a null list and an empty
        /// list differently.
        /// </summary>
        List<DeviceModel> DeviceModelList { get; set; }

        public DataSourceWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开文件窗口时设置 DeviceModel
        /// </summary>
        /// <param name="deviceModels"></param>
        public void SetDeviceModelList(List<DeviceModel> deviceModels)
        {
            DeviceModelList = deviceModels;
        }

        /// <summary>
        /// 刷新一次 输出框内的字段
        /// </summary>
        public void Refersh()
        {
            Clear();
            // The timestamp includes milliseconds, e.g. 14:05:09.123, so two refreshes within the
            // same second still show different times.
            RefreshTime.Content = RefreshTimeTips.ToString() + DateTime.Now.ToString("HH:mm:ss.fff");
            if (DeviceModelList == null)//如果设备集合为 null
            {
                MessageBox.Show(RefreshFailedTips.ToString());//刷新失败,请稍后打开数据源窗口
            }
            else if (DeviceModelList == null || DeviceModelList.Count < 1)//如果设备集合为空 or 设备集合个数小于1
            {
                OutputBox.Text = DeviceNotOpenTips.ToString();//未打开设备
            }
            else
            {
                // Each device is wrapped in its own try block, so if one device throws, the error
                // is logged and the remaining devices are still written.
                for (int i = 0; i < DeviceModelList.Count; i++)
                {
                    DeviceModel p = DeviceModelList[i];
                    try
                    {
                        AppendDeviceData(p);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine("获得设备数据出错:" + e.Message);
                    }
                }
            }
        }
        /// <summary>
        /// 将DevicModle的数据输出到输出框内
        /// </summary>
        /// <param name="deviceModel"></param>
        internal void AppendDeviceData(DeviceModel deviceModel)
        {
            AppendLine(string.Format(DeviceNameTips.ToString(), deviceModel.DeviceName));
            Dictionary<string, string> deviceDatas = deviceModel.DeviceData;
            // Entries are written in the dictionary's enumeration order, e.g. key AngleX with
            // value 1.5 gives the line key=AngleX,value=1.5.
            for (int i = 0; i < deviceDatas.Count; i++)
            {
                KeyValuePair<string, string> entry = deviceDatas.ElementAt(i);
                AppendLine("key=" + entry.Key + ",value=" + entry.Value);
            }
            // AppendLine adds its own line break after this one, so each device block ends with an
            // empty line before the next heading.
            AppendLine("\r\n");
        }
        /// <summary>
        /// 将信息添加到输出框内，并且换行
        /// </summary>
        /// <param name="msg"></param>
        internal void AppendLine(object msg)
        {
            // The text is rebuilt by concatenation on every call, and a null msg adds only the
            // line break.
            OutputBox.Text = OutputBox.Text + msg + "\r\n";
        }
        /// <summary>
        /// 清除输出框内容
        /// </summary>
        internal void Clear()
        {
            OutputBox.Text = "";
        }
        /// <summary>
        /// 刷新按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            Refersh();
        }
    }
}
