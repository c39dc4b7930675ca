/*
 * Shows a live chart of one scaled angular-velocity reading and writes gyro and Z-axis threshold
 * and time settings to the device as Modbus frames sent through DeviceModel. The constructor fills
 * six text boxes from GyroParms, and Load resets the peak statistics, turns the stabilization-time
 * boxes into window lengths in maxTimes and configures the chart axes. UpdateReg scales each value
 * for register 0x39 into datas and calls RefreshChart. RefreshChart throttles redraws, moves
 * itself onto the UI thread, updates the rolling max labels once per window and trims old points.
 * The setup buttons validate their boxes, send spaced writes with WriteReg and update maxTimes,
 * which RefreshChart reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.HWT9073485.Controls
{
    public partial class FrmHWT9073485Advanced : Form
    {
        #region 变量声明      
        /// <summary>
        /// Provides the device address through its "ADDR" data and carries every outgoing frame via
        /// SendProtocolData.
        /// </summary>
        public DeviceModel DeviceModel { get; }
        private string sModelAddress;

        /// <summary>
        /// Time of the last read request; readDataTh uses it to space requests 1500 ms apart while
        /// bolReadGyroFinish is false.
        /// </summary>
        DateTime GyroStartTime;
        /// <summary>
        /// Multiplier for the raw signed 16-bit value in UpdateReg; for example a raw 1000 gives
        /// 61.03515625, which is rounded to 61.035.
        /// </summary>
        private double GyroScale = 0.06103515625;
        /// <summary>
        /// Static, so once one GetStringToDouble call succeeds only after swapping '.' for ',',
        /// every later call on any instance swaps first.
        /// </summary>
        private static bool _isFrance = false; //是否法文版
        /// <summary>
        /// Updated by btnGyroSetup_Click from the parsed gyro static threshold text after its
        /// writes are sent.
        /// </summary>
        public static double GyroStaticThreshold = 0.2;

        /// <summary>
        /// Has one slot, filled with chart2 in Load, so RefreshChart only works with cIndex 0.
        /// </summary>
        System.Windows.Forms.DataVisualization.Charting.Chart[] mChart = new
        System.Windows.Forms.DataVisualization.Charting.Chart[1];
        /// <summary>
        /// Prefix that RefreshChart puts before the latest value in the legend text.
        /// </summary>
        string[] mChartName = new string[2];
        /// <summary>
        /// Gate for readDataTh; while false, requests wait for the 1500 ms spacing.
        /// </summary>
        bool bolReadGyroFinish = true;

        // 绘图时每个曲线最大值，最小值，超过一定时间可以刷新
        int[] maxTimes = new int[2];
        /// <summary>
        /// Per-statistic window state: index 0 tracks the signed value with the largest magnitude
        /// and index 1 tracks max and min for a peak-to-peak figure; datas holds the latest scaled
        /// sample.
        /// </summary>
        DateTime[] maxStartTime = new DateTime[2];
        double[] maxValue = new double[2];
        double[] minValue = new double[2];
        double[] datas = new double[2];

        //记录每个曲线刷新过的时间，防止过快刷新
        DateTime[] ChartUpdateTime = new DateTime[2];

        /// <summary>
        /// Bilingual texts that are joined into the hover label and shown in the validation message
        /// boxes.
        /// </summary>
        private Lang TimeTips = new Lang() { ZHCN = "时间:", EN = "Time:" };
        private Lang DataTips = new Lang() { ZHCN = "数据:", EN = "Data:" };
        private Lang NotEmptyTips = new Lang() { ZHCN = "不可为空！", EN = "Not is empty!" };
        #endregion

        /// <summary>
        /// GyroParms needs at least six entries, in text-box order; fewer throws
        /// IndexOutOfRangeException. InitializeComponent must run first because it creates the text
        /// boxes.
        /// </summary>
        public FrmHWT9073485Advanced(string[] GyroParms, string sModelAddress, DeviceModel deviceModel)
        {
            InitializeComponent();
            this.DeviceModel = deviceModel;
            this.sModelAddress = sModelAddress;


            txtZaxisStaticThreshold.Text = GyroParms[0];
            txtZaxisStabilizationTime.Text = GyroParms[1];
            txtGyroStaticThreshold.Text = GyroParms[2];
            txtGyroStabilizationTime.Text = GyroParms[3];
            txtZeroValue.Text = GyroParms[4];
            txtZeroTime.Text = GyroParms[5];
        }

        private void FrmAdvanced_Load(object sender, EventArgs e)
        {
            // The gyro setup button starts disabled and is enabled only through checkBox1.
            lblZMax.Text = "";
            lblGyroMax.Text = "";
            btnGyroSetup.Enabled = false;

            // Clears every window so that each statistic starts from zero, with its start time set
            // to now.
            for (int i = 0; i < maxTimes.Length; i++)
            {
                maxStartTime[i] = System.DateTime.Now;
                maxTimes[i] = 0;
                maxValue[i] = 0.0;
                minValue[i] = 0.0;
            }

            //最大值与最小值统计               
            if (txtZaxisStabilizationTime.Text != string.Empty && txtZaxisStabilizationTime.Text != "0")
            {
                // The text-box filter admits only digits and backspace, and an empty or "0" box
                // leaves the window at 0, which turns that statistic off. This value is stored
                // unscaled, while index 1 below is multiplied by 1000.
                maxTimes[0] = (int.Parse(txtZaxisStabilizationTime.Text));
            }

            if (txtGyroStabilizationTime.Text != string.Empty && txtGyroStabilizationTime.Text != "0")
            {
                maxTimes[1] = (int.Parse(txtGyroStabilizationTime.Text) * 1000);
            }

            // Must be set before any RefreshChart call, which reads mChart[cIndex].
            mChart[0] = this.chart2;

            chart2.Series[0].LegendText = LanguageHelper.LanguageType == LanguageType.ZHCN ? "Z - 轴角速度" : "Z - axis angular velocity";

            // Seeding with now makes RefreshChart skip any call in the first 30 ms.
            for (int s = 0; s < ChartUpdateTime.Length; s++)
            {
                ChartUpdateTime[s] = System.DateTime.Now;
            }


            GyroStartTime = System.DateTime.Now;

            // Labels the X axis as clock time, with labels and major grid every 1000 ms, and
            // enables cursor selection and zoom.
            for (int v = 0; v < mChart.Length; v++)
            {
                mChart[v].ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
                mChart[v].ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = false;
                mChart[v].ChartAreas[0].AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
                mChart[v].ChartAreas[0].AxisX.LabelStyle.Interval = 1000.0;
                mChart[v].ChartAreas[0].AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
                mChart[v].ChartAreas[0].AxisX.MajorGrid.Interval = 1000.0;
                mChart[v].ChartAreas[0].CursorX.IsUserEnabled = true;
                mChart[v].ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                mChart[v].ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                mChart[v].ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
                mChart[v].ChartAreas[0].CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
                mChart[v].ChartAreas[0].CursorX.Interval = 0.0;
                mChart[v].ChartAreas[0].CursorX.IntervalOffset = 0.0;

                //绘图线条数是否显示在Legend控件中
                mChart[v].Series[0].IsVisibleInLegend = true;

                mChart[v].Series[0].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            }

            // Places groupBox1, aligns groupBox2 to it, then sizes both through the resize
            // handler, which does not use its arguments.
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Left = this.groupBox1.Left;


            FrmAdvanced_Resize(null, null);

        }
        /// <summary>
        /// 发送读取某个寄存器的命令，实际数据读取通过data接收进行，如此进行异步联动
        /// </summary>
        /// <param name="reg"></param>
        /// <returns></returns>
        public int ReadReg(ushort reg, string strDescribe)
        {
            // Returns 1 once the frame is sent. It returns 0 if ADDR cannot be read or if building
            // or sending the frame throws.
            byte DevAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DevAddr))
            { //发送读取数据命令 
                try
                {

                    // Requests 4 consecutive registers starting at reg.
                    byte[] ReadData = Modbus16Utils.GetRead(DevAddr, reg, 4);

                    DeviceModel.SendProtocolData(ReadData, -1);
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            else
                return 0;
            return 1;
        }
        /// <summary>
        /// 发送写改变的某个寄存器命令
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // Returns false only when ADDR cannot be read; exceptions from building or sending the
            // frames propagate to the caller.
            byte DevAddr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out DevAddr))
            {                //发送命令 
                List<byte[]> tx = new List<byte[]>();
                // The frames go out in list order, so this fixed write to 0x69 always comes before
                // the value write, and the write of 0 to register 0x00 is appended only when
                // isSave is set.
                tx.Add(Modbus16Utils.GetWrite(DevAddr, 0x69, 0xB588));
                tx.Add(Modbus16Utils.GetWrite(DevAddr, reg, value));
                if (isSave)
                {
                    tx.Add(Modbus16Utils.GetWrite(DevAddr, 0x00, 0x00));
                }

                for (int i = 0; i < tx.Count; i++)
                {
                    DeviceModel.SendProtocolData(tx[i], -1);
                }
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// Loops without sleeping and sends a read of register 0x6A. In the shown code
        /// bolReadGyroFinish becomes true only through its initializer, so after the first pass
        /// each request waits for the 1500 ms check.
        /// </summary>
        private void readDataTh()
        {
            while (true)
            {
                if (bolReadGyroFinish == false)
                {
                    if (GyroStartTime.AddMilliseconds(1500D) >= DateTime.Now)
                        continue;
                }

                bolReadGyroFinish = false;
                GyroStartTime = System.DateTime.Now;
                ReadReg(0x6A, "读取");
            }
        }
        /// <summary>
        /// Returns 0 when the trimmed text is empty, contains any character other than digits, '.'
        /// or '-', or fails both parse attempts; for example "1-2" passes the character check but
        /// parses to 0.
        /// </summary>
        public static double GetStringToDouble(string strVal)
        {
            double ret = 0;
            string value = strVal.Trim();
            bool bolCheck = true;
            if (value.Length > 0)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if ("0123456789.-".Contains(value.Substring(i, 1)) == false)
                    {
                        bolCheck = false;
                        break;
                    }
                }
            }
            else
                bolCheck = false;
            if (bolCheck)
            {
                if (FrmHWT9073485Advanced._isFrance == true)
                    value = value.Replace(".", ",");
                // The first attempt uses the text as is. On failure '.' becomes ',' and the parse
                // is retried once, so "0.2" under a comma-decimal culture becomes "0,2" and yields
                // 0.2, which also sets _isFrance.
                for (int i = 0; i < 2; i++)
                {
                    if (double.TryParse(value, out ret))
                    {
                        if (i == 1)
                        {
                            FrmHWT9073485Advanced._isFrance = true;
                        }
                        break;
                    }
                    else
                    {
                        value = value.Replace(".", ",");
                    }
                }
            }
            return ret;
        }

        public void UpdateReg(byte Addr, short sData)
        {
            // Only register 0x39 is handled; values for any other address are ignored.
            if (Addr == 0x39)
            {
                //角度数据
                datas[0] = Math.Round(sData * GyroScale, 3, MidpointRounding.AwayFromZero);
                RefreshChart(0);

                datas[1] = datas[0];
            }

        }

        /// <summary>
        /// Lets RefreshChart re-enter itself on the UI thread through Invoke.
        /// </summary>
        private delegate void RefreshDataHandler(int cIndex);

        public void RefreshChart(int cIndex)
        {
            // Drops calls that arrive within 30 ms of the last accepted one, so samples between
            // redraws are neither charted nor counted.
            if (ChartUpdateTime[cIndex].AddMilliseconds(30 + 0) >= System.DateTime.Now)
                return;
            ChartUpdateTime[cIndex] = System.DateTime.Now;

            bool bolRemove = false;
            if (chart2.InvokeRequired)
            {
                try
                {
                    // Clearing the timestamp lets the marshalled call pass the 30 ms check. Invoke
                    // blocks until it finishes, and any exception from it, such as one raised
                    // after the form is disposed, is swallowed.
                    ChartUpdateTime[cIndex] = DateTime.MinValue;
                    this.Invoke(new RefreshDataHandler(RefreshChart), cIndex);
                }
                catch (Exception ex2)
                { }

            }
            else
            {
                // 同时统计两个曲线的峰峰值和最大值
                for (int i = 0; i < 2; i++)
                {
                    // A window of 0 skips the statistic. The sample that closes a window is not
                    // counted, and min and max restart at 0, so zero always lies in the range:
                    // samples 1.2 and 3.4 give a peak-to-peak of 3.4.
                    if (maxTimes[i] > 0)
                    {
                        if (this.maxStartTime[i].AddMilliseconds(this.maxTimes[i]) < System.DateTime.Now)
                        {
                            maxStartTime[i] = System.DateTime.Now;
                            // The label is chosen by the loop index i.
                            if (i == 0)
                                lblZMax.Text = "Max:" + (maxValue[i]).ToString("f3");
                            else
                                lblGyroMax.Text = "Max:" + (maxValue[i] - minValue[i]).ToString("f3");

                            maxValue[i] = 0.0;
                            minValue[i] = 0.0;
                        }
                        else
                        {
                            if (i == 1) // 峰峰值
                            {
                                if (maxValue[i] < datas[cIndex])
                                {
                                    maxValue[i] = datas[cIndex];
                                }
                                if (minValue[i] > datas[cIndex])
                                {
                                    minValue[i] = datas[cIndex];
                                }
                            }
                            else
                            {
                                // Keeps the sign of the largest-magnitude sample, so 2.0 followed
                                // by -3.5 stores -3.5 and shows "Max:-3.500".
                                if (Math.Abs(maxValue[i]) < Math.Abs(datas[cIndex])) //绝对值最大值
                                {
                                    maxValue[i] = datas[cIndex];
                                }
                            }
                        }

                    }
                }

                // DateTime X values are stored as OLE Automation dates in days, so the span test
                // compares against 100 days. In practice the 100-point cap is what trims the
                // series.
                for (int j = 0; j < mChart[cIndex].Series.Count; j++)
                {
                    mChart[cIndex].Series[j].Points.AddXY(DateTime.Now, new object[]
                    {
                           datas[cIndex]                               
                    });
                    while (mChart[cIndex].Series[j].Points.Count > 100 || mChart[cIndex].Series[j].Points[mChart[cIndex].Series[j].Points.Count - 1].XValue - mChart[cIndex].Series[j].Points[0].XValue > 100)
                    {
                        bolRemove = true;
                        mChart[cIndex].Series[j].Points.RemoveAt(0);
                    }
                }

                // The axes are rescaled only when points were dropped, which keeps the view fitted
                // to the retained data.
                mChart[cIndex].Series[0].LegendText = this.mChartName[cIndex] + ":" + datas[cIndex].ToString("f3");
                if (bolRemove == true)
                {
                    mChart[cIndex].ChartAreas[0].RecalculateAxesScale();
                }
            }

        }

        /// <summary>
        /// Also wired to txtZeroValue. '.' and '-' are accepted anywhere, so text such as "1.2.3"
        /// can be typed, and GetStringToDouble then turns it into 0.
        /// </summary>
        private void txtZaxisStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')//这是允许输入退格键  
            {
                return;
            }
            if ("0.123456789-".Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Shared with txtZeroTime and txtGyroStabilizationTime; only digits and backspace get
        /// through.
        /// </summary>
        private void txtZaxisStabilizationTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')//这是允许输入退格键  
            {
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
            if (e.KeyChar == '\b')//这是允许输入退格键  
            {
                return;
            }
            if ("0.123456789-".Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// The only path that enables the gyro setup button after Load disables it.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            btnGyroSetup.Enabled = this.checkBox1.Checked;

        }

        /// <summary>
        /// When the cursor is on a data point, shows that point's time to the millisecond and its
        /// value at the cursor, shifted left so the label stays within the form width minus 15. Off
        /// any series the label is hidden; over a series but off a point it is left as it was.
        /// </summary>
        private void chart2_MouseMove(object sender, MouseEventArgs e)
        {
            var area1 = this.chart2.ChartAreas[0];
            var hittest = new System.Windows.Forms.DataVisualization.Charting.HitTestResult();
            hittest = this.chart2.HitTest(e.X, e.Y);

            if (hittest.Series != null)
            {
                if (hittest.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint)
                {
                    if (hittest.PointIndex >= 0)
                    {
                        var dp = (System.Windows.Forms.DataVisualization.Charting.DataPoint)hittest.Object;
                        double dtValue = hittest.Series.Points[hittest.PointIndex].XValue;
                        double dValue = hittest.Series.Points[hittest.PointIndex].YValues.First();

                        this.lblShowXY.Text = TimeTips + System.DateTime.FromOADate(dtValue).ToString("HH:mm:ss.fff") + "\r\n\r\n" + DataTips + dValue.ToString("f3");
                        this.lblShowXY.Location = new System.Drawing.Point(e.X, e.Y);
                        if (this.lblShowXY.Width + this.lblShowXY.Left > this.Width)
                        {
                            this.lblShowXY.Left = this.Width - this.lblShowXY.Width - 15;
                        }

                        this.lblShowXY.Visible = true;
                        this.Cursor = Cursors.Hand;
                    }
                }
            }
            else
            {
                this.lblShowXY.Visible = false;
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Rejects empty threshold or time boxes and times outside the short range, for example
        /// 40000. An empty txtZeroValue is not rejected and is sent as 0.
        /// </summary>
        private void btnGyroSetup_Click(object sender, EventArgs e)
        {
            if (txtGyroStaticThreshold.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }
            if (txtGyroStabilizationTime.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }

            short gyroStabilizationTime, zeroTime;
            if (!short.TryParse(this.txtGyroStabilizationTime.Text, out gyroStabilizationTime) || !short.TryParse(this.txtZeroTime.Text, out zeroTime))
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }

            // Thresholds are scaled by 1000 and cast to short, so 0.2 becomes 200. The four writes
            // go out with 50 ms pauses on the UI thread, and only the last one sets isSave.
            this.Enabled = false;

            WriteReg(0x10, (short)(GetStringToDouble(txtGyroStaticThreshold.Text) * 1000.0), false, "角速度静止峰峰值");

            System.Threading.Thread.Sleep(50);
            WriteReg(0x11, gyroStabilizationTime, false, "峰峰值时间");

            System.Threading.Thread.Sleep(50);

            WriteReg(0x12, (short)(GetStringToDouble(txtZeroValue.Text) * 1000.0), false, "零偏值");
            System.Threading.Thread.Sleep(50);

            WriteReg(0x13, zeroTime, true, "零偏值时间");

            GyroStaticThreshold = GetStringToDouble(txtGyroStaticThreshold.Text);

            // Uses the same ×1000 as Load. The new length is measured from the current window's
            // start time.
            maxTimes[1] = ((int.Parse(this.txtGyroStabilizationTime.Text)) * 1000);

            this.Enabled = true;
        }

        private void FrmAdvanced_Resize(object sender, EventArgs e)
        {
            // Subtracts groupBox2's height and a 60 px margin. For example, a form 600 high with a
            // 200-high groupBox2 gives groupBox1 a height of 340, and with Left at 8 an 800-wide
            // form gives a width of 769.
            this.groupBox1.Height = this.Height - this.groupBox2.Height - 30 - 15 - 15;
            this.groupBox1.Width = this.Width - this.groupBox1.Left * 2 - 15;

            this.groupBox2.Width = this.groupBox1.Width;
            // Must follow the groupBox1 sizing, because groupBox2 is placed 5 px below groupBox1's
            // new bottom.
            this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height + 5;
        }

        private void btnZaxisSetup_Click(object sender, EventArgs e)
        {
            if (txtZaxisStaticThreshold.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }
            if (txtZaxisStabilizationTime.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }

            short zTime;
            if (!short.TryParse(this.txtZaxisStabilizationTime.Text, out zTime))
            {
                System.Windows.Forms.MessageBox.Show(NotEmptyTips.ToString());
                return;
            }

            // This write is sent before the form is disabled, and the second write carries isSave.
            // maxTimes[0] keeps the unscaled value, as it does in Load.
            WriteReg(0x14, (short)(GetStringToDouble(txtZaxisStaticThreshold.Text) * 1000.0), false, "Z轴静止阈值");

            this.Enabled = false;

            System.Threading.Thread.Sleep(50);
            WriteReg(0x15, zTime, true, "Z轴稳定时间");
            System.Threading.Thread.Sleep(50);
            maxTimes[0] = (int.Parse(this.txtZaxisStabilizationTime.Text));

            this.Enabled = true;
        }
    }
}
