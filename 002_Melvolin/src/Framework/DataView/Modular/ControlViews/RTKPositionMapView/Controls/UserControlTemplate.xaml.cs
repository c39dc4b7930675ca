/*
 * Plots each rover's position relative to a base station on an RTKPositionMapPanel. LoadData keeps
 * the device list and adds one series per open device. OnRealUpdate goes on only when the updated
 * device is the base picked by STATUS. It then pairs each rover's history entry with the base's
 * GPS time and converts both positions from degree-minute form to decimal degrees. RTKUtils turns
 * them into east/north/up offsets, which are stored back on the rover and plotted in centimetres.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.DKey;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    public class URTKPositionMapViewOption : BaseViewModel
    {
        public string Title { get; set; } = "RTK定位坐标图";
    }

    /// <summary>
    /// RTK定位坐标显示控件
    /// 2024-07-18
    /// </summary>
    public partial class URTKPositionMapView : UserControl, IDataView
    {
        /// <summary>
        /// Shared by LoadData, OnRealUpdate and FindFixedStation; LoadData replaces it with the
        /// caller's list.
        /// </summary>
        List<DeviceModel> deviceModels = new List<DeviceModel>();

        /// <summary>
        /// Set by FindFixedStation; it keeps its earlier value when no device qualifies.
        /// </summary>
        DeviceModel fixedStation;

        public URTKPositionMapViewOption URTKPositionMapViewModel = new URTKPositionMapViewOption();

        public URTKPositionMapView()
        {
            InitializeComponent();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        #region 实现接口

        public String GetTitle()
        {
            return URTKPositionMapViewModel.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        #region LoadDatadeviceDataList
        /// <summary>
        /// Series are named by DeviceName, the same key OnRealUpdate later passes to AppendData. An
        /// empty list leaves the old series in place, since Clear runs only when devices exist.
        /// Closed devices get no series, so their points are dropped.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModels = deviceModelList;
            RTKPositionMapPanel test = Chart;

            if (deviceModels.Count > 0)
            {
                test.Clear();
            }
            for (int i = 0; deviceModels != null && i < deviceModels.Count; i++)
            {
                DeviceModel item = deviceModels[i];
                if (item.IsOpen)
                {
                    test.AddLine(deviceModels[i].DeviceName);
                }
            }
        }

        #endregion

        public void OnAutoUpdate()
        {

        }

        /// <summary>
        /// Does work only when the base station itself updates, so the chart advances once per base
        /// epoch.
        /// </summary>
        public void OnRealUpdate(DeviceModel updateDeviceModel)
        {
            FindFixedStation();
            if (fixedStation == null)
            {
                return;
            }
            if (updateDeviceModel != fixedStation)
            {
                return;
            }
            // Base GPS time from history entry 1 as hour:minute:second text, used to find the
            // rover sample from the same epoch.
            string tile = fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Hour)
                + ":" + fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Minute)
                + ":" + fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Second);

            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];

                // The first rover history entry whose chip time matches the base time, or entry 0
                // when none of the first ten match.
                int historyIndex = GetMobileStationHistoryIndex(tile, deviceModel);



                // The base position is read from history entry 1, the same entry whose time was
                // used for matching.
                string fixedLat = fixedStation.GetHistoryDeviceData(1, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.Lat);
                string fixedLon = fixedStation.GetHistoryDeviceData(1, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.Lon);
                string fixedHeight = fixedStation.GetHistoryDeviceData(1, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.GPSHeight);

                // 消除空数据
                if (string.IsNullOrEmpty(fixedLat) || string.IsNullOrEmpty(fixedLon) || string.IsNullOrEmpty(fixedHeight))
                {
                    // An empty base field ends the whole update, not only this device's pass.
                    // Empty rover fields below skip only that device.
                    return;
                }

                string lat = deviceModel.GetHistoryDeviceData(historyIndex, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.Lat);
                string lon = deviceModel.GetHistoryDeviceData(historyIndex, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.Lon);
                string height = deviceModel.GetHistoryDeviceData(historyIndex, Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.RTKSensorKey.GPSHeight);

                // 消除空数据
                if (string.IsNullOrEmpty(lat) || string.IsNullOrEmpty(lon) || string.IsNullOrEmpty(height))
                {
                    continue;
                }

                RTKPositionMapPanel test = Chart;

                //消除空数据
                if (!string.IsNullOrEmpty(lon) && !string.IsNullOrEmpty(lon))
                {
                    // 将度分转换为十进制度数
                    double fixedLatDef = longitudeAnLatitudeFormatToDeg(double.Parse(fixedLat));
                    double fixedLonDef = longitudeAnLatitudeFormatToDeg(double.Parse(fixedLon));
                    double fixedHeightDef = double.Parse(fixedHeight);

                    // double.Parse uses the current culture, and text that is not a number throws
                    // out of OnRealUpdate.
                    double latDef = longitudeAnLatitudeFormatToDeg(double.Parse(lat));
                    double lonDef = longitudeAnLatitudeFormatToDeg(double.Parse(lon));
                    double heightDef = double.Parse(height);

                    // The base is itself in deviceModels; it gets no offset and no point.
                    if (deviceModel != fixedStation)
                    {
                        RTKResultBean resultBean = RTKUtils.GPSCalculusOfdifferences(fixedLonDef, fixedLatDef, lonDef, latDef, fixedHeightDef, heightDef);

                        deviceModel.SetDeviceData("RTKHeight", resultBean.Z.ToString("f2"));

                        // Radians to degrees, so π/2 becomes "90.00"; the angle comes from
                        // Atan2(Y, X), measured counterclockwise from east.
                        deviceModel.SetDeviceData("RTKYaw", (resultBean.YawRadian / Math.PI * 180).ToString("f2"));
                        deviceModel.SetDeviceData("RTKDistance", resultBean.R.ToString("f2"));
                        deviceModel.SetDeviceData("RTK_X", resultBean.X + "");
                        deviceModel.SetDeviceData("RTK_Y", resultBean.Y + "");

                        // RTKUtils uses an Earth radius in metres, so X and Y are in metres. Times
                        // 100 gives the centimetres the chart axes are titled in, so 0.123 m plots
                        // as 12.3.
                        double x = resultBean.X * 100;
                        double y = resultBean.Y * 100;

                        test.AppendData(deviceModel.DeviceName, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first device in list order whose STATUS text is "4" or "2", treating both
        /// alike. With no match, fixedStation is left unchanged.
        /// </summary>
        private void FindFixedStation()
        {
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                string status = deviceModel.GetDeviceData("STATUS");
                if (!string.IsNullOrEmpty(status))
                {
                    if (status.Equals("4"))
                    {
                        fixedStation = deviceModel;
                        return;
                    }
                    else if (status.Equals("2"))
                    {
                        fixedStation = deviceModel;
                        return;
                    }
                }
            }
        }

        public void OnDispose()
        {

        }

        /// <summary>
        /// Scans history entries 0 to 9 and returns the first whose chip time text equals the base
        /// time. It returns 0 when none match, so an out-of-step rover is paired with entry 0.
        /// </summary>
        private int GetMobileStationHistoryIndex(string fiexdTile, DeviceModel deviceModel)
        {
            for (int i = 0; i < 10; i++)
            {
                string deviceModelTile = GetMobileStationChipTime(i, deviceModel);
                if (deviceModelTile.Equals(fiexdTile))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the same hour:minute:second shape as the base time from ChipTime_3 to ChipTime_5,
        /// so the two compare by plain text equality.
        /// </summary>
        private string GetMobileStationChipTime(int i, DeviceModel deviceModel)
        {
            string mobileTile = deviceModel.GetHistoryDeviceData(i, "ChipTime_3")
                + ":" + deviceModel.GetHistoryDeviceData(i, "ChipTime_4")
                + ":" + deviceModel.GetHistoryDeviceData(i, "ChipTime_5");

            return mobileTile;
        }



        /// <summary>
        /// Converts ddmm.mmmm to decimal degrees. For 3015.5, floor(30.155) gives 30 degrees and
        /// (30.155 − 30) × 100 gives 15.5 minutes, so the result is 30 + 15.5/60 = 30.2583.
        /// </summary>
        private double longitudeAnLatitudeFormatToDeg(double value)
        {
            double num = Math.Floor(value / 100);

            double num2 = (value / 100 - num) * 100;

            num = num + num2 / 60;

            return num;
        }

        #endregion
    }
}
