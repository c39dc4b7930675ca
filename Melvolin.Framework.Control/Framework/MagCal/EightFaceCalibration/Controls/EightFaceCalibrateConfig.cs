/*
 * Runs an eight-position magnetometer calibration and shows its results. Start pauses automatic
 * reading, writes zero offsets and ranges of 500 to the device, and enables the panel of eight
 * face controls. A status event from a face makes it the active face, and each HMZ reply passed to
 * UpdateReg gives that face the latest X, Y and Z. When a completion event arrives and every face
 * is finished, WriteCalibrateInfo turns the faces' averages and extremes into offsets and ranges,
 * writes them, and the registers are read back. The shared state is currentFaceIndex, the
 * sersonStatus list, tempXYZ and the static DataProcessorContext.AutoReadPause flag, which is set
 * around each group of register exchanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.MagCal.Interface;
using Melvolin.Framework.MagCal.Utils;

namespace Melvolin.Framework.MagCal.EightFaceCalibration.Controls
{
    /// <summary>
    /// The public UpdateReg, ReadConfigParms and AbortCalibrate are how outside code drives this
    /// control; everything else runs from button clicks and face events.
    /// </summary>
    public class EightFaceCalibrateConfig : UserControl,InterfaceConfig
    {
        private bool isCalibrating;
        private bool isGettingData;
        /// <summary>
        /// Protocol and deviceModel are passed unchanged to every register read and write in this
        /// class.
        /// </summary>
        private ZalneTecProtocol Protocol;
        private DeviceModel deviceModel;

        private IContainer components;
        private StatusStrip statusStrip1;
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
        private GroupBox groupBox4;
        private SersonStatu sersonStatu8;
        private SersonStatu sersonStatu7;
        private SersonStatu sersonStatu6;
        private SersonStatu sersonStatu5;
        private SersonStatu sersonStatu2;
        private SersonStatu sersonStatu4;
        private SersonStatu sersonStatu3;
        private SersonStatu sersonStatu1;
        private Button btnStart;
        private Button btnStop;
        private Button btnRead;
        private ToolStripStatusLabel toolStripStatusLabelMsg;
        private Button btnVideoTeaching;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;

        private Lang laterTips = new Lang() { ZHCN = "请稍后", EN = "Please later" };
        /// <summary>
        /// This text is also the prefix that SersonStatu_EventStatuChange looks for, so a face's
        /// message must start with the same text for writing to begin.
        /// </summary>
        private Lang CalibrationCompletedTips = new Lang() { ZHCN = "校准完成", EN = "Calibration completed" };
        private Lang ReadingParametersTips = new Lang() { ZHCN = "正在读取参数", EN = "Reading parameters" };
        private Lang ReadCompleteTips = new Lang() { ZHCN = "读取完成", EN = "Read Complete" };
        private Lang calibrationTips = new Lang() { ZHCN = "正在校准中,请将传感器静止放置2秒钟", EN = "Was in the calibration, please place the sensor static 2 seconds" };
        private Lang OperationTips = new Lang() { ZHCN = "操作完成", EN = "Operation is completed" };
        private Lang sensorTips = new Lang() { ZHCN = "请将传感器垂直放置", EN = "Please put the sensor vertically" };
        private Lang HorizontalTips = new Lang() { ZHCN = "传感器水平位置", EN = "Horizontal position sensor" };
        private Lang VerticalTips = new Lang() { ZHCN = "传感器垂直位置", EN = "Vertical position sensor" };
        private Lang StartTips = new Lang() { ZHCN = "开始校准", EN = "Start the calibration" };
        private Lang endTips = new Lang() { ZHCN = "结束校准", EN = "The end of the calibration" };
        private Lang PleaseKeepTips = new Lang() { ZHCN = "请保持传感器当前的放置方式，慢速旋转一圈", EN = "Please keep current sensor placement, slow rotation" };
        private Lang PleaseSensorTips = new Lang() { ZHCN = "请将传感器水平放置", EN = "Please place the sensor level" };
        private Lang cannotExceedTips = new Lang() { ZHCN = "传感器倾斜度不可超过", EN = "Tilt sensor cannot exceed" };
        private Lang PositionedTips = new Lang() { ZHCN = "°,请摆正位置！", EN = "Positioned °, please!" };
        private Lang PleaseAroundTips = new Lang() { ZHCN = "请分别绕X、Y、Z轴旋转360度,转圈校准完成后，请点击“结束校准”，不需要点击“写入参数”，即可校准完成", EN = "Please respectively around the X, Y, Z axis rotate 360 degrees, circle calibration is completed, please click on the “calibration” over, do not need to click on “write parameters”,alibration can be completed" };
        private Lang MagneticSuccessTips = new Lang() { ZHCN = "磁场校准成功", EN = "Magnetic field calibration success" };
        private Lang MagneticAgainTips = new Lang() { ZHCN = "磁场校准结果不理想，请重试!", EN = "Magnetic field calibration results not ideal, please try again!" };
        private Lang MagneticFailureTips = new Lang() { ZHCN = "磁场校准失败，请重试!", EN = "Magnetic field calibration failure, please try again!" };

        /// <summary>
        /// The order of these titles in the constructor's array sets which list index each face
        /// gets, and WriteCalibrateInfo relies on that order.
        /// </summary>
        private Lang HorizontalUpTips = new Lang() { ZHCN = "水平朝上", EN = "Horizontal Up" };
        private Lang HorizontalRightTips = new Lang() { ZHCN = "水平朝右", EN = "Horizontal Right" };
        private Lang HorizontalDownTips = new Lang() { ZHCN = "水平朝下", EN = "Horizontal Down" };
        private Lang HorizontalLeftTips = new Lang() { ZHCN = "水平朝左", EN = "Horizontal Left" };

        private Lang VerticalUpTips = new Lang() { ZHCN = "垂直朝上", EN = "Vertical Up" };
        private Lang VerticalDownTips = new Lang() { ZHCN = "垂直朝下", EN = "Vertical Down" };
        private Lang VerticalLeftTips = new Lang() { ZHCN = "垂直朝左", EN = "Vertical Left" };
        private Lang VerticalRightTips = new Lang() { ZHCN = "垂直朝右", EN = "Vertical Right" };

        /// <summary>
        /// -1 means no face is sampling; any other value is an index into sersonStatus. Face events
        /// set it, and Start, Stop and completion set it back to -1.
        /// </summary>
        private int currentFaceIndex=-1;

        /// <summary>
        /// Filled once by the constructor with the eight face controls, in face order.
        /// </summary>
        private List<SersonStatu> sersonStatus = new List<SersonStatu>();

        /// <summary>
        /// InitializeComponent must run first, because the loop finds the face controls by name in
        /// tableLayoutPanel1.
        /// </summary>
        public EightFaceCalibrateConfig(DeviceModel deviceModel, ZalneTecProtocol Protocol)
        {
            InitializeComponent();
            string[] faceTitles = new string[] { HorizontalUpTips.ToString(), HorizontalRightTips.ToString(), HorizontalDownTips.ToString(), HorizontalLeftTips.ToString(), VerticalUpTips.ToString(), VerticalDownTips.ToString(), VerticalLeftTips.ToString(), VerticalRightTips.ToString() };
            for (int index=0;index< faceTitles.Length;index++)
            {
                // Controls are looked up by the names sersonStatu1..sersonStatu8, so list index
                // 0-3 holds the horizontal faces and 4-7 the vertical ones. WriteCalibrateInfo
                // depends on this order.
                SersonStatu sersonStatu = ((SersonStatu)tableLayoutPanel1.Controls["sersonStatu" + (index+1 ).ToString()]);
                // Controls["name"] returns null when no control has that name, and this line would
                // then throw, so all eight names must stay in tableLayoutPanel1.
                sersonStatu.EventStatuChange += SersonStatu_EventStatuChange;
                // The id equals the face's position in sersonStatus, so the event handler can use
                // it directly as an index.
                sersonStatu.iCtrol_Id = sersonStatus.Count;
                // Replaces the fixed title set in InitializeComponent with the text from the
                // matching Lang field.
                sersonStatu.Title = faceTitles[index];
                // Image files are named by zero-based index, so face 0 loads 0.jpg.
                sersonStatu.SetPicture(AppDirectoryUtils.GetProginsDir() + "Images\\"+index + ".jpg");
                sersonStatus.Add(sersonStatu);
            }
            this.Protocol = Protocol;
            this.deviceModel = deviceModel;


            // Stop has nothing to end until Start runs, so only Start is enabled at first.
            this.btnStart.Enabled = true;
            this.btnStop.Enabled = false;
            // The face panel stays disabled until Start has reset the device registers.
            groupBox4.Enabled = false;

        }
        /// <summary>
        /// Any status event from a face makes that face the one receiving live readings. Writing
        /// happens only when the message begins with the completed text and all eight faces report
        /// isFinish; otherwise the method returns after switching faces.
        /// </summary>
        private void SersonStatu_EventStatuChange(int iCtrol_Id, string strMessage)
        {
            // This assignment runs before the completion test, so even a completion message moves
            // sampling to the face that sent it.
            currentFaceIndex = iCtrol_Id;
            if (strMessage.StartsWith(CalibrationCompletedTips.ToString()))
            {
                // Any unfinished face ends the method here. Only the event that arrives once the
                // last face is finished goes on to write.
                for (int i = 0; i < sersonStatus.Count; i++)
                {
                    if (!sersonStatus[i].isFinish)
                    {
                        return;
                    }
                }
                ShowStatuMsg(CalibrationCompletedTips.ToString());

                // The face panel is disabled and the index cleared before writing, so no new
                // samples reach a face while the results are computed.
                groupBox4.Enabled = false;
                currentFaceIndex = -1;
                
                // Stop is disabled before the write, so a finished run cannot be aborted while its
                // results are written.
                btnStop.Enabled = false;

                WriteCalibrateInfo();
                // Start and Read are enabled again whether or not WriteCalibrateInfo got past its
                // first write.
                btnStart.Enabled = true;
                btnRead.Enabled = true;
                // The faces are reset only after WriteCalibrateInfo has used their collected
                // values.
                for (int i = 0; i < sersonStatus.Count; i++)
                {
                    sersonStatus[i].Init();
                }

                // Reads the registers back so the offset and range boxes show what the device now
                // stores.
                btnRead_Click(null, null);
            }
        }

        /// <summary>
        /// Holds the latest X, Y and Z across calls, because each register arrives in a separate
        /// call.
        /// </summary>
        double[] tempXYZ = new double[3];
        /// <summary>
        /// Each call carries one register value. Addr is cast to Reg, and an address that matches
        /// no case does nothing.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            // An exception raised inside the switch is caught and dropped, so the caller never
            // learns that an update failed.
            try
            {

                switch ((Reg)Addr)
                {
                    // X and Y are only stored here. The display and face sampling run when HMZ
                    // arrives, so they use whatever X and Y came last.
                    case Reg.HMX:
                        tempXYZ[0] = sData;
                        break;
                    case Reg.HMY:
                        tempXYZ[1] = sData;
                        break;
                    case Reg.HMZ:
                        tempXYZ[2] = sData;


                        // The values come from short data and are whole numbers, so "f0" shows
                        // them without decimals.
                        tbCurrentX.Text = tempXYZ[0].ToString("f0");
                        tbCurrentY.Text = tempXYZ[1].ToString("f0");
                        tbCurrentZ.Text = tempXYZ[2].ToString("f0");

                        // Total field magnitude. For example, X=300, Y=400, Z=0 shows 500.
                        textBoxH.Text = Math.Sqrt(tempXYZ[0] * tempXYZ[0] + tempXYZ[1] * tempXYZ[1] + tempXYZ[2] * tempXYZ[2]).ToString("f0");

                        // At -1 no face is active, so readings are shown but not collected.
                        if (currentFaceIndex >= 0)
                        {
                            // The active face gets one sample per complete X, Y, Z set. It
                            // collects these until its own status says it is finished.
                            sersonStatus[currentFaceIndex].UpdateVal(tempXYZ[0], tempXYZ[1], tempXYZ[2]);
                        }
                        

                        break;
                    // The offset and range cases only display the raw value. They do not change
                    // tempXYZ or the face data.
                    case Reg.HXOFFSET:
                        tbHXOffset.Text = sData.ToString();
                        // Writes the register name to the console each time an offset reply
                        // arrives.
                        Console.WriteLine("HXOFFSET");
                        break;
                    case Reg.HYOFFSET:
                        tbHYOffset.Text = sData.ToString();
                        Console.WriteLine("HYOFFSET");
                        break;
                    case Reg.HZOFFSET:
                        tbHZOffset.Text = sData.ToString();
                        Console.WriteLine("HZOFFSET");
                        break;
                    case Reg.XMAX:
                        tbRangeX.Text = sData.ToString();
                        break;
                    case Reg.YMAX:
                        tbRangeY.Text = sData.ToString();
                        break;
                    case Reg.ZMAX:
                        tbRangeZ.Text = sData.ToString();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Stop writes nothing to the device. The registers keep the zero offsets and 500 ranges
        /// that Start wrote until a new run completes.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ShowStatuMsg(endTips.ToString());
            groupBox4.Enabled = false;
            currentFaceIndex = -1;
            btnStart.Enabled = true;
            btnRead.Enabled = true;
            btnStop.Enabled = false;
            for (int i = 0; i < sersonStatus.Count; i++)
            {
                // Every face is reset, so data from the stopped run cannot count toward the next
                // one.
                sersonStatus[i].Init();
            }
        }

        /// <summary>
        /// Offsets are the averages of the face means, and ranges are half of the spread between
        /// extremes. For example, horizontal X averages of 120, 80, 100 and 100 give L = 400 / 4 =
        /// 100.
        /// </summary>
        private void WriteCalibrateInfo()
        {
            // X offset is the mean of the X averages of the four horizontal faces (0-3). M does
            // the same for Y.
            double L = (sersonStatus[0].GetXAverageValue() + sersonStatus[1].GetXAverageValue() + sersonStatus[2].GetXAverageValue() + sersonStatus[3].GetXAverageValue()) / 4;
            double M = (sersonStatus[0].GetYAverageValue() + sersonStatus[1].GetYAverageValue() + sersonStatus[2].GetYAverageValue() + sersonStatus[3].GetYAverageValue()) / 4;
            // Z offset uses only the four vertical faces (4-7).
            double N = (sersonStatus[4].GetZAverageValue() + sersonStatus[5].GetZAverageValue() + sersonStatus[6].GetZAverageValue() + sersonStatus[7].GetZAverageValue()) / 4;

            // Each extreme starts at the far end of its search direction, so the first face's value
            // always replaces it.
            double X_R = 0;
            // The maxima start at double.MinValue and the minima at double.MaxValue, so any real
            // reading replaces them.
            double C_xmax = double.MinValue; 
            double C_xmin = double.MaxValue; 
            double C_ymin = double.MaxValue; 
            double C_ymax = double.MinValue;
            double C_zmin = double.MaxValue; double C_zmax = double.MinValue;

            double Y_R = 0, Z_R = 0;

            // Faces 0-3 give only the X and Y extremes, and faces 4-7 give only the Z extremes.
            for (int i = 0; i < sersonStatus.Count; i++)
            {
                if (i < 4)
                {
                    // Over faces 0-3, C_xmin ends as the smallest X minimum and C_xmax as the
                    // largest X maximum.
                    if (C_xmin > sersonStatus[i].GetXMinValue()) C_xmin = sersonStatus[i].GetXMinValue();
                    if (C_ymin > sersonStatus[i].GetYMinValue()) C_ymin = sersonStatus[i].GetYMinValue();

                    if (C_xmax < sersonStatus[i].GetXMaxValue()) C_xmax = sersonStatus[i].GetXMaxValue();
                    if (C_ymax < sersonStatus[i].GetYMaxValue()) C_ymax = sersonStatus[i].GetYMaxValue();

                }
                else
                {
                    // Z minimum and maximum over the vertical faces. For example, minima of -150
                    // and -90 leave C_zmin at -150.
                    if (C_zmin > sersonStatus[i].GetZMinValue()) C_zmin = sersonStatus[i].GetZMinValue();
                    if (C_zmax<sersonStatus[i].GetZMaxValue()) C_zmax = sersonStatus[i].GetZMaxValue();
                }
            }

            // Each range is half the spread. For example, an X maximum of 300 and a minimum of
            // -200 give (300 - (-200)) / 2 = 250.
            X_R = (C_xmax - C_xmin) / 2;
            // Y works like X. For example, a maximum of 420 and a minimum of 20 give (420 - 20) /
            // 2 = 200.
            Y_R = (C_ymax - C_ymin) / 2;
            Z_R = (C_zmax - C_zmin) / 2;
            // Automatic reading is paused so the register writes are not interleaved with polling.
            // It must be set back to false on every exit.
            DataProcessorContext.AutoReadPause = true;
            // Only the first write's result is checked. If it fails, the method returns before the
            // other five registers are written, with AutoReadPause still true.
            if (!Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HXOFFSET, (short)L, false, "X磁场偏移", true))
            {
                return;
            }
            // The casts to short truncate toward zero, so 249.7 is written as 249. Values outside
            // the short range do not fit.
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HYOFFSET, (short)M, false, "Y磁场偏移", false);
            // The results of these later writes are not checked. The method carries on to the next
            // write either way.
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HZOFFSET, (short)N, false, "Z磁场偏移", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.XMAX, (short)(X_R), false, "X磁场范围", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.YMAX, (short)(Y_R), false, "Y磁场范围", false);
            // This last write passes true as its fourth argument, unlike the other five.
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.ZMAX, (short)(Z_R), true, "Z磁场范围", false);
            
            // Reached only when the first write succeeds. Automatic reading then resumes after the
            // last range write.
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Starts a run. The device is first put into a known state so that the samples the faces
        /// collect are not shifted by the previous calibration.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Clearing the face index stops any sampling left over from an earlier run.
            currentFaceIndex = -1;
            btnStart.Enabled = false;
            btnRead.Enabled = false;
            btnStop.Enabled = true;
            ShowStatuMsg(laterTips.ToString());

            for (int i = 0; i < sersonStatus.Count; i++)
            {
                sersonStatus[i].Init();
            }

            // Paused so that these six writes are not interleaved with automatic polling.
            DataProcessorContext.AutoReadPause = true;


            // The stored offsets are cleared to 0 and the ranges set to 500 before the face panel
            // is enabled. The sampled readings then come from the device under these settings, not
            // the old calibration.
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HXOFFSET, 0, false, "X磁场偏移", true);
            // As in WriteCalibrateInfo, only the first write passes true as its last argument.
            // None of these results are checked, and the panel is enabled whatever they return.
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HYOFFSET, 0, false, "Y磁场偏移", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.HZOFFSET, 0, false, "Z磁场偏移", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.XMAX, 500, false, "X磁场范围", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.YMAX, 500, false, "Y磁场范围", false);
            Utils.ReadWriteRegUtils.WriteReg(deviceModel,  Protocol, (byte)Reg.ZMAX, 500, false, "Z磁场范围", false);
            // Faces can be selected only after the reset writes have been issued.
            groupBox4.Enabled = true;
            // Polling resumes, so HMX, HMY and HMZ replies start reaching UpdateReg and the active
            // face.
            DataProcessorContext.AutoReadPause = false;
        }

        /// <summary>
        /// Sends read requests for the offset and range registers. It is also called after a
        /// completed calibration and by ReadConfigParms.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // The whole control is disabled while reading, so no button can start another register
            // exchange midway.
            this.Enabled = false;
            ShowStatuMsg(ReadingParametersTips.ToString());

            

            // The pause covers only the two requests. The replies are handled later by UpdateReg.
            DataProcessorContext.AutoReadPause = true;
            // One read starting at register 11 and one starting at 28. The results arrive through
            // UpdateReg as the offset and range registers.
            Utils.ReadWriteRegUtils.ReadReg(deviceModel,  Protocol, (ushort)Reg.HXOFFSET, "读取");
            // Blocks the UI thread for 50 ms between the two read requests.
            Thread.Sleep(50);
            // Requested second, after the sleep, so the two read requests go out one after the
            // other.
            Utils.ReadWriteRegUtils.ReadReg(deviceModel,  Protocol, (ushort)Reg.XMAX, "读取");
            // Polling resumes right after the requests are sent. The boxes fill in later, when the
            // replies reach UpdateReg.
            DataProcessorContext.AutoReadPause = false;

            this.Enabled = true;
            ShowStatuMsg(ReadCompleteTips.ToString());
        }
        /// <summary>
        /// The public entry point runs the same read as the Read button, with null sender and
        /// arguments.
        /// </summary>
        public void ReadConfigParms()
        {
            // This lets a host refresh the offset and range boxes without a button click.
            btnRead_Click(null, null);
        }
        private void ShowStatuMsg(String strMsg)
        {
            // Only sets the status strip text. Each step overwrites the message before it.
            toolStripStatusLabelMsg.Text = strMsg;
        }

        /// <summary>
        /// Hooked to Load in InitializeComponent. All setup happens in the constructor instead.
        /// </summary>
        private void EightFaceCalibrateConfig_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Aborting runs the same path as Stop: it discards collected face data and writes nothing
        /// to the device.
        /// </summary>
        public void AbortCalibrate()
        {
            // Because it runs the Stop path, aborting leaves the device with the reset values that
            // Start wrote if a run was in progress.
            btnStop_Click(null, null);
        }

        /// <summary>
        /// Opens a web page through the shell with Process.Start. The control's own state is not
        /// changed.
        /// </summary>
        private void btnVideoTeaching_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.bilibili.com/video/BV1dA411B7nf/");
        }

        /// <summary>
        /// Disposes the components container when there is one, then lets the base class dispose
        /// the child controls.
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
        /// Text, sizes and positions come from the resource file. The grid puts the horizontal
        /// faces in row 0 and the vertical faces in row 1, columns 0-3. The iCtrol_Id values of 0
        /// and the fixed titles set here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EightFaceCalibrateConfig));
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabelMsg = new ToolStripStatusLabel();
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
            this.groupBox4 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.sersonStatu1 = new SersonStatu();
            this.sersonStatu8 = new SersonStatu();
            this.sersonStatu5 = new SersonStatu();
            this.sersonStatu2 = new SersonStatu();
            this.sersonStatu7 = new SersonStatu();
            this.sersonStatu6 = new SersonStatu();
            this.sersonStatu4 = new SersonStatu();
            this.sersonStatu3 = new SersonStatu();
            this.btnStart = new Button();
            this.btnStop = new Button();
            this.btnRead = new Button();
            this.btnVideoTeaching = new Button();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.statusStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabelMsg });
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";

            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            resources.ApplyResources(this.toolStripStatusLabelMsg, "toolStripStatusLabelMsg");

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

            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.tbCurrentX, "tbCurrentX");
            this.tbCurrentX.Name = "tbCurrentX";
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.Name = "textBoxH";
            resources.ApplyResources(this.tbCurrentZ, "tbCurrentZ");
            this.tbCurrentZ.Name = "tbCurrentZ";
            resources.ApplyResources(this.tbCurrentY, "tbCurrentY");
            this.tbCurrentY.Name = "tbCurrentY";

            this.groupBox2.Controls.Add(this.tbRangeX);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbRangeZ);
            this.groupBox2.Controls.Add(this.tbRangeY);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            resources.ApplyResources(this.tbRangeX, "tbRangeX");
            this.tbRangeX.Name = "tbRangeX";
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            resources.ApplyResources(this.tbRangeZ, "tbRangeZ");
            this.tbRangeZ.Name = "tbRangeZ";
            resources.ApplyResources(this.tbRangeY, "tbRangeY");
            this.tbRangeY.Name = "tbRangeY";
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";

            this.groupBox1.Controls.Add(this.tbHXOffset);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbHZOffset);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbHYOffset);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            resources.ApplyResources(this.tbHXOffset, "tbHXOffset");
            this.tbHXOffset.Name = "tbHXOffset";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.tbHZOffset, "tbHZOffset");
            this.tbHZOffset.Name = "tbHZOffset";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.tbHYOffset, "tbHYOffset");
            this.tbHYOffset.Name = "tbHYOffset";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            this.groupBox4.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu8, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu7, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.sersonStatu3, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(this.sersonStatu1, "sersonStatu1");
            this.sersonStatu1.iCtrol_Id = 0;
            this.sersonStatu1.Name = "sersonStatu1";
            this.sersonStatu1.Title = "水平朝上";

            resources.ApplyResources(this.sersonStatu8, "sersonStatu8");
            this.sersonStatu8.iCtrol_Id = 0;
            this.sersonStatu8.Name = "sersonStatu8";
            this.sersonStatu8.Title = "垂直朝右";

            resources.ApplyResources(this.sersonStatu5, "sersonStatu5");
            this.sersonStatu5.iCtrol_Id = 0;
            this.sersonStatu5.Name = "sersonStatu5";
            this.sersonStatu5.Title = "垂直朝上";

            resources.ApplyResources(this.sersonStatu2, "sersonStatu2");
            this.sersonStatu2.iCtrol_Id = 0;
            this.sersonStatu2.Name = "sersonStatu2";
            this.sersonStatu2.Title = "水平朝右";

            resources.ApplyResources(this.sersonStatu7, "sersonStatu7");
            this.sersonStatu7.iCtrol_Id = 0;
            this.sersonStatu7.Name = "sersonStatu7";
            this.sersonStatu7.Title = "垂直朝左";

            resources.ApplyResources(this.sersonStatu6, "sersonStatu6");
            this.sersonStatu6.iCtrol_Id = 0;
            this.sersonStatu6.Name = "sersonStatu6";
            this.sersonStatu6.Title = "垂直朝下";

            resources.ApplyResources(this.sersonStatu4, "sersonStatu4");
            this.sersonStatu4.iCtrol_Id = 0;
            this.sersonStatu4.Name = "sersonStatu4";
            this.sersonStatu4.Title = "水平朝左";

            resources.ApplyResources(this.sersonStatu3, "sersonStatu3");
            this.sersonStatu3.iCtrol_Id = 0;
            this.sersonStatu3.Name = "sersonStatu3";
            this.sersonStatu3.Title = "水平朝下";

            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);

            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);

            resources.ApplyResources(this.btnVideoTeaching, "btnVideoTeaching");
            this.btnVideoTeaching.Name = "btnVideoTeaching";
            this.btnVideoTeaching.UseVisualStyleBackColor = true;
            this.btnVideoTeaching.Click += new EventHandler(this.btnVideoTeaching_Click);

            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.btnStart);
            this.panel3.Controls.Add(this.btnVideoTeaching);
            this.panel3.Controls.Add(this.btnStop);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.btnRead);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";

            this.panel2.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "EightFaceCalibrateConfig";
            this.Load += new EventHandler(this.EightFaceCalibrateConfig_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
