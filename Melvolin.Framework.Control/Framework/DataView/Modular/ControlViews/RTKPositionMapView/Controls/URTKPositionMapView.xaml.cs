/*
 * Data view that turns RTK GPS readings into positions relative to a reference device and plots
 * them. LoadData keeps the device list and creates one chart series for each open device.
 * OnRealUpdate recomputes only when the updated device is the fixed station, meaning the first
 * device whose STATUS is "4" or "2". It reads the station's latest GPS time, looks up the history
 * entry of each device with the same time, and converts the ddmm.mmmm coordinates to degrees. It
 * then asks RTKUtils for the offset, writes height, yaw, distance, X and Y back into the device's
 * data, and plots X and Y in centimetres.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils;
using System.Data;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    /// <summary>
    /// URTKPositionMapView.xaml 的交互逻辑
    /// </summary>
    public partial class URTKPositionMapView : UserControl, IDataView
    {

        #region private
        /// <summary>
        /// Device list shared by LoadData, OnRealUpdate and FindFixedStation; LoadData replaces it.
        /// </summary>
        private List<DeviceModel> deviceModels = new List<DeviceModel>();
        public URTKPositionMapViewOption URTKPositionMapViewOption = new URTKPositionMapViewOption();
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

        public string GetTitle()
        {
            return URTKPositionMapViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// The chart is cleared only for a non-empty list, so an empty list leaves the old series
        /// in place. Closed devices get no series, so their points are dropped by AppendData.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModels = deviceModelList;
            RTKPositionMapPanel chart = this.Chart;
            if (deviceModels.Count > 0)
            {
                chart.Clear();
            }
            for (int i = 0; deviceModels != null && i < deviceModels.Count; i++)
            {
                var deviceModel = deviceModels[i];
                if (deviceModel.IsOpen)
                {
                    chart.AddLine(deviceModel.DeviceName);
                }
            }
        }

        /// <summary>
        /// 自动更新方法，固定时间调用一次
        /// </summary>
        public void OnAutoUpdate()
        {
        }

        //param: deviceModel 数据部分
        public void OnRealUpdate(DeviceModel updateDeviceModel)
        {
            // FindFixedStation only ever assigns, so a station found earlier stays in use even if
            // no device qualifies now.
            FindFixedStation();
            if (this.fixedStation == null)
            {
                return;
            }
            // A reference comparison: updates from any other device do not trigger a recompute.
            if (updateDeviceModel != fixedStation)
            {
                return;
            }
            
            //查询最新的
            string currFixedChipTimeString = fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Hour) + ":" + fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Minute) + ":" + fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPS_Second);

            for (int i = 0; i < deviceModels.Count; i++)
            {
                var deviceModel = deviceModels[i];
                // Picks the device's history entry whose chip time equals the station's time, so
                // both positions belong to the same moment.
                int mobileStationIndex = GetMobileStationHistoryIndex(currFixedChipTimeString, deviceModel);
                string fixed_Lat = fixedStation.GetHistoryDeviceData(1, RTKSensorKey.Lat);
                string fixed_Lon = fixedStation.GetHistoryDeviceData(1, RTKSensorKey.Lon);
                string fixed_GPSHeight = fixedStation.GetHistoryDeviceData(1, RTKSensorKey.GPSHeight);
                // Missing station fields abort the whole update, not just this device.
                if (string.IsNullOrEmpty(fixed_Lat) || string.IsNullOrEmpty(fixed_Lon) || string.IsNullOrEmpty(fixed_GPSHeight))
                {
                    return;
                }
                string mobile_Lat = deviceModel.GetHistoryDeviceData(mobileStationIndex, RTKSensorKey.Lat);
                string mobile_Lon = deviceModel.GetHistoryDeviceData(mobileStationIndex, RTKSensorKey.Lon);
                string mobile_GPSHeight = deviceModel.GetHistoryDeviceData(mobileStationIndex, RTKSensorKey.GPSHeight);
                // A device with a missing field is skipped; devices after it are still plotted.
                if (string.IsNullOrEmpty(mobile_Lat) || string.IsNullOrEmpty(mobile_Lon) || string.IsNullOrEmpty(mobile_GPSHeight))
                {
                    continue;
                }
                RTKPositionMapPanel chart = this.Chart;
                if (!string.IsNullOrEmpty(mobile_Lon) && !string.IsNullOrEmpty(mobile_Lon))
                {
                    double fixed_LatDu = longitudeAnLatitudeFormatToDeg(double.Parse(fixed_Lat));
                    double fixed_LonDu = longitudeAnLatitudeFormatToDeg(double.Parse(fixed_Lon));
                    double fixed_GPSHeightM = double.Parse(fixed_GPSHeight);

                    double mobile_LatDu = longitudeAnLatitudeFormatToDeg(double.Parse(mobile_Lat));
                    double mobile_LonDu = longitudeAnLatitudeFormatToDeg(double.Parse(mobile_Lon));
                    double mobile_GPSHeightM = double.Parse(mobile_GPSHeight);

                    // The station is its own origin, so it gets no RTK fields and no plotted
                    // point.
                    if (deviceModel != fixedStation)
                    {
                        RTKResultBean fixedMobileResult = RTKUtils.GPSCalculusOfdifferences(fixed_LonDu, fixed_LatDu, mobile_LonDu, mobile_LatDu, fixed_GPSHeightM, mobile_GPSHeightM);
                        // Height, distance and yaw (radians turned into degrees) are stored with
                        // two decimals; X and Y are stored at full precision.
                        deviceModel.SetDeviceData("RTKHeight", fixedMobileResult.Z.ToString("f2"));
                        deviceModel.SetDeviceData("RTKYaw", (fixedMobileResult.YawRadian / Math.PI * 180).ToString("f2"));
                        deviceModel.SetDeviceData("RTKDistance", fixedMobileResult.R.ToString("f2"));
                        deviceModel.SetDeviceData("RTK_X", fixedMobileResult.X.ToString());
                        deviceModel.SetDeviceData("RTK_Y", fixedMobileResult.Y.ToString());

                        // RTKUtils returns metres, and the axes are titled in centimetres, so both
                        // values are multiplied by 100.
                        double RTK_X = fixedMobileResult.X * 100;
                        double RTK_Y = fixedMobileResult.Y * 100;

                        chart.AppendData(deviceModel.DeviceName, RTK_X, RTK_Y);
                    }
                }
            }
        }

        /// <summary>
        /// Scans the devices in list order and takes the first one whose STATUS is "4" or "2".
        /// </summary>
        private void FindFixedStation()
        {
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                string Status = deviceModel.GetDeviceData("STATUS");
                if (!string.IsNullOrEmpty(Status))
                {
                    if (Status.Equals("4") || Status.Equals("2"))
                    {
                        fixedStation = deviceModel;
                        return;
                    }
                }
            }
        }

        private DeviceModel fixedStation;
        #endregion


        public void OnDispose()
        {
          
        }

        /// <summary>
        /// 移动站固定时间和固定站时间相同，0-5
        /// </summary>
        /// <param name="fixedChipTime"></param>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        private int GetMobileStationHistoryIndex(string fixedChipTime, DeviceModel deviceModel)
        {
            for (int i = 0; i < 10; i++)
            {
                if (GetMobileStationChipTime(i, deviceModel).Equals(fixedChipTime))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds "h:m:s" from ChipTime_3, _4 and _5, the same shape as the station's
        /// GPS_Hour:GPS_Minute:GPS_Second string. The parts must be formatted identically, or
        /// Equals never matches (for example "8" and "08").
        /// </summary>
        private string GetMobileStationChipTime(int i, DeviceModel deviceModel)
        {
            return deviceModel.GetHistoryDeviceData(i, "ChipTime_3") + ":" + deviceModel.GetHistoryDeviceData(i, "ChipTime_4") + ":" + deviceModel.GetHistoryDeviceData(i, "ChipTime_5");
        }

        /// <summary>
        /// Splits ddmm.mmmm into degrees and minutes. For example, 3015.1234 gives dd = 30 and
        /// minutes = 15.1234, so the result is 30 + 15.1234/60 ≈ 30.252057 degrees.
        /// </summary>
        private double longitudeAnLatitudeFormatToDeg(double value)
        {
            //ddmm.mmmm
            double dd = Math.Floor(value / 100);
            double minutes = ((value / 100) - dd) * 100;
            dd = dd + minutes / 60;
            return dd;
        }
    }

    /// <summary>
    /// Options for the view; GetTitle returns its Title.
    /// </summary>
    public class URTKPositionMapViewOption : BaseViewModel
    {

        public string Title { get; set; } = "RTK定位坐标图";
    }

   
}
