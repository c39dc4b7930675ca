/*
 * Lets the user set a device position in one of two ways and turns it into a text command.
 * Ok_Click takes the latitude, longitude and height typed into the form, which ReadValueToBox
 * prefills from the device's latest data. btnStart_Click instead samples the device about once a
 * second on a background thread during a wait dialog, then uses the averages. Both paths write the
 * Encoding.Default bytes of "AT+SET-LOCATE:<lat>,<lon>,<height>\r\n" to the public result field
 * and close the window. A caller therefore reads result after closing and finds it empty if
 * neither path finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.SensorOption.Modular.Melvolin.WTRTK4G.Utils;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows;

namespace Melvolin.Framework.SensorOption.Modular.Melvolin.WTRTK4G.Windows
{
    /// <summary>
    /// InputValueWindow.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class InputValueWindow : Window
    {
        /// <summary>
        /// May be null. In that case ReadValueToBox does nothing and LoopReadThread returns on its
        /// first round.
        /// </summary>
        private DeviceModel deviceModel;
        /// <summary>
        /// Set by btnStart_Click before the sampling thread starts and cleared after the thread is
        /// stopped. LoopReadThread checks it once per round.
        /// </summary>
        private bool IsLoopRead = false;
        private Lang PleaseLongitudeTips = new Lang() { ZHCN = "请填写经度", EN = "Please fill out the longitude" };
        private Lang PleaseLatitudeTips = new Lang() { ZHCN = "请填写纬度", EN = "Please fill out the latitude" };
        private Lang PleaseHeightTips = new Lang() { ZHCN = "请填写高度", EN = "Please fill out the height" };
        private Lang PleasePrecisionTips = new Lang() { ZHCN = "请填写定位精度", EN = "Please fill in the position precision" };
        private Lang PleaseLocationTimeTips = new Lang() { ZHCN = "请填写定位时间", EN = "Please fill in the positioning time" };
        private Lang pleaseCorrectDataTips = new Lang() { ZHCN = "只能填写数字,请填写正确的数据", EN = "Can only fill in the Numbers, please fill in the correct data" };
        private Lang pleaseUnableToLocateTips = new Lang() { ZHCN = "无法定位到坐标", EN = "Unable to locate coordinates" };
        private Lang pleaseFillDataTips = new Lang() { ZHCN = "转换成结果出错,请填写正确的数据", EN = "Convert the result error, please fill in the correct data" };
        private System.Threading.Thread LoopReadTh;
        /// <summary>
        /// Starts as an empty array and stays that way unless Ok_Click or a successful sampling run
        /// fills it just before closing.
        /// </summary>
        public byte[] result = new byte[0];
        public string template = "B5 62 06 71 28 00 00 00 02 01 {0} {1} {2} 00 00 00 00 {3} 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 46 22 ";

        public InputValueWindow(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            // ReadValueToBox writes to the text boxes, so it has to run after InitializeComponent
            // creates them.
            InitializeComponent();
            ReadValueToBox();
        }

        /// <summary>
        /// One entry is added per round that produced a value. An unchanged device value is added
        /// again as a repeated entry, and the average and variance are taken over all entries.
        /// </summary>
        private List<double> GPSHeightVals = new List<double>();

        private List<double> LongitudeVals = new List<double>();

        private List<double> LatitudeVals = new List<double>();


        private static byte[] TransLongAnLat(float input)
        {
            // Scales by 10^7 and truncates toward zero, then returns the four bytes of the int in
            // the machine's byte order. For example, 1.5 becomes 15000000.
            input *= 10000000;
            return BitConverter.GetBytes((int)input);
        }

        private static byte[] TransAccuracy(float input)
        {
            // Scales by 10^4 and truncates, so 0.25 becomes 2500.
            input *= 10000;
            return BitConverter.GetBytes((int)input);
        }

        private static byte[] TransAlt(float input)
        {
            // Scales by 100 and truncates toward zero, so 12.5 becomes 1250 and −1.25 becomes
            // −125.
            input *= 100;
            return BitConverter.GetBytes((int)input);
        }


        /// <summary>
        /// 经纬度转Deg 度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static double LongitudeAnLatitudeFormatToDeg(double value)
        {
            // Reads the value as degrees times 100 plus minutes. For example, 3015.5 gives 30
            // degrees and 15.5 minutes, so the result is 30 + 15.5/60 ≈ 30.2583.
            double fDeg = Math.Floor(value / 100.0d);
            double fMin = ((value / 100.0d) - fDeg) * 100;
            fDeg = fDeg + (fMin / 60);
            return fDeg;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        //读取
        private void Read_Click(object sender, RoutedEventArgs e)
        {
            ReadValueToBox();
        }


        private void ReadValueToBox()
        {
            if (deviceModel == null) return;
            // Each box is overwritten only when the device has a non-empty value, so typed text is
            // otherwise kept. Values are copied as strings without parsing.
            if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.GPSHeight)))
            {
                height.Text = deviceModel.GetDeviceData(RTKSensorKey.GPSHeight);
            }
            try
            {
                if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.LongitudeDeg)))
                {
                    longitude.Text = deviceModel.GetDeviceData(RTKSensorKey.LongitudeDeg);
                }
                if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.LatitudeDeg)))
                {
                    latitude.Text = deviceModel.GetDeviceData(RTKSensorKey.LatitudeDeg);
                }

            }
            catch
            {

            }
        }

        //确认
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in the order longitude, latitude, height, and the first empty box stops
            // the handler with its own message.
            if (string.IsNullOrEmpty(longitude.Text))
            {
                MessageBox.Show(PleaseLongitudeTips.ToString());
                return;
            }
            if (string.IsNullOrEmpty(latitude.Text))
            {
                MessageBox.Show(PleaseLatitudeTips.ToString());
                return;
            }
            if (string.IsNullOrEmpty(height.Text))
            {
                MessageBox.Show(PleaseHeightTips.ToString());
                return;
            }
            try
            {
                // These parses only check that each entry is a number in the current culture.
                // Their results are discarded and the values are parsed again below.
                float.Parse(longitude.Text);
                float.Parse(latitude.Text);
                float.Parse(height.Text);

            }
            catch
            {
                MessageBox.Show(pleaseCorrectDataTips.ToString());
                return;
            }
            // Coordinates are parsed as double so that all entered digits are kept.
            double longitude_ = double.Parse(longitude.Text);
            double latitude_ = double.Parse(latitude.Text);
            // Height keeps float precision and is written into the command with float's ToString.
            float height_ = float.Parse(height.Text);

            try
            {
                // Latitude comes before longitude, each converted by GpsUtils.DToDms. If anything
                // here throws, the window stays open and result keeps its old value.
                result = Encoding.Default.GetBytes($"AT+SET-LOCATE:{GpsUtils.DToDms(latitude_)},{GpsUtils.DToDms(longitude_)},{height_}\r\n");

                this.Close();
            }
            catch
            {
                MessageBox.Show(pleaseFillDataTips.ToString());
            }
        }

        //循环读取线程
        private void LoopReadThread()
        {
            // btnStart_Click has already cleared these lists. The three doubles live outside the
            // loop and are captured by the dispatcher callback.
            GPSHeightVals.Clear();
            LongitudeVals.Clear();
            LatitudeVals.Clear();
            double dHeight = 0;
            double dlongitude = 0;
            double dlatitude = 0;
            while (IsLoopRead)
            {

                if (deviceModel == null) return;
                // Invoke runs the callback synchronously on the UI thread, so text box writes and
                // list updates happen there and this thread waits for each round. It can proceed
                // only because btnStart_Click is inside ShowDialog, which keeps the UI message
                // loop running.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.GPSHeight))
                        && Double.TryParse(deviceModel.GetDeviceData(RTKSensorKey.GPSHeight), out dHeight))
                    {
                        heightAuto.Text = dHeight.ToString();
                        GPSHeightVals.Add(dHeight);
                        // From the second sample on, the box shows the running average and
                        // variance instead of the latest value.
                        if (GPSHeightVals.Count > 1)
                        { //计算方差
                            var varValue = CalculateVarianceUtils.Var(GPSHeightVals.ToArray());
                            var avgValue = GPSHeightVals.Average();
                            heightAuto.Text = avgValue.ToString() + " , 方差：" + varValue.ToString();
                        }
                    }
                    // A failed parse skips this round's longitude or latitude sample without
                    // ending the loop. A height that does not parse is skipped for this round.
                    try
                    {
                        if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.LongitudeDeg)))
                        {
                            dlongitude = Double.Parse(deviceModel.GetDeviceData(RTKSensorKey.LongitudeDeg));
                            longitudeAuto.Text = dlongitude.ToString();
                            LongitudeVals.Add(dlongitude);
                            if (LongitudeVals.Count > 1)
                            { //计算方差
                                var varValue = CalculateVarianceUtils.Var(LongitudeVals.ToArray());
                                var avgValue = LongitudeVals.Average();
                                longitudeAuto.Text = avgValue.ToString() + " , 方差：" + varValue.ToString();
                            }
                        }
                        if (!string.IsNullOrEmpty(deviceModel.GetDeviceData(RTKSensorKey.LatitudeDeg)))
                        {
                            dlatitude = Double.Parse(deviceModel.GetDeviceData(RTKSensorKey.LatitudeDeg));
                            latitudeAuto.Text = dlatitude.ToString();
                            LatitudeVals.Add(dlatitude);
                            if (LatitudeVals.Count > 1)
                            { //计算方差
                                var varValue = CalculateVarianceUtils.Var(LatitudeVals.ToArray());
                                var avgValue = LatitudeVals.Average();
                                latitudeAuto.Text = avgValue.ToString() + " , 方差：" + varValue.ToString();
                            }

                        }
                    }
                    catch (Exception) { }
                });
                // The sample count grows by roughly one per second of waiting.
                System.Threading.Thread.Sleep(1000);
            }



        }



        //开始定位
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // locationTime must hold an int. A non-number or an overflow in int.Parse, like any
            // other exception in this block, ends in the outer catch with the number-format
            // message.
            if (string.IsNullOrEmpty(locationTime.Text))
            {
                MessageBox.Show(PleaseLocationTimeTips.ToString());
                return;
            }
            try
            {
                var locationTimeValue = int.Parse(locationTime.Text);

                // The flag is set and the boxes and lists are reset before the thread starts, so
                // the first round begins from a clean state.
                IsLoopRead = true;
                longitudeAuto.Text = "";
                latitudeAuto.Text = "";
                heightAuto.Text = "";
                GPSHeightVals.Clear();
                LongitudeVals.Clear();
                LatitudeVals.Clear();
                LoopReadTh = new System.Threading.Thread(LoopReadThread);
                LoopReadTh.IsBackground = true;
                LoopReadTh.Start();
                FrmWaitFor frm = new FrmWaitFor(locationTimeValue);
                // ShowDialog blocks here until FrmWaitFor closes, while still pumping messages so
                // the sampling thread's Invoke calls can run. After it returns, the thread is
                // aborted and the flag is cleared.
                frm.ShowDialog();
                LoopReadTh.Abort();
                IsLoopRead = false;
                //完成获取数据 显示信息
                if (frm.IsSuccess)
                {
                    // All three lists need at least one sample, because Average throws on an empty
                    // sequence and Var would return NaN.
                    if (this.GPSHeightVals.Count > 0 && this.LongitudeVals.Count > 0 && this.LatitudeVals.Count > 0)
                    {
                        var HvarValue = CalculateVarianceUtils.Var(GPSHeightVals.ToArray());
                        var LongVarValue = CalculateVarianceUtils.Var(LongitudeVals.ToArray());
                        var LatVarValue = CalculateVarianceUtils.Var(LatitudeVals.ToArray());

                        try
                        {
                            longitudeAuto.Text = LongitudeVals.Average().ToString() + " , 方差：" + LongVarValue.ToString();
                            latitudeAuto.Text = LatitudeVals.Average().ToString() + " , 方差：" + LatVarValue.ToString();
                            heightAuto.Text = GPSHeightVals.Average().ToString() + " , 方差：" + HvarValue.ToString();

                            var longitude_ = LongitudeVals.Average();
                            var latitude_ = LatitudeVals.Average();
                            var height_ = GPSHeightVals.Average();
                            // Same command form as Ok_Click, but built from the averages, with
                            // height as a double. Any exception here leaves the window open
                            // without a message.
                            result = Encoding.Default.GetBytes($"AT+SET-LOCATE:{GpsUtils.DToDms(latitude_)},{GpsUtils.DToDms(longitude_)},{height_}\r\n");

                            this.Close();
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        MessageBox.Show(pleaseUnableToLocateTips.ToString());
                    }
                }
            }
            catch
            {
                MessageBox.Show(pleaseCorrectDataTips.ToString());
            }

        }
    }
}
