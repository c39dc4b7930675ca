/*
 * A WinForms window that shows two live line charts of gyro readings and writes the device's
 * static-threshold, stabilization-time and auto-calibration registers. After Load, a background
 * thread keeps requesting register 0x6A, while the owner feeds each device reply into UpdateReg,
 * which scales the raw value into datas and passes it to RefreshChart to be plotted on the UI
 * thread. Buttons and check boxes turn text-box input into register writes through WriteReg, which
 * frames them for Modbus or for the 0xFF 0xAA frame format depending on the protocol option. The
 * flags isCheckChange, bolReadGyroFinish and ToReadDataTh coordinate the constructor, the reader
 * thread, the reply path and form closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.KeyProcess.Enum;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using System.Diagnostics;
using Melvolin.Controls.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Tools;
using Melvolin.Framework.Core.Tool;

namespace Melvolin.Controls.Modular.GyroAutoCalPerms.Controls
{
    /// <summary>
    /// 陀螺稳定度，Z轴阈值配置窗口
    /// </summary>
    public partial class FrmGyroAutoCalPerms : Form
    {
        #region Lang Tips
        /// <summary>
        /// Bilingual texts; their ToString result is used as the legend prefix for each chart and
        /// as message-box text.
        /// </summary>
        private Lang  ZshaftTips = new Lang { ZHCN = "Z - 轴角速度", EN = "Z - shaft angular velocity" };
        private Lang  gyroscopeTips = new Lang { ZHCN = "陀螺仪稳定度", EN = "The gyroscope stability" };
        private Lang isEmptyTips = new Lang { ZHCN = "不可为空！", EN = "Not is empty!" };
        private Lang GyroTimeTips = new Lang { ZHCN = "陀螺稳定时间不在5~65000内！", EN = "Gyro stabilization time was not in 5 ~ 65000!" };
        #endregion

        /// <summary>
        /// Taken from the option in the constructor; every register read and write goes through it.
        /// </summary>
        DeviceModel DeviceModel;
        Thread readThread;
        /// <summary>
        /// Index 0 is chart2 (Z-axis angular velocity) and index 1 is chart1 (gyro stability);
        /// datas and ChartUpdateTime use the same indexing.
        /// </summary>
        Chart[] mChart = new Chart[2];
        string[] mChartName = new string[2];
        /// <summary>
        /// Time of the last 0x6A request; readDataTh sends a new one once 1500 ms have passed since
        /// then, even if no reply arrived.
        /// </summary>
        private DateTime GyroStartTime;

        /// <summary>
        /// 二级界面选项
        /// </summary>
        public FrmGyroAutoCalPermsOption FrmGyroAutoCalPermsOption { get; }

        /// <summary>
        /// 陀螺校准选项
        /// </summary>
        public Melvolin.Controls.Modular.GyroCail.Entity.FrmGyroCailOption frmGyroCailOption = new Melvolin.Controls.Modular.GyroCail.Entity.FrmGyroCailOption();

        /// <summary>
        /// 陀螺校准窗口
        /// </summary>
        public Melvolin.Controls.Modular.GyroCail.Forms.FrmGyroCail frmGyroCail { get; set; }

        //是否由其他菜单项发出刷新传感器参数命令
        bool OtherUpdata = false;
        //是否为开关、复选框发出的更改。CheckChange
        bool isCheckChange = false;
        //上次陀螺命令返回。
        bool bolReadGyroFinish = true;
        /// <summary>
        /// 传感器连接打开readDataTh线程时，设为 true，
        /// 设为 false 可停止线程。
        /// </summary>
        bool ToReadDataTh = true;

        /// <summary>
        /// Latest scaled value for each chart, written by UpdateReg and read by RefreshChart.
        /// </summary>
        double[] datas = new double[2];
        /// <summary>
        /// Time of the last point drawn for each chart, used to draw at most one point per 30 ms
        /// per chart.
        /// </summary>
        DateTime[] ChartUpdateTime = new DateTime[2];

        /// <summary>
        /// Matches RefreshChart so it can be re-invoked on the UI thread.
        /// </summary>
        private delegate void RefreshDataHandler(int cIndex);

        public FrmGyroAutoCalPerms(FrmGyroAutoCalPermsOption frmGyroAutoCalPermsOption)
        {
            this.FrmGyroAutoCalPermsOption = frmGyroAutoCalPermsOption;
            this.DeviceModel = frmGyroAutoCalPermsOption.DeviceModel;

            // With any protocol other than Modbus, UpdateReg also redraws the Z chart from device
            // data "52_2" on every update.
            if (FrmGyroAutoCalPermsOption.Protocol != ZalneTecProtocol.Modbus)
            {
                OtherUpdata = true;
            }
            // The calibration sub-window gets the same device and protocol as this one.
            frmGyroCailOption.DeviceModel = frmGyroAutoCalPermsOption.DeviceModel;
            frmGyroCailOption.Protocol = frmGyroAutoCalPermsOption.Protocol;

            InitializeComponent();
            // Set only after InitializeComponent, because setting Checked there raises
            // CheckedChanged; while this is false the handlers return without writing to the
            // device.
            isCheckChange = true;
        }

        /// <summary>
        /// 显示陀螺仪参数
        /// </summary>
        /// <param name="GyroParms"></param>
        public void ShowGyroParms(string[] GyroParms)
        {
            // Expects at least four entries in the order Z threshold, gyro threshold, Z time, gyro
            // time.
            txtZaxisStaticThreshold.Text = GyroParms[0];
            txtZaxisStabilizationTime.Text = GyroParms[2];
            txtGyroStabilizationTime.Text = GyroParms[3];
            txtGyroStaticThreshold.Text = GyroParms[1];
            // The match is on the exact text "0.000". Unchecking runs the CheckedChanged handler,
            // which writes to the device, since isCheckChange is already true by then.
            if (txtGyroStaticThreshold.Text.Equals("0.000"))
            {
                checkBox1.Checked = false;
            }
            if (txtZaxisStaticThreshold.Text.Equals("0.000"))
            {
                checkBox2.Checked = false;
            }
        }

        /// <summary>
        /// 写设备寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            List<byte[]> commandList = new List<byte[]>();

            if (FrmGyroAutoCalPermsOption.Protocol == ZalneTecProtocol.Modbus)
            {
                // The Modbus frame needs the device address; if it cannot be read, nothing is sent
                // and false is returned.
                bool result = DeviceModel.GetDeviceDataToByte("ADDR", out byte devAddr);
                if (!result)
                {
                    return false;
                }

                // Each write is preceded by a fixed write of 0xB588 to register 0x69; the
                // non-Modbus branch sends the same value as low byte 0x88 and high byte 0xB5.
                commandList.Add(Modbus16Utils.GetWrite(devAddr, 0x69, 0xB588));
                commandList.Add(Modbus16Utils.GetWrite(devAddr, reg, value));
                if (isSave)
                {
                    // The optional extra write of 0 to register 0x00 follows the data write, so
                    // callers that write two registers set isSave only on the second one.
                    commandList.Add(Modbus16Utils.GetWrite(devAddr, 0x00, 0x0000));
                }

                for (int i = 0; i < commandList.Count; i++)
                {
                    // Commands go out in list order, and true is returned without looking at any
                    // reply.
                    DeviceModel.ReadData(commandList[i], -1);
                }
            }
            else
            {
                commandList.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xB5 });
                // The value goes low byte first: 0x1234 gives bytes 0x34, 0x12.
                commandList.Add(new byte[] { 0xff, 0xaa, reg, (byte)(value), (byte)(value >> 8) });
                if (isSave)
                {
                    commandList.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });
                }

                for (int i = 0; i < commandList.Count; i++)
                {
                    DeviceModel.ReadData(commandList[i], -1);
                }
            }

            return true;
        }

        /// <summary>
        /// 读设备寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private bool ReadReg(ushort Addr, int length = 1)
        {
            if (FrmGyroAutoCalPermsOption.Protocol == ZalneTecProtocol.Modbus)
            {
                bool result = DeviceModel.GetDeviceDataToByte("ADDR", out byte devAddr);
                if (!result)
                {
                    return false;
                }

                // Only the Modbus branch uses length; the other frame always carries just the
                // address.
                byte[] command = Modbus16Utils.GetRead(devAddr, Addr, length);

                DeviceModel.ReadData(command, -1);
            }
            else
            {
                // Register 0x27 plus the address split low byte first, e.g. 0x6A gives 0x6A, 0x00.
                byte[] command = new byte[] { 0xff, 0xaa, 0x27, (byte)(Addr), (byte)(Addr >> 8) };
                DeviceModel.ReadData(command, -1);
            }

            return true;
        }

        private void FrmGyroAutoCalPerms_Load(object sender, EventArgs e)
        {
            // chart2 is slot 0 and chart1 slot 1, matching the Addr cases in UpdateReg.
            mChart[0] = chart2;
            mChartName[0] = ZshaftTips.ToString();
            mChart[1] = chart1;
            mChartName[1] = gyroscopeTips.ToString();
            // Dates the first request so the 1500 ms timeout in readDataTh counts from load.
            GyroStartTime = DateTime.Now;

            for (int i = 0; i < ChartUpdateTime.Length; i++)
            {
                ChartUpdateTime[i] = DateTime.Now;
            }

            for (int i = 0; i < mChart.Length; i++)
            {
                // Labels and major grid lines every 1000 ms, and the user can select a range on X
                // to zoom.
                mChart[i].ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
                mChart[i].ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = false;
                mChart[i].ChartAreas[0].AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Milliseconds;
                mChart[i].ChartAreas[0].AxisX.LabelStyle.Interval = 1000;
                mChart[i].ChartAreas[0].AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Milliseconds;
                mChart[i].ChartAreas[0].AxisX.MajorGrid.Interval = 1000;
                mChart[i].ChartAreas[0].CursorX.IsUserEnabled = true;
                mChart[i].ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                mChart[i].ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                mChart[i].ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
                mChart[i].ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                mChart[i].ChartAreas[0].CursorX.Interval = 0;
                mChart[i].ChartAreas[0].CursorX.IntervalOffset = 0;
                mChart[i].Series[0].IsVisibleInLegend = true;
                mChart[i].Series[0].MarkerStyle = MarkerStyle.Circle;
            }

            // Called by hand so the group box heights fit the size the form has on load.
            FrmGyroAutoCalPerms_Resize(null, null);

            // Background thread, so it does not keep the process alive once the window is gone.
            readThread = new Thread(readDataTh);
            readThread.IsBackground = true;
            readThread.Start();
            // The loop condition relies on this flag, which is already true from its initializer
            // when Start runs.
            ToReadDataTh = true;
        }

        /// <summary>
        /// 清空图表
        /// </summary>
        public void ClearChart()
        {
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                chart1.Series[i].Points.Clear();
            }
            for (int i = 0; i < chart2.Series.Count; i++)
            {
                chart2.Series[i].Points.Clear();
            }
        }

        private void FrmGyroAutoCalPerms_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Makes readDataTh leave its loop after the current 50 ms wait.
            ToReadDataTh = false;
            // Keeps check-box changes made while the form closes from writing to the device.
            isCheckChange = false;
        }

        /// <summary>
        /// 开了个线程读数据,由于在工厂模块及陀螺线程里要重新读取传感器的角速度数据，所以线程放在外面。
        /// </summary>
        private void readDataTh()
        {
            while (ToReadDataTh)
            {
                // A new request goes out once the reply to the last one has arrived (UpdateReg
                // sets bolReadGyroFinish on Addr 0x6A) or after 1500 ms without one, so a lost
                // reply cannot stop polling.
                if (bolReadGyroFinish || GyroStartTime.AddMilliseconds(1500) < DateTime.Now)
                {
                    bolReadGyroFinish = false;
                    GyroStartTime = DateTime.Now;
                    //使角速度反馈工厂模块陀螺仪数据
                    ReadReg(0x6A);
                }
                // Called on the thread's own Thread object, so it cannot return early and simply
                // waits 50 ms per pass.
                readThread.Join(50);
            }
        }

        /// <summary>
        /// 数字键
        /// </summary>
        private void txtZaxisStaticThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (0x08) is let through; any other key not in the list is dropped by setting
            // Handled.
            if (e.KeyChar == 0x08)//是否为删除键
            {

            }
            else if (!"0.123456789".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 整数
        /// </summary>
        private void txtZaxisStabilizationTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08)//是否为删除键
            {

            }
            else if (!"0123456789".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 刷新缓存
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(Byte Addr, short sData)
        {
            // Each reply is also passed to the calibration window while it is open.
            if (frmGyroCail != null && !frmGyroCail.IsDisposed) frmGyroCail.UpdateReg(Addr, sData);
            if (OtherUpdata)
            {
                // Raw value over 32768 times 2000: a raw 16384 becomes 1000.
                datas[0] = (int.Parse(DeviceModel.GetDeviceData("52_2")) / 32768.0) * 2000;
                RefreshChart(0);
            }
            switch (Addr)
            {
                case 0x39:
                    // Same scaling applied to the incoming value: 8192 gives 500.
                    datas[0] = (sData / 32768.0) * 2000;
                    RefreshChart(0);
                    break;
                case 0x6A:
                    // Multiplies by 180/π and divides by 1000: sData 1000 gives about 57.296.
                    datas[1] = (sData) * 180 / (Math.PI * 1000);
                    // Lets readDataTh send the next 0x6A request at once.
                    bolReadGyroFinish = true;
                    RefreshChart(1);
                    break;
            }
        }

        /// <summary>
        /// 刷新图表数据
        /// </summary>
        public void RefreshChart(int cIndex)
        {
            // Throttles each chart to one point per 30 ms; calls inside the window return at once.
            if (ChartUpdateTime[cIndex].AddMilliseconds(30) < DateTime.Now)
            {
                // The time is stamped only on the UI thread. A background call passes the check,
                // invokes this method, and the UI-thread call checks again and stamps it.
                if (!chart2.InvokeRequired) ChartUpdateTime[cIndex] = DateTime.Now;
            }
            else
            {
                return;
            }
            bool bolReMax = false;
            //如果当前线程不是创建线程的线程
            //InvokeRequired表示当前线程不是创建线程。
            if (chart2.InvokeRequired)
            {
                try
                {
                    //通过代理来调用当前方法，当执行this.Invoke方法后，
                    //方法将会在创建线程里执行
                    this.Invoke(new RefreshDataHandler(this.RefreshChart), new object[] { cIndex });
                }
                catch (Exception ex)
                {
                    // Failures of Invoke, for example once the form has closed, are only written
                    // to the debug output.
                    Debug.WriteLine(ex.Message);
                }
            }
            else
            {
                //数据格式 = Points.AddXY(X轴，Y轴) DateTimePoint类
                for (int AS = 0; AS < mChart[cIndex].Series.Count; AS++)
                {
                    // X is the current time, which the chart keeps as an OLE Automation date; the
                    // mouse-move handlers turn it back with DateTime.FromOADate.
                    mChart[cIndex].Series[AS].Points.AddXY(DateTime.Now, datas[cIndex]);
                    // Oldest points are removed while there are more than 100, or while last X
                    // minus first X is over 100.
                    while (mChart[cIndex].Series[AS].Points.Count > 100 || mChart[cIndex].Series[AS].Points[mChart[cIndex].Series[AS].Points.Count - 1].XValue - mChart[cIndex].Series[AS].Points[0].XValue > 100)
                    {
                        bolReMax = true;
                        mChart[cIndex].Series[AS].Points.RemoveAt(0);
                    }
                }
                //显示当前角速度值
                mChart[cIndex].Series[0].LegendText = mChartName[cIndex] + ":" + datas[cIndex].ToString("f3");
                // Axes are rescaled only when points were removed.
                if (bolReMax) mChart[cIndex].ChartAreas[0].RecalculateAxesScale();
            }
        }

        /// <summary>
        /// Z轴陀螺稳定度
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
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

            // Parse failures return silently, with no message, unlike empty input.
            if (!double.TryParse(txtZaxisStaticThreshold.Text, out double zThreshold) || !ushort.TryParse(txtZaxisStabilizationTime.Text, out ushort zTime))
            {
                return;
            }

            btnZaxisSetup.Enabled = false;
            // The threshold is sent in thousandths: 0.05 becomes 50. No save flag here, so the
            // save is sent only once, after the second write.
            bool bolSave = WriteReg(0x6F, (short)(zThreshold * 1000), false, "Z轴静止阈值");
            if (!bolSave)
            {
                btnZaxisSetup.Enabled = true;
                return;             
            }
            // The form stays disabled during the 50 ms pause and the second write, so no other
            // input runs in between.
            this.Enabled = false;
            Thread.Sleep(50);
            // A time above 32767 turns negative as a short but keeps the same 16 bits: 40000
            // becomes -25536, sent as bytes 0x40, 0x9C in the non-Modbus frame.
            bolSave = WriteReg(0x6E, (short)zTime, true, "Z轴稳定时间");
            btnZaxisSetup.Enabled = true;
            this.Enabled = true;
        }

        /// <summary>
        /// 窗口放大，更改GroupBox高度的位置
        /// </summary>
        private void FrmGyroAutoCalPerms_Resize(object sender, EventArgs e)
        {
            // Half of the height left after 40 pixels: a 600-pixel form gives each group box 280.
            groupBox1.Height = (this.Height - 30 - 10) / 2;
            groupBox2.Height = groupBox1.Height;
        }

        /// <summary>
        /// 陀螺稳定度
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

            // Accepted range is 5 to 65000 inclusive; anything outside shows GyroTimeTips and
            // writes nothing.
            if (int.Parse(txtGyroStabilizationTime.Text) < 5 || long.Parse(txtGyroStabilizationTime.Text) > 65000)
            {
                MessageBox.Show(GyroTimeTips.ToString());
                return;
            }
            if (!double.TryParse(txtGyroStaticThreshold.Text, out double gyroThreshold))
            {
                return;
            }
            this.Enabled = false;
            btnGyroSetup.Enabled = false;
            // Threshold in thousandths (0.2 becomes 200), written to 0x61 without save; 0x63
            // follows with the save flag.
            bool bolOK = WriteReg(0x61, (short)(gyroThreshold * 1000), false, "陀螺静止阈值");
            Thread.Sleep(50);
            bolOK = WriteReg(0x63, (short)ushort.Parse(txtGyroStabilizationTime.Text), true, "陀螺稳定时间");
            btnGyroSetup.Enabled = true;
            this.Enabled = true;
        }

        /// <summary>
        /// 动态显示chart上XY值 Z - 轴角速度
        /// </summary>
        private void chart2_MouseMove(object sender, MouseEventArgs e)
        {
            ChartArea CArea = chart2.ChartAreas[0];
            HitTestResult testResult = new HitTestResult();
            // The hit test uses the mouse position in chart coordinates.
            testResult = chart2.HitTest(e.X, e.Y);

            if (testResult.Series != null)
            {
                // Only a hit on a data point updates the label; other hits within a series leave
                // it as it was.
                if (testResult.ChartElementType == ChartElementType.DataPoint && testResult.PointIndex >= 0)
                {
                    DataPoint point = (DataPoint)testResult.Object;
                    double ptX = testResult.Series.Points[testResult.PointIndex].XValue;
                    double ptY = testResult.Series.Points[testResult.PointIndex].YValues.First();

                    lblShowXY.Text = "时间:" + DateTime.FromOADate(ptX).ToString("HH:mm:ss.fff") + "\r\n\r\n" + "数据:" + ptY.ToString("f3");
                    lblShowXY.Location = new System.Drawing.Point(e.X, e.Y);
                    if (lblShowXY.Width + lblShowXY.Left > this.Width)
                    {
                        // Keeps the label inside the form, 15 pixels from its right edge.
                        lblShowXY.Left = this.Width - lblShowXY.Width - 15;
                    }
                    lblShowXY.Visible = true;
                    this.Cursor = Cursors.Hand;
                }
            }
            else
            {
                // Moving off every series hides the label and restores the normal cursor.
                lblShowXY.Visible = false;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 动态显示chart上XY值 - 陀螺仪稳定度
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            ChartArea CArea = chart1.ChartAreas[0];
            HitTestResult testResult = new HitTestResult();
            testResult = chart1.HitTest(e.X, e.Y);

            if (testResult.Series != null)
            {
                if (testResult.ChartElementType == ChartElementType.DataPoint && testResult.PointIndex >= 0)
                {
                    DataPoint point = (DataPoint)testResult.Object;
                    double ptX = testResult.Series.Points[testResult.PointIndex].XValue;
                    double ptY = testResult.Series.Points[testResult.PointIndex].YValues.First();

                    lblShowXY.Text = "时间:" + DateTime.FromOADate(ptX).ToString("HH:mm:ss.fff") + "\r\n\r\n" + "数据:" + ptY.ToString("f3");
                    // groupBox2.Top is added because lblShowXY lies on the form while the chart
                    // sits lower down, inside groupBox2.
                    lblShowXY.Location = new System.Drawing.Point(e.X, e.Y + groupBox2.Top);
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
        /// Z轴陀螺仪自动校准
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early during InitializeComponent and after the form has closed.
            if (!isCheckChange)
            {
                return;
            }
            // Disabled while the writes run, so it cannot be toggled again in the meantime.
            checkBox2.Enabled = false;
            if (checkBox2.Checked)//取消陀螺仪校准
            {
                // Checked: writes 1 to 0x6F, then 0 to 0x0A with save, and locks the Z inputs.
                WriteReg(0x6F, 0x00001, false, "取消Z轴陀螺仪校准");
                Thread.Sleep(10);
                WriteReg(0x0A, 0x0000, true, "取消角速度Z零偏");
                txtZaxisStaticThreshold.Enabled = false;
                txtZaxisStabilizationTime.Enabled = false;
                btnZaxisSetup.Enabled = false;
            }
            else
            {
                // Unchecked: writes 0 to 0x6F with save and unlocks the Z threshold and time
                // inputs.
                WriteReg(0x6F, 0x0000, true, "开启陀螺仪自动校准");
                txtZaxisStaticThreshold.Enabled = true;
                txtZaxisStabilizationTime.Enabled = true;
                btnZaxisSetup.Enabled = true;
            }
            checkBox2.Enabled = true;
        }

        /// <summary>
        /// 陀螺稳定度
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (!isCheckChange)
            {
                return;
            }
            checkBox1.Enabled = false;
            if (checkBox1.Checked)//取消陀螺仪校准
            {
                // Checked: writes 1 to 0x61, then 0 to 0x08, 0x09 and 0x0A with 10 ms pauses,
                // saving only on the last write, and locks the gyro inputs.
                WriteReg(0x61, 0x00001, false, "取消陀螺仪自动校准");
                Thread.Sleep(10);
                WriteReg(0x08, 0x0000, false, "取消角速度X零偏");
                Thread.Sleep(10);
                WriteReg(0x09, 0x0000, false, "取消角速度Y零偏");
                Thread.Sleep(10);
                WriteReg(0x0A, 0x0000, true, "取消角速度Z零偏");
                txtGyroStabilizationTime.Enabled = false;
                txtGyroStaticThreshold.Enabled = false;
                btnGyroSetup.Enabled = false;
            }
            else
            {
                // Unchecked: writes 0 to 0x61 with save and unlocks the gyro inputs.
                WriteReg(0x61, 0x0000, true, "开启陀螺仪自动校准");
                txtGyroStabilizationTime.Enabled = true;
                txtGyroStaticThreshold.Enabled = true;
                btnGyroSetup.Enabled = true;
            }
            checkBox1.Enabled = true;
        }

        /// <summary>
        /// 陀螺校准
        /// </summary>
        private void GyroCalibrationBtn_Click(object sender, EventArgs e)
        {
            // Each click opens a new window and replaces the reference, so UpdateReg forwards data
            // only to the newest one.
            frmGyroCail = new Melvolin.Controls.Modular.GyroCail.Forms.FrmGyroCail(frmGyroCailOption);
            frmGyroCail.Show();
        }
    }
}
