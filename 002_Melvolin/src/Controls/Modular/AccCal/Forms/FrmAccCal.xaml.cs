/*
 * Runs a timed accelerometer calibration in a WPF window. Loading writes 1 to register 0x01, sets
 * bStatu to 1 and starts a DispatcherTimer. Each tick advances the progress bar by elapsed
 * milliseconds against CheckTime and, while in state 1, reads AccX, AccY and AccZ from
 * DeviceModel, switching to state 2 once they come within 0.05 of (0, 0, 1). When CheckTime has
 * passed, the outcome is shown by state, a write of 0 to register 0x00 is sent and the timer
 * stops; closing mid-run sends that same write.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.AccCal.Forms
{
	/// <summary>
	/// 加速度计校准
	/// </summary>
	public partial class FrmAccCal : Window
	{
		/// <summary>
		/// Moves 0 to 1 on load, 1 to 2 when the readings are level, and 1 or 2 to 3 at timeout;
		/// only states 1 and 2 drive the progress bar.
		/// </summary>
		private byte bStatu = 0; //0是待机，1是校准校准中，2是校准成功，3是校准完成

		#region 语言资源
		private Lang CalibrationSuccessTips = new Lang()
		{
			ZHCN = "校准成功!",
			EN = "Calibration success!"
		};
		private Lang CalibrationFailureTips = new Lang()
		{
			ZHCN = "校准失败!",
			EN = "Calibration failure!"
		};
		#endregion

		#region 公开属性

		#region AccCalOption 加计校准 配置选项
		/// <summary>
		/// 加计校准 配置选项
		/// </summary>
		public Modular.AccCal.Entity.AccCalOption AccCalOption { get; }
		#endregion

		#region DeviceModel 传感器模型
		/// <summary>
		/// 传感器模型
		/// </summary>
		public Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel DeviceModel { get; }
		#endregion

		#endregion

		#region 字段
		private System.Windows.Threading.DispatcherTimer timer;
		private DateTime TempStartTime;
		/// <summary>
		/// Run length in milliseconds, 5500 by default; it becomes the progress bar maximum that
		/// timer_Tick compares elapsed time against.
		/// </summary>
		private int CheckTime;//检测时间
		#endregion

		#region 构造函数
		/// <summary>
		/// 加速度计校准窗体 构造函数
		/// </summary>
		public FrmAccCal(Modular.AccCal.Entity.AccCalOption accCalOption, int CheckTime = 5500)
		{
			InitializeComponent();
			DeviceModel = DeviceModel;
			this.AccCalOption = accCalOption;
			DeviceModel = accCalOption.DeviceModel;
			this.CheckTime = CheckTime;
			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			this.ResizeMode = ResizeMode.NoResize;
		}
		#endregion

		#region 事件
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			bStatu = 1;
			WriteReg(0x01, 0x01, false, "加计校准");
			AccProgressBar.Maximum = CheckTime;
			TempStartTime = DateTime.Now;
			timer = new System.Windows.Threading.DispatcherTimer();
			// TimeSpan(1000) is 1000 ticks of 100 ns each, an interval of 0.1 ms.
			timer.Interval = new TimeSpan(1000);
			timer.Tick += timer_Tick;
			timer.Start();//启动定时器
		}

		#endregion

		#region 方法
		private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
		{
			List<byte[]> sendCmds = new List<byte[]>();
			// Automatic reading is paused while frames are sent and resumed after the last one.
			DataProcessorContext.AutoReadPause = true;
			if (AccCalOption.Protocol == ZalneTecProtocol.Modbus)
			{
				byte DeviceAddr;
				// Under Modbus nothing is sent unless the ADDR value reads as a byte; the writes
				// mirror the serial frames but are built by Modbus16Utils.
				if (DeviceModel.GetDeviceDataToByte("ADDR", out DeviceAddr))
				{
					sendCmds.Add(Modbus16Utils.GetWrite(DeviceAddr, 0x69, 0xb588));
					sendCmds.Add(Modbus16Utils.GetWrite(DeviceAddr, reg, value));
					if (isSave)
					{
						sendCmds.Add(Modbus16Utils.GetWrite(DeviceAddr, 0x00, 0x00));
					}
				}
			}
			else if (AccCalOption.Protocol == ZalneTecProtocol.MelvolinI90)
			{
				// MelvolinI90 sends only this fixed three-byte frame, whatever reg, value and
				// isSave are.
				sendCmds.Add(new byte[] { 0xff, 0xaa, 0x67 });
			}
			else
			{
				sendCmds.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
				sendCmds.Add(new byte[] { 0xff, 0xaa, reg, (byte)(value), (byte)(value >> 8) });
				if (isSave)
				{
					sendCmds.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
				}
			}
			for (int i = 0; i < sendCmds.Count; i++)
			{
				DeviceModel.ReadData(sendCmds[i]);
				// Each frame is followed by a 50 ms pause; these calls run on the UI thread from
				// Loaded and timer ticks.
				Thread.Sleep(50);
			}
			DataProcessorContext.AutoReadPause = false;
			return true;
		}
		#endregion

		#region 事件		
		private void timer_Tick(object sender, EventArgs e)
		{
			if (bStatu == 1 || bStatu == 2)
			{
				TimeSpan ts1 = DateTime.Now - TempStartTime;
				// Maximum holds CheckTime, so with the default the run ends after 5500 ms.
				if (ts1.TotalMilliseconds >= AccProgressBar.Maximum)
				{
					// Success is reported only if the level check passed on some tick; otherwise
					// the run counts as a failure.
					if (bStatu == 2)
					{
						lblMessage.Content = CalibrationSuccessTips.ToString();
						lblMessage.Foreground = new SolidColorBrush(Colors.Green);
					}
					else
					{
						lblMessage.Content = CalibrationFailureTips.ToString();
						lblMessage.Foreground = new SolidColorBrush(Colors.Red);
					}
					bStatu = 3;
					AccProgressBar.Value = AccProgressBar.Maximum;
					WriteReg(0x00, 0x00, false, "保存");
					timer.Stop();
				}
				else
				{
					AccProgressBar.Value = ts1.TotalMilliseconds;
				}
			}
			if (bStatu == 1)
			{
				string accX = DeviceModel.GetDeviceData(ZalneTecKey.AccX);
				string accY = DeviceModel.GetDeviceData(ZalneTecKey.AccY);
				string accZ = DeviceModel.GetDeviceData(ZalneTecKey.AccZ);
				if (!string.IsNullOrEmpty(accX) && !string.IsNullOrEmpty(accY) && !string.IsNullOrEmpty(accZ))
				{
					// Readings must lie within 0.05 of 0, 0 and 1: (0.03, -0.02, 0.98) passes,
					// while a Z of 0.94 fails because |0.94 - 1| is 0.06.
					if (Math.Abs(double.Parse(accX)) <= 0.05 && Math.Abs(double.Parse(accY)) <= 0.05 && Math.Abs(double.Parse(accZ) - 1) <= 0.05)
					{
						bStatu = 2;
					}
				}
			}
		}
		private void Window_Closed(object sender, EventArgs e)
		{
			timer.Stop();
			// The save write is sent only when the run ends before timeout, since reaching state 3
			// has already sent it.
			if (bStatu == 1 || bStatu == 2)
			{
				WriteReg(0x00, 0x00, false, "保存");
			}
		}

		#endregion
	}
}
