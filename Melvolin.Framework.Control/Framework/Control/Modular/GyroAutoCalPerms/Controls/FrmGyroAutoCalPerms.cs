/*
 * Shows live sensor readings on two line charts and lets the user set and toggle the sensor's
 * automatic gyroscope calibration registers. The constructor fills the text boxes from the passed
 * parameter strings. Load configures both charts and starts a background thread that keeps
 * requesting register 0x6a. Replies come back through UpdateReg, which moves to the UI thread,
 * updates the text boxes or the shared datas array, and calls RefreshChart. Buttons and check
 * boxes send register writes through WriteReg, using either Modbus commands or five-byte 0xFF 0xAA
 * frames depending on the protocol in the option object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Control.Modular.GyroCail.Forms;
using Melvolin.Framework.Control.Modular.GyroCail.Entity;

namespace Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls
{
    public partial class FrmGyroAutoCalPerms : Form
    {
        #region 数据定义
        /// <summary>
        /// Z轴角速度提示
        /// </summary>
        private Lang ZshaftTips = new Lang() { ZHCN = "Z - 轴角速度", EN = "Z - shaft angular velocity" };
        /// <summary>
        /// 陀螺稳定度提示
        /// </summary>
        private Lang gyroscopeTips = new Lang() { ZHCN = "陀螺仪稳定度", EN = "The gyroscope stability" };
        /// <summary>
        /// 为空提示
        /// </summary>
        private Lang isEmptyTips = new Lang() { ZHCN = "不可为空！", EN = "Not is empty!" };
        /// <summary>
        /// 陀螺稳定时间提示
        /// </summary>
        private Lang GyroTimeTips = new Lang() { ZHCN = "陀螺稳定时间不在5~65000内！", EN = "Gyro stabilization time was not in 5 ~ 65000!" };
        /// <summary>
        ///  图标数组
        /// </summary>
        private Chart[] mChart = new Chart[2];
        /// <summary>
        /// 图表名数组
        /// </summary>
        private string[] mChartName = new string[2];
        /// <summary>
        /// 刷新图标委托
        /// </summary>
        /// <param name="cIndex">索引</param>
        private delegate void RefreshDataHandler(int cIndex);
        /// <summary>
        /// Takes the device and protocol copied in the constructor, and is handed to every
        /// FrmGyroCail opened by GyroCalibrationBtn_Click.
        /// </summary>
        public FrmGyroCailOption frmGyroCailOption = new FrmGyroCailOption();
        public FrmGyroAutoCalPermsOption FrmGyroAutoCalPermsOption { get; }
        public FrmGyroCail frmGyroCail { get; set; }
        /// <summary>
        /// Device that every read and write in this form is sent through; also the source of the
        /// "ADDR" id and the "52_2" value.
        /// </summary>
        DeviceModel DeviceModel;
        /// <summary>
        /// 是否其他协议
        /// </summary>
        bool OtherUpdata;

        /// <summary>
        /// 是否加载完成，构造完成后设置为true
        /// </summary>
        bool isCheckChange;
        #endregion

        /// <summary>
        /// GyroParms must hold at least four strings, in the order Z threshold, gyro threshold, Z
        /// time, gyro time; fewer throws IndexOutOfRangeException.
        /// </summary>
        public FrmGyroAutoCalPerms(string[] GyroParms, FrmGyroAutoCalPermsOption frmGyroAutoCalPermsOption)
        {
            FrmGyroAutoCalPermsOption = frmGyroAutoCalPermsOption;
            DeviceModel = frmGyroAutoCalPermsOption.DeviceModel;
            if (FrmGyroAutoCalPermsOption.Protocol != ZalneTecProtocol.Modbus)
                OtherUpdata = true;
            // Copies only the device and protocol, so the calibration window shares the same
            // connection settings as this form.
            frmGyroCailOption.DeviceModel = frmGyroAutoCalPermsOption.DeviceModel;
            frmGyroCailOption.Protocol = frmGyroAutoCalPermsOption.Protocol;
            //处理参数设置界面
            InitializeComponent();
            txtZaxisStaticThreshold.Text = GyroParms[0];
            txtGyroStaticThreshold.Text = GyroParms[1];
            txtZaxisStabilizationTime.Text = GyroParms[2];
            txtGyroStabilizationTime.Text = GyroParms[3];
            // Only the exact text "0.000" unchecks the box; "0" or "0.0" leaves it checked.
            if (txtGyroStaticThreshold.Text.Equals("0.000"))
            {
                // CheckedChanged already fires here, but isCheckChange is still false, so the
                // handler returns without sending anything to the sensor.
                checkBox1.Checked = false;
            }
            if (txtZaxisStaticThreshold.Text.Equals("0.000"))
            {
                checkBox2.Checked = false;
            }
            // From here on, every change to either check box sends register writes.
            isCheckChange = true;
        }

        /// <summary>
        /// 通用向传感器的寄存器中写入数据，返回是不是成功
        /// </summary>
        /// <param name="reg">寄存器数据</param>
        /// <param name="value">需要写入数据，支持uint16和int16</param>
        /// <param name="isSave"> 是否开启保存</param>
        /// <param name="strDescribe">描述信息</param>
        /// <returns>是否成功</returns>
        bool WriteReg(byte reg, Int16 value, bool isSave, string strDescribe)
        {
            // Commands are collected first and sent afterwards in order: unlock, the value write,
            // then the optional save.
            List<byte[]> cmds = new List<byte[]>();
            //Modbus协议
            if (FrmGyroAutoCalPermsOption.Protocol == ZalneTecProtocol.Modbus)
            {
                //获取传感器ID
                byte deviceId;
                // The only failure case: without a readable "ADDR" byte nothing is sent and false
                // is returned; once commands are sent, the result is always true.
                if (!DeviceModel.GetDeviceDataToByte("ADDR", out deviceId)) return false;
                //解锁传感器
                cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x69, 0xB588));
                //向寄存器写入数据
                cmds.Add(Modbus16Utils.GetWrite(deviceId, reg, value));
                //需要保存,添加保存指令
                if (isSave)
                {
                    // Writing 0 to register 0x00 is the save command added after the value write.
                    cmds.Add(Modbus16Utils.GetWrite(deviceId, 0x00, 0x00));
                }
                foreach (var item in cmds)
                {
                    DeviceModel.SendProtocolData(item);
                }
            }
            //BWT901CL协议、JY901协议
            else
            {
                //解锁传感器
                cmds.Add(new byte[5] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                //向寄存器写入数据
                cmds.Add(new byte[5] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                //需要保存,添加保存指令
                if (isSave)
                {
                    // Same save command as the Modbus branch, in the five-byte frame form.
                    cmds.Add(new byte[5] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
                }
                foreach (var item in cmds)
                {
                    // The value goes out low byte first; for value 0x1234 the frame is FF AA reg
                    // 34 12. The unlock frame above carries 0xB588 the same way, as 88 B5.
                    DeviceModel.SendProtocolData(item);
                }
            }
            return true;
        }

        /// <summary>
        /// 读取传感器数据
        /// </summary>
        /// <param name="Addr">数据地址</param>
        /// <param name="length">数据长度</param>
        /// <returns></returns>
        bool ReadReg(ushort Addr, int length = 1)
        {
            //Modbus协议
            if (FrmGyroAutoCalPermsOption.Protocol == ZalneTecProtocol.Modbus)
            {
                //获取传感器ID
                byte deviceId;
                // As in WriteReg, a missing "ADDR" byte is the only case that returns false.
                if (!DeviceModel.GetDeviceDataToByte("ADDR", out deviceId)) return false;
                //读取数据
                var cmds = Modbus16Utils.GetRead(deviceId, Addr, length);
                DeviceModel.SendProtocolData(cmds);
            }
            //BWT901CL协议、JY901协议
            else
            {
                // Read request frame with command byte 0x27 and the address low byte first; Addr
                // 0x6a gives FF AA 27 6A 00.
                byte[] cmds = new byte[5] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(cmds);
            }
            return true;
        }

        #region 图表初始化及读取线程
        /// <summary>
        /// 窗口加载
        /// 初始化，
        /// 开启读取寄存器线程
        /// </summary>
        private void FrmGyroAutoCalPerms_Load(object sender, EventArgs e)
        {

            // Index 0 is the Z chart and index 1 is the stability chart; datas, ChartUpdateTime
            // and mChartName use the same indices.
            mChart[0] = chart2;
            mChartName[0] = ZshaftTips.ToString();
            mChart[1] = chart1;
            mChartName[1] = gyroscopeTips.ToString();

            //初始化数据结束
            GyroStartTime = DateTime.Now;       //第一次陀螺启动

            // Starting every chart's last-refresh time at now means the first 30 ms of updates are
            // skipped by RefreshChart's throttle.
            for (int i = 0; i < ChartUpdateTime.Length; i++)
                ChartUpdateTime[i] = DateTime.Now;      //图表上次刷新时间

            for (int i = 0; i < mChart.Length; i++)
            {
                //设置Ｘ轴显示格式
                mChart[i].ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";

                //设置Ｘ轴标签不显示最后一个点
                mChart[i].ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = false;

                //Ｘ轴最大值与最小值之间的间距类型
                mChart[i].ChartAreas[0].AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Milliseconds;

                //Ｘ轴标签显示的间距(与上一个参数IntervalType结合使用，就是秒,即1秒)
                mChart[i].ChartAreas[0].AxisX.LabelStyle.Interval = 1000;

                //Ｘ轴主网格的间距类型
                mChart[i].ChartAreas[0].AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Milliseconds;

                //Ｘ轴主网格与下一个主网格的间距(intervalType结合使用，即1秒)
                mChart[i].ChartAreas[0].AxisX.MajorGrid.Interval = 1000;

                //设置Ｘ轴是否允许移动  
                mChart[i].ChartAreas[0].CursorX.IsUserEnabled = true;

                //设置Ｘ轴是否允许选择范围
                mChart[i].ChartAreas[0].CursorX.IsUserSelectionEnabled = true;

                //设置可缩放  
                mChart[i].ChartAreas[0].AxisX.ScaleView.Zoomable = true;   //设置Ｘ轴是否可缩放,可缩放Y不可缩放

                //设置滚动条的位置是否靠边,false靠边，true内移
                mChart[i].ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;

                //光标的间隔类型和间隔
                mChart[i].ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;

                // A zero cursor interval lets the cursor move freely instead of snapping to
                // interval steps.
                mChart[i].ChartAreas[0].CursorX.Interval = 0;

                mChart[i].ChartAreas[0].CursorX.IntervalOffset = 0;

                //默认显示图示，这个是标题
                mChart[i].Series[0].IsVisibleInLegend = true;

                //设置数据点样式
                mChart[i].Series[0].MarkerStyle = MarkerStyle.Circle;

            }
            // Called by hand so the two group boxes get their split heights before the form is
            // first shown.
            FrmGyroAutoCalPerms_Resize(null, null);

            // Background thread, so it does not keep the process alive after the form closes.
            readThread = new Thread(readDataTh);
            readThread.IsBackground = true;
            readThread.Start();
            ToReadDataTh = true;
        }



        /// <summary>
        /// 窗口加载完成，创建线程不停的读取传感器数据
        /// </summary>
        private bool bolReadGyroFinish = true;
        /// <summary>
        /// Polling-loop flag; FormClosed sets it false, which ends readDataTh on its next pass.
        /// </summary>
        private bool ToReadDataTh = true;
        private Thread readThread;
        /// <summary>
        /// Latest value per chart, written by UpdateReg and plotted by RefreshChart at the same
        /// index.
        /// </summary>
        double[] datas = new double[2];
        /// <summary>
        /// Time of the last read request; lets the loop resend if no reply arrives within 1500 ms.
        /// </summary>
        private DateTime GyroStartTime;
        DateTime[] ChartUpdateTime = new DateTime[2];
        /// <summary>
        /// Runs until ToReadDataTh is false, keeping at most one read of register 0x6a (106) in
        /// flight at a time.
        /// </summary>
        private void readDataTh()
        {
            while (ToReadDataTh)
            {
                // Sends when UpdateReg has seen a 106 reply, or after 1500 ms without one, so a
                // lost reply does not stop polling.
                if (bolReadGyroFinish || GyroStartTime.AddMilliseconds(1500) < DateTime.Now)
                {
                    bolReadGyroFinish = false;
                    GyroStartTime = DateTime.Now;
                    ReadReg(0x6a, 1);
                }
                // Joining the current thread with a timeout just waits for 50 ms, which sets the
                // loop's pace.
                readThread.Join(50);
            }
        }

        /// <summary>
        /// 窗口关闭前关闭读取寄存器线程
        /// </summary>
        private void FrmGyroAutoCalPerms_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only signals the polling thread to stop; it leaves within about 50 ms.
            ToReadDataTh = false;
            // After closing, check-box changes made by UpdateReg no longer send writes.
            isCheckChange = false;
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// Z轴 静止阈值， 只能输入小数点或者数字，绑定KEY.Press
        /// </summary>
        private void txtZaxisStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace and is always let through.
            if (e.KeyChar == 8)
                return;
            // Accepts only digits and '.'; e.Handled drops any other key. The designer also binds
            // this handler to the gyro threshold box.
            if (!"0.123456789".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Z轴 静止时间， 只能输入数字，绑定KEY.Press
        /// </summary>
        private void txtZaxisStabilizationTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, plus backspace; also bound to the gyro stabilization time box.
            if (e.KeyChar == 8)
                return;
            if (!"0123456789".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }
        #endregion


        #region 刷新数据
        /// <summary>
        /// 刷新寄存器值.处理接受数据
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">寄存器值</param>
        public void UpdateReg(byte Addr, Int16 sData)
        {
            // Lets callers on any thread use this method; the call is queued to the UI thread and
            // this call returns at once.
            if (this.InvokeRequired)
            {
                try
                {
                    // The empty catch drops the update when BeginInvoke throws
                    // InvalidOperationException.
                    this.BeginInvoke(new Action<byte, Int16>(UpdateReg), Addr, sData);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            // Passes each register on to an open calibration window, so it receives the same data
            // stream.
            if (frmGyroCail != null && !frmGyroCail.IsDisposed)
                frmGyroCail.UpdateReg(Addr, sData);
            // For non-Modbus protocols, chart 0 is refreshed from "52_2" on every call, whatever
            // Addr is; int.Parse throws if that text is not an integer.
            if (OtherUpdata)
            {
                // Scales the raw reading; "16384" gives 16384 / 32768.0 * 2000 = 1000.
                datas[0] = int.Parse(DeviceModel.GetDeviceData("52_2")) / 32768.0 * 2000;
                RefreshChart(0);
            }

            switch (Addr)
            {
                case 57:
                    {
                        // Same scaling as above for register 57; sData 16384 plots as 1000.
                        datas[0] = sData / 32768.0 * 2000;
                        RefreshChart(0);
                        break;
                    }
                case 97:
                    // Register 97 (0x61) holds the gyro threshold times 1000; 50 shows as "0.050".
                    txtGyroStaticThreshold.Text = (sData / 1000.0).ToString("f3");
                    if (sData == -1)   //处于交直流静止，需要关闭陀螺仪校准
                    {
                        // isCheckChange is true by now, so this raises checkBox1_CheckedChanged
                        // and its writes when the box was unchecked.
                        checkBox1.Checked = true;
                    }
                    break;
                case 99:
                    // Register 99 (0x63) is the gyro stabilization time written by
                    // btnGyroSetup_Click.
                    txtGyroStabilizationTime.Text = sData.ToString();
                    break;
                case 110:
                    {
                        // Register 110 (0x6e) is the Z time written by btnSetup_Click.
                        txtZaxisStabilizationTime.Text = sData.ToString();
                        break;
                    }
                case 106:
                    {
                        // Reply to readDataTh's poll of 0x6a; sData 1000 gives 1000 * 180 / (π *
                        // 1000) ≈ 57.296.
                        datas[1] = sData * 180 / (Math.PI * 1000);
                        // Marks the reply as received so the polling thread sends the next read
                        // straight away.
                        bolReadGyroFinish = true;
                        RefreshChart(1);
                        break;
                    }
                case 111:
                    // Register 111 (0x6f) holds the Z threshold times 1000, shown to three
                    // decimals.
                    txtZaxisStaticThreshold.Text = (sData / 1000.0).ToString("f3");
                    if (sData == -1)   //处于交直流静止，需要关闭陀螺仪Z轴校准
                    {
                        // Like case 97, this raises checkBox2_CheckedChanged and its writes when
                        // the box was unchecked.
                        checkBox2.Checked = true;
                    }
                    break;

            }
        }

        /// <summary>
        /// 刷新图表  委托执行单元
        /// </summary>
        /// <param name="cIndex">图表数组索引</param>
        public void RefreshChart(int cIndex)
        {
            // Set when old points are removed, so the axis range is recalculated only when the
            // series scrolled.
            bool isMoved = false;
            // Checks chart2 for both charts because they share the form's UI thread; Invoke waits
            // for the redraw to finish.
            if (chart2.InvokeRequired)
            {
                try
                {
                    // Any exception during the marshalled call is swallowed and the update is
                    // dropped.
                    this.Invoke(new RefreshDataHandler(RefreshChart), cIndex);
                }
                catch (Exception ex)
                {
                }
                return;
            }
            // Throttle: each chart redraws at most once per 30 ms; values arriving in between are
            // not plotted but remain in datas.
            if (ChartUpdateTime[cIndex].AddMilliseconds(30) < DateTime.Now)
                ChartUpdateTime[cIndex] = DateTime.Now;
            else
                return;

            for (int i = 0; i < mChart[cIndex].Series.Count; i++)
            {
                // X is the arrival time, which the chart stores as an OLE Automation date; the
                // MouseMove handlers convert it back with FromOADate.
                mChart[cIndex].Series[i].Points.AddXY(DateTime.Now, datas[cIndex]);
                // Removes the oldest points, so each series keeps at most 100 points.
                while (mChart[cIndex].Series[i].Points.Count > 100 ||       //当Y轴数据点数超过100,或者X轴数据瑞范围超过100
                        mChart[cIndex].Series[i].Points[mChart[cIndex].Series[i].Points.Count - 1].XValue - mChart[cIndex].Series[i].Points[0].XValue > 100)
                {
                    isMoved = true;
                    mChart[cIndex].Series[i].Points.RemoveAt(0);       //删除第一个节点 
                }
            }
            // Legend shows the chart name plus the latest value to three decimals.
            mChart[cIndex].Series[0].LegendText = mChartName[cIndex] + ":" + datas[cIndex].ToString("f3");
            if (isMoved)
            {
                mChart[cIndex].ChartAreas[0].RecalculateAxesScale();
            }

        }
        #endregion

        #region 静止阈值及陀螺仪稳定时间
        /// <summary>
        /// Z轴 静止阈值 及稳定时间 设置处理
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Both fields are required; an empty one shows the localized message and nothing is
            // sent.
            if (txtZaxisStaticThreshold.Text == string.Empty)
            {
                MessageBox.Show(isEmptyTips.ToString());
                return;
            }
            if (txtZaxisStabilizationTime.Text == string.Empty)
            {
                MessageBox.Show(isEmptyTips.ToString());
                return;
            }
            ushort zTime;
            // Values outside 0..65535 or not numeric return silently.
            if (!ushort.TryParse(txtZaxisStabilizationTime.Text, out zTime))
            {
                return;
            }

            btnZaxisSetup.Enabled = false;
            double zThreshold;
            // If the threshold fails to parse or the device id is missing, the button is
            // re-enabled and nothing more is sent. "0.05" is written as 50.
            if (!double.TryParse(txtZaxisStaticThreshold.Text, out zThreshold) || !WriteReg(0x6f, (Int16)(zThreshold * 1000.0), false, "Z轴静止阈值"))
            {
                btnZaxisSetup.Enabled = true;
                return;
            }
            // The form is disabled during the 50 ms pause between the two writes; the pause blocks
            // the UI thread.
            this.Enabled = false;
            Thread.Sleep(50);
            // Only this second write is saved. unchecked keeps the 16-bit pattern: 40000 becomes
            // -25536, which is still sent as 0x9C40.
            WriteReg(0x6e, unchecked((Int16)zTime), true, "Z轴稳定时间");
            btnZaxisSetup.Enabled = true;
            this.Enabled = true;
        }

        /// <summary>
        /// Splits the height, minus 40 pixels, equally between the two group boxes; height 600
        /// gives 280 each.
        /// </summary>
        private void FrmGyroAutoCalPerms_Resize(object sender, EventArgs e)
        {
            groupBox1.Height = ((this.Height - 30) - 10) / 2;
            groupBox2.Height = groupBox1.Height;
        }

        /// <summary>
        /// 陀螺静止阈值 及稳定时间 设置处理
        /// </summary>
        private void btnGyroSetup_Click(object sender, EventArgs e)
        {
            if (txtGyroStaticThreshold.Text == string.Empty)
            {
                MessageBox.Show(isEmptyTips.ToString());
                return;
            }
            if (txtGyroStabilizationTime.Text == string.Empty)
            {
                MessageBox.Show(isEmptyTips.ToString());
                return;
            }
            // Enforces 5..65000 before sending.
            if (int.Parse(txtGyroStabilizationTime.Text) < 5 || long.Parse(txtGyroStabilizationTime.Text) > 65000)
            {
                MessageBox.Show(GyroTimeTips.ToString());
                return;
            }
            double gyroThreshold;
            if (!double.TryParse(txtGyroStaticThreshold.Text, out gyroThreshold))
            {
                return;
            }
            this.Enabled = false;
            btnGyroSetup.Enabled = false;
            // Threshold is scaled by 1000 as in btnSetup_Click; these writes go to 0x61 and 0x63,
            // the registers UpdateReg shows as 97 and 99.
            WriteReg(0x61, (Int16)(gyroThreshold * 1000.0), false, "陀螺静止阈值");
            Thread.Sleep(50);
            // Saved with the second write; unchecked keeps values above 32767 as the same 16-bit
            // pattern.
            WriteReg(0x63, unchecked((Int16)UInt16.Parse(txtGyroStabilizationTime.Text)), true, "陀螺稳定时间");
            btnGyroSetup.Enabled = true;
            this.Enabled = true;
        }
        #endregion

        #region 显示坐标点值
        /// <summary>
        /// Shows the time and value of the point under the mouse in lblShowXY, and hides it when
        /// the hit test finds no series.
        /// </summary>
        private void chart2_MouseMove(object sender, MouseEventArgs e)
        {
            //向图表的鼠标移动事件中加入一下代码以显示坐标点值     
            Axis ax = chart2.ChartAreas[0].AxisX;
            HitTestResult result = new HitTestResult();
            result = chart2.HitTest(e.X, e.Y);
            if (result != null && result.Series != null)
            {
                if (result.ChartElementType == ChartElementType.DataPoint
                    && result.PointIndex >= 0)
                {
                    DataPoint dp = (DataPoint)result.Object;

                    double x = result.Series.Points[result.PointIndex].XValue;
                    double y = result.Series.Points[result.PointIndex].YValues.First();

                    lblShowXY.Text = "时间:" + DateTime.FromOADate(x).ToString("HH:mm:ss.fff") + "\r\n\r\n数据:" + y.ToString("f3");
                    lblShowXY.Location = new System.Drawing.Point(e.X, e.Y);

                    // Keeps the label inside the form by pulling it back 15 pixels from the right
                    // edge.
                    if (lblShowXY.Width + lblShowXY.Left > this.Width)
                        lblShowXY.Left = this.Width - lblShowXY.Width - 15;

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
        /// Same as chart2_MouseMove, except the label's Y is shifted by groupBox2.Top so it is
        /// placed in form coordinates.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            //向图表的鼠标移动事件中加入一下代码以显示坐标点值     
            Axis ax = chart1.ChartAreas[0].AxisX;
            HitTestResult result = new HitTestResult();
            result = chart1.HitTest(e.X, e.Y);
            if (result != null && result.Series != null)
            {
                if (result.ChartElementType == ChartElementType.DataPoint
                    && result.PointIndex >= 0)
                {
                    DataPoint dp = (DataPoint)result.Object;

                    double x = result.Series.Points[result.PointIndex].XValue;
                    double y = result.Series.Points[result.PointIndex].YValues.First();

                    lblShowXY.Text = "时间:" + DateTime.FromOADate(x).ToString("HH:mm:ss.fff") + "\r\n\r\n数据:" + y.ToString("f3");
                    lblShowXY.Location = new System.Drawing.Point(e.X, e.Y + groupBox2.Top);

                    if (lblShowXY.Width + lblShowXY.Left > this.Width)
                        lblShowXY.Left = this.Width - lblShowXY.Width - 15;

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
        #endregion
        #region 开关陀螺仪Z轴自动校准
        /// <summary>
        /// 开启关闭陀螺Z 轴仪自动校准
        /// 陀螺仪自动校准阈值设置为 1 陀螺仪自动校准功能关闭;
        /// 陀螺仪自动校准阈值设置为 0 陀螺仪自动校准功能开启;
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made while the constructor runs and after the form closes.
            if (!isCheckChange)
                return;
            // Disabled during the writes and pauses, so the box can't be toggled again partway
            // through.
            checkBox2.Enabled = false;
            if (checkBox2.Checked)
            {
                // A separate saved write of the unlock value; each WriteReg call also sends its
                // own unlock frame first.
                WriteReg(0x69, unchecked((Int16)0x88B5), true, "解锁");     //解锁 0x69　0xB588 解锁
                System.Threading.Thread.Sleep(10);
                // Checked writes 1 to 0x6f, then clears register 10; unchecked writes 0, matching
                // the rule in the summary above.
                WriteReg(0x6f, 1, true, "取消Z轴陀螺仪校准");
                System.Threading.Thread.Sleep(10);
                WriteReg(10, 0, true, "取消角速度Z零偏");
                // Z settings can't be edited while the box is checked; unchecking re-enables them.
                txtZaxisStaticThreshold.Enabled = false;
                txtZaxisStabilizationTime.Enabled = false;
                btnZaxisSetup.Enabled = false;
            }
            else
            {
                // Only the one write is needed to switch back; the other registers are left as
                // they are.
                WriteReg(0x6f, 0, true, "开启陀螺仪自动校准");
                txtZaxisStaticThreshold.Enabled = true;
                txtZaxisStabilizationTime.Enabled = true;
                btnZaxisSetup.Enabled = true;
            }
            checkBox2.Enabled = true;
        }

        /// <summary>
        /// 开启关闭关陀螺仪自动校准
        /// 陀螺仪自动校准阈值设置为 1 陀螺仪自动校准功能关闭;
        /// 陀螺仪自动校准阈值设置为 0 陀螺仪自动校准功能开启;
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as checkBox2: only user-driven changes after construction send writes.
            if (!isCheckChange)
                return;
            checkBox1.Enabled = false;
            if (checkBox1.Checked)
            {
                // Same sequence as checkBox2_CheckedChanged but on register 0x61, clearing
                // registers 8, 9 and 10 with 10 ms pauses.
                WriteReg(0x69, unchecked((Int16)0x88B5), true, "解锁");     //解锁 0x69　0xB588 解锁
                System.Threading.Thread.Sleep(10);
                WriteReg(0x61, 1, true, "取消陀螺仪自动校准");
                System.Threading.Thread.Sleep(10);
                WriteReg(8, 0, true, "取消角速度X零偏");
                System.Threading.Thread.Sleep(10);
                WriteReg(9, 0, true, "取消角速度Y零偏");
                System.Threading.Thread.Sleep(10);
                WriteReg(10, 0, true, "取消角速度Z零偏");
                // While checked, the gyro threshold and time can't be edited or sent.
                txtGyroStabilizationTime.Enabled = false;
                txtGyroStaticThreshold.Enabled = false;
                btnGyroSetup.Enabled = false;
            }
            else
            {
                WriteReg(0x61, 0, true, "开启陀螺仪自动校准");
                txtGyroStabilizationTime.Enabled = true;
                txtGyroStaticThreshold.Enabled = true;
                btnGyroSetup.Enabled = true;
            }
            checkBox1.Enabled = true;
        }

        #endregion

        /// <summary>
        /// 打开陀螺仪校准窗口
        /// </summary>
        private void GyroCalibrationBtn_Click(object sender, EventArgs e)
        {
            // Each click opens a new window; frmGyroCail then refers to the latest one, which
            // UpdateReg feeds with register updates.
            frmGyroCail = new FrmGyroCail(frmGyroCailOption);
            frmGyroCail.Show();
        }
    }
}
