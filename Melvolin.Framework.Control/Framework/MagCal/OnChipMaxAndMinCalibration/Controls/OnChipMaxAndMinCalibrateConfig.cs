/*
 * Drives an on-chip magnetic calibration from a WinForms control: starting writes register 0x01
 * with 0x09 on the device, and ending writes 0 to the same register. Register values streamed back
 * from the device arrive through UpdateReg, which shows magnetic readings, offsets and ranges, and
 * caches acceleration and rotation rate. When idle, each AZ value enables only the ring bar that
 * matches how the sensor is lying. During calibration, each AZ value checks the tilt, and each GZ
 * value feeds the rotation rate to the active ring bar until it reports completion. IsCalibrate,
 * curAxial, curCheckAxial and bolPassOK carry state between those calls, so AZ must arrive before
 * GZ for progress to count.
 */
using System;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.Interface;
using Melvolin.Framework.MagCal.Utils;

namespace Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls
{
    /// <summary>
    /// Fills the calibration page for one device, implementing InterfaceConfig so the host can read
    /// parameters, push register updates and abort a running calibration.
    /// </summary>
    public class OnChipMaxAndMinCalibrateConfig : UserControl ,InterfaceConfig
    {
        private ZalneTecProtocol Protocol;
        private DeviceModel deviceModel;
        private bool IsCalibrate;//是否在校准中
        private byte curAxial;//当前校准轴
        private bool bolPassOK;//判断当前角度

        private System.ComponentModel.IContainer components = null;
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
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private URingProgramBar uRingProgramBar2;
        private URingProgramBar uRingProgramBar1;
        private Label lblInFo;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Button btnVideoTeaching;

        /// <summary>
        /// Each Lang holds Chinese and English text and is turned into a string with ToString;
        /// btnClick tells start from end by comparing the button text with StartTips.ToString(), so
        /// ring bar buttons must be labelled from the same Lang values.
        /// </summary>
        private Lang laterTips = new Lang { ZHCN = "请稍后", EN = "Please later" };
        private Lang calibrationTips = new Lang { ZHCN = "正在校准中,请将传感器静止放置2秒钟", EN = "Was in the calibration, please place the sensor static 2 seconds" };
        private Lang OperationTips = new Lang { ZHCN = "操作完成", EN = "Operation is completed" };
        private Lang sensorTips = new Lang { ZHCN = "请将传感器垂直放置", EN = "Please put the sensor vertically" };
        private Lang HorizontalTips = new Lang { ZHCN = "传感器水平位置", EN = "Horizontal position sensor" };
        private Lang VerticalTips = new Lang { ZHCN = "传感器垂直位置", EN = "Vertical position sensor" };
        private Lang StartTips = new Lang { ZHCN = "开始校准", EN = "Start Calibrate" };
        private Lang endTips = new Lang { ZHCN = "结束校准", EN = "The end of the calibration" };
        private Lang PleaseKeepTips = new Lang { ZHCN = "请保持传感器当前的放置方式，慢速旋转一圈", EN = "Please keep current sensor placement, slow rotation" };
        private Lang PleaseSensorTips = new Lang { ZHCN = "请将传感器水平放置", EN = "Please place the sensor level" };
        private Lang cannotExceedTips = new Lang { ZHCN = "传感器倾斜度不可超过", EN = "Tilt sensor cannot exceed" };
        private Lang PositionedTips = new Lang { ZHCN = "°,请摆正位置！", EN = "Positioned °, please!" };
        private Lang PleaseAroundTips = new Lang { ZHCN = "请分别绕X、Y、Z轴旋转360度,转圈校准完成后，请点击“结束校准”，不需要点击“写入参数”，即可校准完成", EN = "Please respectively around the X, Y, Z axis rotate 360 degrees, circle calibration is completed, please click on the “calibration” over, do not need to click on “write parameters”,alibration can be completed" };
        private Lang MagneticSuccessTips = new Lang { ZHCN = "磁场校准成功", EN = "Magnetic field calibration success" };
        private Lang MagneticAgainTips = new Lang { ZHCN = "磁场校准结果不理想，请重试!", EN = "Magnetic field calibration results not ideal, please try again!" };
        private Lang MagneticFailureTips = new Lang { ZHCN = "磁场校准失败，请重试!", EN = "Magnetic field calibration failure, please try again!" };

        //校准有关变量
        // 当前角度值
        private double[] tempAngle = new double[3];
        // 当前加速度值
        private double[] tempAccXYZ = new double[3];
        // 当前角速度值
        private double[] tempAngularXYZ = new double[3];
        // 当前的加速度比例系数，需要根据量程改变
        public double AccScale { get; private set; } = 0.00048828125;
        // 当前的角速度比例系数，需要根据量程改变
        public double GyroScale { get; private set; } = 0.06103515625;

        /// <summary>
        /// Set from AZ during calibration; -1 means no axis passed the placement check, while 0, 1
        /// and 2 pick X, Y or Z from tempAngularXYZ for the GZ step.
        /// </summary>
        private int curCheckAxial = -1;
        // 寄存器值
        private double[] tempXYZ = new double[3];

        /// <summary>
        /// Both ring bars share one click handler, which tells them apart through the Tag on the
        /// button they raise the event from.
        /// </summary>
        public OnChipMaxAndMinCalibrateConfig(DeviceModel deviceModel, ZalneTecProtocol Protocol)
        {
            InitializeComponent();
            this.Protocol = Protocol;
            this.deviceModel = deviceModel;
            btnStop.Enabled = false;
            uRingProgramBar1.BtnClick += btnClick;
            uRingProgramBar2.BtnClick += btnClick;

            uRingProgramBar1.setTitle(HorizontalTips.ToString(), 0);
            uRingProgramBar2.setTitle(VerticalTips.ToString(), 1);
        }

        /// <summary>
        /// The same ring bar button both starts and ends a run; the text it shows decides which one
        /// happens.
        /// </summary>
        private void btnClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Text == StartTips.ToString())
            {
                // Puts the device into calibration before any state changes, so readings that
                // arrive afterwards are judged in calibrating mode only once IsCalibrate is set
                // below.
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x01, 0x09, false, "磁场校准", true);
                btn.Text = endTips.ToString();
                // The Tag text must parse as a byte; 0 selects the horizontal run on ring bar 1
                // and 1 selects the vertical run on ring bar 2, and the other bar is disabled so
                // only one run is active.
                curAxial = byte.Parse(btn.Tag.ToString());
                if (curAxial == 0)
                {
                    uRingProgramBar1.Init();
                    uRingProgramBar2.setEnable(false);
                }
                else
                {
                    uRingProgramBar2.Init();
                    uRingProgramBar1.setEnable(false);
                }

                IsCalibrate = true;

            }
            else
            {
                // Clears the flag first so the idle branch of UpdateReg handles any reading that
                // arrives while the end command is sent.
                IsCalibrate = false;
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x01, 0, true, "校准结束", true);

                uRingProgramBar1.setBtnText(StartTips.ToString());
                uRingProgramBar2.setBtnText(StartTips.ToString());

                uRingProgramBar1.setEnable(true);
                uRingProgramBar2.setEnable(true);
            }
        }

        public void ReadConfigParms()
        {
            btnRead_Click(null, null);
        }

        /// <summary>
        /// Called for each register value from the device; any exception while handling a value is
        /// swallowed, so a failed update leaves the display as it was.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            
            try
            {
                switch ((Reg)Addr)
                {
                    case Reg.HX:
                        tempXYZ[0] = sData;

                        break;
                    case Reg.HY:
                        tempXYZ[1] = sData;

                        break;
                    case Reg.HZ:
                        // The display is refreshed only when HZ arrives, so HX and HY must come
                        // first for the three boxes to show one reading; for example, raw values
                        // 3, 4 and 0 show a magnitude of 5.
                        tempXYZ[2] = sData;
                        tbCurrentX.Text = tempXYZ[0].ToString("f0");
                        tbCurrentY.Text = tempXYZ[1].ToString("f0");
                        tbCurrentZ.Text = tempXYZ[2].ToString("f0");

                        double H = Math.Sqrt(tempXYZ[0] * tempXYZ[0] + tempXYZ[1] * tempXYZ[1] + tempXYZ[2] * tempXYZ[2]);
                        textBoxH.Text = H.ToString("f0");

                        break;
                    case Reg.Hxoffset:
                        this.tbHXOffset.Text = sData.ToString();
                        Console.WriteLine("HXOFFSET");
                        break;
                    case Reg.HYOFFSET:
                        this.tbHYOffset.Text = sData.ToString();
                        Console.WriteLine("HYOFFSET");
                        break;
                    case Reg.HZOFFSET:
                        this.tbHZOffset.Text = sData.ToString();
                        Console.WriteLine("HZOFFSET");
                        break;
                    case Reg.XMAX:
                        this.tbRangeX.Text = (sData).ToString();
                        break;
                    case Reg.YMAX:
                        this.tbRangeY.Text = (sData).ToString();
                        break;
                    case Reg.ZMAX:
                        this.tbRangeZ.Text = (sData).ToString();
                        break;
                }

                if (Addr == (byte)Reg.AX || Addr == (byte)Reg.AY || Addr == (byte)Reg.AZ)
                {
                    // Stored as an absolute value, so a sensor upside down passes the same checks;
                    // the index stays within 0 to 2 only if AY and AZ directly follow AX in
                    // address.
                    tempAccXYZ[Addr - (byte)Reg.AX] = Math.Abs(sData * AccScale);
                }
                if (Addr == (byte)Reg.GX || Addr == (byte)Reg.GY || Addr == (byte)Reg.GZ)
                {
                    // Kept signed, so the ring bar sees the direction of rotation as well as its
                    // speed; the same address rule as for acceleration applies to GX, GY and GZ.
                    tempAngularXYZ[Addr - (byte)Reg.GX] = sData * GyroScale;
                }

                double checkLimit = 0;
                double curValue = 1;
                if (!IsCalibrate)
                {
                    // Idle orientation check, run once per AZ value: Z within 0.005 of 1 enables
                    // ring bar 1 and disables ring bar 2; otherwise X, then Y, is tried for ring
                    // bar 2, and the first axis within range wins.
                    checkLimit = 0.005;

                    if (Addr == (byte)Reg.AZ)
                    {
                        if (Math.Abs(tempAccXYZ[2] - 1) > checkLimit)//Z轴水平放置
                        {
                            uRingProgramBar1.setEnable(false);
                        }
                        else
                        {
                            uRingProgramBar1.setEnable(true);
                            uRingProgramBar2.setEnable(false);
                            return;
                        }
                        // For example, acceleration 0.2, 0.999, 0.1 disables ring bar 1, then
                        // disables ring bar 2 for X, and enables it again for Y.
                        for (int i = 0; i < 2; i++)
                        {
                            if (Math.Abs(tempAccXYZ[i] - 1) > checkLimit)//XY轴垂直放置
                            {
                                uRingProgramBar2.setEnable(false);
                            }
                            else
                            {
                                uRingProgramBar2.setEnable(true);
                                uRingProgramBar1.setEnable(false);
                                return;
                            }
                        }
                    }

                }
                else
                {
                    checkLimit = 0.03;
                    if (Addr == (byte)Reg.AZ)//加速度角度值
                    {
                        // During calibration an axis counts as vertical when its scaled
                        // acceleration is within 0.28 of 8, so values from 7.72 to 8.28 pass.
                        curValue = 8;//一个重力加速度值左右
                        checkLimit = 0.28;
                        curCheckAxial = -1;
                        bolPassOK = false;
                        // In the horizontal run Z is always chosen as the axis, even when it is
                        // out of range; the tilt check below then shows the limit message.
                        if (curAxial == 0)//水平校准
                        {
                            curCheckAxial = 2;

                            if (Math.Abs(tempAccXYZ[2] - curValue) > checkLimit)//垂直角度(Z轴)
                            {
                                uRingProgramBar1.setStatuMsg(PleaseSensorTips.ToString(), 2);
                            }
                        }
                        else//垂直校准
                        {
                            bool bolCheckValue = false;
                            // X is checked before Y, so if both are within range X is used for the
                            // rotation count.
                            for (int i = 0; i < 2; i++)
                            {
                                if (Math.Abs(tempAccXYZ[i] - curValue) <= checkLimit)//垂直角度(XY轴)
                                {
                                    curCheckAxial = i;
                                    bolCheckValue = true;
                                    break;
                                }
                            }
                            if (!bolCheckValue)
                            {
                                uRingProgramBar2.setStatuMsg(sensorTips.ToString(), 2);
                            }
                        }

                        if (curValue > 0 && curCheckAxial > -1)
                        {
                            if (curCheckAxial == 2)//Z轴校准
                            {
                                if (curAxial == 0)//水平校准
                                {
                                    // 5 × 0.28 / 15 is about 0.093; for example, 7.95 passes, 7.85
                                    // fails, and any value above 8 passes through the second
                                    // condition however far it is.
                                    double tiltLimit = 5 * checkLimit / 15;//3度
                                    if (Math.Abs(tempAccXYZ[2] - curValue) <= tiltLimit || (tempAccXYZ[2] > 8 && curValue == 8))
                                    {
                                        ShowStatuMsg(PleaseKeepTips.ToString());
                                        // Only this flag lets the next GZ value add progress, and
                                        // the next AZ value clears it again, so each pair of
                                        // values is checked afresh.
                                        bolPassOK = true;
                                    }
                                    else
                                    {
                                        uRingProgramBar1.setStatuMsg(cannotExceedTips.ToString() + "5" + PositionedTips.ToString(), 2);
                                    }
                                }
                            }
                            else if (curCheckAxial == 0)//X轴校准
                            {
                                if (curAxial == 1)//垂直校准
                                {
                                    double tiltLimit = 5 * checkLimit / 15;//3度
                                    if (Math.Abs(tempAccXYZ[0] - curValue) <= tiltLimit || (tempAccXYZ[0] > 8 && curValue == 8))
                                    {
                                        ShowStatuMsg(PleaseKeepTips.ToString());
                                        bolPassOK = true;
                                    }
                                    else
                                    {
                                        uRingProgramBar2.setStatuMsg(cannotExceedTips.ToString() + "5" + PositionedTips.ToString(), 2);
                                    }
                                }
                            }
                            else if (curCheckAxial == 1)//Y轴校准
                            {
                                if (curAxial == 1)//垂直校准
                                {
                                    double tiltLimit = 5 * checkLimit / 15;//3度
                                    if (Math.Abs(tempAccXYZ[1] - curValue) <= tiltLimit || (tempAccXYZ[1] > 8 && curValue == 8))
                                    {
                                        ShowStatuMsg(PleaseKeepTips.ToString());
                                        bolPassOK = true;
                                    }
                                    else
                                    {
                                        uRingProgramBar2.setStatuMsg(cannotExceedTips.ToString() + "5" + PositionedTips.ToString(), 2);
                                    }
                                }
                            }
                        }
                    }
                    else if (Addr == (byte)Reg.GZ)
                    {
                        // Rotation rate counts only after an AZ value in the same run has passed
                        // the tilt check.
                        if (!bolPassOK || curCheckAxial <= -1)
                        {
                            return;
                        }

                        int result = -1;
                        if (curAxial == 0)
                        {
                            // The rate about the checked axis is fed to the ring bar of the active
                            // run; the ring bar decides when a full turn has been covered and
                            // returns 1.
                            result = uRingProgramBar1.AddValue(tempAngularXYZ[curCheckAxial]);
                        }
                        else
                        {
                            result = uRingProgramBar2.AddValue(tempAngularXYZ[curCheckAxial]);
                        }
                        if (result == 1)//已完成
                        {
                            // On completion both bars are disabled and stopped; once IsCalibrate
                            // is false, the next AZ value goes through the idle branch and enables
                            // the bar matching the sensor's position again.
                            IsCalibrate = false;

                            uRingProgramBar1.setBtnText(StartTips.ToString());
                            uRingProgramBar2.setBtnText(StartTips.ToString());

                            if (curAxial == 0)
                            {
                                uRingProgramBar1.setStatuMsg(OperationTips.ToString(), 1);
                            }
                            else
                            {
                                uRingProgramBar2.setStatuMsg(OperationTips.ToString(), 1);
                            }
                            uRingProgramBar1.setEnable(false);
                            uRingProgramBar2.setEnable(false);
                            uRingProgramBar1.stop();
                            uRingProgramBar2.stop();
                            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x01, 0, true, "校准结束", true);
                        }
                    }

                }


            }
            catch (Exception)
            {

            }
        }

        private void ShowStatuMsg(string strMsg)
        {
            toolStripStatusLabelMsg.Text = strMsg;
        }

        /// <summary>
        /// Auto reading is paused while the two read requests are sent; the replies come back
        /// through UpdateReg and fill the offset and range boxes.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            DataProcessorContext.AutoReadPause = true;
            ReadWriteRegUtils.ReadReg(deviceModel, Protocol, (byte)Reg.Hxoffset, "读取");
            // The calling thread waits 50 ms between the offset read and the range read.
            System.Threading.Thread.Sleep(50);
            ReadWriteRegUtils.ReadReg(deviceModel, Protocol, (byte)Reg.XMAX, "读取");
            DataProcessorContext.AutoReadPause = false;
        }

        //进入校准模式
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Uses the same start command as the ring bars but leaves curAxial as the last ring
            // bar start set it, 0 at first, so the tilt checks in UpdateReg follow that run type.
            btnStart.Enabled = false;
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x01, 0x09, false, "磁场校准", true);
            IsCalibrate = true;
            btnStop.Enabled = true;
        }
        //结束校准
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Ends the run from either the Stop button or AbortCalibrate, and then resets both
            // ring bars with Init.
            btnStop.Enabled = false;
            IsCalibrate = false;
            ReadWriteRegUtils.WriteReg(deviceModel, Protocol, 0x01, 0, true, "校准结束", true);

            //关闭进入校准的画面动画效果
            uRingProgramBar1.Init();
            uRingProgramBar2.Init();
            btnStart.Enabled = true;
        }

        /// <summary>
        /// Lets the host leave calibration by calling the Stop handler with no sender, so the
        /// device receives the end command and both ring bars reset.
        /// </summary>
        public void AbortCalibrate()
        {
            // 退出校准模式
            btnStop_Click(null, null);
        }

        private void btnVideoTeaching_Click(object sender, EventArgs e)
        {
            // Opens the fixed web address with the system's default handler for it.
            System.Diagnostics.Process.Start(@"https://www.bilibili.com/video/BV1WT411Q79F/");
        }

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: text, sizes and positions come from the control's resources, so they
        /// can differ by culture. Ring bar 1 goes in column 0 and ring bar 2 in column 1. The
        /// buttons get their Click handlers here, while the ring bars' BtnClick events are
        /// connected in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnChipMaxAndMinCalibrateConfig));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCurrentX = new System.Windows.Forms.TextBox();
            this.textBoxH = new System.Windows.Forms.TextBox();
            this.tbCurrentZ = new System.Windows.Forms.TextBox();
            this.tbCurrentY = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbRangeX = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbRangeZ = new System.Windows.Forms.TextBox();
            this.tbRangeY = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbHXOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbHZOffset = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbHYOffset = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnVideoTeaching = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblInFo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.uRingProgramBar2 = new URingProgramBar();
            this.uRingProgramBar1 = new URingProgramBar();
            this.statusStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.btnVideoTeaching);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.lblInFo);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btnRead);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnVideoTeaching
            // 
            resources.ApplyResources(this.btnVideoTeaching, "btnVideoTeaching");
            this.btnVideoTeaching.Name = "btnVideoTeaching";
            this.btnVideoTeaching.UseVisualStyleBackColor = true;
            this.btnVideoTeaching.Click += new System.EventHandler(this.btnVideoTeaching_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblInFo
            // 
            resources.ApplyResources(this.lblInFo, "lblInFo");
            this.lblInFo.Name = "lblInFo";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.uRingProgramBar2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.uRingProgramBar1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // uRingProgramBar2
            // 
            resources.ApplyResources(this.uRingProgramBar2, "uRingProgramBar2");
            this.uRingProgramBar2.Name = "uRingProgramBar2";
            // 
            // uRingProgramBar1
            // 
            resources.ApplyResources(this.uRingProgramBar1, "uRingProgramBar1");
            this.uRingProgramBar1.Name = "uRingProgramBar1";
            // 
            // OnChipMaxAndMinCalibrateConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "OnChipMaxAndMinCalibrateConfig";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
