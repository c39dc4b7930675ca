/*
 * Shows a live chart of one angular-velocity value and lets the user write static-detection
 * settings to the device. UpdateReg, a public entry point, scales register 0x39 into datas and
 * calls RefreshChart. RefreshChart redraws at most once per 30 ms, tracks a peak per timed window
 * into lblZMax and lblGyroMax, and keeps the chart to at most 100 points. The two Setup buttons
 * check their text boxes, then send unlock-and-write frames through DeviceModel.SendProtocolData
 * with 50 ms pauses, and update maxTimes so the peak windows follow the new timing.
 */
using HandyControl.Expression.Media;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.IxtaNex.Modular.HWT9073CAN.Controls
{
    public partial class FrmHWT9073CANAdvanced : Form
    {
        /// <summary>
        /// Multiplier from raw register counts to displayed units; for example, a raw value of 1000
        /// becomes 61.035.
        /// </summary>
        double GyroScale = 0.06103515625;
        /// <summary>
        /// Indexed by cIndex in RefreshChart, so only index 0 has a chart; Load stores chart2
        /// there.
        /// </summary>
        System.Windows.Forms.DataVisualization.Charting.Chart[] mChart = new System.Windows.Forms.DataVisualization.Charting.Chart[1];
        String[] mChartName = new String[2];
        /// <summary>
        /// 读取陀螺仪线程
        /// </summary>
        bool bolReadGyroFinish = true;
        private string sModelAddress;
        private DateTime GyroStartTime;
        /// <summary>
        /// Peak-window lengths in milliseconds, 0 meaning off. Index 0 takes the Z stabilization
        /// text as is, while index 1 takes the gyro stabilization text times 1000, in Load and in
        /// both Setup handlers.
        /// </summary>
        int[] maxTimes = new int[2];
        System.DateTime[] maxStartTime = new DateTime[2];
        /// <summary>
        /// Running extremes for the current window; they reset to 0 when a window closes, so the
        /// minimum never starts above 0 and the maximum never starts below 0.
        /// </summary>
        double[] maxValue = new double[2];
        double[] minValue = new double[2];
        /// <summary>
        /// Latest scaled sample, written by UpdateReg and read by RefreshChart.
        /// </summary>
        double[] datas = new double[2];
        /// <summary>
        /// Time of the last accepted redraw per index, used for the 30 ms throttle.
        /// </summary>
        DateTime[] ChartUpdateTime = new DateTime[2];
        Lang TimeTips = new Lang() { ZHCN = "时间:", EN = "Time:" };
        Lang DataTips = new Lang() { ZHCN = "数据:", EN = "Data:" };
        Lang NotEmptyTips = new Lang() { ZHCN = "不可为空！", EN = "Not is empty!" };
        /// <summary>
        /// GyroParms must hold at least six strings, in the order the boxes are filled below; a
        /// shorter array throws IndexOutOfRangeException before the form is usable. deviceModel
        /// becomes the only channel used for sending frames.
        /// </summary>
        public FrmHWT9073CANAdvanced(String[] GyroParms, string sModelAddress, DeviceModel deviceModel)
        {
            InitializeComponent();
            DeviceModel = deviceModel;
            this.sModelAddress = sModelAddress;

            txtZaxisStaticThreshold.Text = GyroParms[0];
            txtZaxisStabilizationTime.Text = GyroParms[1];
            txtGyroStaticThreshold.Text = GyroParms[2];
            txtGyroStabilizationTime.Text = GyroParms[3];
            txtZeroValue.Text = GyroParms[4];
            txtZeroTime.Text = GyroParms[5];

        }
        /// <summary>
        /// Resets the peak windows, sets the chart's X axis to clock time, and lays out the group
        /// boxes once before any Resize event arrives.
        /// </summary>
        private void FrmAdvanced_Load(object sender, EventArgs e)
        {

            lblZMax.Text = "";
            lblGyroMax.Text = "";
            // Stays disabled until checkBox1 is ticked; see checkBox1_CheckedChanged.
            btnGyroSetup.Enabled = false;

            for (int i = 0; i < maxTimes.Length; i++)
            {
                maxStartTime[i] = System.DateTime.Now;
                maxTimes[i] = 0;
                maxValue[i] = 0.0;
                minValue[i] = 0.0;
            }
            // int.Parse throws here if the text is not a plain integer, for example "1.5". "5" in
            // the gyro box gives maxTimes[1] = 5000 ms.
            if (txtZaxisStabilizationTime.Text != string.Empty && txtZaxisStabilizationTime.Text != "0")
                maxTimes[0] = int.Parse(txtZaxisStabilizationTime.Text);
            if (txtGyroStabilizationTime.Text != string.Empty && txtGyroStabilizationTime.Text != "0")
                maxTimes[1] = int.Parse(txtGyroStabilizationTime.Text) * 1000;

            mChart[0] = chart2;


            this.chart2.Series[0].LegendText = (LanguageHelper.LanguageType == Melvolin.Framework.Core.Modular.Language.Emuns.LanguageType.ZHCN) ? "Z - 轴角速度" : "Z - axis angular velocity";


            for (int i = 0; i < ChartUpdateTime.Length; i++)
                ChartUpdateTime[i] = System.DateTime.Now;

            GyroStartTime = System.DateTime.Now;

            // mChart has one entry, so this body runs once; it sets chart2 directly. Labels and
            // major grid step by 1000 ms, and the user can drag to select and zoom on X.
            for (int i = 0; i < mChart.Length; i++) //设置表格
            {
                chart2.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
                chart2.ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = false;
                chart2.ChartAreas[0].AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
                chart2.ChartAreas[0].AxisX.LabelStyle.Interval = 1000;
                chart2.ChartAreas[0].AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
                chart2.ChartAreas[0].AxisX.MajorGrid.Interval = 1000;

                chart2.ChartAreas[0].CursorX.IsUserEnabled = true;
                chart2.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                chart2.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                chart2.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
                chart2.ChartAreas[0].CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
                chart2.ChartAreas[0].CursorX.Interval = 00;
                chart2.ChartAreas[0].CursorX.IntervalOffset = 0;
                chart2.Series[0].IsVisibleInLegend = true;
                chart2.Series[0].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            }
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Left = this.groupBox1.Left;

            // Called directly so the sizes are right on first show, not only after the user
            // resizes.
            FrmAdvanced_Resize(null, null);
        }
        /// <summary>
        /// Sends the read-request frame FF AA 27 followed by the address low byte then high byte,
        /// e.g. 0x6A gives FF AA 27 6A 00. The return value only says whether sending threw (0) or
        /// not (1). No reply is read here; register values come back through UpdateReg.
        /// </summary>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                byte[] readFrame = new byte[] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(readFrame);
            }
            catch (Exception e)
            {
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// Each write is preceded by the frame FF AA 69 88 B5. The value goes low byte first, so
        /// reg 0x10 with 50 gives FF AA 10 32 00, and -1 gives FF FF. With isSave a trailing FF AA
        /// 00 00 00 is added. The method returns true every time; any exception from
        /// SendProtocolData propagates to the caller.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            List<byte[]> frames = new List<byte[]>();
            if (isSave)
            {

                frames.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                frames.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                frames.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            else
            {
                frames.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                frames.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
            }
            for (int i = 0; i < frames.Count; i++)
            {
                DeviceModel.SendProtocolData(frames[i]);
            }

            return true;
        }
        /// <summary>
        /// Loops forever without sleeping. The first pass reads at once. This method sets
        /// bolReadGyroFinish to false and never back to true, so every later pass spins until 1500
        /// ms after the previous read before calling ReadReg(0x6A).
        /// </summary>
        private void readDataTh()
        {
            while (true)
            {
                if (!bolReadGyroFinish)
                {
                    if (!(GyroStartTime.AddMilliseconds(1500) < System.DateTime.Now))
                    {
                        continue;
                    }
                }
                bolReadGyroFinish = false;
                GyroStartTime = System.DateTime.Now;
                ReadReg(0x6A, "读取");
            }

        }

        /// <summary>
        /// Static, so it is shared by every form instance. Once a comma retry has succeeded, later
        /// calls swap '.' for ',' before the first attempt.
        /// </summary>
        static bool _isFrance = false;
        /// <summary>
        /// 删除不必要的字符，并转换成 double类型
        /// </summary>
        /// <param name="strVal"></param>
        /// <returns></returns>
        public static double GetStringToDouble(string strVal)
        {
            double val = 0;
            string value = strVal.Trim();
            bool isNum = true;
            if (value.Length > 0)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if ("0123456789.-".Contains(value.Substring(i, 1)) == false)
                    {
                        isNum = false;
                        break;
                    }
                }
            }
            else isNum = false;
            if (isNum)
            {
                if (_isFrance)
                    value = value.Replace(".", ",");
                for (int j = 0; j < 2; j++)
                {
                    if (double.TryParse(value, out val))
                    {
                        if (j == 1)
                            _isFrance = true;
                        break;
                    }
                    else
                        value = value.Replace(".", ",");
                }
            }
            return val;
        }

        /// <summary>
        /// Set from txtGyroStaticThreshold by btnGyroSetup_Click; static, so it is shared across
        /// instances.
        /// </summary>
        public static double GyroStaticThreshold; //陀螺仪静止时，角速度值

        /// <summary>
        /// 刷新内存里面的各种参数 一一对应   
        /// 
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            if (Addr == 0x39) //MinMax  二路角速度MAX
            {
                datas[0] = double.Parse((sData * GyroScale).ToString("f3", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                RefreshChart(0);
                datas[1] = datas[0];
            }
        }

        /// <summary>
        /// Safe to call from a worker thread because of the Invoke hop. Samples arriving within 30
        /// ms of the last accepted one are dropped, not queued.
        /// </summary>
        public void RefreshChart(int cIndex)
        {
            bool isRemoveData = false;
            if (chart2.InvokeRequired)
            {
                try
                {
                    // Re-enters on the UI thread, where the throttle check below runs.
                    this.Invoke(new RefreshDataHandler(RefreshChart), cIndex);
                }
                catch (Exception e)
                {
                }
                return;
            }
            if (ChartUpdateTime[cIndex].AddMilliseconds(30) < System.DateTime.Now) ChartUpdateTime[cIndex] = System.DateTime.Now;
            else return;
            // Both windows read datas[cIndex]. When a window expires, the label shows its result
            // and the extremes reset; the sample that triggered the reset is not counted in the
            // new window.
            for (int i = 0; i < 2; i++)
            {
                if (maxTimes[i] > 0)
                {
                    if (maxStartTime[i].AddMilliseconds(maxTimes[i]) < System.DateTime.Now)
                    {
                        maxStartTime[i] = System.DateTime.Now;
                        if (i == 0) lblZMax.Text = "Max:" + maxValue[i].ToString("f3");
                        else lblGyroMax.Text = "Max:" + (maxValue[i] - minValue[i]).ToString("f3");
                        maxValue[i] = 0.0;
                        minValue[i] = 0.0;
                    }
                    else
                    {
                        // Window 1 reports max minus min (peak to peak): samples 2 and -1 give
                        // "Max:3.000". Window 0 keeps the sample with the largest magnitude and
                        // its sign: -5 beats 3 and shows "Max:-5.000".
                        if (i == 1)
                        {
                            if (maxValue[i] < datas[cIndex]) maxValue[i] = datas[cIndex];
                            if (minValue[i] > datas[cIndex]) minValue[i] = datas[cIndex];
                        }
                        else if (Math.Abs(maxValue[i]) < Math.Abs(datas[cIndex])) maxValue[i] = datas[cIndex];
                    }
                }
            }

            for (int i = 0; i < mChart[cIndex].Series.Count; i++)
            {
                // X is DateTime.Now, which the chart stores as an OLE-automation date;
                // chart2_MouseMove converts it back with DateTime.FromOADate.
                mChart[cIndex].Series[i].Points.AddXY(DateTime.Now, datas[cIndex]);
                // Drops the oldest points while the series holds more than 100, or while the X
                // span of first to last exceeds 100 in X units.
                while ((mChart[cIndex].Series[i].Points.Count) > 100 ||
                    (mChart[cIndex].Series[i].Points[(mChart[cIndex].Series[i].Points.Count) - 1].XValue - mChart[cIndex].Series[i].Points[0].XValue) > 100)
                {
                    isRemoveData = true;
                    mChart[cIndex].Series[i].Points.RemoveAt(0);
                }
            }
            // The legend shows the mChartName entry for this index, then a colon and the current
            // value.
            this.chart2.Series[0].LegendText = this.mChartName[cIndex] + ":" + datas[cIndex].ToString("f3");
            // Rescales only after trimming, so axes can settle on the remaining window.
            if (isRemoveData)
                mChart[cIndex].ChartAreas[0].RecalculateAxesScale();
        }

        /// <summary>
        /// Backspace (char 8) passes. Only digits, '.' and '-' are accepted, in any order or count,
        /// so "1.-2" can be typed; GetStringToDouble then returns 0 for it. Also handles
        /// txtZeroValue.
        /// </summary>
        private void txtZaxisStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            if ("0.123456789-".Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// Digits and backspace only. Also wired to txtZeroTime and txtGyroStabilizationTime.
        /// </summary>
        private void txtZaxisStabilizationTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            if ("0123456789".Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
                return;
            }
        }

        private void txtGyroStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            if ("0.123456789-".Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Makes gyro writes an explicit opt-in.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            btnGyroSetup.Enabled = checkBox1.Checked;
        }

        /// <summary>
        /// Shows a tip with the point's time and value when the cursor is over a data point. If the
        /// hit has no series, the tip hides. If the hit has a series but is not a data point, the
        /// tip and cursor stay as they were.
        /// </summary>
        private void chart2_MouseMove(object sender, MouseEventArgs e)//鼠标移动在Y轴标签显示值的实现
        {
            var a = chart2.ChartAreas[0];


            System.Windows.Forms.DataVisualization.Charting.HitTestResult result = new System.Windows.Forms.DataVisualization.Charting.HitTestResult();
            result = chart2.HitTest(e.X, e.Y);
            if (result.Series != null)
            {
                if (result.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint && result.PointIndex >= 0)
                {
                    System.Windows.Forms.DataVisualization.Charting.DataPoint pp = result.Object as System.Windows.Forms.DataVisualization.Charting.DataPoint;
                    double xvalue = result.Series.Points[result.PointIndex].XValue;
                    double yvalue = result.Series.Points[result.PointIndex].YValues.First();
                    lblShowXY.Text = TimeTips.ToString() + DateTime.FromOADate(xvalue).ToString("HH:mm:ss.fff") + "\r\n\r\n" + DataTips.ToString() + yvalue.ToString("f3");
                    lblShowXY.Location = new System.Drawing.Point(e.X, e.Y);
                    // Shifts the tip left so it ends 15 px inside the form's right edge.
                    if (lblShowXY.Width + lblShowXY.Left > this.Width)
                    {
                        lblShowXY.Left = this.Width - lblShowXY.Width - 15;
                    }
                    lblShowXY.Visible = true;
                    this.Cursor = Cursors.Hand;
                }
            }
            else
            {
                lblShowXY.Visible = false;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refuses an empty threshold or stabilization time, and a time or zero time that does not
        /// fit a short. Thresholds are multiplied by 1000 and truncated to short: "0.05" is sent as
        /// 50, and "1.2345" as 1234. Only the last write passes isSave, so the trailing save frame
        /// goes out once, after all four registers. The sleeps run on the UI thread.
        /// </summary>
        private void btnGyroSetup_Click(object sender, EventArgs e)
        {

            if (this.txtGyroStaticThreshold.Text == string.Empty)
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            if (this.txtGyroStabilizationTime.Text == string.Empty)
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            short gyroStabilizationTime, zeroTime;
            if (!short.TryParse(this.txtGyroStabilizationTime.Text, out gyroStabilizationTime) || !short.TryParse(this.txtZeroTime.Text, out zeroTime))
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            this.Enabled = false;

            WriteReg(0x10, (short)(GetStringToDouble(this.txtGyroStaticThreshold.Text) * 1000), false, "角速度静止峰峰值");
            Thread.Sleep(50);//延时 否则写2个寄存器时 有一个不成功
            // Both time values are parsed before any write; txtZeroValue is not checked for
            // empty.
            WriteReg(0x11, gyroStabilizationTime, false, "峰峰值时间");
            Thread.Sleep(50);//延时 否则写2个寄存器时 有一个不成功
            WriteReg(0x12, (short)(GetStringToDouble(this.txtZeroValue.Text) * 1000), false, "零偏值");
            Thread.Sleep(50);//延时 否则写2个寄存器时 有一个不成功
            WriteReg(0x13, zeroTime, true, "零偏值时间");

            GyroStaticThreshold = GetStringToDouble(this.txtGyroStaticThreshold.Text);
            // Cannot throw here, since short.TryParse already accepted this text.
            maxTimes[1] = int.Parse(this.txtGyroStabilizationTime.Text) * 1000;

            this.Enabled = true;

        }

        /// <summary>
        /// Fills the height with groupBox1 above groupBox2, leaving 60 px of margin. Example: form
        /// 600 high and groupBox2 200 high give groupBox1 340 high; groupBox2's top is then
        /// groupBox1.Top + 345, which is 353 after Load has placed groupBox1 at Top 8. Width: form
        /// 800 wide with Left 8 gives 769.
        /// </summary>
        private void FrmAdvanced_Resize(object sender, EventArgs e)
        {
            this.groupBox1.Height = this.Height - groupBox2.Height - 30 - 15 - 15;
            this.groupBox1.Width = this.Width - groupBox1.Left * 2 - 15;
            this.groupBox2.Width = groupBox1.Width;
            this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height + 5;
        }

        /// <summary>
        /// Writes the Z threshold × 1000 to 0x14, then the time to 0x15 with the save frame. The
        /// first write is sent before the form is disabled.
        /// </summary>
        private void btnZaxisSetup_Click(object sender, EventArgs e)
        {
            if (this.txtZaxisStaticThreshold.Text == string.Empty)
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            if (this.txtZaxisStabilizationTime.Text == string.Empty)
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            short zTime;
            if (!short.TryParse(this.txtZaxisStabilizationTime.Text, out zTime))
            {
                MessageBox.Show(this.NotEmptyTips.ToString());
                return;
            }
            WriteReg(0x14, (short)(GetStringToDouble(this.txtZaxisStaticThreshold.Text) * 1000), false, "Z轴静止阈值");
            this.Enabled = false;
            Thread.Sleep(50);//延时 否则写2个寄存器时 有一个不成功
            WriteReg(0x15, zTime, true, "Z轴稳定时间");
            Thread.Sleep(50);//延时 否则写2个寄存器时 有一个不成功
            // Taken as is, without the × 1000 used for the gyro window, matching Load.
            maxTimes[0] = int.Parse(this.txtZaxisStabilizationTime.Text);


            this.Enabled = true;

        }

        /// <summary>
        /// Set only in the constructor; every outgoing frame passes through its SendProtocolData.
        /// </summary>
        public DeviceModel DeviceModel { get; }

        /// <summary>
        /// Signature RefreshChart uses to marshal itself onto the UI thread through Invoke.
        /// </summary>
        private delegate void RefreshDataHandler(int cIndex);
    }
}
