/*
 * Drives a settings panel for a sensor by turning UI actions into five-byte register frames and
 * turning register values reported back into UI text. Writes go through WriteReg, which puts a
 * fixed five-byte frame before each register frame and can add a save frame after it. Reads go
 * through ReadReg, which only sends a request. Replies arrive later as key/value pairs through
 * DeviceModel.OnKeyUpdate, which Ready subscribes and OnCloseing unsubscribes, and UpdateReg
 * applies them on the UI thread. The bStatu flag is 1 while ReadParameterTh requests registers,
 * and WriteReg refuses to send during that time, while IsNewVersion chooses between a 100-register
 * text block and two registers for the server address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using System.Net.NetworkInformation;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.MagCal.Forms;

namespace Melvolin.IxtaNex.Modular.IOT_Sensor.Controls
{
    /// <summary>
    /// GPS传感器配置控件
    /// </summary>
    public partial class WT901IOT_LTEConfigurator : WinformConfigurator
    {
        /// <summary>
        /// Set by Ready from the reported version. It selects the text-block server address
        /// (registers 224 to 323) over the two-register form (0x6c, 0x6d), and it adds that block
        /// to ReadParameterTh's read list.
        /// </summary>
        private bool IsNewVersion = false;

        /// <summary>
        /// Kept so that btnMagnitude_Click reuses one window while it is open and builds a new one
        /// only after the old one is closed and disposed.
        /// </summary>
        private FrmCalibration frmCalibration;

        /// <summary>
        /// Bilingual texts for the status bar, message boxes and labels; each is turned into text
        /// with ToString where it is used.
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        Lang nameIPTips = new Lang() { ZHCN = "域名/IP:", EN = "The domain name/IP:" };
        Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Lang SetAlgorithmTips = new Lang() { ZHCN = "设置算法", EN = "Set Algorithm" };
        Lang SetAlgorithmSuccessTips = new Lang() { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        Lang SetAlgorithmFailedTips = new Lang() { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };

        Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };

        Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };

        Lang namrIpEmptyTips = new Lang() { ZHCN = "域名/IP不可为空！", EN = "Domain name/IP is empty!" };
        Lang IPAddressEmptyTips = new Lang() { ZHCN = "IP地址不可为空！", EN = "IP address not is empty!" };
        Lang PortEmptyTips = new Lang() { ZHCN = "端口不可为空！", EN = "Port not is empty!" };
        Lang IPAddressErrorTips = new Lang() { ZHCN = "非法IP地址！", EN = "Illegal IP address!" };
        Lang SetServerPortTips = new Lang() { ZHCN = "设置服务器端口", EN = "Set the server port" };
        Lang parameterFailedTips = new Lang() { ZHCN = "设置服务器参数失败！", EN = "Setting up a server parameter failed!" };
        Lang SetServerAddressTips = new Lang() { ZHCN = "设置服务器地址", EN = "Set the address of the server" };
        Lang SetServerParamSuccessTips = new Lang() { ZHCN = "设置服务器参数成功", EN = "Set the server parameters successfully" };
        Lang SetDeviceIDTips = new Lang() { ZHCN = "设置设备ID", EN = "Set the device ID" };
        Lang SetDeviceIDSuccessTips = new Lang() { ZHCN = "设置设备ID成功！", EN = "Set the device ID success!" };
        Lang SetDeviceIDFailedTips = new Lang() { ZHCN = "设置设备ID失败！", EN = "Set the device ID failed!" };

        Lang UploadTimeIntervalBeyondTips = new Lang() { ZHCN = "上传时间间隔已超出范围!", EN = "Upload time interval is beyond range!" };
        Lang UploadTimeIntervalEmptyTips = new Lang() { ZHCN = "上传时间间隔不可为空!", EN = "Upload time interval not is empty!" };
        Lang UploadTimeIntervalTips = new Lang() { ZHCN = "设置上传时间间隔", EN = "Set up the upload time interval" };
        Lang UploadTimeIntervalSuccessTips = new Lang() { ZHCN = "设置上传时间间隔成功！", EN = "Set up the upload interval success!" };
        Lang UploadTimeIntervalFailedTips = new Lang() { ZHCN = "设置上传时间间隔失败！", EN = "Set up the upload interval failed!" };

        Lang XaxisAlarmEmptyTips = new Lang() { ZHCN = "X轴报警角度不可为空！", EN = "X axis alarm point not is empty!" };
        Lang YaxisAlarmEmptyTips = new Lang() { ZHCN = "Y轴报警角度不可为空！", EN = "Y alarm point not is empty!" };
        Lang SetXaxisMinimumTips = new Lang() { ZHCN = "设置X轴角度最小值", EN = "The minimum set X axis Angle" };
        Lang SetXaxisMaximumTips = new Lang() { ZHCN = "设置X轴角度最大值", EN = "The maximum set X axis Angle" };
        Lang SetYaxisMinimumTips = new Lang() { ZHCN = "设置Y轴角度最小值", EN = "The minimum set Y axis Angle" };
        Lang SetYaxisMaximumTips = new Lang() { ZHCN = "设置Y轴角度最大值", EN = "The maximum set Y axis Angle" };
        Lang SetTemperatureMinimumTips = new Lang() { ZHCN = "设置温度最小值", EN = "Set the minimum temperature" };
        Lang SetTemperatureMaximumTips = new Lang() { ZHCN = "设置温度最大值", EN = "Set a maximum temperature" };
        Lang NormalTips = new Lang() { ZHCN = "正常模式数据是以设置间隔上传；测试模式(临时)则是间隔2秒上传;", EN = "Normal mode data is set intervals upload;" };


        Lang VibrationBeyondTips = new Lang() { ZHCN = "震动唤醒阈值已超出范围", EN = "Vibration wakes up threshold value is beyond range" };
        Lang VibrationEmptyTips = new Lang() { ZHCN = "震动唤醒阈值不可为空!", EN = "Vibration waken threshold value cannot be empty!" };
        Lang SetVibrationTips = new Lang() { ZHCN = "设置震动唤醒阈值", EN = "Set the vibration awakens the threshold" };
        Lang SetVibrationSuccessTips = new Lang() { ZHCN = "设置震动唤醒阈值成功！", EN = "Set the vibration waken threshold success!" };
        Lang SetVibrationFailureTips = new Lang() { ZHCN = "设置震动唤醒阈值失败！", EN = "Set the vibration waken threshold failure!" };

        /// <summary>
        /// 1 while ReadParameterTh sends read requests and for 500 ms afterwards, 0 otherwise.
        /// While it is 1, WriteReg sends nothing and returns false, and btnDefault_Click and
        /// cbOrient_SelectedIndexChanged do nothing.
        /// </summary>
        byte bStatu; //正在读取中标志位 
        /// <summary>
        /// Holds the first two octets decoded from register 0x6c until register 0x6d supplies the
        /// last two, so 0x6c must be handled before 0x6d for the address to come out whole.
        /// </summary>
        string ipText = "";    //中间过程中的IP地址
        /// <summary>
        /// 200 bytes, two for each of the 100 registers 224 to 323. UpdateReg fills it piece by
        /// piece and decodes it when register 316 arrives.
        /// </summary>
        byte[] tempUrlBytes = new byte[200];//临时字符串数组
        string Version_Number = "";

        /// <summary>
        /// 传感器配置控件构造函数
        /// </summary>
        public WT901IOT_LTEConfigurator()
        {
            // InitializeComponent must run first because Init reads and sets the controls it
            // creates.
            InitializeComponent();
            Init();

        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // While a read is in progress nothing is sent, so the caller gets false and shows its
            // failure text.
            if (bStatu == 1)
            {
                return false;
            }
            else
            {
                List<byte[]> lisWirteBufs = new List<byte[]>();

                // Every write starts with the same five bytes that UnlockReg sends, so a single
                // call stands on its own.
                lisWirteBufs.Add(new byte[5] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                // The value goes low byte first: register 0x16 with value 300 (0x012C) gives FF AA
                // 16 2C 01. Negative values send their two's-complement bits.
                lisWirteBufs.Add(new byte[5] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                // The save frame is the one SaveReg sends. Callers that write several registers
                // pass true only on the last call, so all of them are saved together.
                if (isSave)
                {
                    lisWirteBufs.Add(new byte[5] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
                }

                // Frames are sent back to back with no pause; callers that write several registers
                // sleep 100 ms between calls.
                for (int i = 0; i < lisWirteBufs.Count; i++)
                {
                    DeviceModel.SendProtocolData(lisWirteBufs[i], -1);
                }

                ChangeStatuWithTranslate(strDescribe);
                // True only means the frames were handed to SendProtocolData; no reply from the
                // device is awaited.
                return true;
            }
        }

        /// <summary>
        /// 保存寄存器信息
        /// </summary>
        private void SaveReg()
        {
            // Same five bytes that WriteReg appends when isSave is true; the 50 ms pause spaces it
            // from the next frame.
            DeviceModel.SendProtocolData(new byte[5] { 0xFF, 0xAA, 0x00, 0x00, 0x00 }, -1);
            Thread.Sleep(50);
        }

        /// <summary>
        /// 解锁寄存器
        /// </summary>
        private void UnlockReg()
        {
            DeviceModel.SendProtocolData(new byte[5] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 }, -1);
            Thread.Sleep(50);
        }

        /// <summary>
        /// 读取寄存器
        /// </summary>
        /// <param name="Addr"></param>
        /// <returns></returns>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // Request frame: 0x27, then the address low byte first, so 0x70 gives FF AA 27 70
                // 00. The register's value comes back later through OnKeyUpdate, not as this
                // method's result.
                byte[] writeBuf = new byte[5] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(writeBuf, -1);
                ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {

                // 0 on an exception while sending, 1 otherwise; the result says nothing about the
                // register's content.
                return 0;
            }
            return 1;
        }

        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the setter on the UI thread and blocks the caller until it finishes;
            // called from the UI thread, it runs at once. The integer argument is ignored.
            Invoke(new Action<int>((input) =>
            {
                statusLabel.Text = msg;
            }), 1);
        }
        void Init()
        {
            // The version text, the CCID and the device ID are filled in later by Ready.
            versionNumberLabel.Text = "";
            btnDefault.Visible = true;
            lblCCID.Text = "CCID:";
            panel1.Enabled = chkCustomServer.Checked;
            gbrDeviceSet.Visible = true;
            // Device-ID editing stays hidden and disabled here; ReadParameterTh turns it on only
            // when IsDeveloper is true.
            btnDevice_ID.Visible = false;
            txtDevice_ID.Enabled = false;
            gbrDeviceSet.Text = "";
            lblCCID.Visible = true;

            // Gives the mode combo box a starting selection; its SelectedIndexChanged handler does
            // nothing.
            comboBox1.SelectedIndex = 0;
            AddMouseEvent(this);
        }
        public override void OnCloseing()
        {
            // Removes the handler attached in Ready, so register updates stop reaching this
            // control after it closes.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        private void AddMouseEvent(Control parentCtrl)
        {
            // Recurses into Panel and GroupBox containers so controls at any depth are visited.
            foreach (Control item in parentCtrl.Controls)
            {

                if (item is Panel || item is GroupBox)
                {
                    AddMouseEvent(item);
                    continue;
                }
                if ((item is Label) ||
                    (item is Button) ||
                    (item is TextBox) ||
                    (item is ComboBox) ||
                    (item is CheckBox)
                    )
                {
                    if (item.Tag == null) continue;

                }
            }
        }
        /// <summary>
        /// 读取寄存器信息
        /// </summary>
        public override void ReadParameterTh()
        {
            // Set before any request goes out, so combo-box handlers fired by UpdateReg during the
            // read cannot send writes.
            bStatu = 1; //正在读取中标志位 
            // Shows the device as offline until a reply for the register handled as Reg.TX turns
            // the indicator green in UpdateReg. Disabling the whole control stops user edits
            // during the read.
            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = Color.Red;
                Enabled = false; //禁用UI

                btnDevice_ID.Visible = IsDeveloper;
                txtDevice_ID.Enabled = IsDeveloper;
            }), 1);


            // 0x1A appears twice, so it is cleared and requested twice. After sorting, the order
            // is 0x16, 0x1A, 0x1A, 0x23, 0x5A, 0x5E, 0x6C, 0x70, 0x72 and 0x76, then the block
            // addresses.
            List<ushort> addrs = new List<ushort>() { 0x1A, 0x23, 0x72, 0x76, 0x16, 0x1A, 0x6C, 0x70, 0x5a, 0x5e };
            if (IsNewVersion)
            {
                // Adds every fourth address from 224 to 320, 25 addresses in all.
                for (int i = 0; i < 100; i += 4)
                {
                    addrs.Add((ushort)((224 + i)));
                }
            }
            addrs.Sort();

            for (int i = 0; i < addrs.Count; i++)
            {
                // Keys are uppercase hex with at least two digits, so 224 becomes "E0", which is
                // how DeviceModel_OnKeyUpdate parses them back.
                DeviceModel.RemoveKey(addrs[i].ToString("X2"));
                // The dot count varies per request: "Read configuration" is 18 characters, and 6 %
                // (i + 1) adds 0 dots for i = 0 to 2, 2 for i = 3, 1 for i = 4, 0 for i = 5, and 6
                // from i = 6 on.
                ReadReg(addrs[i], "Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
            }

            Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                Enabled = true; //启用UI
            }), 1);

            // bStatu stays 1 for another 500 ms, so writes set off by replies that arrive in that
            // window are refused.
            Thread.Sleep(500);
            bStatu = 0;
        }
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // The key is read as hex ("1A" is 26) and the value as a decimal 16-bit integer; if
            // either fails to parse, the update is ignored.
            if (short.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data)
                    && ushort.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out ushort reg))
            {
                // UpdateReg changes controls, so it runs on the UI thread through Invoke.
                Invoke(new Action<int>((input) =>
                {
                    UpdateReg(reg, data);
                }), 1);

            }
        }
        /// <summary>
        /// 更新UI界面
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">读取到的数据</param>
        public void UpdateReg(ushort Addr, short sData)
        {


            // Registers 224 to 323 form the text block. Register 230, for example, goes to bytes
            // 12 and 13, low byte first on a little-endian host. These addresses return here and
            // never reach the switches below.
            if (Addr >= 224 && Addr < 324)
            {
                byte[] tempDatas = BitConverter.GetBytes(sData);
                int Index = (Addr - 224) * 2;
                tempUrlBytes[Index] = tempDatas[0];
                tempUrlBytes[Index + 1] = tempDatas[1];

                // The text is decoded each time register 316 arrives, from whatever the buffer
                // holds at that moment; zero bytes are stripped.
                if (Addr == 316)
                {
                    string urlName = Encoding.Default.GetString(tempUrlBytes).Replace("\0", "");
                    // Text shaped like four dot-separated groups of one to three digits counts as
                    // a plain IPv4 address and clears the custom-server box; anything else, such
                    // as a host name, sets it. In both cases the text is shown, and a change of
                    // Checked raises CheckedChanged, which enables or disables panel1.
                    if (!Regex.IsMatch(urlName, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
                    {
                        txtServerIP.Text = urlName;
                        chkCustomServer.Checked = true;
                    }
                    else
                    {
                        chkCustomServer.Checked = false;
                        txtServerIP.Text = urlName;
                    }
                }
                return;
            }

            try
            {
                // Both switches run for every address outside the block: the first matches members
                // of the Reg enum, and the second matches raw addresses.
                switch ((Reg)Addr)
                {
                    // Any reply for this register is taken as a sign that the device is online.
                    case Reg.TX:
                        lbConnectStatus.Text = OnlineTips.ToString();
                        pictureBox1.BackColor = Color.Lime;
                        Console.WriteLine("RSW");
                        break;

                    case Reg.ALGORITHM:

                        {
                            // Out-of-range values leave the selection alone. A change of
                            // SelectedIndex raises cbAlgrithm_SelectedIndexChanged, which tries to
                            // write the value back; that write goes out only if bStatu is 0.
                            if (sData >= 0 && sData < cbAlgrithm.Items.Count)
                            {
                                cbAlgrithm.SelectedIndex = sData;
                            }
                        }
                        break;
                    case Reg.ORIENT:
                        // A change of SelectedIndex raises cbOrient_SelectedIndexChanged, which
                        // writes only when bStatu is 0.
                        if (sData >= 0 && sData < cbOrient.Items.Count)
                        {
                            cbOrient.SelectedIndex = sData;
                        }
                        break;
                    case Reg.ANGLEXMINPULSE:
                        {
                            // Raw value to degrees: 16384 * 180 / 32768 = 90.00, and -32768 gives
                            // -180.00. btnAlarm_Click applies the inverse.
                            txtMinAngleX.Text = ((double)sData * 180.00 / 32768).ToString("f2");
                        }

                        break;
                    case Reg.ANGLEXMAXPULSE:
                        {
                            txtMaxAngleX.Text = ((double)sData * 180.00 / 32768).ToString("f2");
                        }


                        break;

                    case Reg.ANGLEYMINPULSE:
                        {
                            txtMinAngleY.Text = ((double)sData * 180 / 32768).ToString("f2");
                        }
                        break;
                    case Reg.ANGLEYMAXPULSE:
                        {
                            txtMaxAngleY.Text = ((double)sData * 180.00 / 32768).ToString("f2");
                        }
                        break;
                }

                switch (Addr)
                {
                    case 0x16:
                        // Shown as a whole number, the same form in which btnSetUp_Click_1 writes
                        // it to this register.
                        txtSLEEPTIME.Text = sData.ToString();
                        break;
                    case 0x1A:
                        txtWakeUpThreshold.Text = sData.ToString();
                        break;
                    case 0x72:
                        // The register holds hundredths, shown with two decimals: 2550 becomes
                        // 25.50. btnAlarm_Click multiplies by 100 when it writes.
                        txtTemperatureLower.Text = ((double)sData/100).ToString("0.00");
                        break;
                    case 0x73:
                        txtTemperatureUpper.Text = ((double)sData / 100).ToString("0.00"); 
                        break;
                    case 0x6c:
                    case 0x6d:
                        // In the old format two registers hold the address, and each register's
                        // high byte is the earlier octet.
                        if (!IsNewVersion)
                        {
                            if (Addr == 0x6c)
                            {
                                // On a little-endian host GetBytes returns the low byte first, so
                                // index 1 is the first octet: raw 0xC0A8 gives "192.168".
                                byte[] firstOctets = System.BitConverter.GetBytes(sData);
                                ipText = firstOctets[1].ToString() + "." + firstOctets[0].ToString();
                            }
                            else
                            {
                                txtServerIP.Text = "";
                                byte[] lastOctets = System.BitConverter.GetBytes(sData);
                                ipText = ipText + "." + lastOctets[1].ToString() + "." + lastOctets[0].ToString();
                                // The fixed address that btnCustomServer_Click writes when the box
                                // is unchecked is shown as the default, with an empty text box.
                                if (ipText == "203.0.113.87")
                                {
                                    chkCustomServer.Checked = false;
                                }
                                else
                                {
                                    txtServerIP.Text = ipText;
                                    chkCustomServer.Checked = true;
                                }
                                // Called directly so panel1 follows the box even when Checked did
                                // not change and no CheckedChanged event fired.
                                chkCustomServer_CheckedChanged(null, null);
                            }
                        }
                        break;
                    case 0x70:
                        // Cast to ushort so that ports above 32767, stored as negative shorts,
                        // show as 0 to 65535.
                        txtServerPort.Text = ((ushort)sData).ToString();
                        break;
                }
            }
            catch (Exception err)
            {
                // Any exception during the update is written to the console, and that update is
                // dropped.
                Console.WriteLine("err:" + err.Message);
            }

        }



        public override void Ready()
        {

            // Removing before adding keeps exactly one subscription when Ready runs more than
            // once.
            base.DeviceModel.OnKeyUpdate -= new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            base.DeviceModel.OnKeyUpdate += new DeviceModel.OnKeyUpdateHandler(DeviceModel_OnKeyUpdate);
            versionNumberLabel.Text = VersionTips.ToString() + DeviceModel.GetDeviceData(IOTSensorKey.VersionNumber);
            lblCCID.Text = "CCID:" + DeviceModel.GetDeviceData(IOTSensorKey.CardCCID);
            txtDevice_ID.Text = DeviceModel.GetDeviceData(IOTSensorKey.SerialNumber);

            string version = DeviceModel.GetDeviceData(IOTSensorKey.VersionNumber);

            // A missing version counts as new, and so does a version that contains a dot.
            // Otherwise the version is parsed as a decimal number and counts as new from 0x3CFD
            // (15613) up, so "15613" is new and "15000" is old.
            IsNewVersion = true;
            if (version != null)
            {
                IsNewVersion = version.Contains(".");

                if (!IsNewVersion && UInt16.Parse(version) >= 0x3CFD)
                {
                    IsNewVersion = true;
                }
            }
            if (IsNewVersion)
            {
                // In the new format the address box also takes host names, so its label says so.
                label10.Text = nameIPTips.ToString();//"域名/IP:";
            }
        }

        /// <summary>
        /// 恢复默认设置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Ignored while a read is running.
            if (bStatu == 0)
            {
                ChangeStatuWithTranslate(SettingTips.ToString());
                // Writes 1 to register 0x00 and saves; on success the settings are read back and
                // shown.
                if (WriteReg(0x00, 0x0001, true, RestoreSettingTips.ToString()))
                {
                    ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                    ReadParameter();
                    SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
                }
                else
                {
                    ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
                }
            }

        }


        private void btnSleep_Click(object sender, EventArgs e)
        {
        }

        private void cbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeStatuWithTranslate(SettingTips.ToString());
            // Unlike cbOrient_SelectedIndexChanged, this handler does not check bStatu itself;
            // WriteReg's own check still applies.
            if (WriteReg((byte)Reg.ALGORITHM, (short)cbAlgrithm.SelectedIndex, true, SetAlgorithmTips.ToString()))
            {
                ChangeStatuWithTranslate(SetAlgorithmSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetAlgorithmFailedTips.ToString());
            }
            // Zeroing the Z angle is offered only when an entry other than index 0 is selected.
            // The handler also runs when UpdateReg changes the selection, so the button follows
            // the device's value.
            if (cbAlgrithm.SelectedIndex == 0)
            {
                btnZero_Z_Angle.Enabled = false;
            }
            else
            {
                btnZero_Z_Angle.Enabled = true;
            }
        }

        public void SaveConfig()
        {
        }

        private void cbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bStatu == 0)
            {
                ChangeStatuWithTranslate(SettingTips.ToString());

                if (WriteReg((byte)Reg.ORIENT, (short)cbOrient.SelectedIndex, true, SetDirectionTips.ToString()))
                {
                    ChangeStatuWithTranslate(SetDirectionSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetDirectionFailedTips.ToString());
                }
            }
        }



        private void btnAcceleration_Click(object sender, EventArgs e)
        {

        }



        private void btnMagnitude_Click(object sender, EventArgs e)
        {           
            // A closed form is disposed, so a new one is created in that case; otherwise the open
            // one is shown again.
            if (frmCalibration==null || frmCalibration.IsDisposed)
            {
                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.ModbusProtocol);
            }
            frmCalibration.Show();
            // Setting TopMost and clearing it at once brings the window to the front without
            // keeping it above other windows.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {
            // Writes 4 to register 0x01 and saves.
            if (WriteReg(0x01, 0x04, true, SetZaxisTips.ToString()))
            {
                ChangeStatuWithTranslate(SetZaxisSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetZaxisFailedTips.ToString());
            }
        }



        private void txtAngle_V_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (char 8) is always let through so text can be deleted.
            if (e.KeyChar == (char)8)
            {
                return;
            }
            else
            {
                // Only digits, '-' and '.' are inserted; setting Handled to true drops any other
                // key. btnAlarm_Click rejects an empty box or a lone "-" before it parses.
                if (!"0123456789-.".Contains(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtAngle_T_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
            {
                return;
            }
            else
            {
                // Same filter as txtAngle_V_KeyPress.
                if (!"0123456789-.".Contains(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }



        private void txtAngle_T_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAngle_V_TextChanged(object sender, EventArgs e)
        {

        }

        private void Temperature_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
            {
                return;
            }
            else
            {
                // Same character set as the angle boxes; the value is multiplied by 100 when it is
                // written.
                if (!"-0123456789.".Contains(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }

        }

        private void btnCustomServer_Click(object sender, EventArgs e)
        {
            // When the box is unchecked, both values are replaced below and the text boxes are
            // ignored.
            string ip = txtServerIP.Text.Trim();
            string port = txtServerPort.Text.Trim();

            if (!chkCustomServer.Checked)
            {
                // The fixed default server and port are written when no custom server is chosen.
                ip = "203.0.113.87";
                port = "8560";
            }

            if (ip == "")
            {
                // The message names a domain or IP in the new format and only an IP in the old
                // one.
                if (IsNewVersion) MessageBox.Show(namrIpEmptyTips.ToString());
                else MessageBox.Show(IPAddressEmptyTips.ToString());
                return;
            }
            if (port == "")
            {
                MessageBox.Show(PortEmptyTips.ToString());
                return;
            }
            if (!IsNewVersion)
            {
                if (!IPAddress.TryParse(ip, out _) || ip.Split('.').Length != 4 || ip.Split('.').Any(s => !byte.TryParse(s, out _)))
                {
                    MessageBox.Show(IPAddressErrorTips.ToString());
                    return;
                }
            }
            // The port is written first. If that write is refused, no address is written. The text
            // box filter allows digits only; ports above 32767 go out as the same 16 bits.
            bool success = WriteReg(0x70, (short)ushort.Parse(port), true, SetServerPortTips.ToString());

            if (!success)
            {
                ChangeStatuWithTranslate(parameterFailedTips.ToString());
                return;
            }
            // Spaces the address frames 100 ms after the port write.
            Thread.Sleep(100);
            if (IsNewVersion)
            {
                List<byte> bszAddrs = new List<byte>();
                // Block frame: FF BB 06, then start register 0xE0 (224), then a count of 100
                // registers, then the text. Both 16-bit fields go low byte first, as E0 00 and 64
                // 00.
                bszAddrs.AddRange(new byte[3] { 0xFF, 0xBB, 0x06 });
                bszAddrs.AddRange(BitConverter.GetBytes((short)0xE0));
                var data = Encoding.Default.GetBytes(ip);
                bszAddrs.AddRange(BitConverter.GetBytes((short)100));
                bszAddrs.AddRange(data);
                // Pads with zeros to 207 bytes: 7 header bytes plus 200 data bytes, which is 100
                // registers of two bytes each and the size of tempUrlBytes. The zeros overwrite
                // any longer earlier text, and UpdateReg strips them when it reads the block back.
                for (int i = bszAddrs.Count; i < 207; i++)
                {
                    bszAddrs.Add(0);
                }
                string strlog = "";
                // Writes the whole frame to the console as hex.
                for (int i = 0; i < bszAddrs.Count; i++)
                {
                    strlog += $" {bszAddrs[i]:x2}";
                }
                Console.WriteLine($"Write地址:{strlog},Len={bszAddrs.Count}");
                // The block frame goes out between the frames sent by SaveReg and UnlockReg. Each
                // of those is followed by a 50 ms pause.
                SaveReg();

                DeviceModel.SendProtocolData(bszAddrs.ToArray(), -1);

                UnlockReg();
            }
            else
            {

                string[] octets = ip.Split('.');
                short[] regValue = new short[2];
                regValue[0] = (short)((byte.Parse(octets[0]) << 8) | byte.Parse(octets[1]));  //低字节在前，高字节在后
                regValue[1] = (short)((byte.Parse(octets[2]) << 8) | byte.Parse(octets[3]));
                // Only the second write saves, so both halves are saved together.
                WriteReg(0x6c, regValue[0], false, SetServerAddressTips.ToString());//"设置服务器地址"
                Thread.Sleep(100);
                WriteReg(0x6d, regValue[1], true, SetServerAddressTips.ToString());
            }

            // The final status text follows the port write's result.
            if (success)
            {
                ChangeStatuWithTranslate(SetServerParamSuccessTips.ToString());
            }
        }

        private void btnDevice_ID_Click(object sender, EventArgs e)
        {
            // Trimmed and uppercased before it is written.
            string strId = txtDevice_ID.Text.Trim().ToUpper();
            int addr = 0;
            bool blR = false;
            if (strId != string.Empty)
            {


                // Shorter IDs are padded on the left with spaces to 12 characters, so "ABC"
                // becomes nine spaces then "ABC". A 12-character ID is kept as it is, and longer
                // ones are cut to their first 12 characters.
                if (strId.Length < 13)
                {
                    strId = strId.PadLeft(12, ' ');
                }
                else if (strId.Length > 12)
                {
                    strId = strId.Substring(0, 12);
                }

                // With single-byte characters this gives 12 bytes, written as six registers 0x74
                // to 0x79 with two characters each, the first character in the low byte.
                var Data = Encoding.Default.GetBytes(strId);
                for (int i = 0; i < Data.Length; i += 2)
                {
                    // Only the write of the last two bytes saves, and blR keeps the last call's
                    // result for the status text.
                    blR = WriteReg((byte)(0x74 + addr), BitConverter.ToInt16(Data, i), i == Data.Length - 2, SetDeviceIDTips.ToString());
                    addr++;
                    Thread.Sleep(100);
                }

                // "CCID:" is 5 characters, so this runs only when at least two CCID characters
                // follow it.
                if (lblCCID.Text.Length > 6)
                {
                    // The payload is a fixed "AA" prefix, the ID and the CCID text after the
                    // colon, joined by "|".
                    var str = "AA|" + strId + "|" + lblCCID.Text.Substring(lblCCID.Text.IndexOf(":") + 1);
                    // A separate thread sends the payload to a remote HTTP endpoint as a query
                    // parameter, with the current time as a second parameter, so the UI does not
                    // wait; a WebException is swallowed.
                    new Thread(new ParameterizedThreadStart((objParms) =>
                    {
                        try
                        {
                            WebClient objWebClient = new WebClient();

                            objWebClient.DownloadString("http://device-registry.example/client/api/BLL/CommonParms?datas=" + objParms.ToString() + "&wKey=" + DateTime.Now.ToString("yyMMddHHmmss"));
                        }
                        catch (WebException)
                        {
                        }
                    })).Start(str);
                }
                if (blR)
                {
                    ChangeStatuWithTranslate(SetDeviceIDSuccessTips.ToString());
                }
                else
                {
                    ChangeStatuWithTranslate(SetDeviceIDFailedTips.ToString());
                }

            }
        }

        private void txtDevice_ID_TextChanged(object sender, EventArgs e)
        {
            // Blue marks the 12-character length the ID is written with; red marks any other
            // length, which btnDevice_ID_Click pads or cuts.
            if (txtDevice_ID.Text.Trim().Length == 12)
            {
                txtDevice_ID.ForeColor = Color.Blue;
            }
            else
            {
                txtDevice_ID.ForeColor = Color.Red;
            }
        }

        private void btnWakeUp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 键入值验证
        /// </summary>
        /// <param name="KeyChar"></param>
        /// <param name="dataType">0-整数 1-小数</param>
        /// <returns></returns>
        private bool BolInputBox(char KeyChar, byte dataType)
        {
            // Returns true when the key should be rejected, which callers assign to e.Handled.
            // Backspace is always allowed.
            if (KeyChar == (char)8)
            {
                return false;
            }
            else
            {
                bool t = true;
                // dataType 0 allows digits only, and 1 also allows '.'; any other value rejects
                // every key because t stays true. For example, '7' gives false and is accepted,
                // while 'a' gives true and is dropped.
                switch (dataType)
                {
                    case 0:
                        t = KeyChar < '0' || KeyChar > '9';
                        break;
                    case 1:
                        if (KeyChar == '.')
                        {
                            return false;
                        }
                        t = KeyChar < '0' || KeyChar > '9';
                        break;
                }
                return t;
            }
        }

        private void txtSLEEPTIME_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only; the designer also wires this handler to txtWakeUpThreshold.
            e.Handled = BolInputBox(e.KeyChar, 0);
        }



        private void txtSLEEPTIME_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = BolInputBox(e.KeyChar, 0);
        }

        private void txtThreshold_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnSetUp_Click_1(object sender, EventArgs e)
        {
            if (txtSLEEPTIME.Text != string.Empty)
            {
                // Accepts 1 to 1440 inclusive; 0 or 1441 shows the out-of-range message and
                // nothing is written.
                if (int.Parse(txtSLEEPTIME.Text) < 1 || int.Parse(txtSLEEPTIME.Text) > 1440)
                {
                    MessageBox.Show(UploadTimeIntervalBeyondTips.ToString());
                    return;
                }
            }
            else
            {
                MessageBox.Show(UploadTimeIntervalEmptyTips.ToString());
                return;
            }
            // Written to register 0x16 and saved; UpdateReg reads it back into the same box.
            if (WriteReg(0x16, short.Parse(txtSLEEPTIME.Text), true, UploadTimeIntervalTips.ToString()))
            {
                ChangeStatuWithTranslate(UploadTimeIntervalSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(UploadTimeIntervalFailedTips.ToString());
            }
        }



        private void btnAlarm_Click(object sender, EventArgs e)
        {

            // A lone "-" or an empty box would make double.Parse below fail, so both are turned
            // away first with that axis's empty-value message.
            if (txtMinAngleX.Text == "-" || txtMaxAngleX.Text == "-")
            {
                MessageBox.Show(XaxisAlarmEmptyTips.ToString());
                return;
            }

            if (txtMinAngleX.Text == string.Empty || txtMaxAngleX.Text == string.Empty)
            {
                MessageBox.Show(XaxisAlarmEmptyTips.ToString());
                return;
            }

            if (txtMinAngleY.Text == "-" || txtMaxAngleY.Text == "-")
            {
                MessageBox.Show(YaxisAlarmEmptyTips.ToString());
                return;
            }

            if (txtMinAngleY.Text == string.Empty || txtMaxAngleY.Text == string.Empty)
            {
                MessageBox.Show(YaxisAlarmEmptyTips.ToString());
                return;
            }


            // Degrees are converted back to raw values by the inverse of the scale used in
            // UpdateReg. For example, 45.0 becomes 8192, and 180 is held at 32767, the register's
            // top, as 32768 would wrap to -180. Writes after the first are sent only when the first
            // one is accepted, and only the last write saves.
            if (WriteReg((byte)Reg.ANGLEXMINPULSE, (short)Math.Min(double.Parse(txtMinAngleX.Text) * 32768 / 180, 32767), false, SetXaxisMinimumTips.ToString())) //设置X轴角度最小值
            {

                Thread.Sleep(100);
                WriteReg((byte)Reg.ANGLEXMAXPULSE, (short)Math.Min(double.Parse(txtMaxAngleX.Text) * 32768 / 180, 32767), false, SetXaxisMaximumTips.ToString()); //设置X轴角度最大值
                Thread.Sleep(100);
                WriteReg((byte)Reg.ANGLEYMINPULSE, (short)Math.Min(double.Parse(txtMinAngleY.Text) * 32768 / 180, 32767), false, SetYaxisMinimumTips.ToString());    //设置Y轴角度最小值
                Thread.Sleep(100);
                WriteReg((byte)Reg.ANGLEYMAXPULSE, (short)Math.Min(double.Parse(txtMaxAngleY.Text) * 32768 / 180, 32767), false, SetYaxisMaximumTips.ToString());    //设置Y轴角度最大值

                Thread.Sleep(100);
                // Multiplied by 100 to get the register's hundredths, so 25.5 becomes 2550. The
                // float-to-short cast truncates toward zero, so 25.567 gives 2556.
                WriteReg(0x72, (short)(float.Parse(txtTemperatureLower.Text) * 100), false, SetTemperatureMinimumTips.ToString()); //温度最小值

                Thread.Sleep(100);
                // This last write saves, so all six registers are saved together.
                WriteReg(0x73, (short)(float.Parse(txtTemperatureUpper.Text) * 100), true, SetTemperatureMaximumTips.ToString()); //温度最大值
                ChangeStatuWithTranslate(UploadTimeIntervalSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(UploadTimeIntervalFailedTips.ToString());
            }




        }

        private void txtServerIP_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, so the port text parsed in btnCustomServer_Click has no sign.
            e.Handled = BolInputBox(e.KeyChar, 0);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
        }

        private void lblCCID_Click(object sender, EventArgs e)
        {
            // Opens a web page in the system's default handler when the CCID label is clicked.
            Process.Start("https://sim-portal.example/wxpay/index.html?id=YOUR_ACCOUNT_ID");
        }

        private void label2_MouseMove(object sender, MouseEventArgs e)
        {
            // The designer wires this to both label2 and comboBox1, so the mode hint shows while
            // the pointer is over either one.
            ChangeStatuWithTranslate(NormalTips.ToString());
        }

        private void label2_MouseLeave(object sender, EventArgs e)
        {
            // Replaces the hint with dots when the pointer leaves.
            ChangeStatuWithTranslate("......");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnWakeUpSet_Click(object sender, EventArgs e)
        {
            if (txtWakeUpThreshold.Text != string.Empty)
            {
                // The upper bound is 1000 inclusive; the box's key filter allows digits only, so
                // typed values are not negative.
                if (int.Parse(txtWakeUpThreshold.Text) > 1000)
                {
                    MessageBox.Show(VibrationBeyondTips.ToString());
                    return;
                }
            }
            else
            {
                MessageBox.Show(VibrationEmptyTips.ToString());
                return;
            }
            // Written to register 0x1A and saved; ReadParameterTh reads the same register back.
            if (WriteReg(0x1A, short.Parse(txtWakeUpThreshold.Text), true, SetVibrationTips.ToString()))
            {
                ChangeStatuWithTranslate(SetVibrationSuccessTips.ToString());
            }
            else
            {
                ChangeStatuWithTranslate(SetVibrationFailureTips.ToString());
            }
        }



        private void chkCustomServer_CheckedChanged(object sender, EventArgs e)
        {
            // The address and port fields can be edited only when a custom server is chosen.
            panel1.Enabled = chkCustomServer.Checked;

        }




    }
}
