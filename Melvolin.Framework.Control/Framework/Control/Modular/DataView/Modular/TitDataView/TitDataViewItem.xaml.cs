/*
 * Shows one device's sensor readings in a WPF user control. SettingDate runs its update on the
 * dispatcher that owns TakeOverCheck, and does nothing while that checkbox is checked. Otherwise
 * it looks up each reading on the DeviceModel by its ZalneTecKey and writes it, with a unit
 * suffix, into the matching named text element. Related keys form groups, and a group is written
 * only when every key in it is non-null, so a partly missing group keeps its previous text.
 * Acceleration, angular velocity and magnetic field also get a vector magnitude rounded to three
 * decimals.
 */
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView
{
    /// <summary>
    /// TitDataViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class TitDataViewItem : UserControl
    {

        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();

        public TitDataViewItem()
        {
            // Creates the named elements from the XAML; SettingDate writes to them, so it must not
            // be called before the constructor has run.
            InitializeComponent();
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        public void SettingDate(DeviceModel deviceModel)
        {
            // Invoke runs the lambda synchronously on the UI thread that owns the control, so
            // SettingDate can be called from a non-UI thread and returns only after the update has
            // finished.
            TakeOverCheck.Dispatcher.Invoke(() =>
            {
                // IsChecked is a nullable bool, so both true and the indeterminate null state skip
                // the update and leave the shown values as they are.
                if (TakeOverCheck.IsChecked == false)
                {
                    //芯片时间
                    ChipTime1.Text = DateTime.Now.ToLongTimeString();
                    // ChipTime1 gets the local clock before any data check, so it changes on every
                    // unchecked call even if the device sent nothing.
                    if (deviceModel.GetDeviceData(ZalneTecKey.ChipTime) != null)
                    {
                        // Splits on single spaces and accepts exactly two parts: "a b" gives
                        // ChipTime2 "a" and ChipTime3 "b". One part, or three or more, leaves both
                        // fields unchanged.
                        string[] chiptimes = deviceModel.GetDeviceData(ZalneTecKey.ChipTime).Split(' ');
                        if (chiptimes.Length == 2)
                        {
                            ChipTime2.Text = chiptimes[0];
                            ChipTime3.Text = chiptimes[1];
                        }
                    }

                    // All three axes must be present before any is written, so the magnitude below
                    // always uses three values from the same model.
                    if (deviceModel.GetDeviceData(ZalneTecKey.AccX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AccY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AccZ) != null)
                    {
                        //加速度
                        AccX.Text = deviceModel.GetDeviceData(ZalneTecKey.AccX) + " g";
                        AccY.Text = deviceModel.GetDeviceData(ZalneTecKey.AccY) + " g";
                        AccZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AccZ) + " g";
                        // 三位加速度矢量和
                        double accSquares = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccX)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccY)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccZ)), 2);
                        // The magnitude is sqrt(x²+y²+z²); for 0.6, 0.8 and 0 that is
                        // sqrt(0.36+0.64) = "1.000 g". double.Parse uses the current culture, and
                        // a value it cannot read throws out of Invoke to the caller, so fields
                        // later in this method are not updated on that call.
                        Acc.Text = Math.Sqrt(accSquares).ToString("f3") + " g";
                    }
                    if (deviceModel.GetDeviceData(ZalneTecKey.AsX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AsY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AsZ) != null)
                    {
                        //角速度
                        AsX.Text = deviceModel.GetDeviceData(ZalneTecKey.AsX) + " °/s";
                        AsY.Text = deviceModel.GetDeviceData(ZalneTecKey.AsY) + " °/s";
                        AsZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AsZ) + " °/s";
                        // 三位角速度矢量和
                        double asSquares = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsX)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsY)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsZ)), 2);
                        // Same rule as acceleration: 3, 4 and 12 give sqrt(9+16+144) = "13.000
                        // °/s".
                        this.As.Text = Math.Sqrt(asSquares).ToString("f3") + " °/s";
                    }
                    //角度
                    if (deviceModel.GetDeviceData(ZalneTecKey.AngleX) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.AngleY) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.AngleZ) != null)
                    {
                        // Angles are shown only as raw text plus a degree sign; no magnitude is
                        // computed for them.
                        AngleX.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleX) + " °";
                        AngleY.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleY) + " °";
                        AngleZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleZ) + " °";
                    }
                    //版本号
                    if (deviceModel.GetDeviceData(ZalneTecKey.VersionNumber) != null)
                    {
                        // The version value is shown exactly as stored, with no unit.
                        Ver.Text = deviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
                    }

                    // Like the other vector groups, the magnetic field is written only when all
                    // three axes are present, and it is parsed as a number for the magnitude
                    // below.
                    if (deviceModel.GetDeviceData(ZalneTecKey.HX) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.HY) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.HZ) != null)
                    {
                        //磁场
                        HX.Text = deviceModel.GetDeviceData(ZalneTecKey.HX) + " uT";
                        HY.Text = deviceModel.GetDeviceData(ZalneTecKey.HY) + " uT";
                        HZ.Text = deviceModel.GetDeviceData(ZalneTecKey.HZ) + " uT";
                        // 三位磁场矢量和
                        double hSquares = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HX)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HY)), 2) +
                                        Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HZ)), 2);
                        // The vector sum follows the same rule as acceleration.
                        this.H.Text = Math.Sqrt(hSquares).ToString("f3") + " uT";
                    }

                    // Pressure and height are updated together, so if either key is missing,
                    // neither field changes.
                    if (deviceModel.GetDeviceData(ZalneTecKey.P) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.H) != null)
                    {
                        //气压
                        Pressure.Text = deviceModel.GetDeviceData(ZalneTecKey.P) + " Pa";
                        //高度
                        Height.Text = deviceModel.GetDeviceData(ZalneTecKey.H) + " m";
                    }
                    //温度
                    if (deviceModel.GetDeviceData(ZalneTecKey.T) != null)
                    {
                        // The temperature is displayed unparsed, so any text the device stored
                        // appears followed by the degree-Celsius sign.
                        Temperature2.Text = deviceModel.GetDeviceData(ZalneTecKey.T) + " ℃";
                    }
                    // All four port values must be present; they are shown without a unit.
                    if (deviceModel.GetDeviceData(ZalneTecKey.D0) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.D1) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.D2) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.D3) != null)
                    {
                        //端口
                        D0.Text = deviceModel.GetDeviceData(ZalneTecKey.D0);
                        D1.Text = deviceModel.GetDeviceData(ZalneTecKey.D1);
                        D2.Text = deviceModel.GetDeviceData(ZalneTecKey.D2);
                        D3.Text = deviceModel.GetDeviceData(ZalneTecKey.D3);
                    }
                    // The four quaternion components are written only as a complete set, as raw
                    // strings.
                    if (deviceModel.GetDeviceData(ZalneTecKey.Q0) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.Q1) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.Q2) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.Q3) != null)
                    {
                        //四元素
                        Q0.Text = deviceModel.GetDeviceData(ZalneTecKey.Q0);
                        Q1.Text = deviceModel.GetDeviceData(ZalneTecKey.Q1);
                        Q2.Text = deviceModel.GetDeviceData(ZalneTecKey.Q2);
                        Q3.Text = deviceModel.GetDeviceData(ZalneTecKey.Q3);
                    }

                    // Longitude and latitude are written together, each followed by a prime mark.
                    if (deviceModel.GetDeviceData(ZalneTecKey.Lon) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.Lat) != null)
                    {
                        //GPS
                        Lon.Text = deviceModel.GetDeviceData(ZalneTecKey.Lon) + "′";
                        Lat.Text = deviceModel.GetDeviceData(ZalneTecKey.Lat) + "′";
                    }
                    // GPS height, heading and speed update only as a trio, each with its own unit.
                    if (deviceModel.GetDeviceData(ZalneTecKey.GPSHeight) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.GPSYaw) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.GPSV) != null)
                    {
                        //GPS
                        GPSHeight.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSHeight) + " m";
                        GPSYaw.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSYaw) + " °";
                        GPSV.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSV) + " km/h";
                    }
                    // The serial number is shown as stored.
                    if (deviceModel.GetDeviceData(ZalneTecKey.SN) != null)
                    {
                        SN.Text = deviceModel.GetDeviceData(ZalneTecKey.SN);
                    }

                    // All three dilution-of-precision values must be present; they are shown
                    // without a unit.
                    if (deviceModel.GetDeviceData(ZalneTecKey.PDOP) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.VDOP) != null &&
                           deviceModel.GetDeviceData(ZalneTecKey.HDOP) != null)
                    {
                        //星历状态
                        PDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.PDOP);
                        VDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.VDOP);
                        HDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.HDOP);
                    }
                }
            });
        }
    }
}
