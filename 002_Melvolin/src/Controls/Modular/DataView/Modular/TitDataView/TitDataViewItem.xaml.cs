/*
 * Code-behind for a WPF user control that shows one device's live readings. A caller passes a
 * DeviceModel to SettingDate. SettingDate moves onto the UI thread through the check box's
 * dispatcher. Unless that check box is checked, it copies each group of readings into named text
 * blocks and adds unit suffixes. For acceleration, angular rate and magnetic field it also shows
 * the vector magnitude. A group with any key missing is skipped, so its text blocks keep whatever
 * they last showed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Controls.Modular.DataView.Modular.TitDataView
{
    /// <summary>
    /// TitDataViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class TitDataViewItem : UserControl
    {
        public List<CalcOption> Items { get; set; } = new List<CalcOption>();

        public TitDataViewItem()
        {
            // Builds the XAML-named elements such as TakeOverCheck and the text blocks.
            // SettingDate needs them, so it must not run before this.
            InitializeComponent();
        }

        /// <summary>
        /// 数据刷新
        /// 实时数据
        /// </summary>
        public void SettingDate(DeviceModel deviceModel)
        {
            // Invoke runs the lambda on the UI thread and blocks the caller until it ends, because
            // the text blocks can only be set there. Any exception thrown inside, such as from
            // double.Parse, comes back out to the caller.
            TakeOverCheck.Dispatcher.Invoke(() =>
            {
                // IsChecked is a nullable bool, so this test holds only when the box is unchecked.
                // A checked or indeterminate box freezes the whole panel at its last values.
                if (TakeOverCheck.IsChecked == false)
                {
                    // Shows the local clock time on every refresh, even when the device sent no
                    // chip time.
                    ChipTime1.Text = DateTime.Now.ToLongTimeString().ToString();

                    if (deviceModel.GetDeviceData(ZalneTecKey.ChipTime) != null)
                    {
                        var datetimes = deviceModel.GetDeviceData(ZalneTecKey.ChipTime).Split(' ');
                        // Only a value with exactly one space fills both boxes: "A B" gives "A"
                        // and "B". A second space, or a leading or trailing space, makes empty
                        // parts and a count other than two, so both boxes keep their old text.
                        if (datetimes.Length == 2)
                        {
                            ChipTime2.Text = datetimes[0].ToString();
                            ChipTime3.Text = datetimes[1].ToString();
                        }
                    }


                    if (deviceModel.GetDeviceData(ZalneTecKey.AccX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AccY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AccZ) != null)
                    {
                        // The device string is shown as it is; only the three-decimal magnitude
                        // below is reformatted.
                        AccX.Text = deviceModel.GetDeviceData(ZalneTecKey.AccX) + " g";
                        AccY.Text = deviceModel.GetDeviceData(ZalneTecKey.AccY) + " g";
                        AccZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AccZ) + " g";

                        // Squares each axis after parsing with the current culture, so a value
                        // that does not parse throws. Example: 3, 4 and 0 give 25, and the square
                        // root shows as "5.000 g".
                        var x = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccX)), 2)
                      + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccY)), 2)
                      + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AccZ)), 2);
                        Acc.Text = Math.Sqrt(x).ToString("f3") + " g";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.AsX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AsY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AsZ) != null)
                    {
                        AsX.Text = deviceModel.GetDeviceData(ZalneTecKey.AsX) + " °/s";
                        AsY.Text = deviceModel.GetDeviceData(ZalneTecKey.AsY) + " °/s";
                        AsZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AsZ) + " °/s";

                        // The same sum of squares as for acceleration, applied to the angular-rate
                        // axes.
                        var x = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsX)), 2)
                     + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsY)), 2)
                     + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.AsZ)), 2);
                        As.Text = Math.Sqrt(x).ToString("f3") + " °/s";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.AngleX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AngleY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.AngleZ) != null)
                    {
                        // Angles get no magnitude, only the degree suffix on each axis.
                        AngleX.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleX) + " °";
                        AngleY.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleY) + " °";
                        AngleZ.Text = deviceModel.GetDeviceData(ZalneTecKey.AngleZ) + " °";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.VersionNumber) != null)
                    {
                        // The version string is shown with no suffix.
                        Ver.Text = deviceModel.GetDeviceData(ZalneTecKey.VersionNumber);
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.HX) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.HY) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.HZ) != null)
                    {
                        HX.Text = deviceModel.GetDeviceData(ZalneTecKey.HX) + " uT";
                        HY.Text = deviceModel.GetDeviceData(ZalneTecKey.HY) + " uT";
                        HZ.Text = deviceModel.GetDeviceData(ZalneTecKey.HZ) + " uT";


                        // Magnetic field magnitude, worked the same way: 0, 3 and 4 give "5.000
                        // uT".
                        var x = Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HX)), 2)
                     + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HY)), 2)
                     + Math.Pow(double.Parse(deviceModel.GetDeviceData(ZalneTecKey.HZ)), 2);
                        H.Text = Math.Sqrt(x).ToString("f3") + " uT";
                    }

                    // Pressure and height count as one group, so both values must be present
                    // before either box changes.
                    if (deviceModel.GetDeviceData(ZalneTecKey.P) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.H) != null)
                    {
                        Pressure.Text = deviceModel.GetDeviceData(ZalneTecKey.P) + " Pa";
                        Height.Text = deviceModel.GetDeviceData(ZalneTecKey.H) + " m";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.T) != null)
                    {
                        // Temperature is checked by itself, apart from the pressure group.
                        Temperature2.Text = deviceModel.GetDeviceData(ZalneTecKey.T) + " ℃";
                    }


                    // All four D values must be present; they are shown raw with no unit.
                    if (deviceModel.GetDeviceData(ZalneTecKey.D0) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.D1) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.D2) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.D3) != null)
                    {
                        D0.Text = deviceModel.GetDeviceData(ZalneTecKey.D0);
                        D1.Text = deviceModel.GetDeviceData(ZalneTecKey.D1);
                        D2.Text = deviceModel.GetDeviceData(ZalneTecKey.D2);
                        D3.Text = deviceModel.GetDeviceData(ZalneTecKey.D3);
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.Q0) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.Q1) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.Q2) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.Q3) != null)
                    {
                        // The Q values are also all-or-nothing and shown without a unit.
                        Q0.Text = deviceModel.GetDeviceData(ZalneTecKey.Q0);
                        Q1.Text = deviceModel.GetDeviceData(ZalneTecKey.Q1);
                        Q2.Text = deviceModel.GetDeviceData(ZalneTecKey.Q2);
                        Q3.Text = deviceModel.GetDeviceData(ZalneTecKey.Q3);
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.Lon) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.Lat) != null)
                    {
                        // Longitude and latitude are shown raw with a prime mark added; they are
                        // not converted here.
                        Lon.Text = deviceModel.GetDeviceData(ZalneTecKey.Lon) + "′";
                        Lat.Text = deviceModel.GetDeviceData(ZalneTecKey.Lat) + "′";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.GPSHeight) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.GPSYaw) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.GPSV) != null)
                    {
                        // Height, yaw and speed update together only when all three are present,
                        // each with its own unit.
                        GPSHeight.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSHeight) + " m";
                        GPSYaw.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSYaw) + " °";
                        GPSV.Text = deviceModel.GetDeviceData(ZalneTecKey.GPSV) + " km/h";
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.SN) != null)
                    {
                        // SN is shown as it comes.
                        SN.Text = deviceModel.GetDeviceData(ZalneTecKey.SN);
                    }

                    if (deviceModel.GetDeviceData(ZalneTecKey.PDOP) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.VDOP) != null &&
                        deviceModel.GetDeviceData(ZalneTecKey.HDOP) != null)
                    {
                        // The three DOP values are all-or-nothing and shown raw, with no unit.
                        PDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.PDOP);
                        VDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.VDOP);
                        HDOP.Text = deviceModel.GetDeviceData(ZalneTecKey.HDOP);
                    }
                }
            });
        }
    }
}
