/*
 * Runs a Windows Forms dialog that calibrates accelerometer offsets on a sensor reached through
 * DeviceModel. Register frames go out through WriteReg and ReadReg. Values come back only when
 * outside code calls UpdateReg, which fills the text boxes or, for the AXOFFSET/AYOFFSET/AZOFFSET
 * readings, feeds AccCalibrate's running mean while bolCalibration is set. Any combo index other
 * than 1 makes btnStartCalibration_Click a toggle: the first click zeroes the device offsets and
 * starts averaging, the second writes the text-box results and closes. Index 1 steps through six
 * faces using curSixCalibrationStatu, btnNext and timer1, turning labels btnSix0 to btnSix5 green
 * and sending a save frame once all six are marked.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Control.Modular.AccCal.Controls
{
    public class AccCal : Form
    {
        #region 字段/属性

        /// <summary>
        /// 加速度计校准参数
        /// </summary>
        public AccCalOption AccCalOption { get; private set; }

        /// <summary>
        /// 设备数据模型
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }


        /// <summary>
        /// Counts warm-up samples in AccCalibrate; it is reset to 0 on each start, so the first
        /// five Z updates copy readings instead of averaging them.
        /// </summary>
        private int iStartCali = 0;
        /// <summary>
        /// Running mean per axis built by AccCalibrate; X and Y go to the text boxes as they are,
        /// and Z goes there after the GetAccRange value is subtracted.
        /// </summary>
        private double[] AccOffset = new double[3];		   //加速度校准结果缓存
        /// <summary>
        /// Latest raw X, Y and Z written by UpdateReg; X and Y may be older than Z, because only
        /// the Z update triggers AccCalibrate.
        /// </summary>
        private double[] accReadings = new double[3];        //加速度的值
        /// <summary>
        /// Created only for Protocol7Bit and aborted on stop or on closing; it stays null
        /// otherwise, which is why both of those places check it.
        /// </summary>
        private Thread ReadThread;
        /// <summary>
        /// Cleared while the form is not the active window; UpdateReg drops every value during that
        /// time.
        /// </summary>
        private bool bActivated = true;
        #endregion

        private Lang AccelerationXTips = new Lang() { ZHCN = "加速度X", EN = "Acceleration X" };
        
        /// <summary>
        /// 加速度计校准窗体构造函数
        /// </summary>
        /// <param name="accCalOption"></param>
        public AccCal(AccCalOption accCalOption)
        {
            InitializeComponent();
            this.AccCalOption = accCalOption;
            this.DeviceModel = accCalOption.DeviceModel;
        }

        #region 加速度计校准

        /// <summary>
        /// Set on start and left set until the form closes; while it is false, AccCalibrate ignores
        /// incoming readings.
        /// </summary>
        private bool bolCalibration;
        /// <summary>
        /// Runs on ReadThread and keeps sending a read request for register 52 (frame ff aa 27 34
        /// 00) until btnStartCalibration_Click or AccCal_FormClosing aborts the thread.
        /// </summary>
        public void ReadParameters()
        {
           
            while (true)
            {
                this.ReadReg(52, AccelerationXTips.ToString());
            }
        }

        Lang migrationXTips = new Lang() { ZHCN = "X轴加速度偏移", EN = "The X axis acceleration migration" };
        Lang migrationYTips = new Lang() { ZHCN = "Y轴加速度偏移", EN = "The Y axis acceleration migration" };
        Lang migrationZTips = new Lang() { ZHCN = "Z轴加速度偏移", EN = "The Z axis acceleration migration" };
        /// <summary>
        /// 加计X,Y,Z轴偏移量变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            // The whole form is disabled so a second click cannot start overlapping writes; it is
            // re-enabled on every exit path, including after a swallowed exception.
            this.Enabled = false;
            try
            {
                // Convert.ToInt16 throws on empty text, non-numeric text or values outside
                // -32768..32767, and the catch below skips the rest, so a bad Y or Z leaves the
                // earlier axes already written.
                if (!WriteReg((byte)Reg.AxOFFSET, Convert.ToInt16(this.textBoxX.Text), true, migrationXTips.ToString()))
                {
                    this.Enabled = true;
                    return;
                }
               
                this.WriteReg((byte)Reg.AyOFFSET, Convert.ToInt16(this.textBoxY.Text), true, migrationYTips.ToString());
                // The 50 ms pauses space the Y and Z frame groups apart and block the UI thread
                // while they run.
                System.Threading.Thread.Sleep(50);

                this.WriteReg((byte)Reg.AzOFFSET, Convert.ToInt16(this.textBoxZ.Text), true, migrationZTips.ToString());
                System.Threading.Thread.Sleep(50);
            }
            catch (Exception)
            {

            }

            this.Enabled = true;
        }


        /// <summary>
        /// 读取加速度计当前偏移量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Enabled = false;

            // Only the X offset register is requested; more registers added to this array would
            // each get their own read frame.
            ushort[] regs = new ushort[] { (ushort)Reg.AxOFFSET };

            // addr only labels the console trace line and is never sent.
            byte addr = 5;
            Console.WriteLine(addr.ToString("x2") + "===读取====" + DateTime.Now.ToString("HH:mm:ss.fff"));
            foreach (ushort reg in regs)
            {
                // The return value is ignored; a value that arrives later through UpdateReg under
                // AxOFFSET fills textBoxX.
                ReadReg(reg, AccelerationXTips.ToString());
            }
            this.Enabled = true;
        }


        /// <summary>
        /// 读取寄存器数据
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="strDescribe">寄存器描述</param>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // Header ff aa, command 0x27, then Addr low byte and high byte; for example, Addr
                // 52 gives ff aa 27 34 00.
                byte[] bytes = new byte[] { 0xff, 0xaa, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                this.DeviceModel.SendProtocolData(bytes);
            }
            catch (Exception)
            {
                // A send exception is reported as 0 instead of being thrown; every caller in this
                // form ignores the result, and strDescribe is not used.
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// Builds an unlock frame, a value frame and, if isSave is set, a save frame, each five
        /// bytes after ff aa with the value low byte first: reg 1 with value 0x12 gives ff aa 01 12
        /// 00. It returns true after handing every frame to SendProtocolData; a send exception
        /// propagates to the caller.
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            List<byte[]> bytes = new List<byte[]>();


            bytes.Add(new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 });      //解锁
            bytes.Add(new byte[] { 0xff, 0xaa, reg, (byte)value, (byte)(value >> 8) });
            if (isSave)
            {
                bytes.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });      //保存
            }



            for (int i = 0; i < bytes.Count; i++)
            {
                this.DeviceModel.SendProtocolData(bytes[i]);
            }

            return true;
        }

        /// <summary>
        /// 计算振幅
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        private double GetAccRange(double[] acc)
        {
            // Euclidean magnitude of the three axes: (0, 0, 2048) gives 2048, and (3000, 0, 4000)
            // gives 5000.
            double AccSqrt = Math.Sqrt(acc[0] * acc[0] + acc[1] * acc[1] + acc[2] * acc[2]);
            // Magnitudes below 1024, or at 24576 and above, match no band and keep this default of
            // 2048.
            double iRange = 2048;
            // Bands are half-open [low, high): 3072 maps to 4096, and 5000 also maps to 4096,
            // which the trace logs as 4.
            if (AccSqrt >= 1024 & AccSqrt < 3072)
                iRange = 2048;
            if (AccSqrt >= 3072 & AccSqrt < 6144)
                iRange = 4096;
            if (AccSqrt >= 6144 & AccSqrt < 10240)
                iRange = 8192;
            if (AccSqrt >= 10240 & AccSqrt < 24576)
                iRange = 16384;
            Console.WriteLine("量程：" + (iRange / 1024).ToString());
            return iRange;
        }


        /// <summary>
        /// 校准
        /// </summary>
        private void AccCalibrate()
        {
            // Readings are ignored until btnStartCalibration_Click sets bolCalibration.
            if (bolCalibration)
            {
                // For the first five Z updates the mean is simply overwritten with the latest
                // reading, so the mean starts from real data rather than from the zero start
                // values.
                if (iStartCali < 5)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        AccOffset[i] = accReadings[i];
                    }
                    iStartCali++;
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // After warm-up each update moves the mean 1% toward the reading: an
                        // offset of 100 with a reading of 200 becomes 100*0.99 + 200*0.01 = 101.
                        AccOffset[i] = AccOffset[i] * 0.99 + 0.01 * accReadings[i];
                    }
                }
                this.textBoxX.Text = AccOffset[0].ToString("f0");
                this.textBoxY.Text = AccOffset[1].ToString("f0");
                // Z shows the mean minus the band chosen for the whole vector: a mean of (10, -5,
                // 2060) has a magnitude of about 2060, which picks band 2048, so textBoxZ shows
                // 12.
                this.textBoxZ.Text = (AccOffset[2] - GetAccRange(AccOffset)).ToString("f0");
            }
        }

        Lang TerminationTips = new Lang() { ZHCN = "终止校准", EN = "Termination of the calibration" };
        Lang CalibrationTips = new Lang() { ZHCN = "请切换另一面进行校准！", EN = "Calibration switch on the other side!" };
        Lang StartCalibrationTips = new Lang() { ZHCN = "开始校准", EN = "Start the calibration" };
        Lang TerminationofTips = new Lang() { ZHCN = "终止校准！", EN = "Termination of the calibration." };
        Lang endCalibrationTips = new Lang() { ZHCN = "结束校准", EN = "The end of the calibration" };
        Lang completedTips = new Lang() { ZHCN = "校准完毕！", EN = "Calibration is completed!" };
        Lang AreTips = new Lang() { ZHCN = "正在校准，请稍后......", EN = "Are calibration, please later..." };
        /// <summary>
        /// 开始校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartCalibration_Click(object sender, EventArgs e)
        {
            // The type combo stays locked for the whole run; a failed start or sixCalibartion's
            // termination branch unlocks it again.
            this.cmbCalibrationType.Enabled = false;
            // Index 1 is six-face mode; sixCalibartion handles both start and stop, so this button
            // toggles that flow as well.
            if (this.cmbCalibrationType.SelectedIndex == 1)
            {
                sixCalibartion();
                return;
            }
            this.Enabled = false;
            // bolCalibration doubles as the toggle: false means this click starts, true means it
            // stops.
            if (!bolCalibration)
            {
                // The X, Y and Z offsets are written as 0, each with its own unlock and save
                // frames, before sampling begins.
                if (!WriteReg((byte)Reg.AxOFFSET, 0, true, migrationXTips.ToString()))
                {
                    this.Enabled = true;
                    this.cmbCalibrationType.Enabled = true;
                    return;
                }
                bolCalibration = true;
                this.button3.Enabled = false;
                this.button1.Enabled = false;
                btnStartCalibration.Text = endCalibrationTips.ToString();

                this.WriteReg((byte)Reg.AyOFFSET, 0, true, migrationYTips.ToString());
                this.WriteReg((byte)Reg.AzOFFSET, 0, true, migrationZTips.ToString());

                // Resets the warm-up so the first five readings of this run reseed AccOffset.
                iStartCali = 0;

                // Read requests are only polled for Modbus (Protocol7Bit); other protocols are expected to
                // send the data on their own.
                if (AccCalOption.Protocol == ZalneTecProtocol.Protocol7Bit)
                {
                    ReadThread = new Thread(new ThreadStart(ReadParameters));
                    ReadThread.Start();
                }
            }
            else
            {
                // The read thread is aborted before button3_Click sends the averaged text-box
                // values with save frames; the form then closes, so Enabled is not restored on
                // this path.
                btnStartCalibration.Text = StartCalibrationTips.ToString();// "开始校准";
                if (ReadThread != null)
                    ReadThread.Abort();
                this.button3.Enabled = true;
                this.button1.Enabled = true;
                button3_Click(null, null);
                this.Close();
                return;
            }
            this.Enabled = true;
        }

        /// <summary>
        /// The manual write button, the next-step button and the six-face panel start hidden;
        /// setting index 0 also fires cmbCalibrationType_SelectedIndexChanged, which keeps panel2
        /// hidden.
        /// </summary>
        private void AccCal_Load(object sender, EventArgs e)
        {
            button3.Visible = false;
            btnNext.Visible = false;
            panel2.Visible = false;
            this.cmbCalibrationType.SelectedIndex = 0;


        }

        /// <summary>
        /// Together with AccCal_Deactivate this gates UpdateReg, so data is applied only while this
        /// form has focus.
        /// </summary>
        private void AccCal_Activated(object sender, EventArgs e)
        {
            this.bActivated = true;
        }

        private void AccCal_Deactivate(object sender, EventArgs e)
        {
            this.bActivated = false;
        }

        /// <summary>
        /// Stops ReadThread however the dialog closes; any exception from Abort is ignored.
        /// </summary>
        private void AccCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (ReadThread != null)
                {
                    ReadThread.Abort();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Requests the current X offset as soon as the form is visible, so textBoxX can be filled
        /// from the device.
        /// </summary>
        private void AccCal_Shown(object sender, EventArgs e)
        {
            this.button1_Click(null, null);
        }

        /// <summary>
        /// panel2, which holds the six face labels, is shown only for index 1.
        /// </summary>
        private void cmbCalibrationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.panel2.Visible = this.cmbCalibrationType.SelectedIndex == 1;
        }
        #region 六面校准
        /// <summary>
        /// Shared by sixCalibartion, btnNext_Click and timer1_Tick; timer1_Tick acts only in state
        /// 2.
        /// </summary>
        private byte curSixCalibrationStatu = 0; //0 启动校准，1，完成某一步准备下一步骤，2，开始某一步骤的计时
        DateTime sixBeginTime = DateTime.Now;
        private void sixCalibartion()
        {
            // Only state 0 starts a run. Other states take the termination branch, which sets
            // the state back to 0.
            if (curSixCalibrationStatu == 0)//启动校准
            {
                for (int i = 0; i < 6; i++)
                {
                    // Labels are found by the names btnSix0..btnSix5 in panel2.Controls; if one is
                    // renamed or moved out of panel2, the indexer returns null and this line
                    // throws.
                    this.panel2.Controls["btnSix" + i.ToString()].BackColor = System.Drawing.Color.WhiteSmoke;
                }
                this.btnStartCalibration.Text = TerminationTips.ToString();// "终止校准";
                // Sent low byte first, (short)0xB588 gives frame ff aa 69 88 b5, the same unlock
                // frame WriteReg already puts first, because register 105 is 0x69.
                ushort unlockCode = 0xB588;
                WriteReg(105, (short)unlockCode, false, "");
                this.Status.Text = CalibrationTips.ToString();// "请切换另一面进行校准！";
                sixBeginTime = DateTime.Now;
                curSixCalibrationStatu = 1;
                this.btnNext.Visible = true;
                // The 500 ms pause blocks the UI thread before btnNext_Click starts the first step
                // automatically.
                Thread.Sleep(500);
                btnNext_Click(null, null);
            }
            else//关闭校准
            {
                // Stopping restores the controls and state 0 but leaves the face label colors as
                // they are; they are reset at the next start.
                this.btnNext.Visible = false;
                this.timer1.Enabled = false;
                this.cmbCalibrationType.Enabled = true;
                this.btnStartCalibration.Text = StartCalibrationTips.ToString();// "开始校准";
                this.Status.Text = TerminationofTips.ToString();// "终止校准！";
                curSixCalibrationStatu = 0;
            }

        }
        /// <summary>
        /// mType 0 sends a register write without a save; any other mType ignores data and turns
        /// label btnSix{addr} green, which needs addr in 0..5.
        /// </summary>
        private void ChangeWriteReg(byte addr, short data, int mType, string strDescribe)
        {
            if (mType == 0)
                this.WriteReg(addr, data, false, strDescribe);
            else
                this.panel2.Controls["btnSix" + addr.ToString()].BackColor = System.Drawing.Color.Green;
        }
        #endregion
        #endregion

        #region 窗体组件

        private System.ComponentModel.IContainer components;
        private TextBox textBoxZ;
        private TextBox textBoxY;
        private TextBox textBoxX;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel Status;
        private Label label1;
        private Button button1;
        private Button button3;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button btnStartCalibration;
        private Label lblTip;
        private Panel panel1;
        private ComboBox cmbCalibrationType;
        private Label label5;
        private Panel panel2;
        private Label btnSix5;
        private Label btnSix4;
        private Label btnSix3;
        private Label btnSix2;
        private Label btnSix1;
        private Label btnSix0;
        /// <summary>
        /// Enabled by btnNext_Click and stopped after each face is marked, on completion or on
        /// termination; its Tick runs timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Button btnNext;


        /// <summary>
        /// 六面校准中当前校准方向
        /// </summary>
        public int CurcalibrationIndex { get; private set; } = -1;

        private int bCalibrationStatu { get; set; }


        /// <summary>
        /// Stops the timer and clears the face index once the form is gone.
        /// </summary>
        private void AccCal_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;


            bCalibrationStatu = 0;
            CurcalibrationIndex = -1;
        }

        /// <summary>
        /// 下一步操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // btnNext stays disabled until timer1_Tick marks a face and re-enables it.
            this.btnNext.Enabled = false;
            this.Status.Text = AreTips.ToString();// "正在校准，请稍后......";

            this.curSixCalibrationStatu = 2;
            // -1 means no face has been detected yet; timer1_Tick acts only when this holds 1 to
            // 6.
            this.CurcalibrationIndex = -1;
            this.timer1.Enabled = true;
            // Through ChangeWriteReg with mType 0, this sends the unlock frame and then ff aa 01
            // 12 00, without a save.
            ChangeWriteReg(1, 0x12, 0, "下一步");
        }
        #endregion


        #region 自动生成代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccCal));
            this.textBoxZ = new System.Windows.Forms.TextBox();
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnStartCalibration = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.cmbCalibrationType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSix5 = new System.Windows.Forms.Label();
            this.btnSix4 = new System.Windows.Forms.Label();
            this.btnSix3 = new System.Windows.Forms.Label();
            this.btnSix2 = new System.Windows.Forms.Label();
            this.btnSix1 = new System.Windows.Forms.Label();
            this.btnSix0 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxZ
            // 
            resources.ApplyResources(this.textBoxZ, "textBoxZ");
            this.textBoxZ.Name = "textBoxZ";
            // 
            // textBoxY
            // 
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Name = "textBoxY";
            // 
            // textBoxX
            // 
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Name = "textBoxX";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnStartCalibration
            // 
            resources.ApplyResources(this.btnStartCalibration, "btnStartCalibration");
            this.btnStartCalibration.Name = "btnStartCalibration";
            this.btnStartCalibration.UseVisualStyleBackColor = true;
            this.btnStartCalibration.Click += new System.EventHandler(this.btnStartCalibration_Click);
            // 
            // lblTip
            // 
            resources.ApplyResources(this.lblTip, "lblTip");
            this.lblTip.Name = "lblTip";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.btnStartCalibration);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Name = "panel1";
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // cmbCalibrationType
            // 
            resources.ApplyResources(this.cmbCalibrationType, "cmbCalibrationType");
            this.cmbCalibrationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalibrationType.FormattingEnabled = true;
            this.cmbCalibrationType.Items.AddRange(new object[] {
            resources.GetString("cmbCalibrationType.Items"),
            resources.GetString("cmbCalibrationType.Items1")});
            this.cmbCalibrationType.Name = "cmbCalibrationType";
            this.cmbCalibrationType.SelectedIndexChanged += new System.EventHandler(this.cmbCalibrationType_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnSix5);
            this.panel2.Controls.Add(this.btnSix4);
            this.panel2.Controls.Add(this.btnSix3);
            this.panel2.Controls.Add(this.btnSix2);
            this.panel2.Controls.Add(this.btnSix1);
            this.panel2.Controls.Add(this.btnSix0);
            this.panel2.Name = "panel2";
            // 
            // btnSix5
            // 
            resources.ApplyResources(this.btnSix5, "btnSix5");
            this.btnSix5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix5.Name = "btnSix5";
            // 
            // btnSix4
            // 
            resources.ApplyResources(this.btnSix4, "btnSix4");
            this.btnSix4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix4.Name = "btnSix4";
            // 
            // btnSix3
            // 
            resources.ApplyResources(this.btnSix3, "btnSix3");
            this.btnSix3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix3.Name = "btnSix3";
            // 
            // btnSix2
            // 
            resources.ApplyResources(this.btnSix2, "btnSix2");
            this.btnSix2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix2.Name = "btnSix2";
            // 
            // btnSix1
            // 
            resources.ApplyResources(this.btnSix1, "btnSix1");
            this.btnSix1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix1.Name = "btnSix1";
            // 
            // btnSix0
            // 
            resources.ApplyResources(this.btnSix0, "btnSix0");
            this.btnSix0.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSix0.Name = "btnSix0";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AccCal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbCalibrationType);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.textBoxZ);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.lblTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccCal";
            this.Activated += new System.EventHandler(this.AccCal_Activated);
            this.Deactivate += new System.EventHandler(this.AccCal_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccCal_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AccCal_FormClosed);
            this.Load += new System.EventHandler(this.AccCal_Load);
            this.Shown += new System.EventHandler(this.AccCal_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
        /// <summary>
        /// 更新寄存器数据
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">数据</param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Everything is dropped while the form is inactive.
            if (!bActivated)
                return;
            // Any exception inside the switch is swallowed, so a failed update leaves the previous
            // values in place.
            try
            {
                // AXOFFSET/AYOFFSET/AZOFFSET and AxOFFSET/AyOFFSET/AzOFFSET are distinct Reg
                // members: the first group feeds averaging, the second fills the text boxes.
                switch ((Reg)Addr)
                {
                    case Reg.AXOFFSET:
                        accReadings[0] = sData;
                        break;
                    case Reg.AYOFFSET:
                        accReadings[1] = sData;
                        break;
                    case Reg.AZOFFSET:
                        accReadings[2] = sData;
                        // Only the Z update runs a calibration step, so each step combines the
                        // latest X and Y with this Z.
                        AccCalibrate();
                        break;
                    case Reg.AxOFFSET:
                        // These text-box updates happen whether or not calibration is running, so
                        // a device report can overwrite values that AccCalibrate has shown.
                        this.textBoxX.Text = sData.ToString();
                        break;
                    case Reg.AyOFFSET:
                        {
                            this.textBoxY.Text = sData.ToString();
                            break;
                        }
                    case Reg.AzOFFSET:
                        {
                            this.textBoxZ.Text = sData.ToString();
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {


            // State 1 waits for the user to press btnNext, and ticks do nothing.
            if (this.curSixCalibrationStatu == 1)
            {
                return;

            }
            else if (this.curSixCalibrationStatu == 2)
            {
                // Index n marks label btnSix{n-1}: for example, 3 turns btnSix2 green. The index
                // is then reset to -1 so the same face is not marked twice.
                if (this.CurcalibrationIndex > 0 && this.CurcalibrationIndex < 7)
                {

                    this.ChangeWriteReg((byte)(this.CurcalibrationIndex - 1), 0, 1, "六面校准:" + this.panel2.Controls["btnSix" + (this.CurcalibrationIndex - 1).ToString()].Text);
                    this.curSixCalibrationStatu = 1;
                    sixBeginTime = DateTime.Now;
                    this.CurcalibrationIndex = -1;
                    bool bComplete = true;
                    // Completion is read from label colors: any label still WhiteSmoke means a
                    // face remains.
                    for (int i = 0; i < 6; i++)
                    {
                        if (this.panel2.Controls["btnSix" + i.ToString()].BackColor == System.Drawing.Color.WhiteSmoke)
                        {
                            bComplete = false;
                            break;
                        }
                    }
                    if (bComplete)
                    {
                        this.timer1.Enabled = false;
                        this.Status.Text = completedTips.ToString();// "校准完毕！";
						// Sends the unlock frame and then ff aa 00 00 00 before the form closes.
						this.WriteReg(0, 0, false, "保存");
                        this.Close();
                    }
                    else
                    {
                        this.Status.Text = CalibrationTips.ToString();// "请切换另一面进行校准！";
                        btnNext.Enabled = true;
                        // The timer stays off until btnNext_Click enables it for the next face.
                        this.timer1.Enabled = false;
                    }
                }
            }
        }




    }
}
