/*
 * Runs a live magnetic-field calibration from a WinForms panel that hosts a WPF plot, and reads or
 * clears the sensor's stored field offsets and ranges. Start reads registers 0x02 to 0x04 on a
 * worker thread and waits for UpdateReg to store the replies in TempRegValueKeyConn. Then, on the
 * UI thread, it sends a start broadcast, switches baud, output content and rate, zeroes the
 * offsets, sets the ranges and turns sampling on. While IsCalibrate is set, each 0x3C reply pushes
 * one sample into the plot. Stop can write the plot's offsets; Stop and AbortCalibrate then
 * restore the captured registers and host baud and send an end broadcast. Register replies reach
 * the text boxes only through UpdateReg, so sending a read and showing its result are separate
 * steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Contexts;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Algorithm.RealMagCal.Entity;
using Melvolin.MagCal.Constant;
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Interface;
using Melvolin.Framework.MagCal.Utils;


namespace Melvolin.MagCal.RealTimeCalibration.Controls
{
    /// <summary>
    /// User control that runs live magnetometer calibration. It temporarily reconfigures the sensor
    /// link and output, feeds samples to the plot and puts the original settings back on Stop.
    /// </summary>
    public  class RealTimeCalibrationConfig : UserControl, InterfaceConfig
    {
        /// <summary>
        /// The WPF plot that collects samples; its tmpCalResult.flagOut holds the three values that
        /// Stop writes as field offsets.
        /// </summary>
        private ScottPlotWPF scottPlotWPF;
        /// <summary>
        /// Passed to every register read and write here, always together with deviceModel.
        /// </summary>
        private ZalneTecProtocol Protocol;
        /// <summary>
        /// Device handle whose GetDeviceData strings feed the labels and samples, and whose
        /// connector and SetSerialPortBaud change the host baud rate; btnClear returns early when
        /// it is null.
        /// </summary>
        public DeviceModel deviceModel;
        private Panel panel1;
        private Button btnVideoTeaching;
        private Button btnStop;
        private Button btnStart;
        private Button btnRead;
        /// <summary>
        /// Hosts the plot; the designer sets Child to null and the constructor replaces it with
        /// scottPlotWPF.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        /// <summary>
        /// The lblVal0..7 and chkStates_0..7 controls are looked up by name in panel2.Controls, so
        /// renaming them or moving them out of panel2 breaks the constructor loop and
        /// UpdateLabelData.
        /// </summary>
        private Label lblVal0;
        private CheckBox chkStates_0;
        private Label lblVal7;
        private CheckBox chkStates_7;
        private Label lblVal6;
        private CheckBox chkStates_6;
        private Label lblVal5;
        private CheckBox chkStates_5;
        private Label lblVal4;
        private CheckBox chkStates_4;
        private Label lblVal3;
        private CheckBox chkStates_3;
        private Label lblVal2;
        private CheckBox chkStates_2;
        private Label lblVal1;
        private CheckBox chkStates_1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// The plain Value labels show raw device strings, and the S labels show the same axes from
        /// the parameter passed to UpdateLabelData, formatted to three decimals.
        /// </summary>
        private Label lblGyroValue;
        private Label label2;
        private Label lblMagValue;
        private Label lblMag;
        private Label lblMagValueS;
        private Label label5;
        private Label lblGyroValueS;
        private Label label3;
        /// <summary>
        /// Set by the constructor; when checked, Stop writes the calibration offsets before it
        /// restores the sensor.
        /// </summary>
        private CheckBox chkWriteResult;
        private Label label1;
        /// <summary>
        /// Delay in milliseconds, slept after the offset and range writes in both start and clear;
        /// it is parsed again with int.Parse on each use.
        /// </summary>
        private TextBox txtDelayTimes;
        private Button btnClear;
        private GroupBox groupBox3;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Filled from registers 0x3A, 0x3B and 0x3C as whole numbers; textBoxH gets their vector
        /// length.
        /// </summary>
        private TextBox tbCurrentX;
        private TextBox textBoxH;
        private TextBox tbCurrentZ;
        private TextBox tbCurrentY;
        private GroupBox groupBox2;
        /// <summary>
        /// Filled from replies for 0x1C, 0x1D and 0x1E, which are the registers written with 500 at
        /// start and clear.
        /// </summary>
        private TextBox tbRangeX;
        private Label label10;
        private TextBox tbRangeZ;
        private TextBox tbRangeY;
        private Label label9;
        private Label label11;
        private GroupBox groupBox1;
        /// <summary>
        /// Filled from replies for 0x0B, 0x0C and 0x0D, the offset registers that Stop writes and
        /// clear zeroes.
        /// </summary>
        private TextBox tbHXOffset;
        private Label label12;
        private TextBox tbHZOffset;
        private Label label13;
        private TextBox tbHYOffset;
        private Label label14;
        /// <summary>
        /// The constructor hides this panel, so the write-result checkbox and the delay box cannot
        /// be seen, but their values still apply.
        /// </summary>
        private Panel panel4;
        /// <summary>
        /// Its ToString text is the OK/Cancel question shown before calibration starts; Cancel
        /// changes nothing.
        /// </summary>
        private Lang StartCalibrateTips = new Lang { ZHCN = "开始实时磁场校准会暂时修改传感器波特率、回传速率和输出内容！\r\n点击确定继续校准！", EN = "Starting real-time magnetic field calibration will temporarily modify the sensor baud rate, return rate, and output content! \r\n Click OK to continue calibration!" };

        /// <summary>
        /// Shown when the three original registers were not all captured, or when SetSensorConfig
        /// returns false.
        /// </summary>
        private Lang FailedToReadTheConfigurationTips = new Lang { ZHCN = "读取配置失败！", EN = "Failed to read the configuration!" };

        private Lang laterTips = new Lang { ZHCN = "请稍后", EN = "Please later" };

        private Lang CalibrationCompletedTips = new Lang { ZHCN = "校准完成", EN = "Calibration completed" };

        private Lang ReadingParametersTips = new Lang { ZHCN = "正在读取参数", EN = "Reading parameters" };

        private Lang ReadCompleteTips = new Lang { ZHCN = "读取完成", EN = "Read Complete" };

        private Lang calibrationTips = new Lang { ZHCN = "正在校准中,请将传感器静止放置2秒钟", EN = "Was in the calibration, please place the sensor static 2 seconds" };

        private Lang OperationTips = new Lang { ZHCN = "操作完成", EN = "Operation is completed" };

        private Lang sensorTips = new Lang { ZHCN = "请将传感器垂直放置", EN = "Please put the sensor vertically" };

        private Lang HorizontalTips = new Lang { ZHCN = "传感器水平位置", EN = "Horizontal position sensor" };

        private Lang VerticalTips = new Lang { ZHCN = "传感器垂直位置", EN = "Vertical position sensor" };

        private Lang StartTips = new Lang { ZHCN = "开始校准", EN = "Start the calibration" };

        private Lang endTips = new Lang { ZHCN = "结束校准", EN = "The end of the calibration" };

        private Lang PleaseKeepTips = new Lang { ZHCN = "请保持传感器当前的放置方式，慢速旋转一圈", EN = "Please keep current sensor placement, slow rotation" };

        private Lang PleaseSensorTips = new Lang { ZHCN = "请将传感器水平放置", EN = "Please place the sensor level" };
        private Lang cannotExceedTips = new Lang { ZHCN = "传感器倾斜度不可超过", EN = "Tilt sensor cannot exceed" };

        private Lang PositionedTips = new Lang { ZHCN = "°,请摆正位置！", EN = "Positioned °, please!" };

        private Lang MagneticSuccessTips = new Lang { ZHCN = "磁场校准成功", EN = "Magnetic field calibration success" };

        private Lang MagneticAgainTips = new Lang { ZHCN = "磁场校准结果不理想，请重试!", EN = "Magnetic field calibration results not ideal, please try again!" };

        private Lang MagneticFailureTips = new Lang { ZHCN = "磁场校准失败，请重试!", EN = "Magnetic field calibration failure, please try again!" };

        private Lang HorizontalUpTips = new Lang { ZHCN = "水平朝上", EN = "Horizontal Up" };

        private Lang HorizontalRightTips = new Lang { ZHCN = "水平朝右", EN = "Horizontal Right" };

        private Lang HorizontalDownTips = new Lang { ZHCN = "水平朝下", EN = "Horizontal Down" };

        private Lang HorizontalLeftTips = new Lang { ZHCN = "水平朝左", EN = "Horizontal Left" };

        private Lang VerticalUpTips = new Lang { ZHCN = "垂直朝上", EN = "Vertical Up" };

        private Lang VerticalDownTips = new Lang { ZHCN = "垂直朝下", EN = "Vertical Down" };

        private Lang VerticalLeftTips = new Lang { ZHCN = "垂直朝左", EN = "Vertical Left" };

        private Lang VerticalRightTips = new Lang { ZHCN = "垂直朝右", EN = "Vertical Right" };

        private Lang VideoTutorialURLTips = new Lang { ZHCN = "https://videos.example/magnetic-calibration-zh", EN = "https://videos.example/magnetic-calibration-en" };

        private BroadcastParameter broadcastParameter = new BroadcastParameter();

        /// <summary>
        /// True only between a successful start and Stop or AbortCalibrate; it gates sample pushes
        /// in UpdateReg and decides whether AbortCalibrate restores the sensor.
        /// </summary>
        private bool IsCalibrate = false;


        /// <summary>
        /// Holds the sensor's own values of registers 0x02, 0x03 and 0x04, captured before
        /// calibration. They are used to restore those registers afterwards, so this needs exactly
        /// those three keys before SetSensorConfig or ResetSensorConfig can run.
        /// </summary>
        private Dictionary<byte, short> TempRegValueKeyConn = new Dictionary<byte, short>();

        /// <summary>
        /// Host-side serial rate saved by SetSensorConfig before any switch; it stays 0 until that
        /// runs.
        /// </summary>
        private int BeforeBaudRate = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造
        /// </summary>
        public RealTimeCalibrationConfig(DeviceModel deviceModel, ZalneTecProtocol Protocol)
        {
            // All designer controls must exist before the lines below read or change them.
            InitializeComponent();
            chkWriteResult.Checked = true;
            panel4.Visible = false;
            this.Protocol = Protocol;
            this.deviceModel = deviceModel;
            // Stop is enabled only after a start succeeds, so it cannot restore registers that
            // were never captured.
            btnStop.Enabled = false;
            // The plot is created and placed in the host here, so the handlers that use it can
            // rely on it being set.
            scottPlotWPF = new ScottPlotWPF();
            this.elementHost1.Child = scottPlotWPF;
            // Syncs each plot line's visibility to its checkbox's designer state, which is checked
            // only for 5, 6 and 7, and blanks the matching value label.
            for (int i = 0; i < 8; i++)
            {
                // Each checkbox Tag holds the plot index, 0..7, matching its name suffix.
                CheckBox chkbox = (CheckBox)panel2.Controls["chkStates_" + i];
                scottPlotWPF.IsVisiblePlot(int.Parse(chkbox.Tag.ToString()), chkbox.Checked);
                panel2.Controls["lblVal" + i].Text = "";
            }
            // The plot receives a reference to this control.
            scottPlotWPF.Init(this);
            // These four labels stay empty until the first UpdateLabelData call.
            lblMagValue.Text = "";
            lblMagValueS.Text = "";
            lblGyroValue.Text = "";
            lblGyroValueS.Text = "";
        }
        /// <summary>
        /// 更新通道数据
        /// </summary>
        /// <param name="realMagCalParameter"></param>
        /// <param name="tmpCalResult"></param>
        public void UpdateLabelData(RealMagCalParameter realMagCalParameter, RealMagCalResult tmpCalResult)
        {
            // Each state is shown with three decimals, for example 1.23456 is shown as "1.235".
            for (int i = 0; i < 8; i++)
            {
                // The result is expected to carry at least 8 states, one per label.
                panel2.Controls["lblVal" + i].Text = tmpCalResult.states[i].ToString("f3");
            }

            // Device strings for keys 54_0..54_2 are joined with commas as they are, with no
            // number formatting, unlike the S label below.
            lblMagValue.Text = deviceModel.GetDeviceData("54_0") + "," + deviceModel.GetDeviceData("54_1") + "," + deviceModel.GetDeviceData("54_2");
            lblMagValueS.Text = realMagCalParameter.mag[0].ToString("f3") + "," + realMagCalParameter.mag[1].ToString("f3") + "," + realMagCalParameter.mag[2].ToString("f3");

            // Same joining for keys 52_0..52_2; the S label shows the parameter's gyro array
            // instead.
            lblGyroValue.Text = deviceModel.GetDeviceData("52_0") + "," + deviceModel.GetDeviceData("52_1") + "," + deviceModel.GetDeviceData("52_2");
            lblGyroValueS.Text = realMagCalParameter.gyro[0].ToString("f3") + "," + realMagCalParameter.gyro[1].ToString("f3") + "," + realMagCalParameter.gyro[2].ToString("f3");

            
        }
        /// <summary>
        /// 显示操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all eight checkboxes; the Tag string is the plot index, so a checkbox
            // whose Tag is not numeric makes int.Parse throw.
            CheckBox chkBox = (CheckBox)sender;
            scottPlotWPF.IsVisiblePlot(int.Parse(chkBox.Tag.ToString()), chkBox.Checked);
        }
        /// <summary>
        /// 中止校准
        /// </summary>
        public void AbortCalibrate()
        {
            // The buttons and plot are reset here. A running calibration is also ended and the
            // original sensor settings are put back.
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            scottPlotWPF.AbortCalibrate();
            // The restore runs only while sampling was on, so aborting an idle panel sends no
            // register writes and no broadcast.
            if (IsCalibrate)
            {
                IsCalibrate = false;
                // The sensor is restored before the end broadcast, the reverse of start, where the
                // broadcast comes before setup.
                ResetSensorConfig();
                MagCalibrate(false);
            }
        }
        /// <summary>
        /// 读取配置里的各个参数
        /// </summary>
        public void ReadConfigParms()
        {
            // Calls the click handler with null sender and args; the handler uses neither.
            btnRead_Click(null,null);
        }
        /// <summary>
        /// 更新寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Each reply updates one place chosen by its address; unknown addresses fall to
            // default, and only the sample step after the switch looks at Addr again.
            switch (Addr)
            {
                case 0x02:
                case 0x03:
                case 0x04:
                    // A repeated reply for the same address overwrites the stored value, so the
                    // count reflects distinct registers, never duplicates.
                    if (!TempRegValueKeyConn.ContainsKey(Addr))
                    {
                        TempRegValueKeyConn.Add(Addr, sData);
                    }
                    else
                    {
                        TempRegValueKeyConn[Addr] = sData;
                    }
                    break;
                // Formatting a short with "f0" gives its integer text, for example -123 becomes
                // "-123", which double.Parse reads back below.
                case 0x3A: tbCurrentX.Text = sData.ToString("f0"); break;
                case 0x3B: tbCurrentY.Text = sData.ToString("f0"); break;
                case 0x3C:
                    tbCurrentZ.Text = sData.ToString("f0");
                    // The magnitude is only computed once X and Y have already been filled by
                    // their own replies. For example X=3, Y=4, Z=12 gives sqrt(9+16+144) = 13.
                    if (tbCurrentX.Text != "" && tbCurrentY.Text != "")
                    {
                        // Reads X, Y and Z back from the text boxes, so a value typed into one of
                        // them by hand is used in place of the last reply.
                        textBoxH.Text = Math.Sqrt(double.Parse(tbCurrentX.Text) * double.Parse(tbCurrentX.Text) + double.Parse(tbCurrentY.Text) * double.Parse(tbCurrentY.Text) + double.Parse(tbCurrentZ.Text) * double.Parse(tbCurrentZ.Text)).ToString("f0");
                    }
                    break;
                // Each offset reply also writes a marker line to the console.
                case 0x0B: tbHXOffset.Text = sData.ToString(); Console.WriteLine("HXOFFSET"); break;
                case 0x0C: tbHYOffset.Text = sData.ToString(); Console.WriteLine("HYOFFSET"); break;
                case 0x0D: tbHZOffset.Text = sData.ToString(); Console.WriteLine("HZOFFSET"); break;
                case 0x1C: tbRangeX.Text = sData.ToString(); break;
                case 0x1D: tbRangeY.Text = sData.ToString(); break;
                case 0x1E: tbRangeZ.Text = sData.ToString(); break;
                default:
                    break;
            }
            // Samples are pushed only when 0x3C arrives, the last of 0x3A..0x3C. That way each
            // frame adds one point, and only while a calibration is running.
            if (IsCalibrate && Addr == 0x3C)
            {
                string ax = deviceModel.GetDeviceData(MagSensorKeys.AccX);
                string ay = deviceModel.GetDeviceData(MagSensorKeys.AccY);
                string az = deviceModel.GetDeviceData(MagSensorKeys.AccZ);
                // A missing acceleration or quaternion value becomes "0", so the plot still gets a
                // point. Missing angular-rate or field values skip the sample entirely.
                if (string.IsNullOrEmpty(ax)) ax = "0";
                if (string.IsNullOrEmpty(ay)) ay = "0";
                if (string.IsNullOrEmpty(az)) az = "0";

                string gyroX = deviceModel.GetDeviceData(MagSensorKeys.AsX);
                string gyroY = deviceModel.GetDeviceData(MagSensorKeys.AsY);
                string gyroZ = deviceModel.GetDeviceData(MagSensorKeys.AsZ);

                string hx = deviceModel.GetDeviceData(MagSensorKeys.HX);
                string hy = deviceModel.GetDeviceData(MagSensorKeys.HY);
                string hz = deviceModel.GetDeviceData(MagSensorKeys.HZ);

                string q0 = deviceModel.GetDeviceData(MagSensorKeys.Q0);
                string q1 = deviceModel.GetDeviceData(MagSensorKeys.Q1);
                string q2 = deviceModel.GetDeviceData(MagSensorKeys.Q2);
                string q3 = deviceModel.GetDeviceData(MagSensorKeys.Q3);
                string ts = deviceModel.GetDeviceData(MagSensorKeys.ChipTime);
                // A missing chip time becomes an empty string rather than "0", and it is passed to
                // the plot as text.
                if (string.IsNullOrEmpty(ts)) ts = "";

                if (string.IsNullOrEmpty(q0)) q0 = "0";
                if (string.IsNullOrEmpty(q1)) q1 = "0";
                if (string.IsNullOrEmpty(q2)) q2 = "0";
                if (string.IsNullOrEmpty(q3)) q3 = "0";
                // Each of the thirteen strings is later read with double.Parse, so text that is
                // present but not numeric throws instead of skipping the sample.
                if (!string.IsNullOrEmpty(ax) && !string.IsNullOrEmpty(ay) && !string.IsNullOrEmpty(az) && !string.IsNullOrEmpty(gyroX) && !string.IsNullOrEmpty(gyroY) && !string.IsNullOrEmpty(gyroZ) && !string.IsNullOrEmpty(hx) && !string.IsNullOrEmpty(hy) && !string.IsNullOrEmpty(hz) && !string.IsNullOrEmpty(q0) && !string.IsNullOrEmpty(q1) && !string.IsNullOrEmpty(q2) && !string.IsNullOrEmpty(q3))
                {
                    // Angular rates arrive in degrees per second and are negated and converted to
                    // radians per second. For example, 90 gives -π/2 ≈ -1.5708.
                    double gyroRadX = -double.Parse(gyroX) / 180d * Math.PI;
                    double gyroRadY = -double.Parse(gyroY) / 180d * Math.PI;
                    double gyroRadZ = -double.Parse(gyroZ) / 180d * Math.PI;

                    // Field values are passed to the plot with their sign flipped.
                    double magX = -double.Parse(hx);
                    double magY = -double.Parse(hy);
                    double magZ = -double.Parse(hz);
                    // Argument order is acceleration, angular rate in rad/s, negated field,
                    // quaternion q0..q3, then the timestamp string.
                    scottPlotWPF.AddData(new double[] { double.Parse(ax), double.Parse(ay), double.Parse(az) }, new double[] { gyroRadX, gyroRadY, gyroRadZ }, new double[] { magX, magY, magZ }, new double[] { double.Parse(q0), double.Parse(q1), double.Parse(q2), double.Parse(q3) }, ts);
                }

            }
        }
        /// <summary>
        /// 开始校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            //如果按钮是开始校准，则启动校准
            DialogResult answer = MessageBox.Show(StartCalibrateTips.ToString(), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.OK)
            {
                // Disabled at once so that a second click cannot start another read thread while
                // this one waits.
                btnStart.Enabled = false;
                //保存原先通信参数
                new Thread(() =>
                {
                    // The dictionary is cleared first, so the count below only reflects replies to
                    // this read.
                    TempRegValueKeyConn.Clear();
                    ReadWriteRegUtils.ReadReg(this.deviceModel, this.Protocol, 0x02, "输出内容");
                    DateTime deadline = DateTime.Now.AddMilliseconds(1000);
                    // Waits up to 1000 ms for all three registers 0x02..0x04 to arrive through
                    // UpdateReg. It polls every millisecond and leaves early once three are
                    // stored.
                    while (deadline > DateTime.Now)
                    {
                        if (TempRegValueKeyConn.Count >= 3) break;
                        Thread.Sleep(1);
                    }
                    // Runs on the UI thread after the wait, whether the three replies arrived or
                    // the 1000 ms ran out.
                    Action action = new Action(() =>
                    {
                        // Calibration starts only if every original value was captured. Otherwise
                        // there would be nothing to restore later, so the start button is
                        // re-enabled instead.
                        if (TempRegValueKeyConn.Count == 3)
                        {
                            // The start broadcast goes out before the sensor is reconfigured.
                            MagCalibrate(true);
                            if (!SetSensorConfig())
                            {
                                MessageBox.Show(FailedToReadTheConfigurationTips.ToString());
                                btnStart.Enabled = true;
                            }
                            else
                            {
                                // Offsets are zeroed and ranges set to 500 before sampling begins,
                                // so the collected data is taken with cleared offsets. Only the
                                // first write of the group passes true in the last argument.
                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 11, 0, false, "X磁场偏移", true);
                                // Decimal 11..13 are registers 0x0B..0x0D and 28..30 are
                                // 0x1C..0x1E, the same registers that UpdateReg shows as offsets
                                // and ranges.
                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 12, 0, false, "Y磁场偏移", false);
                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 13, 0, false, "Z磁场偏移", false);

                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 28, 500, false, "X磁场范围", false);
                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 29, 500, false, "Y磁场范围", false);
                                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 30, 500, false, "Z磁场范围", false);

                                // This runs on the UI thread inside Invoke, so the delay freezes
                                // the panel. int.Parse throws if the delay box is empty or not
                                // numeric.
                                Thread.Sleep(int.Parse(txtDelayTimes.Text));
                                // The plot is started before IsCalibrate is set, so the first
                                // sample UpdateReg pushes reaches a plot that is already running.
                                scottPlotWPF.StartCalibration();
                                IsCalibrate = true;

                                // This is the only place that enables Stop.
                                btnStop.Enabled = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(FailedToReadTheConfigurationTips.ToString());
                            btnStart.Enabled = true;
                        }
                    });
                    // Controls and message boxes are touched here, so this work is marshalled back
                    // to the UI thread.
                    Invoke(action);
                }).Start();

            }
        }
        /// <summary>
        /// 磁场校准广播
        /// </summary>
        private void MagCalibrate(bool bStatu)
        {
            // The same parameter object is reused for every broadcast; only "Statu" is
            // overwritten.
            broadcastParameter.SetString("Statu", bStatu ? "Start" : "End");
            // Start is sent before setup in the start handler; End is sent after the restore in
            // Stop and AbortCalibrate.
            AppBroadcastContext.SendBroadcast("MagCalibrate", broadcastParameter);
        }
        /// <summary>
        /// 设置传感器配置
        /// </summary>
        /// <returns></returns>
        private bool SetSensorConfig()
        {
            // Checked again here, so calling this without the three captured values leaves the
            // sensor untouched.
            if (TempRegValueKeyConn.Count == 3)
            {
                // Register 0x04 holds the sensor's baud code. Code 7 is paired here with a host
                // rate of 230400.
                short baudCode = TempRegValueKeyConn[0x04];//记录波特率
                // The connector config is expected to be a SerialPortConfig; any other type makes
                // the as-cast return null, and the BaudRate read then fails.
                SerialPortConfig serialPortConfig = deviceModel.Connector.GetConfig() as SerialPortConfig;
                // The host-side rate is saved separately because ResetSensorConfig has to reopen
                // the port at it.
                BeforeBaudRate = serialPortConfig.BaudRate;
                short outputContent = TempRegValueKeyConn[0x02];
                // Each check only ORs in the missing bit, so bits already set are kept. For
                // example, 0x0008 becomes 0x0216.
                if ((outputContent & 2) != 0x02)
                {
                    // The four checks together force bits 0x02, 0x04, 0x10 and 0x200 on; for
                    // example, 0x0001 becomes 0x0217.
                    outputContent |= 0x02;
                }//加速度
                if ((outputContent & 4) != 0x04)
                {
                    outputContent |= 0x04;
                }//角速度
                if ((outputContent & 0x10) != 0x10)
                {
                    outputContent |= 0x10;
                }//A
                if ((outputContent & 0x200) != 0x0200)
                {
                    outputContent |= 0x0200;
                }//四元数

                // Compared with 0x0B below, so an unchanged rate is not rewritten.
                short outputRateCode = TempRegValueKeyConn[0x03];

                // The sensor's baud is changed first, with a 100 ms pause before the host port
                // follows. All later writes then travel at the new rate. If the code is already 7,
                // nothing is switched.
                if (baudCode != 7)
                {
                    // This write travels at the old rate and is marked as the first of the group.
                    ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x04, 0x07, false, "波特率", true);
                    Thread.Sleep(100);
                    // The host port follows only after the pause, giving the sensor time to apply
                    // its new rate.
                    deviceModel.SetSerialPortBaud(230400);
                }
                // The last argument is true only when this is the first write of the group, that
                // is, when no baud write preceded it.
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x02, outputContent, false, "切换输出内容", baudCode == 7);
                // Register 0x2C is set to 10000 here. ResetSensorConfig writes 1000 back.
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x2C, 10000, false, "关闭磁场滤波", false);
                // The output rate is rewritten only if it is not already 0x0B.
                if (outputRateCode != 0x0B)
                {
                    // Only written when it differs, but ResetSensorConfig always writes the
                    // captured value back.
                    ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x03, 0x0B, false, "200hz回传", false);
                }
            }
            else
            {
                // False means the original registers were not all captured, and the sensor has not
                // been touched.
                return false;
            }
            // True means the sensor now streams with the forced output bits, whether or not a baud
            // or rate write was needed.
            return true;
        }
        /// <summary>
        /// 重设传感器配置
        /// </summary>
        private void ResetSensorConfig()
        {
            // Restore mirrors setup. The baud goes back first and the host port follows after 100
            // ms; only then are rate and output content written at the original speed.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x04, TempRegValueKeyConn[0x04], false, "波特率", true);
            // The 100 ms gap matches the one in SetSensorConfig, before the host port changes
            // speed.
            Thread.Sleep(100);
            // Restores the host rate saved before the switch, so later writes match the sensor's
            // original baud.
            deviceModel.SetSerialPortBaud(BeforeBaudRate);
            // The captured rate and content are written back regardless of whether setup changed
            // them; only 0x2C gets a fixed value.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x03, TempRegValueKeyConn[0x03], false, "设置为之前回传", true);
            // The captured output content replaces the one with forced bits, so any bits that
            // setup added are cleared again.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x02, TempRegValueKeyConn[0x02], false, "切换输出内容", false);
            // This is the only write in the restore sequence that passes true in the fourth
            // argument.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x2C, 1000, true, "开启磁场滤波", false);
        }
        /// <summary>
        /// 结束校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Sampling stops before any writes, so no new points are added while the offsets
            // change.
            btnStop.Enabled = false;
            // Cleared before the plot stops, so UpdateReg pushes no more samples.
            IsCalibrate = false;
            scottPlotWPF.AbortCalibrate();
            if (chkWriteResult.Checked)
            {
                // The results are cast to short, so fractional parts are dropped. Values outside
                // the short range do not fit the register.
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 11, (short)scottPlotWPF.tmpCalResult.flagOut[0], false, "X磁场偏移", true);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 12, (short)scottPlotWPF.tmpCalResult.flagOut[1], false, "Y磁场偏移", false);
                // Only the Z write passes true in the fourth argument, the same pattern as the
                // last write in ResetSensorConfig.
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 13, (short)scottPlotWPF.tmpCalResult.flagOut[2], true, "Z磁场偏移", false);
            }

            // The restore runs whether or not results were written.
            ResetSensorConfig();
            // The end broadcast goes out only after the restore writes have been issued.
            MagCalibrate(false);
            // Start is re-enabled last, after the restore and the broadcast.
            btnStart.Enabled = true;
        }
        /// <summary>
        /// 清除校准参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {

            // Without a device there is nothing to write, so the button state is left unchanged.
            if (deviceModel == null) return;
            //清除当前校准参数

            btnClear.Enabled = false;

            // The same six writes as in the start setup, made here without changing baud, output
            // content or IsCalibrate.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 11, 0, false, "X磁场偏移", true);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 12, 0, false, "Y磁场偏移", false);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 13, 0, false, "Z磁场偏移", false);

            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 28, 500, false, "X磁场范围", false);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 29, 500, false, "Y磁场范围", false);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 30, 500, false, "Z磁场范围", false);
            // This sleeps on the UI thread, and int.Parse throws on a non-numeric delay.
            Thread.Sleep(int.Parse(txtDelayTimes.Text));

            // Reached only if the delay parses; when int.Parse throws, the button stays disabled.
            btnClear.Enabled = true;

        }
        /// <summary>
        /// 读取当前校准参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Automatic reading is paused so these reads are not interleaved with it. It is
            // resumed on the UI thread after both reads.
            DataProcessorContext.AutoReadPause = true;
            // Runs on a worker thread, so the two 50 ms gaps do not block the UI.
            new Thread(() =>
            {
                // Replies arrive through UpdateReg: 0x0B..0x0D fill the offset boxes and
                // 0x1C..0x1E fill the range boxes. Each read is followed by a 50 ms gap.
                ReadWriteRegUtils.ReadReg(this.deviceModel, this.Protocol, 0x0B, "读取");
                Thread.Sleep(50);
                ReadWriteRegUtils.ReadReg(this.deviceModel, this.Protocol, 0x1C, "读取");
                Thread.Sleep(50);

                Action action = new Action(() =>
                {
                    // Cleared on the UI thread only after both reads and gaps; if a read throws on
                    // the worker, automatic reading stays paused.
                    DataProcessorContext.AutoReadPause = false;
                });
                // Invoke blocks the worker until the UI thread has run the action.
                Invoke(action);
            }).Start();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose disposes the child
            // controls, including the plot host.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeCalibrationConfig));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbRangeX = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbRangeZ = new System.Windows.Forms.TextBox();
            this.tbRangeY = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbHXOffset = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbHZOffset = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbHYOffset = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCurrentX = new System.Windows.Forms.TextBox();
            this.textBoxH = new System.Windows.Forms.TextBox();
            this.tbCurrentZ = new System.Windows.Forms.TextBox();
            this.tbCurrentY = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkWriteResult = new System.Windows.Forms.CheckBox();
            this.txtDelayTimes = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMagValueS = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblGyroValueS = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblGyroValue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMagValue = new System.Windows.Forms.Label();
            this.lblMag = new System.Windows.Forms.Label();
            this.chkStates_0 = new System.Windows.Forms.CheckBox();
            this.lblVal7 = new System.Windows.Forms.Label();
            this.lblVal0 = new System.Windows.Forms.Label();
            this.chkStates_7 = new System.Windows.Forms.CheckBox();
            this.chkStates_1 = new System.Windows.Forms.CheckBox();
            this.lblVal6 = new System.Windows.Forms.Label();
            this.lblVal1 = new System.Windows.Forms.Label();
            this.chkStates_6 = new System.Windows.Forms.CheckBox();
            this.chkStates_2 = new System.Windows.Forms.CheckBox();
            this.lblVal5 = new System.Windows.Forms.Label();
            this.lblVal2 = new System.Windows.Forms.Label();
            this.chkStates_5 = new System.Windows.Forms.CheckBox();
            this.chkStates_3 = new System.Windows.Forms.CheckBox();
            this.lblVal4 = new System.Windows.Forms.Label();
            this.lblVal3 = new System.Windows.Forms.Label();
            this.chkStates_4 = new System.Windows.Forms.CheckBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnVideoTeaching = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Name = "panel1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tbRangeX);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbRangeZ);
            this.groupBox2.Controls.Add(this.tbRangeY);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbRangeX
            // 
            resources.ApplyResources(this.tbRangeX, "tbRangeX");
            this.tbRangeX.Name = "tbRangeX";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbRangeZ
            // 
            resources.ApplyResources(this.tbRangeZ, "tbRangeZ");
            this.tbRangeZ.Name = "tbRangeZ";
            // 
            // tbRangeY
            // 
            resources.ApplyResources(this.tbRangeY, "tbRangeY");
            this.tbRangeY.Name = "tbRangeY";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tbHXOffset);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.tbHZOffset);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbHYOffset);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbHXOffset
            // 
            resources.ApplyResources(this.tbHXOffset, "tbHXOffset");
            this.tbHXOffset.Name = "tbHXOffset";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbHZOffset
            // 
            resources.ApplyResources(this.tbHZOffset, "tbHZOffset");
            this.tbHZOffset.Name = "tbHZOffset";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbHYOffset
            // 
            resources.ApplyResources(this.tbHYOffset, "tbHYOffset");
            this.tbHYOffset.Name = "tbHYOffset";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbCurrentX);
            this.groupBox3.Controls.Add(this.textBoxH);
            this.groupBox3.Controls.Add(this.tbCurrentZ);
            this.groupBox3.Controls.Add(this.tbCurrentY);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbCurrentX
            // 
            resources.ApplyResources(this.tbCurrentX, "tbCurrentX");
            this.tbCurrentX.Name = "tbCurrentX";
            // 
            // textBoxH
            // 
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.Name = "textBoxH";
            // 
            // tbCurrentZ
            // 
            resources.ApplyResources(this.tbCurrentZ, "tbCurrentZ");
            this.tbCurrentZ.Name = "tbCurrentZ";
            // 
            // tbCurrentY
            // 
            resources.ApplyResources(this.tbCurrentY, "tbCurrentY");
            this.tbCurrentY.Name = "tbCurrentY";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.btnClear);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.btnStop);
            this.panel3.Controls.Add(this.btnRead);
            this.panel3.Controls.Add(this.btnVideoTeaching);
            this.panel3.Controls.Add(this.btnStart);
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.chkWriteResult);
            this.panel4.Controls.Add(this.txtDelayTimes);
            this.panel4.Name = "panel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkWriteResult
            // 
            resources.ApplyResources(this.chkWriteResult, "chkWriteResult");
            this.chkWriteResult.Name = "chkWriteResult";
            this.chkWriteResult.UseVisualStyleBackColor = true;
            // 
            // txtDelayTimes
            // 
            resources.ApplyResources(this.txtDelayTimes, "txtDelayTimes");
            this.txtDelayTimes.Name = "txtDelayTimes";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.lblMagValueS);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lblGyroValueS);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lblGyroValue);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lblMagValue);
            this.panel2.Controls.Add(this.lblMag);
            this.panel2.Controls.Add(this.chkStates_0);
            this.panel2.Controls.Add(this.lblVal7);
            this.panel2.Controls.Add(this.lblVal0);
            this.panel2.Controls.Add(this.chkStates_7);
            this.panel2.Controls.Add(this.chkStates_1);
            this.panel2.Controls.Add(this.lblVal6);
            this.panel2.Controls.Add(this.lblVal1);
            this.panel2.Controls.Add(this.chkStates_6);
            this.panel2.Controls.Add(this.chkStates_2);
            this.panel2.Controls.Add(this.lblVal5);
            this.panel2.Controls.Add(this.lblVal2);
            this.panel2.Controls.Add(this.chkStates_5);
            this.panel2.Controls.Add(this.chkStates_3);
            this.panel2.Controls.Add(this.lblVal4);
            this.panel2.Controls.Add(this.lblVal3);
            this.panel2.Controls.Add(this.chkStates_4);
            this.panel2.Name = "panel2";
            // 
            // lblMagValueS
            // 
            resources.ApplyResources(this.lblMagValueS, "lblMagValueS");
            this.lblMagValueS.ForeColor = System.Drawing.Color.Blue;
            this.lblMagValueS.Name = "lblMagValueS";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblGyroValueS
            // 
            resources.ApplyResources(this.lblGyroValueS, "lblGyroValueS");
            this.lblGyroValueS.ForeColor = System.Drawing.Color.Blue;
            this.lblGyroValueS.Name = "lblGyroValueS";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblGyroValue
            // 
            resources.ApplyResources(this.lblGyroValue, "lblGyroValue");
            this.lblGyroValue.ForeColor = System.Drawing.Color.Blue;
            this.lblGyroValue.Name = "lblGyroValue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblMagValue
            // 
            resources.ApplyResources(this.lblMagValue, "lblMagValue");
            this.lblMagValue.ForeColor = System.Drawing.Color.Blue;
            this.lblMagValue.Name = "lblMagValue";
            // 
            // lblMag
            // 
            resources.ApplyResources(this.lblMag, "lblMag");
            this.lblMag.Name = "lblMag";
            // 
            // chkStates_0
            // 
            resources.ApplyResources(this.chkStates_0, "chkStates_0");
            this.chkStates_0.Name = "chkStates_0";
            this.chkStates_0.Tag = "0";
            this.chkStates_0.UseVisualStyleBackColor = true;
            this.chkStates_0.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // lblVal7
            // 
            resources.ApplyResources(this.lblVal7, "lblVal7");
            this.lblVal7.ForeColor = System.Drawing.Color.Blue;
            this.lblVal7.Name = "lblVal7";
            // 
            // lblVal0
            // 
            resources.ApplyResources(this.lblVal0, "lblVal0");
            this.lblVal0.ForeColor = System.Drawing.Color.Blue;
            this.lblVal0.Name = "lblVal0";
            // 
            // chkStates_7
            // 
            resources.ApplyResources(this.chkStates_7, "chkStates_7");
            this.chkStates_7.Checked = true;
            this.chkStates_7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStates_7.Name = "chkStates_7";
            this.chkStates_7.Tag = "7";
            this.chkStates_7.UseVisualStyleBackColor = true;
            this.chkStates_7.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkStates_1
            // 
            resources.ApplyResources(this.chkStates_1, "chkStates_1");
            this.chkStates_1.Name = "chkStates_1";
            this.chkStates_1.Tag = "1";
            this.chkStates_1.UseVisualStyleBackColor = true;
            this.chkStates_1.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // lblVal6
            // 
            resources.ApplyResources(this.lblVal6, "lblVal6");
            this.lblVal6.ForeColor = System.Drawing.Color.Blue;
            this.lblVal6.Name = "lblVal6";
            // 
            // lblVal1
            // 
            resources.ApplyResources(this.lblVal1, "lblVal1");
            this.lblVal1.ForeColor = System.Drawing.Color.Blue;
            this.lblVal1.Name = "lblVal1";
            // 
            // chkStates_6
            // 
            resources.ApplyResources(this.chkStates_6, "chkStates_6");
            this.chkStates_6.Checked = true;
            this.chkStates_6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStates_6.Name = "chkStates_6";
            this.chkStates_6.Tag = "6";
            this.chkStates_6.UseVisualStyleBackColor = true;
            this.chkStates_6.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkStates_2
            // 
            resources.ApplyResources(this.chkStates_2, "chkStates_2");
            this.chkStates_2.Name = "chkStates_2";
            this.chkStates_2.Tag = "2";
            this.chkStates_2.UseVisualStyleBackColor = true;
            this.chkStates_2.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // lblVal5
            // 
            resources.ApplyResources(this.lblVal5, "lblVal5");
            this.lblVal5.ForeColor = System.Drawing.Color.Blue;
            this.lblVal5.Name = "lblVal5";
            // 
            // lblVal2
            // 
            resources.ApplyResources(this.lblVal2, "lblVal2");
            this.lblVal2.ForeColor = System.Drawing.Color.Blue;
            this.lblVal2.Name = "lblVal2";
            // 
            // chkStates_5
            // 
            resources.ApplyResources(this.chkStates_5, "chkStates_5");
            this.chkStates_5.Checked = true;
            this.chkStates_5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStates_5.Name = "chkStates_5";
            this.chkStates_5.Tag = "5";
            this.chkStates_5.UseVisualStyleBackColor = true;
            this.chkStates_5.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkStates_3
            // 
            resources.ApplyResources(this.chkStates_3, "chkStates_3");
            this.chkStates_3.Name = "chkStates_3";
            this.chkStates_3.Tag = "3";
            this.chkStates_3.UseVisualStyleBackColor = true;
            this.chkStates_3.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // lblVal4
            // 
            resources.ApplyResources(this.lblVal4, "lblVal4");
            this.lblVal4.ForeColor = System.Drawing.Color.Blue;
            this.lblVal4.Name = "lblVal4";
            // 
            // lblVal3
            // 
            resources.ApplyResources(this.lblVal3, "lblVal3");
            this.lblVal3.ForeColor = System.Drawing.Color.Blue;
            this.lblVal3.Name = "lblVal3";
            // 
            // chkStates_4
            // 
            resources.ApplyResources(this.chkStates_4, "chkStates_4");
            this.chkStates_4.Name = "chkStates_4";
            this.chkStates_4.Tag = "4";
            this.chkStates_4.UseVisualStyleBackColor = true;
            this.chkStates_4.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnVideoTeaching
            // 
            resources.ApplyResources(this.btnVideoTeaching, "btnVideoTeaching");
            this.btnVideoTeaching.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnVideoTeaching.Name = "btnVideoTeaching";
            this.btnVideoTeaching.UseVisualStyleBackColor = false;
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // RealTimeCalibrationConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Controls.Add(this.panel1);
            this.Name = "RealTimeCalibrationConfig";
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
