/*
 * Drives accelerometer offset calibration over a DeviceModel in one of two modes chosen in
 * cmbCalibrationType. In normal mode (index 0) the start button zeroes the three offset registers.
 * Incoming AX/AY/AZ samples then reach UpdateReg, which feeds AccCalibrate to smooth them into
 * offsets shown in the text boxes, and a second press writes those offsets back and closes the
 * form. In six-face mode (index 1), sixCalibartion, btnNext_Click and timer1_Tick step through six
 * faces, turning each face label green and closing once none is left WhiteSmoke. bActivated limits
 * sample handling to while the form is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;

namespace Melvolin.Controls.Modular.AccCal.Controls
{
	/// <summary>
	/// 加速度计校准
	/// </summary>
	public partial class AccCal : Form
	{
		/// <summary>
		/// Each Lang's ToString result is what the form shows on buttons and the status strip, or
		/// passes as an action description.
		/// </summary>
		private Lang AccelerationXTips = new Lang()
		{
			ZHCN = "加速度X",
			EN = "Acceleration X"
		};
		private Lang migrationXTips = new Lang()
		{
			ZHCN = "X轴加速度偏移",
			EN = "The X axis acceleration migration"
		};
		private Lang migrationYTips = new Lang()
		{
			ZHCN = "Y轴加速度偏移",
			EN = "The Y axis acceleration migration"
		};
		private Lang migrationZTips = new Lang()
		{
			ZHCN = "Z轴加速度偏移",
			EN = "The Z axis acceleration migration"
		};
		private Lang TerminationTips = new Lang()
		{
			ZHCN = "终止校准",
			EN = "Termination of the calibration"
		};
		private Lang CalibrationTips = new Lang()
		{
			ZHCN = "请切换另一面进行校准！",
			EN = "Calibration switch on the other side!"
		};
		private Lang StartCalibrationTips = new Lang()
		{
			ZHCN = "开始校准",
			EN = "Start the calibration"
		};
		private Lang TerminationofTips = new Lang()
		{
			ZHCN = "终止校准！",
			EN = "Termination of the calibration."
		};
		private Lang endCalibrationTips = new Lang()
		{
			ZHCN = "结束校准",
			EN = "The end of the calibration"
		};
		private Lang completedTips = new Lang()
		{
			ZHCN = "校准完毕！",
			EN = "Calibration is completed!"
		};
		private Lang AreTips = new Lang()
		{
			ZHCN = "正在校准，请稍后......",
			EN = "Are calibration, please later..."
		};

		#region bCalibrationStatu 校准状态
		/// <summary>
		/// 校准状态 (0:未开始|1:正在校准)
		/// </summary>
		private int bCalibrationStatu { get; set; } = 0;
		#endregion

		#region CurcalibrationIndex 当前校准索引
		/// <summary>
		/// 当前校准索引
		/// </summary>
		public int CurcalibrationIndex { get; private set; } = -1;
		#endregion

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

		#region 字段
		/// <summary>
		/// Runs ReadParameters; created only in normal mode under the Modbus protocol, and aborted
		/// when calibration ends or the form closes.
		/// </summary>
		private System.Threading.Thread ReadThread;
		/// <summary>
		/// Counts initial samples; while it is below 5, each new sample replaces AccOffset outright
		/// instead of being averaged in.
		/// </summary>
		private int iStartCali = 0;
		/// <summary>
		/// Running offset estimate per axis (X, Y, Z) in raw sensor units, updated by AccCalibrate.
		/// </summary>
		private double[] AccOffset = new double[3];
		/// <summary>
		/// Latest raw X, Y, Z samples stored by UpdateReg.
		/// </summary>
		private double[] a = new double[3];
		/// <summary>
		/// Cleared on Deactivate and set on Activated; UpdateReg ignores every register update
		/// while it is false.
		/// </summary>
		private bool bActivated = true;
		/// <summary>
		/// True between the first and second press of the start button in normal mode; AccCalibrate
		/// only accumulates while it is set.
		/// </summary>
		private bool bolCalibration = false;
		private System.Windows.Forms.TextBox textBoxZ;
		private System.Windows.Forms.TextBox textBoxY;
		private System.Windows.Forms.TextBox textBoxX;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel Status;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnStartCalibration;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cmbCalibrationType;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label btnSix5;
		private System.Windows.Forms.Label btnSix4;
		private System.Windows.Forms.Label btnSix3;
		private System.Windows.Forms.Label btnSix2;
		private System.Windows.Forms.Label btnSix1;
		private System.Windows.Forms.Label btnSix0;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btnNext;

		/// <summary>
		/// 六面校准开始时间
		/// </summary>
		private DateTime sixBeginTime = DateTime.Now;

		/// <summary>
		/// Six-face state: 0 idle, 1 waiting for the user to press Next, 2 a face is being measured
		/// while timer1 polls.
		/// </summary>
		private byte curSixCalibrationStatu = 0;
		#endregion

		#region 构造函数
		/// <summary>
		/// AccCal
		/// </summary>
		/// <param name="accCalOption"></param>
		public AccCal(Modular.AccCal.Entity.AccCalOption accCalOption)
		{
			InitializeComponent();
			this.AccCalOption = accCalOption;
			// DeviceModel is taken from the option object once, and every later frame goes through
			// it.
			DeviceModel = accCalOption.DeviceModel;
		}
		#endregion

		#region 方法
		/// <summary>
		/// Runs on ReadThread and keeps sending read requests for register 0x34 back to back with
		/// no delay; it stops only when the thread is aborted.
		/// </summary>
		public void ReadParameters() //读取参数定时器
		{
			while (true)
			{
				ReadReg(0x34, AccelerationXTips.ToString());
			}
		}

		#region WriteReg(写入寄存器数据)

		/// <summary>
		/// 写入寄存器数据
		/// </summary>
		/// <param name="reg"></param>
		/// <param name="value"></param>
		/// <param name="isSave"></param>
		/// <param name="strDescribe">当前动作描述</param>
		private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
		{
			// Builds up to three frames sharing the 0xff 0xaa header: a fixed first frame, then
			// the register with its value split low byte first, and, when isSave is true, a frame
			// writing zero to register 0x00. For example, reg 0x05 with value -2 gives
			// {0xff,0xaa,0x05,0xFE,0xFF}, since -2 >> 8 is -1.
			List<byte[]> sendCmds = new List<byte[]>();
			sendCmds.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });
			sendCmds.Add(new byte[] { 0xff, 0xaa, reg, (byte)(value), (byte)(value >> 8) });
			if (isSave)
			{
				sendCmds.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
			}
			// Frames go out in list order with no delay between them.
			for (int i = 0; i < sendCmds.Count; i++)
			{
				DeviceModel.ReadData(sendCmds[i]);
			}
			return true;
		}

		#endregion

		#region ReadReg(读取寄存器数据)
		/// <summary>
		/// 读取寄存器数据
		/// </summary>
		/// <param name="Addr">addr</param>
		/// <param name="strDescribe">当前动作描述</param>
		/// <returns></returns>
		private int ReadReg(UInt16 Addr, string strDescribe)
		{
			try
			{
				// The read frame is 0xff 0xaa 0x27 followed by the address low byte then high
				// byte, so address 0x34 becomes {0xff,0xaa,0x27,0x34,0x00}; the method returns 1
				// when sending raised nothing and 0 after a logged exception.
				byte[] CMD = { 0xff, 0xaa, 0x27, (byte)Addr, (byte)(Addr >> 8) };
				DeviceModel.ReadData(CMD);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return 0;
			}
			return 1;
		}
		#endregion

		public void UpdateReg(byte Addr, Int16 sData)
		{
			if (!bActivated)
				return;
			try
			{
				// Dispatches one register value by casting the address to Reg; raw axis samples
				// are stored, while offset registers go straight into their text boxes.
				switch ((Reg)Addr)
				{
					case Reg.AX:
						a[0] = sData;
						break;
					case Reg.AY:
						a[1] = sData;
						break;
					case Reg.AZ:
						a[2] = sData;
						// Z is treated as the last axis of a sample set, so the smoothing step
						// runs once per Z update, using whatever X and Y were stored last.
						AccCalibrate();
						break;
					case Reg.AXOFFSET:
						textBoxX.Text = sData.ToString();
						break;
					case Reg.AYOFFSET:
						textBoxY.Text = sData.ToString();
						break;
					case Reg.AZOFFSET:
						textBoxZ.Text = sData.ToString();
						break;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
		}

		//根据加速度模长估算量程
		private double GetAccRange(double[] acc)
		{
			// The vector magnitude picks the range bucket: 1024 up to below 3072 gives 2048, up to
			// 6144 gives 4096, up to 10240 gives 8192, and up to 24576 gives 16384. Anything
			// outside these stays at the 2048 default. A sample of (0, 0, 2050) has magnitude 2050
			// and yields 2048.
			double aSum = Math.Sqrt(acc[0] * acc[0] + acc[1] * acc[1] + acc[2] * acc[2]);
			double Range = 2048;
			if ((aSum >= 1024) & (aSum < 3072))
				Range = 2048;
			if ((aSum >= 3072) & (aSum < 6144))
				Range = 4096;
			if ((aSum >= 6144) & (aSum < 10240))
				Range = 8192;
			if ((aSum >= 10240) & (aSum < 24576))
				Range = 16384;
			// Prints the range in units of 1024, so 2048 prints 2.
			Console.WriteLine("量程：" + (Range / 1024).ToString());
			return Range;
		}

		private void AccCalibrate()
		{
			if (bolCalibration)
			{
				// The first five samples (iStartCali 0 to 4) each overwrite the estimate, so it
				// starts from a real reading instead of zero.
				if (iStartCali < 5)
				{
					for (int i = 0; i < 3; i++)
						AccOffset[i] = a[i];
					iStartCali++;
				}
				else
				{
					// After that, each sample moves the estimate 1 percent toward itself: an
					// offset of 100 and a sample of 200 give 99 + 2 = 101.
					for (int i = 0; i < 3; i++)
						AccOffset[i] = AccOffset[i] * 0.99 + 0.01 * a[i];
				}
				textBoxX.Text = AccOffset[0].ToString("f0");
				textBoxY.Text = AccOffset[1].ToString("f0");
				// The estimated range is subtracted from Z, so with the sample (0, 0, 2050) the Z
				// box shows 2050 - 2048 = 2.
				textBoxZ.Text = (AccOffset[2] - GetAccRange(AccOffset)).ToString("f0");
			}
		}
		#endregion

		#region 事件
		private void button3_Click(object sender, EventArgs e)
		{
			// Writes the three text-box values to registers 0x05, 0x06 and 0x07 with saving,
			// pausing 50 ms after Y and after Z, with the form disabled meanwhile. Int16.Parse
			// throws on empty, non-numeric or out-of-range text (outside -32768..32767), and the
			// catch then skips every write not yet sent.
			this.Enabled = false;
			try
			{
				if (!WriteReg(0x05, System.Int16.Parse(textBoxX.Text), true, migrationXTips.ToString())) { this.Enabled = true; return; }
				WriteReg(0x06, System.Int16.Parse(textBoxY.Text), true, migrationYTips.ToString());
				System.Threading.Thread.Sleep(50);
				WriteReg(0x07, System.Int16.Parse(textBoxZ.Text), true, migrationZTips.ToString());
				System.Threading.Thread.Sleep(50);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
			this.Enabled = true;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.Enabled = false;
			ushort[] ArrayList;
			byte i;
			i = 0x05;
			Console.WriteLine(i.ToString("x2") + "===读取====" + DateTime.Now.ToString("HH:mm:ss.fff"));
			// The array holds the single address 0x05, so one read request is sent; adding
			// addresses here extends the request set.
			ArrayList = new ushort[] { 0x05, };
			foreach (ushort j in ArrayList)
			{
				ReadReg(j, "");
			}
			this.Enabled = true;
		}

		private void AccCal_Load(object sender, EventArgs e)
		{
			button3.Visible = false;
			btnNext.Visible = false;
			panel2.Visible = false;
			// Setting SelectedIndex to 0 raises SelectedIndexChanged, which keeps panel2 hidden
			// for normal mode.
			cmbCalibrationType.SelectedIndex = 0;
		}

		private void AccCal_Activated(object sender, EventArgs e)
		{
			bActivated = true;
		}

		private void AccCal_Deactivate(object sender, EventArgs e)
		{
			bActivated = false;
		}

		private void AccCal_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Stops the polling thread so it no longer sends frames once the form is closing;
				// failures are only logged.
				if (ReadThread != null)
					ReadThread.Abort();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}

		private void AccCal_Shown(object sender, EventArgs e)
		{
			// Issues the register 0x05 read as soon as the form first appears.
			button1_Click(null, null);
		}

		#endregion

		#region 六面校准
		private void sixCalibartion()
		{
			// Acts as a toggle on curSixCalibrationStatu: from 0 it starts a run, and from any
			// other state it stops the timer and restores the idle UI.
			if (curSixCalibrationStatu == 0)
			{
				for (int i = 0; i < 6; i++)
				{
					// Resetting every face label to WhiteSmoke matters because timer1_Tick treats
					// any WhiteSmoke label as a face still to do.
					panel2.Controls["btnSix" + i.ToString()].BackColor = System.Drawing.Color.WhiteSmoke;
				}
				btnStartCalibration.Text = TerminationTips.ToString();
				// (short)0xb588 splits into low byte 0x88 and high byte 0xb5, so this register
				// frame matches WriteReg's fixed first frame.
				UInt16 data = 0xb588;
				WriteReg((byte)0x69, (short)data, false, "");
				Status.Text = CalibrationTips.ToString();
				sixBeginTime = DateTime.Now;
				curSixCalibrationStatu = 1;
				btnNext.Visible = true;
				// Waits 500 ms on the UI thread, then starts the first face through btnNext_Click.
				System.Threading.Thread.Sleep(500);
				btnNext_Click(null, null);
			}
			else
			{
				btnNext.Visible = false;
				timer1.Enabled = false;
				curSixCalibrationStatu = 0;
				cmbCalibrationType.Enabled = true;
				btnStartCalibration.Text = StartCalibrationTips.ToString();
				Status.Text = TerminationofTips.ToString();
			}
		}

		#region ChangeWriteReg 改变显示
		/// <summary>
		/// 改变显示
		/// </summary>
		/// <param name="addr">命令</param>
		/// <param name="data">数据</param>
		/// <param name="mType">操作类型(0:普通模式,其他:六面模式)</param>
		/// <param name="strDescribe">描述</param>
		private void ChangeWriteReg(byte addr, short data, int mType, string strDescribe)
		{
			// Mode 0 writes without saving. Any other mode only marks label btnSix + addr green,
			// so addr must be 0 to 5 or the Controls lookup returns null and throws.
			if (mType == 0)
			{
				WriteReg(addr, data, false, strDescribe);
			}
			else
			{
				panel2.Controls["btnSix" + addr.ToString()].BackColor = System.Drawing.Color.Green;
			}
		}
		#endregion

		#endregion

		private void btnStartCalibration_Click(object sender, EventArgs e)
		{
			cmbCalibrationType.Enabled = false;
			// Index 1 hands over to the six-face toggle; otherwise the first press starts
			// smoothing and the second ends it.
			if (cmbCalibrationType.SelectedIndex == 1)
			{
				sixCalibartion();
			}
			else
			{
				this.Enabled = false;
				if (!bolCalibration)//开始校准
				{
					if (!WriteReg(0x05, 0x00, true, migrationXTips.ToString()))
					{
						this.Enabled = true;
						cmbCalibrationType.Enabled = true;
						return;
					}
					bolCalibration = true;
					button3.Enabled = false;
					button1.Enabled = false;
					btnStartCalibration.Text = endCalibrationTips.ToString();
					WriteReg(0x06, 0x00, true, migrationYTips.ToString());
					WriteReg(0x07, 0x00, true, migrationZTips.ToString());
					// iStartCali is reset so the next five samples seed AccOffset afresh.
					iStartCali = 0;
					// Only the Modbus protocol gets the ReadThread poller.
					if (AccCalOption.Protocol == Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.Modbus)
					{
						ReadThread = new System.Threading.Thread(ReadParameters);
						ReadThread.Start();
					}
				}
				else//结束校准
				{
					// Ending writes the smoothed offsets from the text boxes through
					// button3_Click, then closes the form; the return skips re-enabling it.
					btnStartCalibration.Text = StartCalibrationTips.ToString();
					if (ReadThread != null)
						ReadThread.Abort();
					button3.Enabled = true;
					button1.Enabled = true;
					button3_Click(null, null);
					this.Close();
					return;
				}
				this.Enabled = true;
			}
		}

		private void cmbCalibrationType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// panel2, holding the six face labels, is visible only for index 1.
			panel2.Visible = cmbCalibrationType.SelectedIndex == 1;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// State 1 does nothing. In state 2 the tick acts only once CurcalibrationIndex is
			// between 1 and 6, marking label index - 1 green, so index 3 turns btnSix2 green.
			if (curSixCalibrationStatu == 1)
			{
			}
			else if (curSixCalibrationStatu == 2)
			{
				if (CurcalibrationIndex > 0 && CurcalibrationIndex < 7)
				{
					ChangeWriteReg((byte)(CurcalibrationIndex - 1), 0x00, 1, "六面校准:" + panel2.Controls["btnSix" + (CurcalibrationIndex - 1).ToString()].Text);
					curSixCalibrationStatu = 1;
					sixBeginTime = DateTime.Now;
					// Returning to state 1 and clearing the index stops later ticks from marking
					// the same face again.
					CurcalibrationIndex = -1;

					//判断是否已经全部校准完毕
					bool isComplete = true;
					// The run is complete only when none of the six labels is still WhiteSmoke.
					for (int i = 0; i < 6; i++)
					{
						if (panel2.Controls["btnSix" + i.ToString()].BackColor == System.Drawing.Color.WhiteSmoke)
						{
							isComplete = false;
							break;
						}
					}

					if (isComplete)
					{
						timer1.Enabled = false;
						Status.Text = completedTips.ToString();
						//保存
						WriteReg(0x00, 0x00, false, "保存");
						this.Close();
					}
					else
					{
						// Otherwise the timer stops until the user turns the sensor and presses
						// Next.
						Status.Text = CalibrationTips.ToString();
						btnNext.Enabled = true;
						timer1.Enabled = false;
					}
				}
			}
		}

		private void AccCal_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Stops the timer and resets the states so that no tick acts after closing.
			timer1.Enabled = false;
			bCalibrationStatu = 0;
			bCalibrationStatu = bCalibrationStatu;
			CurcalibrationIndex = -1;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// Starts measuring the current face: disables Next until timer1_Tick re-enables it,
			// moves to state 2, clears the index, starts timer1 and writes 0x12 to register 0x01
			// in normal mode.
			btnNext.Enabled = false;
			Status.Text = AreTips.ToString();
			curSixCalibrationStatu = 2;
			CurcalibrationIndex = -1;
			timer1.Enabled = true;
			ChangeWriteReg(0x01, 0x12, 0, "下一步");
		}
	}
}
