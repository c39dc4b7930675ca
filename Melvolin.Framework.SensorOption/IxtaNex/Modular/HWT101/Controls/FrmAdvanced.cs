/*
 * A WinForms dialog that charts live values passed in through UpdateReg and tracks a peak over a
 * set period for two indices. It also sends axis and gyro settings to the device as register
 * writes. UpdateReg stores the value for address 57 and calls RefreshChart, which moves to the UI
 * thread, throttles updates, appends a point and updates the peak labels when a period ends. The
 * periods live in maxTimes; Load fills them from the text boxes and each Setup handler refreshes
 * its own after writing. The Setup handlers scale the box values and pass them to WriteReg, which
 * builds Modbus or 5-byte serial frames depending on AlarmOption.Protocol and sends them through
 * DeviceModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using HandyControl.Data;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using MessageBox = HandyControl.Controls.MessageBox;

namespace Melvolin.IxtaNex.Modular.HWT101.Controls;

public class FrmAdvanced : Form
{
	/// <summary>
	/// Matches RefreshChart's signature so Invoke can call it again on the UI thread.
	/// </summary>
	private delegate void RefreshDataHandler(int cIndex);

	/// <summary>
	/// Becomes the chart's legend prefix through mChartName[0], set in Load.
	/// </summary>
	private Lang ZAxisTips = new Lang
	{
		ZHCN = "Z - 轴角速度",
		EN = "Z - Axis angular velocity"
	};

	/// <summary>
	/// Shown by both Setup handlers when a required box is empty.
	/// </summary>
	private Lang IsNotNullTips = new Lang
	{
		ZHCN = "不可为空！",
		EN = "Cannot be blank!"
	};

	/// <summary>
	/// Prefix for the time line of the hover readout in chart2_MouseMove.
	/// </summary>
	private Lang TimeTips = new Lang
	{
		ZHCN = "时间:",
		EN = "Time:"
	};

	/// <summary>
	/// Prefix for the value line of the same hover readout.
	/// </summary>
	private Lang DataTips = new Lang
	{
		ZHCN = "数据:",
		EN = "Data:"
	};

	/// <summary>
	/// Set from the gyro threshold box only after btnGyroSetup_Click has sent all four writes
	/// without an exception.
	/// </summary>
	public double GyroStaticThreshold;

	/// <summary>
	/// The form has one chart slot. UpdateReg only ever calls RefreshChart with index 0, which
	/// selects it.
	/// </summary>
	private Chart[] mChart = new Chart[1];

	/// <summary>
	/// Load fills only index 0.
	/// </summary>
	private string[] mChartName = new string[2];

	/// <summary>
	/// Set by GetStringToDouble once a parse has only worked with ',' as the decimal separator.
	/// </summary>
	private bool _isFrance;

	/// <summary>
	/// When this is true, readDataTh sends a read right away instead of waiting for its 1500 ms
	/// timeout.
	/// </summary>
	private bool bolReadGyroFinish = true;

	private DateTime GyroStartTime;

	/// <summary>
	/// Peak period per index in milliseconds. Zero or less skips that index in RefreshChart.
	/// </summary>
	private int[] maxTimes = new int[2] { 0, 0 };

	/// <summary>
	/// Start time of the current peak period for each index.
	/// </summary>
	private DateTime[] maxStartTime = new DateTime[2];

	/// <summary>
	/// Running maximum for the current period. It is reset to 0 when the period ends.
	/// </summary>
	private double[] maxValue = new double[2];

	/// <summary>
	/// Running minimum, used only by index 1 and reset to 0 with the maximum.
	/// </summary>
	private double[] minValue = new double[2];

	/// <summary>
	/// Latest sample per index. UpdateReg writes index 0 and copies it into index 1.
	/// </summary>
	private double[] datas = new double[2];

	/// <summary>
	/// Time each index last drew, used for RefreshChart's 30 ms throttle.
	/// </summary>
	private DateTime[] ChartUpdateTime = new DateTime[2];

	/// <summary>
	/// Released in Dispose when disposing is true.
	/// </summary>
	private IContainer components;

	private GroupBox groupBox1;

	private Panel panel1;

	private Chart chart2;

	private Panel panel2;

	private Label lblZMax;

	private Label label1;

	private TextBox txtZaxisStabilizationTime;

	private Label label2;

	private Button btnZaxisSetup;

	private TextBox txtZaxisStaticThreshold;

	private GroupBox groupBox2;

	private CheckBox checkBox1;

	private Panel panel3;

	private Label lblGyroMax;

	private TextBox txtZeroTime;

	private Label label6;

	private TextBox txtZeroValue;

	private Label label5;

	private Button btnGyroSetup;

	private TextBox txtGyroStaticThreshold;

	private TextBox txtGyroStabilizationTime;

	private Label label4;

	private Label label3;

	private Label lblShowXY;

	/// <summary>
	/// Its Protocol decides whether WriteReg and ReadReg build Modbus or serial frames.
	/// </summary>
	public AlarmOption AlarmOption { get; }

	/// <summary>
	/// Supplies the Modbus "ADDR" value and sends every frame built here.
	/// </summary>
	public DeviceModel DeviceModel { get; }

	/// <summary>
	/// GyroParms must hold at least six entries, in the order of the six boxes below.
	/// </summary>
	public FrmAdvanced(AlarmOption alarmOption, string[] GyroParms)
	{
		// The controls must exist before their Text is set, so this call comes first.
		InitializeComponent();
		AlarmOption = alarmOption;
		DeviceModel = alarmOption.DeviceModel;
		txtZaxisStaticThreshold.Text = GyroParms[0];
		txtZaxisStabilizationTime.Text = GyroParms[1];
		txtGyroStaticThreshold.Text = GyroParms[2];
		txtGyroStabilizationTime.Text = GyroParms[3];
		txtZeroValue.Text = GyroParms[4];
		txtZeroTime.Text = GyroParms[5];
	}

	/// <summary>
	/// Queues the frames and sends them in order: a fixed leading frame, the register write, then a
	/// final write to register 0 only when isSave is set. If the Modbus device address can't be
	/// read, the list stays empty and nothing is sent, yet 0 is still returned.
	/// </summary>
	private int WriteReg(byte RegAddr, short sData, bool isSave, string strDescribe)
	{
		List<byte[]> list = new List<byte[]>();
		if (AlarmOption.Protocol == ZalneTecProtocol.MODBUS)
		{
			if (DeviceModel.GetDeviceDataToByte("ADDR", out var val))
			{
				// Both protocols put this fixed frame ahead of every register write.
				list.Add(Modbus16Utils.GetWrite(val, 105, 46472));
				list.Add(Modbus16Utils.GetWrite(val, RegAddr, sData));
				// Only the last write of a sequence passes isSave, so the register-0 frame goes
				// out once, after all values are written.
				if (isSave)
				{
					list.Add(Modbus16Utils.GetWrite(val, 0, 0));
				}
			}
		}
		else
		{
			list.Add(new byte[5] { byte.MaxValue, 170, 105, 136, 181 });
			// Serial frames carry the 16-bit value low byte first, e.g. 500 (0x01F4) goes out as
			// 0xF4, 0x01.
			list.Add(new byte[5]
			{
				byte.MaxValue,
				170,
				RegAddr,
				(byte)sData,
				(byte)((uint)sData >> 8)
			});
			if (isSave)
			{
				list.Add(new byte[5] { byte.MaxValue, 170, 0, 0, 0 });
			}
		}
		// Frames go out back to back in list order. The callers sleep between WriteReg calls, not
		// between the frames of a single call.
		for (int i = 0; i < list.Count; i++)
		{
			DeviceModel.SendProtocolData(list[i]);
		}
		return 0;
	}

	private void FrmAdvanced_Load(object sender, EventArgs e)
	{
		// The peak labels stay blank until the first period ends.
		lblZMax.Text = "";
		lblGyroMax.Text = "";
		// Stays disabled until checkBox1 is ticked.
		btnGyroSetup.Enabled = false;
		for (int i = 0; i < maxTimes.Length; i++)
		{
			// Every index starts its first peak period at load time, with both extremes at 0.
			maxStartTime[i] = DateTime.Now;
			maxTimes[i] = 0;
			maxValue[i] = 0.0;
			minValue[i] = 0.0;
		}
		// Empty or "0" leaves the period at 0, which turns off peak tracking for that index in
		// RefreshChart.
		if (txtZaxisStabilizationTime.Text != string.Empty && txtZaxisStabilizationTime.Text != "0")
		{
			// Index 0 takes the text as milliseconds, while index 1 below takes seconds and scales
			// them, e.g. "5" gives 5 ms here but 5000 ms there.
			maxTimes[0] = int.Parse(txtZaxisStabilizationTime.Text);
		}
		if (txtGyroStabilizationTime.Text != string.Empty && txtGyroStabilizationTime.Text != "0")
		{
			maxTimes[1] = int.Parse(txtGyroStabilizationTime.Text) * 1000;
		}
		// RefreshChart reaches the chart through this slot, not through chart2 directly.
		mChart[0] = chart2;
		mChartName[0] = ZAxisTips.ToString();
		for (int j = 0; j < ChartUpdateTime.Length; j++)
		{
			ChartUpdateTime[j] = DateTime.Now;
		}
		// Starts readDataTh's 1500 ms timeout.
		GyroStartTime = DateTime.Now;
		for (int k = 0; k < mChart.Length; k++)
		{
			// X values are DateTime points added in RefreshChart, so labels and grid lines fall
			// every 1000 ms and show as clock times.
			mChart[k].ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
			mChart[k].ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = false;
			mChart[k].ChartAreas[0].AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Milliseconds;
			mChart[k].ChartAreas[0].AxisX.LabelStyle.Interval = 1000.0;
			mChart[k].ChartAreas[0].AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Milliseconds;
			mChart[k].ChartAreas[0].AxisX.MajorGrid.Interval = 1000.0;
			// Cursor selection and zoom let the user inspect a range of points.
			mChart[k].ChartAreas[0].CursorX.IsUserEnabled = true;
			mChart[k].ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			mChart[k].ChartAreas[0].AxisX.ScaleView.Zoomable = true;
			mChart[k].ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
			mChart[k].ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
			mChart[k].ChartAreas[0].CursorX.Interval = 0.0;
			mChart[k].ChartAreas[0].CursorX.IntervalOffset = 0.0;
			mChart[k].Series[0].IsVisibleInLegend = true;
			mChart[k].Series[0].MarkerStyle = MarkerStyle.Circle;
		}
		// groupBox1 is pinned near the top left, and groupBox2 shares its left edge so the resize
		// layout stacks them.
		groupBox1.Location = new Point(8, 8);
		groupBox2.Left = groupBox1.Left;
		// Run once here because the layout depends on groupBox2's height, which is fixed by the
		// time Load runs.
		FrmAdvanced_Resize(null, null);
	}

	/// <summary>
	/// Returns -1 and sends nothing when the Modbus address is not available.
	/// </summary>
	private int ReadReg(byte RegAddr, string strDescribe)
	{
		byte[] array;
		if (AlarmOption.Protocol == ZalneTecProtocol.MODBUS)
		{
			if (DeviceModel.GetDeviceDataToByte("ADDR", out var val))
			{
				// The Modbus read asks for 4 registers starting at RegAddr.
				array = Modbus16Utils.GetRead(val, RegAddr, 4);
			}
			else
			{
				return -1;
			}
		}
		else
		{
			// The serial read frame carries RegAddr low byte first. Since RegAddr is a byte, its
			// high byte is always 0.
			array = new byte[5] { byte.MaxValue, 170, 39, RegAddr, (byte)((uint)RegAddr >> 8) };
		}
		DeviceModel.SendProtocolData(array);
		return 0;
	}

	/// <summary>
	/// Loops forever. A read of register 106 goes out whenever bolReadGyroFinish is set or more
	/// than 1500 ms have passed since GyroStartTime, and each send resets both.
	/// </summary>
	private void readDataTh()
	{
		while (true)
		{
			if (bolReadGyroFinish || GyroStartTime.AddMilliseconds(1500.0) < DateTime.Now)
			{
				bolReadGyroFinish = false;
				GyroStartTime = DateTime.Now;
				ReadReg(106, "读取");
			}
		}
	}

	/// <summary>
	/// Only register 57 is handled. Any other address is ignored.
	/// </summary>
	public void UpdateReg(byte Addr, double sData)
	{
		switch (Addr)
		{
		case 57:
			datas[0] = sData;
			// Index 0 feeds both peak trackers, because RefreshChart(0) reads datas[0] for each of
			// them.
			RefreshChart(0);
			datas[1] = datas[0];
			break;
		}
	}

	/// <summary>
	/// Returns 0 for blank text or text holding any character other than digits, '.' or '-'. If the
	/// first parse fails, '.' is replaced by ',' and it is tried once more. Success on that retry
	/// sets _isFrance, so later calls convert before the first attempt, e.g. "1.5" becomes "1,5".
	/// </summary>
	public double GetStringToDouble(string strVal)
	{
		double result = 0.0;
		string text = strVal.Trim();
		bool isNum = true;
		if (text.Length > 0)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if ("0123456789.-".Contains(text.Substring(i, 1)))
				{
					continue;
				}
				isNum = false;
				break;
			}
		}
		else
		{
			isNum = false;
		}
		if (!isNum)
		{
			return result;
		}
		if (_isFrance)
		{
			text = text.Replace(".", ",");
		}
		for (int num = 0; num < 2; num++)
		{
			// TryParse sets result to 0 when it fails, so text such as "-" fails both tries and
			// returns 0.
			if (double.TryParse(text, out result))
			{
				if (num != 1)
				{
					break;
				}
				_isFrance = true;
				break;
			}
			text = text.Replace(".", ",");
		}
		return result;
	}

	/// <summary>
	/// Runs at most once per 30 ms per index. Updates that arrive sooner are dropped, not queued.
	/// </summary>
	public void RefreshChart(int cIndex)
	{
		// A call from another thread runs synchronously on the UI thread. If Invoke throws, for
		// example after the form is closed, the update is dropped.
		if (chart2.InvokeRequired)
		{
			try
			{
				Invoke(new RefreshDataHandler(RefreshChart), cIndex);
				return;
			}
			catch (Exception)
			{
				return;
			}
		}
		if (ChartUpdateTime[cIndex].AddMilliseconds(30.0) < DateTime.Now)
		{
			ChartUpdateTime[cIndex] = DateTime.Now;
		}
		else
		{
			return;
		}
		bool isRemoveData = false;
		try
		{
			// Index 0 keeps the sample with the largest magnitude, sign included. Index 1 keeps
			// max and min, and shows their difference (peak-to-peak). Both reset to 0 at the end
			// of each period, so the range always includes 0.
			for (int i = 0; i < 2; i++)
			{
				if (maxTimes[i] <= 0)
				{
					continue;
				}
				// The sample that ends a period goes into neither period. For example, with
				// maxTimes[1] at 5000, lblGyroMax updates about every 5 s.
				if (maxStartTime[i].AddMilliseconds((double)maxTimes[i]) < DateTime.Now)
				{
					maxStartTime[i] = DateTime.Now;
					// The label is chosen by i, so each period writes to its own label.
					if (i == 0)
					{
						lblZMax.Text = "Max:" + maxValue[i].ToString("f3");
					}
					else
					{
						lblGyroMax.Text = "Max:" + (maxValue[i] - minValue[i]).ToString("f3");
					}
					maxValue[i] = 0.0;
					minValue[i] = 0.0;
				}
				else if (i == 1)
				{
					// Example: samples 0.2 and -0.1 give a max of 0.2 and a min of -0.1, so the
					// label shows "Max:0.300".
					if (maxValue[i] < datas[cIndex])
					{
						maxValue[i] = datas[cIndex];
					}
					if (minValue[i] > datas[cIndex])
					{
						minValue[i] = datas[cIndex];
					}
				}
				else if (Math.Abs(maxValue[i]) < Math.Abs(datas[cIndex]))
				{
					maxValue[i] = datas[cIndex];
				}
			}
			// Every series gets the same point, stamped with the current time.
			for (int j = 0; j < mChart[cIndex].Series.Count; j++)
			{
				mChart[cIndex].Series[j].Points.AddXY(DateTime.Now, datas[cIndex]);
				// Keeps at most 100 points. X values are OLE Automation dates, so the 100.0 span
				// limit is measured in days.
				while (mChart[cIndex].Series[j].Points.Count > 100 || mChart[cIndex].Series[j].Points[mChart[cIndex].Series[j].Points.Count - 1].XValue - mChart[cIndex].Series[j].Points[0].XValue > 100.0)
				{
					isRemoveData = true;
					mChart[cIndex].Series[j].Points.RemoveAt(0);
				}
			}
			// The legend shows the latest value to three decimals after the prefix.
			mChart[cIndex].Series[0].LegendText = mChartName[cIndex] + ":" + datas[cIndex].ToString("f3");
			// Rescale only after points were dropped. Otherwise the axis keeps its old range.
			if (isRemoveData)
			{
				mChart[cIndex].ChartAreas[0].RecalculateAxesScale();
			}
		}
		catch (Exception)
		{
		}
	}

	private void txtZaxisStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Backspace is let through. Nothing stops a second '.' or a misplaced '-', which
		// GetStringToDouble then parses or turns into 0.
		if (e.KeyChar != '\b' && !"0.123456789-".Contains(e.KeyChar.ToString()))
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Allows only digits and backspace. InitializeComponent also attaches this handler to
	/// txtZeroTime and txtGyroStabilizationTime, while txtZeroValue uses the threshold handler.
	/// </summary>
	private void txtZaxisStabilizationTime_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar != '\b' && !"0123456789".Contains(e.KeyChar.ToString()))
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Same rule as the Z-axis threshold handler.
	/// </summary>
	private void txtGyroStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar != '\b' && !"0.123456789-".Contains(e.KeyChar.ToString()))
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Writing the gyro settings stays disabled until the box is ticked.
	/// </summary>
	private void checkBox1_CheckedChanged(object sender, EventArgs e)
	{
		btnGyroSetup.Enabled = checkBox1.Checked;
	}

	private void chart2_MouseMove(object sender, MouseEventArgs e)
	{
		HitTestResult hitTestResult = chart2.HitTest(e.X, e.Y);
		if (hitTestResult.Series != null)
		{
			// When the hit has a series but is not a data point, the readout and cursor keep their
			// last state.
			if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.PointIndex >= 0)
			{
				double xValue = hitTestResult.Series.Points[hitTestResult.PointIndex].XValue;
				double yValue = hitTestResult.Series.Points[hitTestResult.PointIndex].YValues.First();
				// X values are OLE Automation dates, so FromOADate turns them back into clock
				// times.
				lblShowXY.Text = TimeTips.ToString() + DateTime.FromOADate(xValue).ToString("HH:mm:ss.fff") + "\r\n\r\n" + DataTips.ToString() + yValue.ToString("f3");
				lblShowXY.Location = new Point(e.X, e.Y);
				// Moves the readout left so it stays inside the form.
				if (lblShowXY.Width + lblShowXY.Left > Width)
				{
					lblShowXY.Left = Width - lblShowXY.Width - 15;
				}
				lblShowXY.Visible = true;
				Cursor = Cursors.Hand;
			}
		}
		else
		{
			lblShowXY.Visible = false;
			Cursor = Cursors.Default;
		}
	}

	private void btnGyroSetup_Click(object sender, EventArgs e)
	{
		// Only these two boxes are checked. An empty zero-value box is written as 0 through
		// GetStringToDouble.
		if (txtGyroStaticThreshold.Text == string.Empty)
		{
			MessageBox.Show(new MessageBoxInfo
			{
				Message = IsNotNullTips.ToString(),
				Button = System.Windows.MessageBoxButton.OK,
				IconBrushKey = "AccentBrush",
				IconKey = "AskGeometry"
			});
			return;
		}
		if (txtGyroStabilizationTime.Text == string.Empty)
		{
			MessageBox.Show(new MessageBoxInfo
			{
				Message = IsNotNullTips.ToString(),
				Button = System.Windows.MessageBoxButton.OK,
				IconBrushKey = "AccentBrush",
				IconKey = "AskGeometry"
			});
			return;
		}
		// The form is disabled for the whole write sequence so input can't interleave with it. The
		// 50 ms sleeps space the frames but block the UI thread.
		Enabled = false;
		try
		{
			// Thresholds are sent in thousandths, e.g. "0.05" becomes 50. After scaling, a value must
			// fit a short, so entries need to stay within ±32.767.
			WriteReg(74, (short)(GetStringToDouble(txtGyroStaticThreshold.Text) * 1000.0), isSave: false, "角速度静止峰峰值");
			Thread.Sleep(50);
			// These boxes must hold integers that fit a short. short.Parse throws on empty or
			// out-of-range text.
			WriteReg(75, short.Parse(txtGyroStabilizationTime.Text), isSave: false, "峰峰值时间");
			Thread.Sleep(50);
			WriteReg(76, (short)(GetStringToDouble(txtZeroValue.Text) * 1000.0), isSave: false, "零偏值");
			Thread.Sleep(50);
			// Only the last write passes isSave, so the register-0 frame follows register 77.
			WriteReg(77, short.Parse(txtZeroTime.Text), isSave: true, "零偏值时间");
			GyroStaticThreshold = GetStringToDouble(txtGyroStaticThreshold.Text);
			// Stored in seconds on the device and tracked here in milliseconds.
			maxTimes[1] = int.Parse(txtGyroStabilizationTime.Text) * 1000;
		}
		finally
		{
			Enabled = true;
		}
	}

	private void FrmAdvanced_Resize(object sender, EventArgs e)
	{
		// Gives groupBox1 whatever height groupBox2 and the fixed margins (30 + 15 + 15) leave,
		// and stacks groupBox2 5 px below it.
		groupBox1.Height = Height - groupBox2.Height - 30 - 15 - 15;
		// Leaves equal side margins plus 15 px. Example: Width 800 and Left 8 give 800 - 16 - 15 =
		// 769.
		groupBox1.Width = Width - groupBox1.Left * 2 - 15;
		groupBox2.Width = groupBox1.Width;
		groupBox2.Top = groupBox1.Top + groupBox1.Height + 5;
	}

	private void btnZaxisSetup_Click(object sender, EventArgs e)
	{
		if (txtZaxisStaticThreshold.Text == string.Empty)
		{
			MessageBox.Show(new MessageBoxInfo
			{
				Message = IsNotNullTips.ToString(),
				Button = System.Windows.MessageBoxButton.OK,
				IconBrushKey = "AccentBrush",
				IconKey = "AskGeometry"
			});
		}
		else if (txtZaxisStabilizationTime.Text == string.Empty)
		{
			MessageBox.Show(new MessageBoxInfo
			{
				Message = IsNotNullTips.ToString(),
				Button = System.Windows.MessageBoxButton.OK,
				IconBrushKey = "AccentBrush",
				IconKey = "AskGeometry"
			});
		}
		else
		{
			// The threshold goes out before the form is disabled. It passes no isSave, so the
			// register-0 frame is sent only with register 79.
			if (WriteReg(78, (short)(GetStringToDouble(txtZaxisStaticThreshold.Text) * 1000.0), isSave: false, "Z轴静止阈值") == 8)
			{
				return;
			}
			Enabled = false;
			try
			{
				Thread.Sleep(50);
				WriteReg(79, short.Parse(txtZaxisStabilizationTime.Text), isSave: true, "Z轴稳定时间");
				Thread.Sleep(50);
				// Unlike the gyro period, this value is used as milliseconds without scaling.
				maxTimes[0] = int.Parse(txtZaxisStabilizationTime.Text);
			}
			finally
			{
				Enabled = true;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The designer controls added to the form are disposed through base.Dispose.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls, applies their resources and wires every event handler this form uses,
	/// including Load and Resize.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdvanced));
		System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
		System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
		System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
		this.panel2 = new System.Windows.Forms.Panel();
		this.lblZMax = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.txtZaxisStabilizationTime = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.btnZaxisSetup = new System.Windows.Forms.Button();
		this.txtZaxisStaticThreshold = new System.Windows.Forms.TextBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.checkBox1 = new System.Windows.Forms.CheckBox();
		this.panel3 = new System.Windows.Forms.Panel();
		this.lblGyroMax = new System.Windows.Forms.Label();
		this.txtZeroTime = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.txtZeroValue = new System.Windows.Forms.TextBox();
		this.label5 = new System.Windows.Forms.Label();
		this.btnGyroSetup = new System.Windows.Forms.Button();
		this.txtGyroStaticThreshold = new System.Windows.Forms.TextBox();
		this.txtGyroStabilizationTime = new System.Windows.Forms.TextBox();
		this.label4 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.lblShowXY = new System.Windows.Forms.Label();
		this.groupBox1.SuspendLayout();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.chart2).BeginInit();
		this.panel2.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.panel3.SuspendLayout();
		base.SuspendLayout();
		componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
		this.groupBox1.Controls.Add(this.panel1);
		this.groupBox1.Controls.Add(this.panel2);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.TabStop = false;
		componentResourceManager.ApplyResources(this.panel1, "panel1");
		this.panel1.Controls.Add(this.chart2);
		this.panel1.Name = "panel1";
		componentResourceManager.ApplyResources(this.chart2, "chart2");
		chartArea.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
		chartArea.AxisX.MajorGrid.Interval = 10.0;
		chartArea.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
		chartArea.AxisX.MinorGrid.Interval = 2.0;
		chartArea.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
		chartArea.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
		chartArea.AxisY.MajorGrid.Interval = 0.0;
		chartArea.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
		chartArea.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
		chartArea.BackColor = System.Drawing.Color.DimGray;
		chartArea.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
		chartArea.Name = "ChartArea1";
		this.chart2.ChartAreas.Add(chartArea);
		legend.Alignment = System.Drawing.StringAlignment.Far;
		legend.DockedToChartArea = "ChartArea1";
		legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
		legend.Name = "Legend1";
		this.chart2.Legends.Add(legend);
		this.chart2.Name = "chart2";
		series.BorderWidth = 2;
		series.ChartArea = "ChartArea1";
		series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
		series.Legend = "Legend1";
		series.LegendText = "Z - 轴角速度";
		series.Name = "wx";
		this.chart2.Series.Add(series);
		this.chart2.MouseMove += new System.Windows.Forms.MouseEventHandler(chart2_MouseMove);
		componentResourceManager.ApplyResources(this.panel2, "panel2");
		this.panel2.Controls.Add(this.lblZMax);
		this.panel2.Controls.Add(this.label1);
		this.panel2.Controls.Add(this.txtZaxisStabilizationTime);
		this.panel2.Controls.Add(this.label2);
		this.panel2.Controls.Add(this.btnZaxisSetup);
		this.panel2.Controls.Add(this.txtZaxisStaticThreshold);
		this.panel2.Name = "panel2";
		componentResourceManager.ApplyResources(this.lblZMax, "lblZMax");
		this.lblZMax.Name = "lblZMax";
		componentResourceManager.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		componentResourceManager.ApplyResources(this.txtZaxisStabilizationTime, "txtZaxisStabilizationTime");
		this.txtZaxisStabilizationTime.Name = "txtZaxisStabilizationTime";
		this.txtZaxisStabilizationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtZaxisStabilizationTime_KeyPress);
		componentResourceManager.ApplyResources(this.label2, "label2");
		this.label2.Name = "label2";
		componentResourceManager.ApplyResources(this.btnZaxisSetup, "btnZaxisSetup");
		this.btnZaxisSetup.Name = "btnZaxisSetup";
		this.btnZaxisSetup.UseVisualStyleBackColor = true;
		this.btnZaxisSetup.Click += new System.EventHandler(btnZaxisSetup_Click);
		componentResourceManager.ApplyResources(this.txtZaxisStaticThreshold, "txtZaxisStaticThreshold");
		this.txtZaxisStaticThreshold.Name = "txtZaxisStaticThreshold";
		this.txtZaxisStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtZaxisStaticThreshold_KeyPress);
		componentResourceManager.ApplyResources(this.groupBox2, "groupBox2");
		this.groupBox2.Controls.Add(this.checkBox1);
		this.groupBox2.Controls.Add(this.panel3);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.TabStop = false;
		componentResourceManager.ApplyResources(this.checkBox1, "checkBox1");
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.UseVisualStyleBackColor = true;
		this.checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
		componentResourceManager.ApplyResources(this.panel3, "panel3");
		this.panel3.Controls.Add(this.lblGyroMax);
		this.panel3.Controls.Add(this.txtZeroTime);
		this.panel3.Controls.Add(this.label6);
		this.panel3.Controls.Add(this.txtZeroValue);
		this.panel3.Controls.Add(this.label5);
		this.panel3.Controls.Add(this.btnGyroSetup);
		this.panel3.Controls.Add(this.txtGyroStaticThreshold);
		this.panel3.Controls.Add(this.txtGyroStabilizationTime);
		this.panel3.Controls.Add(this.label4);
		this.panel3.Controls.Add(this.label3);
		this.panel3.Name = "panel3";
		componentResourceManager.ApplyResources(this.lblGyroMax, "lblGyroMax");
		this.lblGyroMax.Name = "lblGyroMax";
		componentResourceManager.ApplyResources(this.txtZeroTime, "txtZeroTime");
		this.txtZeroTime.Name = "txtZeroTime";
		this.txtZeroTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtZaxisStabilizationTime_KeyPress);
		componentResourceManager.ApplyResources(this.label6, "label6");
		this.label6.Name = "label6";
		componentResourceManager.ApplyResources(this.txtZeroValue, "txtZeroValue");
		this.txtZeroValue.Name = "txtZeroValue";
		this.txtZeroValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtZaxisStaticThreshold_KeyPress);
		componentResourceManager.ApplyResources(this.label5, "label5");
		this.label5.Name = "label5";
		componentResourceManager.ApplyResources(this.btnGyroSetup, "btnGyroSetup");
		this.btnGyroSetup.Name = "btnGyroSetup";
		this.btnGyroSetup.UseVisualStyleBackColor = true;
		this.btnGyroSetup.Click += new System.EventHandler(btnGyroSetup_Click);
		componentResourceManager.ApplyResources(this.txtGyroStaticThreshold, "txtGyroStaticThreshold");
		this.txtGyroStaticThreshold.Name = "txtGyroStaticThreshold";
		this.txtGyroStaticThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtGyroStaticThreshold_KeyPress);
		componentResourceManager.ApplyResources(this.txtGyroStabilizationTime, "txtGyroStabilizationTime");
		this.txtGyroStabilizationTime.Name = "txtGyroStabilizationTime";
		this.txtGyroStabilizationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtZaxisStabilizationTime_KeyPress);
		componentResourceManager.ApplyResources(this.label4, "label4");
		this.label4.Name = "label4";
		componentResourceManager.ApplyResources(this.label3, "label3");
		this.label3.Name = "label3";
		componentResourceManager.ApplyResources(this.lblShowXY, "lblShowXY");
		this.lblShowXY.BackColor = System.Drawing.Color.AliceBlue;
		this.lblShowXY.ForeColor = System.Drawing.Color.DarkOrange;
		this.lblShowXY.Name = "lblShowXY";
		componentResourceManager.ApplyResources(this, "$this");
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.lblShowXY);
		base.Controls.Add(this.groupBox2);
		base.Controls.Add(this.groupBox1);
		base.Name = "FrmAdvanced";
		base.Load += new System.EventHandler(FrmAdvanced_Load);
		base.Resize += new System.EventHandler(FrmAdvanced_Resize);
		this.groupBox1.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.chart2).EndInit();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.panel3.ResumeLayout(false);
		this.panel3.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
