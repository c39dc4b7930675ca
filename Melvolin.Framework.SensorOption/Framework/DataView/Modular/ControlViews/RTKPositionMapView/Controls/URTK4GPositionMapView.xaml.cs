/*
 * Data view that plots RTK positions. LoadData resets the Chart panel and adds one line per open
 * device, and each real-time update appends that device's DiffX/DiffY values, scaled by 100, to
 * its line by device name. The title comes from the option object, and the auto-update, dispose
 * and layout handlers do nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;


namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    /// <summary>
    /// URTK4GPositionMapView.xaml 的交互逻辑
    /// </summary>
    public partial class URTK4GPositionMapView : UserControl, IDataView
    {

        private List<DeviceModel> deviceModels = new List<DeviceModel>();

        public URTK4GPositionMapViewOption URTK4GPositionMapViewOption = new URTK4GPositionMapViewOption();
        public URTK4GPositionMapView()
        {
            InitializeComponent();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        #region 作用于Grid 布局

        /// <summary>
        /// 这一个是控件的显示与隐藏触发的事件
        /// </summary>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        #endregion

        #region 作用于数据逻辑

        public string GetTitle()
        {
            return URTK4GPositionMapViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModels = deviceModelList;
            // 添加控件
            RTKPositionMapPanel positionMapPanel = this.Chart;
            // The panel is only cleared when the new list has entries, so a null or empty list
            // keeps the lines already drawn, while deviceModels is still replaced.
            if (deviceModels != null && deviceModels.Count > 0)
            {
                positionMapPanel.Clear();
            }
            for (int i = 0; this.deviceModels != null && i < deviceModels.Count; i++)
            {
                if (deviceModels[i].IsOpen)
                {
                    positionMapPanel.AddLine(deviceModels[i].DeviceName);
                }
            }
        }

        public void OnAutoUpdate()
        {

        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            // Both values must read as doubles, or the point is skipped. Example: DiffX 0.05 and
            // DiffY -0.12 are appended as 5 and -12.
            if (deviceModel.GetDeviceDataToDouble(RTKSensorKey.DiffX, out double x)
                && deviceModel.GetDeviceDataToDouble(RTKSensorKey.DiffY, out double y))
            {
                RTKPositionMapPanel positionMapPanel = this.Chart;
                x *= 100;  /* 对应N 表脉冲 5cm/ 5cm*/
                y *= 100; /* 对应E  表脉冲  5cm/ 5cm*/

                // The point goes to the line named by DeviceName, as added in LoadData for open
                // devices.
                positionMapPanel.AppendData(deviceModel.DeviceName, x, y);
            }
        }

        public void OnDispose()
        {

        }

        #endregion
    }// end class
}// end namespace
