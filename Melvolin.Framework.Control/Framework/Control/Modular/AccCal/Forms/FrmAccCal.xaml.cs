/*
 * Shows a WPF window that runs a timed accelerometer calibration on the sensor in DeviceModel.
 * Window_Loaded sends a start command through WriteReg and starts a DispatcherTimer. Each tick
 * moves the progress bar by elapsed time and polls AccX, AccY and AccZ. bStatu holds the run
 * state: 1 while running, 2 once the sensor has read near (0, 0, 1), and 3 when finished. At 5500
 * ms the tick shows success for state 2 or failure for state 1 and then sends the register 0
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Control.Modular.AccCal.Forms
{
    /// <summary>
    /// FrmAccCal.xaml 的交互逻辑
    /// </summary>
    public partial class FrmAccCal : Window
    {

        /// <summary>
        /// 当前配置参数
        /// </summary>
        public AccCalOption AccCalOption { get; private set; }

        /// <summary>
        /// 设备数据模型
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }


        private DispatcherTimer timer;
        /// <summary>
        /// Start of the run; elapsed time since this moment drives both the bar and the deadline.
        /// </summary>
        private DateTime TempStartTime;
        private byte bStatu;

        private Lang CalibrationSuccessTips = new Lang() { ZHCN = "校准成功!", EN = "Calibration success!" };
        private Lang CalibrationFailureTips = new Lang() { ZHCN = "校准失败!", EN = "Calibration failure!" };



        #region 初始化

        public FrmAccCal(AccCalOption accCalOption)
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.ResizeMode = ResizeMode.NoResize;

            this.AccCalOption = accCalOption;
            this.DeviceModel = accCalOption.DeviceModel;
        }
        #endregion


        #region 窗体调用事件

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // State 1 must be set before the timer starts, because timer_Tick ignores other
            // states.
            this.bStatu = 1;
            // On the raw protocol this sends the unlock frame and then ff aa 01 01 00, without a
            // save.
            this.WriteReg(1, 1, false, "加计校准");
            // Maximum also serves as the deadline in milliseconds that timer_Tick compares
            // against.
            this.AccProgressBar.Maximum = 5500;         //****校准时间(前置)*****
            TempStartTime = DateTime.Now;
            timer = new DispatcherTimer();
            // TimeSpan(long) counts 100 ns ticks, so this is 1000 ticks, or 0.1 ms; the bar
            // follows wall-clock time, not the number of ticks.
            timer.Interval = new TimeSpan(1000);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            List<byte[]> bytes = new List<byte[]>();

            // Automatic reads are paused while the frames go out and resumed at the end.
            DataProcessorContext.AutoReadPause = true;
            if (this.AccCalOption.Protocol == ZalneTecProtocol.Protocol7Bit)
            {
                // If the device has no readable ADDR value, no frames are built and nothing is
                // sent.
                if (this.DeviceModel.GetDeviceDataToByte("ADDR", out byte Addr))
                {
                    // The Modbus path writes the same unlock value 0xB588 to register 105,
                    // addressed to the device's ADDR.
                    bytes.Add(Modbus16Utils.GetWrite(Addr, 105, 0xB588));
                    bytes.Add(Modbus16Utils.GetWrite(Addr, reg, value));
                    if (isSave)
                    {
                        bytes.Add(Modbus16Utils.GetWrite(Addr, 0, 0));
                    }
                }
            }
            else if (this.AccCalOption.Protocol == ZalneTecProtocol.Protocol031)
            {
                // Protocol031 gets one fixed three-byte frame; reg, value and isSave are not used
                // on this path.
                bytes.Add(new byte[] { 0xff, 0xaa, 0x67 });
            }
            else
            {
                bytes.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });      //解锁
                bytes.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
                if (isSave)
                {
                    bytes.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });      //保存
                }
            }

            for (int i = 0; i < bytes.Count; i++)
            {
                this.DeviceModel.SendProtocolData(bytes[i]);
                // Waits 50 ms between frames and blocks the calling thread; the tick handler calls
                // this on the dispatcher thread.
                System.Threading.Thread.Sleep(50);
            }
            DataProcessorContext.AutoReadPause = false;
            return true;
        }


        /// <summary>
        /// 加计校准时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Progress and the deadline are handled only in states 1 and 2; in state 3 a tick does
            // nothing.
            if (this.bStatu == 1 || this.bStatu == 2)
            {
                TimeSpan span = DateTime.Now - TempStartTime;
                if (span.TotalMilliseconds >= this.AccProgressBar.Maximum)
                {
                    if (this.bStatu == 2)
                    {
                        this.lblMessage.Content = CalibrationSuccessTips.ToString();// "校准成功!";
                        this.lblMessage.Foreground = new SolidColorBrush(Colors.Green);
                    }
                    else
                    {
                        this.lblMessage.Content = CalibrationFailureTips.ToString();
                        this.lblMessage.Foreground = new SolidColorBrush(Colors.Red);
                    }
                    // State 3 stops the level check below and makes Window_Closed skip its
                    // register 0 write.
                    this.bStatu = 3;
                    this.AccProgressBar.Value = this.AccProgressBar.Maximum;
                    this.WriteReg(0, 0, false, "保存");
                    timer.Stop();
                }
                else
                {
                    this.AccProgressBar.Value = span.TotalMilliseconds;
                }

            }

            if (this.bStatu == 1)
            {
                string strAccX = this.DeviceModel.GetDeviceData(ZalneTecKey.AccX);
                string strAccY = this.DeviceModel.GetDeviceData(ZalneTecKey.AccY);
                string strAccZ = this.DeviceModel.GetDeviceData(ZalneTecKey.AccZ);
                if (!string.IsNullOrEmpty(strAccX) && !string.IsNullOrEmpty(strAccY) && !string.IsNullOrEmpty(strAccZ))
                {
                    // Level means |X| and |Y| are each within 0.05 and |Z - 1| is within 0.05:
                    // (0.03, -0.02, 0.98) passes, but Z 1.06 does not. Once state 2 is reached it
                    // is never checked again.
                    if (Math.Abs(double.Parse(strAccX)) <= 0.05 && Math.Abs(double.Parse(strAccY)) <= 0.05 && Math.Abs(double.Parse(strAccZ) - 1) <= 0.05)
                    {
                        this.bStatu = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Closing during state 1 or 2 still sends the register 0 write so the device leaves
        /// calibration.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            this.timer.Stop();
            if (this.bStatu == 1 || this.bStatu == 2)
            {
                this.WriteReg(0, 0, false, "保存");
            }
        }
        #endregion
    }
}
