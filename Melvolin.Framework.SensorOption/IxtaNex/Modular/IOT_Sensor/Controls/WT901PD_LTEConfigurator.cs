/*
 * Shows a sensor's register settings in a WinForms panel and writes user edits back through
 * DeviceModel.SendProtocolData. Ready subscribes DeviceModel_OnKeyUpdate and sets IsNewVersion
 * from the firmware version. ReadParameterTh then sends one read request per register, and each
 * reply arrives as a hex key and a decimal value, which DeviceModel_OnKeyUpdate parses and hands
 * to UpdateReg on the UI thread to fill the controls. Button and combo box handlers check the text
 * boxes and call WriteReg, which sends a prefix, an unlock frame, the register frame and an
 * optional save frame. The shared bStatu flag blocks every write while a read is running.
 * IsNewVersion decides whether the server is stored as host text in the URL block or as four
 * octets in URL_STARTADD and URL_ENDADD.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Melvolin.IxtaNex.Modular.IOT_Sensor.Controls
{
    using Language = Melvolin.Framework.Core.Modular.Language;
    public partial class WT901PD_LTEConfigurator : WinformConfigurator
    {
        #region -------------配置器通知方法--------------

        /// <summary>
        /// 寄存器地址
        /// </summary>
        private static class RegEnum
        {
            /// <summary>
            /// Addresses are decimal. WriteReg takes the address as a byte, so only addresses up to
            /// 255 can be written with it, while ReadReg sends all 16 bits. For example, URL_PORT
            /// is 112 (0x70), and its reply arrives under the key "70".
            /// </summary>
            public const ushort DetectionInterval = 20;
            public const ushort SLEEPTIME = 22;
            public const ushort REG_1A = 26;
            public const ushort BandWidth = 31;
            public const ushort DIRECT = 35;
            /// <summary>
            /// The four angle limits hold raw values in which 32768 units equal 180 degrees;
            /// UpdateReg converts raw to degrees and btnAlarm_Click converts degrees to raw.
            /// </summary>
            public const ushort XANGLEMIN = 90;
            public const ushort XANGLEMAX = 91;
            public const ushort YANGLEMIN = 94;
            public const ushort YANGLEMAX = 95;
            public const ushort TRIGTIME = 104;
            /// <summary>
            /// When IsNewVersion is false, these two registers hold the server IPv4 address, two
            /// octets each, with the earlier octet in the high byte.
            /// </summary>
            public const ushort URL_STARTADD = 108;
            public const ushort URL_ENDADD = 109;
            public const ushort URL_PORT = 112;
            /// <summary>
            /// OT and STT are stored in tenths, so 12.5 is held as 125; the other registers from
            /// VAT to STATICJTSTT hold the number as typed.
            /// </summary>
            public const ushort VAT = 144;
            public const ushort OT = 145;
            public const ushort STT = 146;
            public const ushort MAT = 147;
            public const ushort VJTT = 148;
            public const ushort OJTT = 149;
            public const ushort JTTTOST = 150;
            public const ushort TTTOMW = 151;
            public const ushort STATICTT = 152;
            public const ushort STATICJTSTT = 153;
            /// <summary>
            /// URL through URL+99 hold the server host text on newer firmware, two bytes per
            /// register with the low byte first, 200 bytes in all. URL_LAST is the address whose
            /// reply makes UpdateReg show the assembled text.
            /// </summary>
            public const ushort URL = 224;
            public const ushort URL_LAST = 316;
        }

        bool bolReading;
        /// <summary>
        /// Set in Ready from the firmware version. It chooses between host text in the URL block
        /// and a four-octet IPv4 address in URL_STARTADD and URL_ENDADD.
        /// </summary>
        bool IsNewVersion;
        /// <summary>
        /// bStatu is 1 while ReadParameterTh runs and for 500 ms after it. While it is non-zero,
        /// WriteReg refuses to send and every handler that writes returns early.
        /// </summary>
        byte bStatu;
        int iReadStatu;
        byte tempStatu;



        /// <summary>
        /// Each Lang holds a Chinese and an English text. The code turns it into a string by
        /// concatenating it with "" or by calling ToString(), and Lang decides which language comes
        /// out.
        /// </summary>
        Language.Entity.Lang VersionTips = new Language.Entity.Lang() { ZHCN = "版本号：", EN = "Version：" };
        Language.Entity.Lang OfflineTips = new Language.Entity.Lang() { ZHCN = "离线", EN = "offline" };
        Language.Entity.Lang OnlineTips = new Language.Entity.Lang() { ZHCN = "在线", EN = "online" };
        Language.Entity.Lang nameIPTips = new Language.Entity.Lang() { ZHCN = "域名/IP:", EN = "The domain name/IP:" };
        Language.Entity.Lang SettingTips = new Language.Entity.Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        Language.Entity.Lang RestoreSettingTips = new Language.Entity.Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        Language.Entity.Lang RestoreSetSuccessTips = new Language.Entity.Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        Language.Entity.Lang RestoreSetFailedTips = new Language.Entity.Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        Language.Entity.Lang SetAlgorithmTips = new Language.Entity.Lang() { ZHCN = "设置算法", EN = "Set Algorithm" };
        Language.Entity.Lang SetAlgorithmSuccessTips = new Language.Entity.Lang() { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        Language.Entity.Lang SetAlgorithmFailedTips = new Language.Entity.Lang() { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };
        Language.Entity.Lang SetBandwidthTips = new Language.Entity.Lang() { ZHCN = "设置带宽", EN = "Set bandwidth" };
        Language.Entity.Lang SetBandwidthSuccessTips = new Language.Entity.Lang() { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        Language.Entity.Lang SetBandwidthFailedTips = new Language.Entity.Lang() { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        Language.Entity.Lang SetDirectionTips = new Language.Entity.Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        Language.Entity.Lang SetDirectionSuccessTips = new Language.Entity.Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        Language.Entity.Lang SetDirectionFailedTips = new Language.Entity.Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        Language.Entity.Lang SetZaxisTips = new Language.Entity.Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        Language.Entity.Lang SetZaxisSuccessTips = new Language.Entity.Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        Language.Entity.Lang SetZaxisFailedTips = new Language.Entity.Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        Language.Entity.Lang namrIpEmptyTips = new Language.Entity.Lang() { ZHCN = "域名/IP不可为空！", EN = "Domain name/IP is empty!" };
        Language.Entity.Lang IPAddressEmptyTips = new Language.Entity.Lang() { ZHCN = "IP地址不可为空！", EN = "IP address not is empty!" };
        Language.Entity.Lang PortEmptyTips = new Language.Entity.Lang() { ZHCN = "端口不可为空！", EN = "Port not is empty!" };
        Language.Entity.Lang IPAddressErrorTips = new Language.Entity.Lang() { ZHCN = "非法IP地址！", EN = "Illegal IP address!" };
        Language.Entity.Lang SetServerPortTips = new Language.Entity.Lang() { ZHCN = "设置服务器端口", EN = "Set the server port" };
        Language.Entity.Lang parameterFailedTips = new Language.Entity.Lang() { ZHCN = "设置服务器参数失败！", EN = "Setting up a server parameter failed!" };
        Language.Entity.Lang SetServerAddressTips = new Language.Entity.Lang() { ZHCN = "设置服务器地址", EN = "Set the address of the server" };
        Language.Entity.Lang SetServerParamSuccessTips = new Language.Entity.Lang() { ZHCN = "设置服务器参数成功", EN = "Set the server parameters successfully" };
        Language.Entity.Lang SetDeviceIDTips = new Language.Entity.Lang() { ZHCN = "设置设备ID", EN = "Set the device ID" };
        Language.Entity.Lang SetDeviceIDSuccessTips = new Language.Entity.Lang() { ZHCN = "设置设备ID成功！", EN = "Set the device ID success!" };
        Language.Entity.Lang SetDeviceIDFailedTips = new Language.Entity.Lang() { ZHCN = "设置设备ID失败！", EN = "Set the device ID failed!" };
        Language.Entity.Lang UploadTimeIntervalBeyondTips = new Language.Entity.Lang() { ZHCN = "上传时间间隔已超出范围!", EN = "Upload time interval is beyond range!" };
        Language.Entity.Lang UploadTimeIntervalEmptyTips = new Language.Entity.Lang() { ZHCN = "上传时间间隔不可为空!", EN = "Upload time interval not is empty!" };
        Language.Entity.Lang UploadTimeIntervalTips = new Language.Entity.Lang() { ZHCN = "设置上传时间间隔", EN = "Set up the upload time interval" };
        Language.Entity.Lang UploadTimeIntervalSuccessTips = new Language.Entity.Lang() { ZHCN = "设置上传时间间隔成功！", EN = "Set up the upload interval success!" };
        Language.Entity.Lang UploadTimeIntervalFailedTips = new Language.Entity.Lang() { ZHCN = "设置上传时间间隔失败！", EN = "Set up the upload interval failed!" };
        Language.Entity.Lang XaxisAlarmEmptyTips = new Language.Entity.Lang() { ZHCN = "X轴报警角度不可为空！", EN = "X axis alarm point not is empty!" };
        Language.Entity.Lang YaxisAlarmEmptyTips = new Language.Entity.Lang() { ZHCN = "Y轴报警角度不可为空！", EN = "Y alarm point not is empty!" };
        Language.Entity.Lang SetXaxisMinimumTips = new Language.Entity.Lang() { ZHCN = "设置X轴角度最小值", EN = "The minimum set X axis Angle" };
        Language.Entity.Lang SetXaxisMaximumTips = new Language.Entity.Lang() { ZHCN = "设置X轴角度最大值", EN = "The maximum set X axis Angle" };
        Language.Entity.Lang SetYaxisMinimumTips = new Language.Entity.Lang() { ZHCN = "设置Y轴角度最小值", EN = "The minimum set Y axis Angle" };
        Language.Entity.Lang SetYaxisMaximumTips = new Language.Entity.Lang() { ZHCN = "设置Y轴角度最大值", EN = "The maximum set Y axis Angle" };
        Language.Entity.Lang SetTemperatureMinimumTips = new Language.Entity.Lang() { ZHCN = "设置温度最小值", EN = "Set the minimum temperature" };
        Language.Entity.Lang SetTemperatureMaximumTips = new Language.Entity.Lang() { ZHCN = "设置温度最大值", EN = "Set a maximum temperature" };
        Language.Entity.Lang NormalTips = new Language.Entity.Lang() { ZHCN = "正常模式数据是以设置间隔上传；测试模式(临时)则是间隔2秒上传;", EN = "Normal mode data is set intervals upload;" };
        Language.Entity.Lang VibrationBeyondTips = new Language.Entity.Lang() { ZHCN = "震动唤醒阈值已超出范围", EN = "Vibration wakes up threshold value is beyond range" };
        Language.Entity.Lang VibrationEmptyTips = new Language.Entity.Lang() { ZHCN = "震动唤醒阈值不可为空!", EN = "Vibration waken threshold value cannot be empty!" };
        Language.Entity.Lang SetVibrationTips = new Language.Entity.Lang() { ZHCN = "设置震动唤醒阈值", EN = "Set the vibration awakens the threshold" };
        Language.Entity.Lang SetVibrationSuccessTips = new Language.Entity.Lang() { ZHCN = "设置震动唤醒阈值成功！", EN = "Set the vibration waken threshold success!" };
        Language.Entity.Lang SetVibrationFailureTips = new Language.Entity.Lang() { ZHCN = "设置震动唤醒阈值失败！", EN = "Set the vibration waken threshold failure!" };
        Language.Entity.Lang thresholdEmptyTips = new Language.Entity.Lang() { ZHCN = "超速阈值不可为空!", EN = "Speed threshold for empty!" };
        Language.Entity.Lang sharpTurnEemptyTips = new Language.Entity.Lang() { ZHCN = "急转弯阈值不可为空!", EN = "A sharp turn threshold not is empty!" };
        Language.Entity.Lang SportsEmptyTips = new Language.Entity.Lang() { ZHCN = "运动唤醒阈值不可为空!", EN = "Sports awakens the threshold value is empty!" };
        Language.Entity.Lang VibrationJudgementEmptyTips = new Language.Entity.Lang() { ZHCN = "震动判断触发时间不可为空!", EN = "Vibration judgement triggering time not is empty!" };
        Language.Entity.Lang triggeringEmptyTips = new Language.Entity.Lang() { ZHCN = "超速判断触发时间不可为空!", EN = "The triggering time speeding judgment not is empty!" };
        Language.Entity.Lang triggeringTimeEmptyTips = new Language.Entity.Lang() { ZHCN = "急转弯判断触发时间不可为空!", EN = "Turn the triggering time judgment not is empty!" };
        Language.Entity.Lang awakensEmptyTips = new Language.Entity.Lang() { ZHCN = "运动唤醒判断触发时间不可为空!", EN = "Sports awakens the judgement triggering time is empty!" };
        Language.Entity.Lang SetParametersTips = new Language.Entity.Lang() { ZHCN = "设置参数", EN = "Set the parameters" };
        Language.Entity.Lang SetParametersSuccessTips = new Language.Entity.Lang() { ZHCN = "设置参数成功！", EN = "Set parameters successfully!" };
        Language.Entity.Lang SetParametersFailedTips = new Language.Entity.Lang() { ZHCN = "设置参数失败！", EN = "Set parameters failed!" };
        Language.Entity.Lang XaxisMinimumEmptyTips = new Language.Entity.Lang() { ZHCN = "X轴最小值不可为空!", EN = "The X axis minimum value cannot be empty!" };
        Language.Entity.Lang XaxisMaximumEmptyTips = new Language.Entity.Lang() { ZHCN = "X轴最大值不可为空!", EN = "X axis maximum not is empty!" };
        Language.Entity.Lang YaxisMinimumEmptyTips = new Language.Entity.Lang() { ZHCN = "Y轴最小值不可为空!", EN = "Y the minimum not is empty!" };
        Language.Entity.Lang YaxisMaximumEmptyTips = new Language.Entity.Lang() { ZHCN = "Y轴最大值不可为空!", EN = "Y a maximum not is empty!" };
        Language.Entity.Lang timeEmptyTips = new Language.Entity.Lang() { ZHCN = "确认时间不可为空!", EN = "Set the time not is empty!" };
        Language.Entity.Lang AlarmMinimumEmptyTips = new Language.Entity.Lang() { ZHCN = "报警最小检测间隔不可为空!", EN = "Alarm minimum detectable intervals not is empty!" };
        Language.Entity.Lang AlarmMinimumBeyondTips = new Language.Entity.Lang() { ZHCN = "报警最小检测间隔已超出范围!", EN = "Alarm minimum detectable intervals is beyond range!" };
        Language.Entity.Lang SetAlarmTips = new Language.Entity.Lang() { ZHCN = "设置报警", EN = "Set the alarm" };
        Language.Entity.Lang SetAlarmSuccessTips = new Language.Entity.Lang() { ZHCN = "设置报警参数成功！", EN = "Set the alarm parameters successfully!" };
        Language.Entity.Lang SetAlarmFailedTips = new Language.Entity.Lang() { ZHCN = "设置报警参数失败！", EN = "Set the alarm parameters failed!" };

        /// <summary>
        /// InitializeComponent must run before Init, because Init sets properties on the controls
        /// that InitializeComponent creates.
        /// </summary>
        public WT901PD_LTEConfigurator()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 指令写入
        /// </summary>
        private bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // A read sequence is running. Returning false makes each caller show its failure text
            // and skip its remaining writes.
            if (bStatu == 1)
            {
                return false;
            }
            // Frames are collected first and then sent one by one, so the unlock frame, the value
            // frame and the save frame always go in that order.
            List<byte[]> orders = new List<byte[]>();
            // "MELVOLIN" is sent ahead of the frames in every write and read sequence in this class.
            DeviceModel.SendProtocolData(Encoding.Default.GetBytes("MELVOLIN"), -1);
            System.Threading.Thread.Sleep(50);
            // This is the same five-byte frame that UnlockReg sends; it goes before every register
            // value.
            orders.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
            // The value goes low byte first. Register 0x14 with value 300 (0x012C) becomes FF AA
            // 14 2C 01, and a negative short keeps its bit pattern, so -1 is sent as FF FF.
            orders.Add(new byte[] { 0xFF, 0xAA, reg, (byte)((value >> 0) & 0xFF), (byte)((value >> 8) & 0xFF) });
            // Batch writers pass isSave only on their last call, so a single save frame follows
            // the whole batch.
            if (isSave)
            {
                orders.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }
            // Each frame is followed by a 50 ms pause, so a write with save takes about 200 ms
            // counting the pause after the prefix.
            for (int i = 0; i < orders.Count; i++)
            {
                DeviceModel.SendProtocolData(orders[i], -1);
                System.Threading.Thread.Sleep(50);
            }
            // This goes through Invoke, so a call from a worker thread waits for the UI thread,
            // and a call from the UI thread runs directly.
            ChangeStatuWithTranslate(strDescribe);
            // True only means the frames were handed to SendProtocolData; the method does not wait
            // for any reply from the device.
            return true;
        }
        /// <summary>
        /// Collects the URL register block as replies arrive, at index (Addr - URL) * 2. It lives
        /// as long as the control, and entries change only when a later reply overwrites them.
        /// </summary>
        byte[] tempUrlBytes = new byte[200];
        /// <summary>
        /// ipText collects the dotted IPv4 text while URL_STARTADD and then URL_ENDADD arrive on
        /// old firmware.
        /// </summary>
        string ipText = "";
        /// <summary>
        /// Sends the same frame WriteReg sends before each value; the raw block write in
        /// btnCustomServer_Click calls it.
        /// </summary>
        private void UnlockReg() {
            DeviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 }, -1);
            System.Threading.Thread.Sleep(50);
        }
        /// <summary>
        /// Sends the frame that WriteReg appends when isSave is true.
        /// </summary>
        private void SaveReg() {
            DeviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 }, -1);
            System.Threading.Thread.Sleep(50);
        }
        /// <summary>
        /// 指令读取
        /// </summary>
        private int ReadReg(ushort Addr, string strDescribe)
        {
            try
            {
                // The read request is FF AA 27 followed by the address, low byte first, so address
                // 224 gives FF AA 27 E0 00. The value comes back later through
                // DeviceModel_OnKeyUpdate, not from this method.
                byte[] readRegCmd = new byte[] { 0xff, 0xAA, 0x27, (byte)(Addr & 0xFF), (byte)(Addr >> 8) };
                DeviceModel.SendProtocolData(readRegCmd, -1);
                ChangeStatuWithTranslate(strDescribe);
            }
            catch (Exception)
            {
                // 0 means the send or the status update threw; 1 means only that the request went
                // out.
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 改变状态--多语言
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke marshals the update onto the UI thread, so both ReadParameterTh and the event
            // handlers can call this method.
            Invoke((MethodInvoker)delegate ()
            {
                statusLabel.Text = msg;
            });
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        public override void OnCloseing()
        {
            // Unsubscribing here stops later replies from writing into controls after the page is
            // closed.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// 设备连接成功
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps exactly one subscription, even when
            // Ready runs more than once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(IOTPDSensorKey.VersionNumber);
            lblCCID.Text = "CCID:" + DeviceModel.GetDeviceData(IOTPDSensorKey.CardCCID);
            txtDevice_ID.Text = DeviceModel.GetDeviceData(IOTPDSensorKey.SerialNumber);
            string version = DeviceModel.GetDeviceData(IOTSensorKey.VersionNumber);
            // A missing version counts as new, text containing a dot counts as new, and a plain
            // number counts as new from 19003 up. So "18005" is old, while "19003" and "2.1" are
            // new.
            IsNewVersion = true;
            if (version != null)
            {
                IsNewVersion = version.Contains(".");
                if (!IsNewVersion)
                {
                    if (UInt16.Parse(version) >= 19003)
                    {
                        IsNewVersion = true;
                    }
                }
            }
            if (IsNewVersion)
            {
                // Newer firmware stores host text, so the label is switched to the domain-name/IP
                // wording.
                label10.Text = nameIPTips + "";
            }
        }
        private void AddMouseEvent(Control parentCtrl)
        {
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl is Panel || ctrl is GroupBox)
                {
                    AddMouseEvent(ctrl);
                }
            }
        }
        /***********************************数据交互***********************************/
        /// <summary>
        /// 读取线程
        /// </summary>
        public override void ReadParameterTh()
        {
            // The flag is set before anything else, so WriteReg and the change handlers do nothing
            // while replies fill the combo boxes.
            bStatu = 1;
            Invoke((MethodInvoker)delegate ()
            {
                ChangeStatuWithTranslate("Read configuration......");   // 读取中
                // The panel shows offline until a DIRECT reply arrives; UpdateReg then marks it
                // online and turns the box green.
                lbConnectStatus.Text = OfflineTips + "";               //离线
                pictureBox1.BackColor = Color.Red;
                // Disabling the whole control keeps the user from editing fields while replies are
                // still filling them.
                this.Enabled = false;
                btnDevice_ID.Visible = IsDeveloper;
                txtDevice_ID.Enabled = IsDeveloper;
            });

            // The list starts with twelve fixed addresses; newer firmware adds 25 more (224, 228
            // and so on up to 320), for 37 requests. UpdateReg also fills boxes for addresses not
            // in this list whenever replies for them arrive.
            List<ushort> readAddress = new List<ushort>
            {
                RegEnum.DetectionInterval,
                RegEnum.SLEEPTIME,
                RegEnum.VAT,
                RegEnum.VJTT,
                RegEnum.BandWidth,
                RegEnum.DIRECT,
                RegEnum.XANGLEMIN,
                RegEnum.STATICTT,
                RegEnum.YANGLEMIN,
                RegEnum.REG_1A,
                RegEnum.URL_STARTADD,
                RegEnum.URL_PORT,

            };
            if (IsNewVersion)
            {
                // This steps by 4 across the 100-register URL block, so only every fourth address
                // is requested.
                for (int i = 0; i < 100; i += 4)
                {
                    readAddress.Add((ushort)(RegEnum.URL + i));
                }
            }

            // Ascending order sends 20, 22, 26, 31, 35, 90, 94, 108, 112, 144, 148, 152, and then
            // the URL block addresses.
            readAddress.Sort();
            // The prefix is sent once for the whole batch of read requests.
            DeviceModel.SendProtocolData(Encoding.Default.GetBytes("MELVOLIN"), -1);
            System.Threading.Thread.Sleep(50);
            for (int i = 0; i < readAddress.Count; i++)
            {
                // The key is the address in hex with at least two digits, so 20 becomes "14" and
                // 224 becomes "E0"; DeviceModel_OnKeyUpdate parses keys back from this form.
                DeviceModel.RemoveKey(readAddress[i].ToString("X2"));
                // The padded width is 18 + 6 % (i+1). It is 18 for i=0 and i=1, 20 for
                // i=3, 18 for i=5, and 24 once i is 6 or more. This makes the status text change
                // between requests.
                ReadReg(readAddress[i], "Read configuration".PadRight(18 + 6 % (i + 1), '.'));   // 读取中
            }

            // The control is enabled again once all requests are sent, even though replies may
            // still be arriving.
            Invoke((MethodInvoker)delegate ()
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            });
            // Replies that land during these 500 ms still find bStatu at 1, so any combo box
            // changes they cause are not written back.
            Thread.Sleep(500);
            bStatu = 0;
        }
        /// <summary>
        /// 反馈数据处理
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {

            // Values must be decimal integers that fit a short; "40000" or non-numeric text is
            // dropped without any update.
            if (!Int16.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out short data))
            {
                return;
            }
            // Keys are parsed as hex, so "E0" gives 224; keys that are not hexadecimal are
            // ignored.
            if (!UInt16.TryParse(key,
                System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out UInt16 Addr))
            {
                return;
            }
            // Invoke blocks the event's thread until UpdateReg has finished on the UI thread.
            Invoke((MethodInvoker)delegate ()
            {
                UpdateReg(Addr, data);
            });

        }
        /// <summary>
        /// 获取数据显示到控件
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        public void UpdateReg(UInt16 Addr, Int16 sData)
        {
            // Any address from 224 to 323 is copied into tempUrlBytes; for example, address 230
            // fills bytes 12 and 13.
            if (Addr >= RegEnum.URL && Addr < RegEnum.URL + 100)//224
            {
                // On a little-endian host, BitConverter puts the low byte first, which matches the
                // byte order the block is written in.
                byte[] bytes = BitConverter.GetBytes(sData);
                int index = (Addr - RegEnum.URL) * 2;
                tempUrlBytes[index] = bytes[0];
                tempUrlBytes[index + 1] = bytes[1];
                Console.WriteLine("返回" + Addr + "=0x" + Addr.ToString("X2") + ",VAL[0]=" + bytes[0].ToString("X2") + ",VAL[1]=" + bytes[1].ToString("X2"));
                // Only the reply for 316 turns the buffer into text. Replace drops the zero
                // padding, so "abc" followed by zeros shows as "abc", and this reply also checks
                // the custom-server box.
                if (Addr == RegEnum.URL_LAST)
                {
                    txtServerIP.Text = Encoding.Default.GetString(tempUrlBytes).Replace("\0", "");
                    chkCustomServer.Checked = true;
                }
                // Addresses in the URL block skip both switches below.
                return;
            }
            try
            {
                switch (Addr)
                {
                    case RegEnum.DIRECT:
                        // An out-of-range index leaves the selection as it was. Setting
                        // SelectedIndex raises cbOrient_SelectedIndexChanged, which returns early
                        // while bStatu is non-zero.
                        if (sData >= 0 && sData < cbOrient.Items.Count)
                        {
                            cbOrient.SelectedIndex = sData;
                        }
                        // A DIRECT reply is the only one that marks the device online.
                        lbConnectStatus.Text = OnlineTips + "";                   //在线
                        pictureBox1.BackColor = Color.Lime;
                        break;
                    case RegEnum.BandWidth:
                        // Same range guard as DIRECT; cmbBandWidth_SelectedIndexChanged also
                        // returns early while bStatu is non-zero.
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                        {
                            cmbBandWidth.SelectedIndex = sData;
                        }
                        break;

                    case RegEnum.XANGLEMIN:
                        // 32768 raw units equal 180 degrees, so 8192 shows as 45.00 and -16384 as
                        // -90.00.
                        txtMinAngleX.Text = (sData * 180.0d / 32768).ToString("f2");
                        break;

                    case RegEnum.XANGLEMAX:
                        txtMaxAngleX.Text = (sData * 180.0d / 32768).ToString("f2");
                        break;

                    case RegEnum.YANGLEMIN:
                        txtMinAngleY.Text = (sData * 180.0d / 32768).ToString("f2");
                        break;

                    case RegEnum.YANGLEMAX:
                        txtMaxAngleY.Text = (sData * 180.0d / 32768).ToString("f2");
                        break;

                    case RegEnum.TRIGTIME:
                        txtTRIGTIME.Text = sData + "";
                        break;
                }

                // The second switch handles the remaining addresses; no address matches a case in
                // both switches.
                switch (Addr)
                {
                    case RegEnum.DetectionInterval:
                        txtDetectionInterval.Text = sData + "";
                        break;
                    case RegEnum.SLEEPTIME:
                        txtSLEEPTIME.Text = sData + "";
                        break;
                    case RegEnum.VAT:
                        txtVAT.Text = sData + "";
                        break;
                    case RegEnum.OT:
                        // The value is stored in tenths, so 125 shows as 12.5; this is the reverse
                        // of the *10 in btnSetUp_Click_1.
                        txtOT.Text = (sData / 10.0).ToString("f1");
                        break;
                    case RegEnum.STT:
                        txtSTT.Text = (sData / 10.0).ToString("f1");
                        break;
                    case RegEnum.MAT:
                        txtMAT.Text = sData + "";
                        break;
                    case RegEnum.VJTT:
                        txtVJTT.Text = sData + "";
                        break;
                    case RegEnum.OJTT:
                        txtOJTT.Text = sData + "";
                        break;
                    case RegEnum.JTTTOST:
                        txtJTTTOST.Text = sData + "";
                        break;
                    case RegEnum.TTTOMW:
                        txtTTTOMW.Text = sData + "";
                        break;
                    case RegEnum.STATICTT:
                        txtSTATICTT.Text = sData + "";
                        break;
                    case RegEnum.STATICJTSTT:
                        txtSTATICJTSTT.Text = sData + "";
                        break;


                    case RegEnum.URL_STARTADD:
                        // Only old firmware keeps the address as octets; newer firmware handles
                        // the host through the URL block above.
                        if (!IsNewVersion)
                        {
                            // The high byte is the earlier octet, so a value of 0x0A01 gives bytes
                            // {01, 0A} and the text "10.1".
                            byte[] firstOctets = BitConverter.GetBytes(sData);
                            ipText = firstOctets[1] + "." + firstOctets[0];
                        }
                        break;
                    case RegEnum.URL_ENDADD:
                        if (!IsNewVersion)
                        {
                            // URL_STARTADD must arrive before this address, because ipText is
                            // completed here from what that reply left.
                            txtServerIP.Text = "";
                            byte[] lastOctets = BitConverter.GetBytes(sData);
                            ipText += "." + lastOctets[1] + "." + lastOctets[0];
                            // If the address matches the fixed one that btnCustomServer_Click
                            // writes when the box is unchecked, the IP box stays empty and the box
                            // is unchecked; any other address is shown and checks the box.
                            if (ipText == "203.0.113.87")
                            {
                                chkCustomServer.Checked = false;
                            }
                            else
                            {
                                txtServerIP.Text = ipText;
                                chkCustomServer.Checked = true;
                            }
                            // CheckedChanged fires only when Checked actually changes, so this
                            // call also sets panel1.Enabled when Checked already held the new
                            // value.
                            chkCustomServer_CheckedChanged(null, null);
                        }
                        break;
                    case RegEnum.URL_PORT:
                        // The cast to UInt16 shows ports above 32767 correctly, so a raw value of
                        // -5536 shows as 60000.
                        txtServerPort.Text = (UInt16)sData + "";
                        break;
                }
            }
            catch (Exception EX)
            {
                // A conversion or control error is logged to the console and the remaining fields
                // are left as they were.
                Console.WriteLine("err:" + EX.Message);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Sets the starting UI state before any device is ready: server fields empty and
            // editable, and the device-ID button hidden.
            this.btnDefault.Visible = true;
            this.lblCCID.Text = "CCID:";
            txtServerIP.Text = "";
            txtServerPort.Text = "";
            this.panel1.Enabled = true;
            this.gbrDeviceSet.Visible = true;
            this.btnDevice_ID.Visible = false;
            this.txtDevice_ID.Enabled = false;
            this.gbrDeviceSet.Text = "";
        }
        public void ReadOutTime()
        {
            // Re-enables the control and clears bolReading.
            this.Enabled = true;
            bolReading = false;
        }

        #endregion------------------


        /// <summary>
        /// 恢复出厂
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Any non-zero bStatu means a read is running, so the click is ignored.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips + "");
            // Writes 1 to register 0 with save. On success it starts a fresh read through
            // ReadParameter and calls SendAutomaticNamingDeviceBroadcast with the device name.
            if (WriteReg(0x00, 0x0001, true, RestoreSettingTips + ""))
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips + "");
                ReadParameter();
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips + "");
            }

        }

        private void btnSleep_Click(object sender, EventArgs e)
        {

        }

        private void cbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 设置安装方向
        /// </summary>
        private void cbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when UpdateReg sets the index during a read; the bStatu check keeps
            // that from being written back.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips + "");
            // The selected index itself is the register value, and it is saved right away.
            if (WriteReg((byte)RegEnum.DIRECT, (short)cbOrient.SelectedIndex, true, SetDirectionTips + ""))
            {
                ChangeStatuWithTranslate(SetDirectionSuccessTips + "");
            }
            else
            {
                ChangeStatuWithTranslate(SetDirectionFailedTips + "");
            }
        }

        private void btnAcceleration_Click(object sender, EventArgs e)
        {

        }

        private void txtAngle_V_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace always passes; otherwise only digits and '-' are accepted, at any position
            // in the text.
            if (e.KeyChar == '\b')//任意字符退格键可用.
            {
                return;
            }
            if (!"0123456789-".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void txtAngle_T_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')//任意字符退格键可用.
            {
                return;
            }
            // Same as txtAngle_V_KeyPress but without '-'.
            if (!"0123456789".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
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
            if (e.KeyChar == '\b')//任意字符退格键可用.
            {
                return;
            }
            // Digits and '.' are allowed, and so is backspace.
            if (!"0123456789.".Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 自定义服务器参数设置
        /// </summary>
        private void btnCustomServer_Click(object sender, EventArgs e)
        {
            // Text is trimmed, so spaces around the IP or port are not sent.
            string ip = txtServerIP.Text.Trim();
            string port = txtServerPort.Text.Trim();
            // When the box is unchecked, the fixed host and port in the code are written in place
            // of the text box values.
            if (!chkCustomServer.Checked)
            {
                ip = "203.0.113.87";
                port = "8560";
            }
            // Newer firmware shows the domain-name/IP wording; old firmware shows the IP-only
            // wording.
            if (ip == "")
            {
                if (IsNewVersion)
                {
                    MessageBox.Show(namrIpEmptyTips + "");
                }
                else
                {
                    MessageBox.Show(IPAddressEmptyTips + "");
                }
                return;
            }
            if (port == "")
            {
                MessageBox.Show(PortEmptyTips + "");
                return;
            }
            // Old firmware stores exactly four octets. IPAddress.TryParse also accepts shorter
            // forms such as "10.1", so the text must also split into four parts that each parse as
            // a byte.
            if (!IsNewVersion)
            {
                if (!IPAddress.TryParse(ip, out var add) || ip.Split('.').Length != 4 || ip.Split('.').Any(s => !byte.TryParse(s, out _)))
                {
                    MessageBox.Show(IPAddressErrorTips + "");
                    return;
                }
            }
            // The port is written first, with save. UInt16.Parse accepts 0 to 65535 and the short
            // cast keeps the bits, so port 60000 is sent as -5536.
            bool isSuccess = WriteReg((byte)RegEnum.URL_PORT, (short)UInt16.Parse(port), true, SetServerPortTips + "");
            if (!isSuccess)
            {
                ChangeStatuWithTranslate(parameterFailedTips + "");
                return;
            }
            System.Threading.Thread.Sleep(100);
            if (IsNewVersion)
            {
                List<byte> bytes = new List<byte>();
                // The raw block frame is FF BB 06, then start address 224 as two bytes with the
                // low byte first (E0 00), then register count 100 (64 00), then the host text.
                bytes.AddRange(new byte[] { 0xff, 0xBB, 0X06 });
                bytes.AddRange(BitConverter.GetBytes((short)0xE0));
                var data = Encoding.Default.GetBytes(ip);
                bytes.AddRange(BitConverter.GetBytes((short)100));
                bytes.AddRange(data);
                // The frame is padded with zeros to 207 bytes: 7 header bytes plus 200 bytes, one
                // byte pair for each of the 100 URL registers. A 14-byte host gets 186 zeros.
                for (int i = bytes.Count; i < 207; i++)
                {
                    bytes.Add(0);
                }
                String str = "";
                // Builds a space-separated hex dump of the frame for the console log line.
                for (int i = 0; i < bytes.Count; i++)
                {
                    str += " " + bytes[i].ToString("x2");
                }
                Console.WriteLine("Write地址:" + str + ",Len=" + bytes.Count);
                // The order is prefix, unlock, data, save, as in WriteReg; the block frame is
                // followed directly by the save frame, with no pause between them.
                DeviceModel.SendProtocolData(Encoding.Default.GetBytes("MELVOLIN"), -1);
                System.Threading.Thread.Sleep(50);
                UnlockReg();
                DeviceModel.SendProtocolData(bytes.ToArray(), -1);
                SaveReg();
            }
            else
            {
                String[] strs = ip.Split('.');
                short[] regValue = new short[2];
                regValue[0] = (short)((byte.Parse(strs[0]) << 8) | (byte.Parse(strs[1])));
                regValue[1] = (short)((byte.Parse(strs[2]) << 8) | (byte.Parse(strs[3])));

                WriteReg((byte)RegEnum.URL_STARTADD, regValue[0], false, SetServerAddressTips + "");
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.URL_ENDADD, regValue[1], true, SetServerAddressTips + "");
            }

            // Success here is decided by the port write alone.
            if (isSuccess)
            {
                ChangeStatuWithTranslate(SetServerParamSuccessTips + "");
            }

        }

        /// <summary>
        /// 设置设备ID
        /// </summary>
        private void btnDevice_ID_Click(object sender, EventArgs e)
        {
            // The ID is upper-cased and then fitted to exactly 12 characters.
            string deviceID = txtDevice_ID.Text.Trim().ToUpper();
            int i = 0;
            bool isSuccess = false;
            if (deviceID != string.Empty)
            {
                // Longer text keeps its first 12 characters, and shorter text is padded on the
                // left with spaces, so "AB12" becomes eight spaces followed by "AB12".
                if (deviceID.Length > 12)
                {
                    deviceID = deviceID.Substring(0, 12);
                }
                else if (deviceID.Length < 12)
                {
                    deviceID = "".PadLeft(12 - deviceID.Length, ' ') + deviceID;
                }
                // ASCII text gives 12 bytes, written two per register. Register 0x74 gets bytes 0
                // and 1, with byte 0 as the low byte, up to 0x79 with bytes 10 and 11; only the
                // last pair carries the save frame.
                byte[] bytes = Encoding.Default.GetBytes(deviceID);
                for (int j = 0; j < bytes.Length; j += 2)
                {
                    isSuccess = WriteReg((byte)(0x74 + i), BitConverter.ToInt16(bytes, j), j == bytes.Length - 2, SetDeviceIDTips + "");
                    i++;
                    System.Threading.Thread.Sleep(100);
                }
                // The label starts as "CCID:", which is five characters, so a length above 6 means
                // it holds at least two characters after the colon.
                if (lblCCID.Text.Length > 6)
                {
                    var tmpCCID = "AA|" + deviceID + "|" + lblCCID.Text.Substring(lblCCID.Text.IndexOf(":") + 1);
                    // A background thread sends an HTTP GET carrying "AA|", the padded ID and the
                    // CCID text after the colon, plus a yyMMddHHmmss stamp. Its exceptions are
                    // swallowed, so it does not affect the result shown.
                    new Thread(new ParameterizedThreadStart(delegate (object objParms)
                    {
                        try
                        {
                            WebClient wbClient = new WebClient();
                            wbClient.DownloadString(
                                "http://vendor.example/client/api/BLL/CommonParms?datas=" + objParms +
                                "&wKey=" + DateTime.Now.ToString("yyMMddHHmmss"));
                        }
                        catch (Exception)
                        {
                        }
                    })).Start(tmpCCID);
                }
                // isSuccess holds the result of the last pair's write only.
                if (isSuccess)
                {
                    ChangeStatuWithTranslate(SetDeviceIDSuccessTips + "");
                }
                else
                {
                    ChangeStatuWithTranslate(SetDeviceIDFailedTips + "");
                }

            }

        }


        private void txtDevice_ID_TextChanged(object sender, EventArgs e)
        {
            // The text turns blue at exactly 12 trimmed characters and red otherwise;
            // btnDevice_ID_Click pads or cuts the text to 12 characters anyway.
            if (txtDevice_ID.Text.Trim().Length == 12)
            {
                txtDevice_ID.ForeColor = Color.Blue;
                return;
            }
            txtDevice_ID.ForeColor = Color.Red;
        }

        private void radioCustomServer_CheckedChanged(object sender, EventArgs e)
        {

        }



        private void btnWakeUp_Click(object sender, EventArgs e)
        {

        }

        private void radioWtznServer_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true to block the key, because callers assign the result to e.Handled. Backspace
        /// always passes, and '-' passes only when isMinus is true; type 0 allows digits, type 1
        /// allows digits and '.' (46), and any other type blocks every other key.
        /// </summary>
        private bool BolInputBox(char KeyChar, byte dataType, bool isMinus = false)
        {
            if (KeyChar == '\b')//任意字符退格键可用.
            {
                return false;
            }
            if (isMinus && KeyChar.ToString() == "-")
            {
                return false;
            }
            bool bol = true;
            switch (dataType)
            {
                case 0://正整数
                    // 48 to 57 are the character codes for '0' to '9'.
                    bol = KeyChar < 48 || KeyChar > 57;
                    break;
                case 1://正浮点数
                    if (KeyChar == 46)
                    {
                        return false;
                    }
                    bol = KeyChar < 48 || KeyChar > 57;
                    break;
            }
            return bol;
        }

        private void txtSLEEPTIME_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, which keeps int.Parse in btnSetUp_Click_1 from seeing a sign or a
            // decimal point typed from the keyboard.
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

        /// <summary>
        /// 设定参数
        /// </summary>
        private void btnSetUp_Click_1(object sender, EventArgs e)
        {
            // Ignored while a read is running, because WriteReg would refuse the first write
            // anyway.
            if (bStatu != 0)
            {
                return;
            }

            if (txtSLEEPTIME.Text != string.Empty)
            {
                // The accepted range is 1 to 30000; for example, 0 or 30001 shows the out-of-range
                // message and nothing is sent.
                int uploadTimeInterval = int.Parse(txtSLEEPTIME.Text);
                if (uploadTimeInterval < 1 || uploadTimeInterval > 30000)
                {
                    MessageBox.Show(UploadTimeIntervalBeyondTips.ToString());//上传时间间隔已超出范围
                    return;
                }
            }
            else
            {
                MessageBox.Show(UploadTimeIntervalEmptyTips.ToString());//上传时间间隔不可为空
                return;
            }
            if (txtVAT.Text == string.Empty)
            {
                MessageBox.Show(VibrationEmptyTips.ToString());//震动唤醒阈值
                return;
            }
            if (txtOT.Text == string.Empty)
            {
                MessageBox.Show(thresholdEmptyTips.ToString());//超速阈值
                return;
            }
            if (txtSTT.Text == string.Empty)
            {
                MessageBox.Show(sharpTurnEemptyTips.ToString());//急转弯阈值不可为空
                return;
            }
            if (txtMAT.Text == string.Empty)
            {
                MessageBox.Show(SportsEmptyTips.ToString());//运动唤醒阈值
                return;
            }
            if (txtVJTT.Text == string.Empty)
            {
                MessageBox.Show(VibrationJudgementEmptyTips.ToString());//震动判断触发时间
                return;
            }
            if (txtOJTT.Text == string.Empty)
            {
                MessageBox.Show(triggeringEmptyTips.ToString());//超速判断触发时间
                return;
            }
            if (txtJTTTOST.Text == string.Empty)
            {
                MessageBox.Show(triggeringTimeEmptyTips.ToString());//急转弯判断触发时间
                return;
            }
            if (txtTTTOMW.Text == string.Empty)
            {
                MessageBox.Show(awakensEmptyTips.ToString());//运动唤醒判断触发时间
                return;
            }

            // Every check has passed at this point, so the writes begin.
            ChangeStatuWithTranslate(SettingTips + "");
            // The first write's result chooses the branch; the remaining writes follow at 100 ms
            // intervals, and only the last one saves.
            if (WriteReg((byte)RegEnum.SLEEPTIME, Int16.Parse(txtSLEEPTIME.Text), false, SetParametersTips + ""))//休眠时间
            {
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.VAT, Int16.Parse(txtVAT.Text), false, SetParametersTips + "");//震动唤醒阈值
                System.Threading.Thread.Sleep(100);
                // The value is multiplied by 10 and the cast cuts toward zero, so "12.34" is sent
                // as 123 and "12.5" as 125.
                WriteReg((byte)RegEnum.OT, (short)(double.Parse(txtOT.Text) * 10), false, SetParametersTips + "");//超速唤醒阈值
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.STT, (short)(double.Parse(txtSTT.Text) * 10), false, SetParametersTips + "");//急转弯唤醒阈值
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.MAT, Int16.Parse(txtMAT.Text), false, SetParametersTips + "");//移动唤醒阈值
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.VJTT, Int16.Parse(txtVJTT.Text), false, SetParametersTips + "");//震动判断触发时间
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.OJTT, Int16.Parse(txtOJTT.Text), false, SetParametersTips + "");//超速判断触发时间
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.JTTTOST, Int16.Parse(txtJTTTOST.Text), false, SetParametersTips + "");//急转弯判断触发时间
                // The value is rounded up to a multiple of 10 with a minimum of 10, so 7 becomes
                // 10, 23 becomes 30 and 40 stays 40.
                int overValue = Int16.Parse(txtTTTOMW.Text);
                if (overValue < 10)
                    overValue = 10;
                else if (overValue % 10 != 0)
                    overValue += (10 - (overValue % 10));
                // The box is updated so the user sees the rounded value that is then parsed and
                // sent.
                txtTTTOMW.Text = overValue + "";
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.TTTOMW, Int16.Parse(txtTTTOMW.Text), false, SetParametersTips + "");//运动唤醒判断触发时间
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.STATICTT, Int16.Parse(txtSTATICTT.Text), false, SetParametersTips + "");//静态有效绝对角速度触发时间
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.STATICJTSTT, Int16.Parse(txtSTATICJTSTT.Text), true, SetParametersTips + "");//静态有效绝对角速度静态有效拐弯速度触发时间
                ChangeStatuWithTranslate(SetParametersSuccessTips + "");//设置参数成功
            }
            else
            {
                ChangeStatuWithTranslate(SetParametersFailedTips + "");//设置参数失败
            }

        }

        /// <summary>
        /// 设置报警
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            if (bStatu != 0)
            {
                return;
            }
            // A lone "-" is rejected along with empty text, because the KeyPress filter lets it
            // through.
            if (txtMinAngleX.Text == "-" || txtMinAngleX.Text == "")
            {
                MessageBox.Show(XaxisMinimumEmptyTips.ToString());//X轴最小值不可为空
                return;
            }
            if (txtMaxAngleX.Text == "-" || txtMaxAngleX.Text == "")
            {
                MessageBox.Show(XaxisMaximumEmptyTips.ToString());//X轴最大值不可为空
                return;
            }
            if (txtMinAngleY.Text == "-" || txtMinAngleY.Text == "")
            {
                MessageBox.Show(YaxisMinimumEmptyTips.ToString());//Y轴最小值不可为空
                return;
            }
            if (txtMaxAngleY.Text == "-" || txtMaxAngleY.Text == "")
            {
                MessageBox.Show(YaxisMaximumEmptyTips.ToString());//Y轴最大值不可为空
                return;
            }
            if (txtTRIGTIME.Text == "")
            {
                MessageBox.Show(timeEmptyTips.ToString());//确认时间不可为空
                return;
            }
            if (txtDetectionInterval.Text == "")
            {
                MessageBox.Show(AlarmMinimumEmptyTips.ToString());//报警最小检测间隔不可为空
                return;
            }
            // The value must fit UInt16 because it is parsed with UInt16.Parse below. 40000 passes
            // and is written as -25536, which has the same bits.
            if (int.Parse(txtDetectionInterval.Text) > 65535)
            {
                MessageBox.Show(AlarmMinimumBeyondTips.ToString());//报警最小检测间隔已超出范围
                return;
            }

            ChangeStatuWithTranslate(SettingTips + "");
            // Degrees are converted to raw units with value*32768/180, cut toward zero. For
            // example, 45 becomes 8192, and 180 is held at 32767, the register's top, as 32768 would
            // wrap to -180. An unchecked axis writes 0 for both of its limits.
            if (WriteReg((byte)RegEnum.XANGLEMIN, checkBox1.Checked ? (short)Math.Min(Double.Parse(txtMinAngleX.Text) * 32768 / 180, 32767) : (Int16)0, false, SetAlarmTips + ""))
            {
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.XANGLEMAX, checkBox1.Checked ? (short)Math.Min(Double.Parse(txtMaxAngleX.Text) * 32768 / 180, 32767) : (Int16)0, false, SetAlarmTips + "");
                System.Threading.Thread.Sleep(100);

                WriteReg((byte)RegEnum.YANGLEMIN, checkBox3.Checked ? (short)Math.Min(Double.Parse(txtMinAngleY.Text) * 32768 / 180, 32767) : (Int16)0, false, SetAlarmTips + "");
                System.Threading.Thread.Sleep(100);
                WriteReg((byte)RegEnum.YANGLEMAX, checkBox3.Checked ? (short)Math.Min(Double.Parse(txtMaxAngleY.Text) * 32768 / 180, 32767) : (Int16)0, false, SetAlarmTips + "");
                System.Threading.Thread.Sleep(100);
                
                // The interval is parsed as unsigned and cast to short, so the full 0 to 65535
                // range fits into the register.
                WriteReg((byte)RegEnum.DetectionInterval, (short)UInt16.Parse(txtDetectionInterval.Text), false, SetAlarmTips + "");
                System.Threading.Thread.Sleep(100);
                // Only this last write saves, and the success text is shown whatever the later
                // writes returned.
                WriteReg((byte)RegEnum.TRIGTIME, Int16.Parse(txtTRIGTIME.Text), true, SetAlarmTips + "");
                ChangeStatuWithTranslate(SetAlarmSuccessTips + "");
            }
            else
            {
                ChangeStatuWithTranslate(SetAlarmFailedTips + "");//设置报警参数失败！
            }
        }

        private void txtServerIP_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only; dots and letters are blocked, while pasted text is not filtered here.
            e.Handled = BolInputBox(e.KeyChar, 0);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
        }

        private void txtVAT_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler is shared by most of the integer parameter boxes, and it allows digits
            // only.
            e.Handled = BolInputBox(e.KeyChar, 0);
        }

        private void txtOT_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and '.' are allowed for the tenths-based OT and STT boxes.
            e.Handled = BolInputBox(e.KeyChar, 1);
        }

        private void txtTRIGTIME_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only; the designer also attaches this handler to txtDetectionInterval.
            e.Handled = BolInputBox(e.KeyChar, 0);
        }

        private void txtMinAngleX_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler is shared by all four angle boxes, and it allows digits, '.' and '-'.
            e.Handled = BolInputBox(e.KeyChar, 1, true);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is unchecked, the X limits are greyed out and btnAlarm_Click writes 0
            // for both of them.
            txtMinAngleX.Enabled = checkBox1.Checked;
            txtMaxAngleX.Enabled = checkBox1.Checked;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Same as checkBox1, but for the Y limits.
            txtMinAngleY.Enabled = checkBox3.Checked;
            txtMaxAngleY.Enabled = checkBox3.Checked;
        }

        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when UpdateReg sets the index during a read; the bStatu check keeps
            // that from being written back.
            if (bStatu != 0)
            {
                return;
            }
            ChangeStatuWithTranslate(SettingTips + "");
            if (WriteReg((byte)RegEnum.BandWidth, (short)cmbBandWidth.SelectedIndex, true, SetBandwidthTips + ""))
            {
                ChangeStatuWithTranslate(SetBandwidthSuccessTips + "");
            }
            else
            {
                ChangeStatuWithTranslate(SetBandwidthFailedTips + "");
            }
        }

        private void chkCustomServer_CheckedChanged(object sender, EventArgs e)
        {
            // The IP and port fields are editable only in custom mode; otherwise
            // btnCustomServer_Click uses the fixed values in the code.
            panel1.Enabled = chkCustomServer.Checked;
        }
    }
}
