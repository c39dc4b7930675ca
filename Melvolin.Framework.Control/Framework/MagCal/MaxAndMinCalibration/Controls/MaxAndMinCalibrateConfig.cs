/*
 * Runs a zero-offset calibration for the X, Y and Z axes. A start click writes zero to the three
 * offset registers and records the time. UpdateReg then receives register values, and on each HZ
 * update between 2 s and 4 s after that time it stores one X/Y/Z sample. EndAvgCail writes the
 * averages back as offsets. UpdateReg also mirrors live values, their magnitude, the offset
 * registers and SX/SY/SZ into text boxes. IsCalibrate and dtCaliStart are shared by the button
 * handlers and UpdateReg, and stopping only clears the flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.MagCal.Interface;
using Melvolin.Framework.MagCal.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;


namespace Melvolin.Framework.MagCal.MaxAndMinCalibration.Controls
{
    /// <summary>
    /// Panel that zeroes the magnetic offset registers, averages live X/Y/Z readings, and writes
    /// the averages back as offsets.
    /// </summary>
    public class MaxAndMinCalibrateConfig : UserControl, InterfaceConfig
    {

        /// <summary>
        /// Passed to every ReadWriteRegUtils call together with deviceModel.
        /// </summary>
        private ZalneTecProtocol Protocol;//协议
        private DeviceModel deviceModel;//传感器
        /// <summary>
        /// btnStop starts disabled and is enabled only once btnStart_Click has zeroed the offsets.
        /// </summary>
        public MaxAndMinCalibrateConfig(DeviceModel deviceModel, ZalneTecProtocol Protocol)
        {
            InitializeComponent();
            this.Protocol = Protocol;
            this.deviceModel = deviceModel;
            this.btnStop.Enabled = false;
        }

        /// <summary>
        /// 读取配置参数
        /// </summary>
        public void ReadConfigParms()
        {
            // Reuses the read button's handler with null arguments, so the same pause, read and
            // resume sequence runs.
            btnRead_Click(null, null);
        }

        /// <summary>
        /// Latest HX, HY and HZ values. X and Y only update their slot, and display and sampling
        /// happen on HZ, so each sample pairs the newest X and Y with the new Z.
        /// </summary>
        double[] tempXYZ = new double[3];

        bool IsCalibrate;//是否开始校准
        DateTime dtCaliStart;//校准开始时间

        /// <summary>
        /// Parallel sample lists that are always appended together, so their counts match. Only
        /// ClearAvgParam empties them.
        /// </summary>
        List<double> magXAvgParam = new List<double>();
        List<double> magYAvgParam = new List<double>();
        List<double> magZAvgParam = new List<double>();
        /// <summary>
        /// 更新寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Any exception, including one from the writes inside EndAvgCail, is swallowed, so the
            // panel shows nothing when a step fails.
            try
            {
                switch (Addr)
                {
                    case (byte)Reg.HX:
                        tempXYZ[0] = sData;
                        break;
                    case (byte)Reg.HY:
                        tempXYZ[1] = sData;
                        break;
                    case (byte)Reg.HZ:
                        tempXYZ[2] = sData;
                        this.tbCurrentX.Text = tempXYZ[0].ToString("f0");
                        this.tbCurrentY.Text = tempXYZ[1].ToString("f0");
                        this.tbCurrentZ.Text = tempXYZ[2].ToString("f0");
                        // Magnitude of the latest vector. For example, X=3, Y=4, Z=0 shows 5.
                        this.textBoxH.Text= Math.Sqrt(tempXYZ[0]* tempXYZ[0]+ tempXYZ[1]* tempXYZ[1]+  tempXYZ[2]* tempXYZ[2]).ToString("f0");
                        if (IsCalibrate)
                        {
                            // Samples from the first 2 s after the offsets are zeroed are skipped.
                            // Only samples from 2 s to 4 s enter the average.
                            if ((DateTime.Now - dtCaliStart).TotalMilliseconds < 2000) return;
                            magXAvgParam.Add(tempXYZ[0]);
                            magYAvgParam.Add(tempXYZ[1]);
                            magZAvgParam.Add(tempXYZ[2]);
                            // The sample that crosses 4 s is still added before averaging ends.
                            // IsCalibrate is cleared first so later HZ updates don't call
                            // EndAvgCail again.
                            if ((DateTime.Now - dtCaliStart).TotalMilliseconds >= 4000)
                            {
                                IsCalibrate = false;
                                EndAvgCail();
                            }
                        }
                        break;
                    // Offset register values are shown as raw shorts, for example after
                    // btnRead_Click or the writes made during calibration.
                    case (byte)Reg.HXOFFSET:
                        this.tbHXOffset.Text = sData.ToString();
                        Console.WriteLine("HXOFFSET");
                        break;
                    case (byte)Reg.HYOFFSET:
                        this.tbHYOffset.Text = sData.ToString();
                        Console.WriteLine("HYOFFSET");
                        break;
                    case (byte)Reg.HZOFFSET:
                        this.tbHZOffset.Text = sData.ToString();
                        Console.WriteLine("HZOFFSET");
                        break;
                    // SX, SY and SZ values land in the range boxes.
                    case (byte)Reg.SX:
                        this.tbRangeX.Text = sData.ToString();
                        break;
                    case (byte)Reg.SY:
                        this.tbRangeY.Text = sData.ToString();
                        break;
                    case (byte)Reg.SZ:
                        this.tbRangeZ.Text = sData.ToString();
                        break;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 清空计算均值的列表
        /// </summary>
        private void ClearAvgParam()
        {
            magXAvgParam.Clear();
            magYAvgParam.Clear();
            magZAvgParam.Clear();
        }


        /// <summary>
        /// btnStart stays disabled until btnStop_Click or AbortCalibrate runs. Automatic completion
        /// in EndAvgCail does not re-enable it.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            btnStart.Enabled = false;
            ClearAvgParam();
            // Auto-read is paused while the three offset registers are written back to back, then
            // resumed so live readings feed the average.
            DataProcessorContext.AutoReadPause = true;//进入设置
            // 0x0B, 0x0C and 0x0D get the same sequence, where only the first write passes true in
            // the last argument and only the final write passes true in the fifth.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HXOFFSET, 0, false, "磁场零偏归零", true);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HYOFFSET, 0, false, "磁场零偏归零", false);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HZOFFSET, 0, true, "磁场零偏归零", false);
            // Auto-read must resume here, or no HZ updates would reach UpdateReg to fill the
            // sample lists.
            DataProcessorContext.AutoReadPause = false;
            // The start time is taken after the zeroing writes, so the 2 s skip counts from when
            // the offsets were cleared.
            dtCaliStart = DateTime.Now;
            IsCalibrate = true;
            this.btnStop.Enabled = true;
        }


        /// <summary>
        /// 结束平均计算
        /// </summary>
        private void EndAvgCail()
        {
            // Each average is truncated toward zero by the short cast, so 12.9 gives 12. Average()
            // throws if no sample arrived between 2 s and 4 s.
            short HX = (short)magXAvgParam.Average();
            short HY = (short)magYAvgParam.Average();
            short HZ = (short)magZAvgParam.Average();
            // Written in the same order and flag pattern as the zeroing writes in btnStart_Click,
            // but with the averaged values.
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HXOFFSET, HX, false, "磁场零偏", true);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HYOFFSET, HY, false, "磁场零偏", false);
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HZOFFSET, HZ, true, "磁场零偏", false);
            // The status strip is the only feedback that the averages were written.
            this.ShowStatuMsg("Calibration completed");
        }


        private void ShowStatuMsg(string strMsg)
        {
            this.toolStripStatusLabelMsg.Text = strMsg;
        }



        /// <summary>
        /// 读取信息
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Auto-read is paused while the two explicit reads are issued, starting at HXOFFSET
            // and at SX. The values appear once UpdateReg receives those registers.
            DataProcessorContext.AutoReadPause = true;//进入设置
            ReadWriteRegUtils.ReadReg(deviceModel, Protocol, (ushort)Reg.HXOFFSET, "读取");
            // A short gap between the two reads while auto-read is paused.
            Thread.Sleep(50);
            ReadWriteRegUtils.ReadReg(deviceModel, Protocol, (ushort)Reg.SX, "读取");
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// 终止校准
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnStop.Enabled = false;
            // Stopping only clears the flag. Collected samples stay until the next start clears
            // them, and no offsets are written.
            IsCalibrate = false;
            btnStart.Enabled = true;
        }

        /// <summary>
        /// Same effect as the stop button: the flag is cleared, btnStop is disabled and btnStart is
        /// re-enabled.
        /// </summary>
        public void AbortCalibrate()
        {
            btnStop_Click(null,null);
        }

        private IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelMsg;
        private Button btnRead;
        private Button btnStop;
        private Button btnStart;
        private GroupBox groupBox3;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox tbCurrentX;
        private TextBox textBoxH;
        private TextBox tbCurrentZ;
        private TextBox tbCurrentY;
        private GroupBox groupBox2;
        private TextBox tbRangeX;
        private Label label10;
        private TextBox tbRangeZ;
        private TextBox tbRangeY;
        private Label label9;
        private Label label8;
        private GroupBox groupBox1;
        private TextBox tbHXOffset;
        private Label label7;
        private TextBox tbHZOffset;
        private Label label6;
        private TextBox tbHYOffset;
        private Label label5;
        private Button btnVideoTeaching;
        private Label label11;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the resource file. Only btnRead, btnStop and btnStart get
        /// click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MaxAndMinCalibrateConfig));
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabelMsg = new ToolStripStatusLabel();
            this.btnRead = new Button();
            this.btnStop = new Button();
            this.btnStart = new Button();
            this.groupBox3 = new GroupBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tbCurrentX = new TextBox();
            this.textBoxH = new TextBox();
            this.tbCurrentZ = new TextBox();
            this.tbCurrentY = new TextBox();
            this.groupBox2 = new GroupBox();
            this.tbRangeX = new TextBox();
            this.label10 = new Label();
            this.tbRangeZ = new TextBox();
            this.tbRangeY = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.groupBox1 = new GroupBox();
            this.tbHXOffset = new TextBox();
            this.label7 = new Label();
            this.tbHZOffset = new TextBox();
            this.label6 = new Label();
            this.tbHYOffset = new TextBox();
            this.label5 = new Label();
            this.btnVideoTeaching = new Button();
            this.label11 = new Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabelMsg});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            resources.ApplyResources(this.toolStripStatusLabelMsg, "toolStripStatusLabelMsg");
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.tbCurrentX);
            this.groupBox3.Controls.Add(this.textBoxH);
            this.groupBox3.Controls.Add(this.tbCurrentZ);
            this.groupBox3.Controls.Add(this.tbCurrentY);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbRangeX);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbRangeZ);
            this.groupBox2.Controls.Add(this.tbRangeY);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox2, "groupBox2");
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbHXOffset);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbHZOffset);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbHYOffset);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbHXOffset
            // 
            resources.ApplyResources(this.tbHXOffset, "tbHXOffset");
            this.tbHXOffset.Name = "tbHXOffset";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbHZOffset
            // 
            resources.ApplyResources(this.tbHZOffset, "tbHZOffset");
            this.tbHZOffset.Name = "tbHZOffset";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbHYOffset
            // 
            resources.ApplyResources(this.tbHYOffset, "tbHYOffset");
            this.tbHYOffset.Name = "tbHYOffset";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnVideoTeaching
            // 
            resources.ApplyResources(this.btnVideoTeaching, "btnVideoTeaching");
            this.btnVideoTeaching.Name = "btnVideoTeaching";
            this.btnVideoTeaching.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // MaxAndMinCalibrateConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnVideoTeaching);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MaxAndMinCalibrateConfig";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
