/*
 * Configures a WTLC01 device from a WinForms panel: it reads registers back into the form and
 * writes LoRa and server settings. ReadParameterTh sends read requests through ReadReg. Replies
 * come back as DeviceModel key updates, which DeviceModel_OnKeyUpdate parses and hands to
 * UpdateReg on the UI thread. Ready subscribes to those updates and OnCloseing unsubscribes.
 * Writes go through WriteReg, which sends nothing while bStatu marks a read in progress. The
 * device ID, server address and CCID each span several registers and are rebuilt in the shared
 * TempDataArr buffer, so each run of registers must arrive in ascending order without being
 * interleaved with another.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language;

namespace Melvolin.IxtaNex.Modular.WTLC01.Controls
{
    public partial class WTLC01Configurator : WinformConfigurator
    {
        /// <summary>
        /// 状态 0:空闲 1:忙 2:忙结束
        /// </summary>
        private byte bStatu;

        /// <summary>
        /// 版本号
        /// </summary>
        Lang VersionTips = new Lang() { ZHCN = "版本号：", EN = "Version：" };
        /// <summary>
        /// 离线
        /// </summary>
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        /// <summary>
        /// 在线
        /// </summary>
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };


        /// <summary>
        /// 复位成功！
        /// </summary>
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        /// <summary>
        /// 复位失败！
        /// </summary>
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        /// <summary>
        /// 服务器端口不能为空
        /// </summary>
        Lang PortEmptyTips = new Lang() { ZHCN = "端口不可为空！", EN = "Port not is empty!" };
        /// <summary>
        /// 服务器端口不合法
        /// </summary>
        Lang PortIllegalTips = new Lang() { ZHCN = "端口不合法！", EN = "Port is illegal!" };

        /// <summary>
        /// 服务器端口不能为0
        /// </summary>
        Lang PortZeroTips = new Lang() { ZHCN = "端口不可为空！", EN = "Port is not empty!" };
        /// <summary>
        /// 空中速率不能为空
        /// </summary>
        Lang airEmptyTips = new Lang() { ZHCN = "空中速率不可为空！", EN = "The air rate not is empty!" };

        /// <summary>
        ///信道不可为空
        /// </summary>
        Lang ChannelEmptyTips = new Lang() { ZHCN = "信道不可为空！", EN = "Channel is not empty!" };
        /// <summary>
        /// 服务器地址不能为空
        /// </summary>
        Lang addressEmptyTips = new Lang() { ZHCN = "服务器地址不可为空！", EN = "The address of the server shall not is empty!" };

        /// <summary>
        /// 信道取值范围
        /// </summary>
        Lang ChannelScopeTips = new Lang() { ZHCN = "信道取值范围：0 ~ 83", EN = "Channel scope: 0 ~ 83" };

        /// <summary>
        /// 设备号必须是WT开头且长度为12个字符
        /// </summary>
        Lang DeviceWTTips = new Lang() { ZHCN = "设备号必须是WT开头长度为12字符串", EN = "Device number must be WT is beginning to 12 string length" };
        /// <summary>
        /// 服务地址格式错误
        /// </summary>
        Lang serverErrorTips = new Lang() { ZHCN = "服务器地址格式错误！", EN = "The server address format error!" };

        /// <summary>
        /// 正在写入配置
        /// </summary>
        Lang writtenTips = new Lang() { ZHCN = "正在写入配置......", EN = "Are written to the configuration..." };
        /// <summary>
        /// 设置ID
        /// </summary>
        Lang SetIDTips = new Lang() { ZHCN = "设置ID", EN = "Set the ID" };
        /// <summary>
        /// 设置空中速率
        /// </summary>
        Lang SetAirTips = new Lang() { ZHCN = "设置空中速率", EN = "Set the air rate" };
        /// <summary>
        /// 设置信道
        /// </summary>
        Lang SetChannelTips = new Lang() { ZHCN = "设置信道", EN = "Set the channel" };
        /// <summary>
        /// 设置ip
        /// </summary>
        Lang SetIPTips = new Lang() { ZHCN = "设置IP", EN = "Set the IP" };
        /// <summary>
        /// 设置端口
        /// </summary>
        Lang SetPortTips = new Lang() { ZHCN = "设置端口", EN = "Set port" };
        /// <summary>
        /// 写入配置完成
        /// </summary>
        Lang WrittenCompleteTips = new Lang() { ZHCN = "写入配置完成！", EN = "Written to the configuration is complete!" };


        string[] GyroParms = { "", "", "", "" };
        /// <summary>
        /// 临时数据缓冲区
        /// </summary>
        List<byte> TempDataArr = new List<byte>();


        /// <summary>
        /// 构造函数
        /// </summary>
        public WTLC01Configurator()
        {
            // The designer fills cmbAirVelocity with eight items from resources; those are
            // replaced below, so only the seven hard-coded rates exist at run time.
            InitializeComponent();

            //设备ID
            this.lblCCID.Text = "";
            //服务器IP
            this.txtServerIp.Text = "";

            // The ID box starts read-only. The device-ID check and the ID write in
            // btnSetLORA_Click run only when it is editable.
            txtDeviceId.ReadOnly = true;
            // The list position, not the text, is the register value: SelectedIndex is written to
            // register 0x07, and UpdateReg turns 0x07 back into SelectedIndex. For example, index
            // 3 is "9600".
            cmbAirVelocity.Items.Clear();
            cmbAirVelocity.Items.Add("300");
            cmbAirVelocity.Items.Add("1200");
            cmbAirVelocity.Items.Add("2400");
            cmbAirVelocity.Items.Add("9600");
            cmbAirVelocity.Items.Add("19200");
            cmbAirVelocity.Items.Add("38400");
            cmbAirVelocity.Items.Add("62500");

            // The label stays blank until Ready fills in the version read from DeviceModel.
            versionNumberLabel.Text = "";
        }
        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">寄存器值</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="strDescribe">将写入数据的描述信息</param>
        /// <returns>错误代码 0:写入成功</returns>
        private int WriteReg(byte Addr, short sData, bool isSave, string strDescribe)
        {
            // While ReadParameterTh holds bStatu at 1 or 2, no packet is sent and 8 is returned,
            // so callers can tell a busy refusal apart from success (0).
            if (bStatu != 0)
                return 8;

            int iError = 0;

            // Every write starts with the fixed five-byte packet. Register and value packets are
            // five bytes: 0xFF 0xAA, the address, then the value low byte first. For example,
            // sData 0x0A01 goes out as 0x01, 0x0A.
            List<byte[]> lMessage = new List<byte[]>()//协议数据列表
            {
                new byte[]{0xff,0xaa,0x69,0x88,0xb5},//解锁数据包
                new byte[]{0xff,0xaa,Addr,(byte)sData,(byte)(sData >> 8)},//协议数据包
            };

            // Only the last write of a batch passes isSave, so a single save packet at the end of
            // btnSetLORA_Click covers all of the batch's earlier writes.
            if (isSave == true)
            {
                lMessage.Add(new byte[] { 0xff, 0xaa, 0x00, 0x00, 0x00 });// 保存
            }

            //发送协议数据
            for (int i = 0; i < lMessage.Count; i++)
            {
                // Packets go out in list order, so the save packet, when present, always follows
                // the value it should keep.
                this.DeviceModel.SendProtocolData(lMessage[i]);
            }

            // Success is reported as soon as the packets are sent. No reply is awaited, so iError
            // stays 0 unless the busy check returned early.
            ChangeStatuWithTranslate(strDescribe);
            return iError;
        }

        /// <summary>
        /// 读传感器寄存器数据
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="strDescribe">将读取寄存器数据的描述信息</param>
        private int ReadReg(byte Addr, string strDescribe)
        {
            // Read request for one register. The last byte shifts a byte-sized address right by 8,
            // so it is always zero.
            byte[] message = { 0xff, 0xaa, 0x27, Addr, (byte)(Addr >> 8) };
            // The reply is not returned here. It arrives later through DeviceModel.OnKeyUpdate and
            // reaches UpdateReg.
            DeviceModel.SendProtocolData(message);

            ChangeStatuWithTranslate(strDescribe);
            return 0;
        }

        /// <summary>
        /// 改变提示信息
        /// <paramref name="msg">提示文本</paramref>
        /// </summary>
        public void ChangeStatuWithTranslate(string msg)
        {
            // Invoke runs the update on the UI thread and blocks the caller until it finishes, so
            // it can be called from the ReadParameterTh background thread. The int argument is a
            // dummy.
            this.Invoke(new Action<int>((input) => { statusLabel.Text = msg; }), 1);
        }

        /// <summary>
        /// 窗口准备完成
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it keeps a second Ready call from subscribing
            // twice, which would call UpdateReg twice per reply.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            this.DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            //版本号
            versionNumberLabel.Text = VersionTips + DeviceModel.GetDeviceData(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.VersionNumber);
        }
        /// <summary>
        /// 窗口关闭之前 让子窗体干点啥
        /// </summary>
        public override void OnCloseing()
        {
            // Unsubscribing stops replies from touching controls after the panel closes.
            this.DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }
        /// <summary>
        /// 数据更新状态
        /// </summary>
        private void DeviceModel_OnKeyUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel, string key, string value)
        {
            // Only numeric updates are handled: the key must be a hex byte and the value a decimal
            // Int16. Other keys are ignored. For example, key "0B" with value "8560" becomes
            // register 0x0B, data 8560.
            if (
            short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short data)
            && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Byte reg) == true
            )
            {
                // The event can fire off the UI thread, so UpdateReg is marshalled through Invoke
                // because it touches controls.
                this.Invoke(new Action<int>((input) => UpdateReg(reg, data)), 1);
            }
        }

        /// <summary>
        /// 回读参数线程
        /// </summary>
        public override void ReadParameterTh()
        {
            // From here until the final reset, WriteReg refuses writes. UpdateReg moves the state
            // from 1 to 2 when the port register arrives.
            bStatu = 1;//标记为忙状态

            // The panel shows offline and red, and is disabled, until a reply for register 0x07
            // switches the indicator back to online and lime.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read configuration......");
                lbConnectStatus.Text = OfflineTips.ToString();
                pictureBox1.BackColor = System.Drawing.Color.Red;
                this.Enabled = false;
            }), 1);

            // These are the start addresses of the reads, spaced four registers apart.
            List<byte> list = new List<byte>()
            {
                0X01,
                0X05,
                0X09,
                0X0D,
                0X11,
                0X15,
            };
            // Keeps the requests ascending, which UpdateReg's buffer assembly relies on, even if
            // the list is edited out of order.
            list.Sort();

            //id 信道 波特率 ip 地址
            for (int i = 0; i < list.Count; i++)
            {
                // The key name uses the same two-digit uppercase hex form that
                // DeviceModel_OnKeyUpdate parses back, for example 0x0D becomes "0D".
                DeviceModel.RemoveKey(list[i].ToString("X2"));
                // "Read configuration" is 18 characters, so the dot count is 6 % (i + 1). For i =
                // 0 to 5 that gives 0, 0, 0, 2, 1 and 0 dots, which makes the status text change
                // visibly.
                ReadReg(list[i], "Read configuration".PadRight(18 + (6 % (i + 1)), '.'));
            }

            // This runs right after the requests are sent, not after the replies, so the form is
            // re-enabled while replies may still be arriving.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatuWithTranslate("Read Configuration Completed");
                this.Enabled = true;
            }), 1);

            // The pause gives late replies time to land while writes are still blocked by the busy
            // flag.
            System.Threading.Thread.Sleep(500);
            bStatu = 0;//标记为空闲状态
        }
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // The whole form is disabled during the reset, so a second click or a concurrent write
            // cannot start.
            this.Enabled = false;
            this.btnDefault.Enabled = false;
            ChangeStatuWithTranslate("...");
            // Writes 1 to register 0x00 and saves in the same call.
            int retCode = WriteReg(0x00, 0x0001, true, RestoreSettingTips.ToString());
            // Busy means a read is running: nothing was sent, so the controls are restored and no
            // status is shown.
            if (retCode == 8)
            {
                this.Enabled = true;
                this.btnDefault.Enabled = true;
                return;
            }
            else if (retCode == 0)
            {
                ChangeStatuWithTranslate(RestoreSetSuccessTips.ToString());
                // After a successful reset, the parameters are read again so the form shows the
                // device's new values.
                ReadParameter();
            }
            else
            {
                ChangeStatuWithTranslate(RestoreSetFailedTips.ToString());
            }
            this.btnDefault.Enabled = true;
            this.Enabled = true;
        }
        /// <summary>
        /// 更新寄存器
        /// </summary>
        /// <param name="Addr">寄存器地址</param>
        /// <param name="sData">寄存器值</param>
        public void UpdateReg(byte Addr, short sData)
        {
            // Exceptions are swallowed and written to the console, so a bad reply cannot propagate
            // through Invoke back into the event raiser.
            try
            {
                string s = "";
                switch (Addr)
                {
                    case 0x07://9600
                        {
                            // Out-of-range indices leave the current selection as it is. The
                            // connection indicator still switches to online.
                            if (sData < cmbAirVelocity.Items.Count && sData >= 0)
                            {
                                cmbAirVelocity.SelectedIndex = sData;
                            }
                            lbConnectStatus.Text = OnlineTips.ToString();
                            pictureBox1.BackColor = System.Drawing.Color.Lime;
                            // Register 0x07 doubles as the sign that the device answers, so it
                            // also re-enables the LoRa button and the reset group.
                            btnSetLORA.Enabled = true; gb1.Enabled = true;
                            break;
                        }
                    case 0x08://0
                        {
                            txtChannel.Text = sData.ToString();
                            break;
                        }
                    case 0x09://ip地址
                    case 0x0a://ip地址
                        {
                            string ip = "";

                            // Register 0x09 starts a new address, clearing bytes left over from an
                            // earlier ID or CCID run in the shared buffer.
                            if (Addr == 0x09)
                            {
                                TempDataArr.Clear();
                            }
                            // BitConverter on a little-endian machine stores the low byte first.
                            // For example, 0x0A01 becomes 0x01 then 0x0A.
                            TempDataArr.AddRange(BitConverter.GetBytes(sData));
                            if (Addr == 0xa)
                            {
                                TempDataArr.AddRange(BitConverter.GetBytes(sData));
                                byte[] data = TempDataArr.ToArray();

                                // Reading the bytes back gives 0x0A01. "x4" formats it as "0a01",
                                // and the two-digit halves give octets 10 and 1. A negative Int16
                                // still prints as four hex digits, so octets above 127 decode too.
                                Int16 ipWord = BitConverter.ToInt16(data, 0); //高位
                                s = ipWord.ToString("x4");
                                ip += Convert.ToByte(s.Substring(0, 2), 16) + "." + Convert.ToByte(s.Substring(2, 2), 16);
                                ipWord = BitConverter.ToInt16(data, 2); //低位
                                s = ipWord.ToString("x4");
                                ip += "." + Convert.ToByte(s.Substring(0, 2), 16) + "." + Convert.ToByte(s.Substring(2, 2), 16);

                                // This is the same literal btnSetLORA_Click uses as its default
                                // server, so a match selects radioQuaberixServer and clears the
                                // custom fields' editability.
                                if (ip == "203.0.113.87")
                                {
                                    radioQuaberixServer.Checked = true;
                                    radioCustomServer.Checked = false;
                                    // The handler is called directly because it reads only the
                                    // radio's Checked state, so null arguments are fine.
                                    radioQuaberixServer_CheckedChanged(null, null);
                                }
                                else
                                {
                                    radioQuaberixServer.Checked = false;
                                    radioCustomServer.Checked = true;
                                    txtServerIp.Text = ip;
                                    txtPort.Text = BitConverter.ToInt16(data, 20).ToString();
                                    radioCustomServer_CheckedChanged(null, null);
                                }
                            }
                            break;
                        }
                    case 0x0b://端口
                        {
                            txtPort.Text = sData.ToString();

                            //读回端口号 证明数据都发送完毕了
                            if (bStatu == 1)
                                bStatu = 2;
                            break;
                        }
                    // Six registers of two bytes each make the 12-byte device ID. 0x01 clears the
                    // buffer and 0x06 decodes it with the system default encoding.
                    case 0x01://id
                    case 0x02://id
                    case 0x03://id
                    case 0x04://id
                    case 0x05://id
                    case 0x06://id
                        {
                            if (Addr == 0x01)
                            {
                                TempDataArr.Clear();
                            }

                            TempDataArr.AddRange(BitConverter.GetBytes(sData));

                            if (Addr == 0x06)
                            {
                                s = Encoding.Default.GetString(TempDataArr.ToArray());
                                txtDeviceId.Text = s;
                                // Tag keeps the device's value so btnSetLORA_Click writes the ID
                                // only when the text differs from it.
                                txtDeviceId.Tag = s;
                            }

                            break;
                        }
                    default:
                        {
                            // Registers 0x0C to 0x15 are ten words, or 20 bytes, assembled the
                            // same way as the ID and shown in lblCCID.
                            if (Addr >= 0X0C && Addr <= 0X15)
                            {
                                if (Addr == 0X0C)
                                {
                                    TempDataArr.Clear();
                                }

                                TempDataArr.AddRange(BitConverter.GetBytes(sData));

                                if (Addr == 0X15)
                                {
                                    this.lblCCID.Text = Encoding.Default.GetString(TempDataArr.ToArray());
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("err:" + ex.Message);
            }
        }

        /// <summary>
        /// 回读参数
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The menu item stays disabled until the background read finishes, which prevents
            // overlapping reads.
            toolStripMenuItem2.Enabled = false;
            // ReadParameterTh blocks on Invoke and Sleep, so it runs on a background thread to
            // keep the UI responsive. Marking the thread as background lets the process exit
            // without waiting for it.
            new System.Threading.Thread(() =>
            {
                ReadParameterTh();
                this.Invoke(new Action(() => { toolStripMenuItem2.Enabled = true; }));
            }) { IsBackground = true }.Start();
        }
        /// <summary>
        /// 设置 远程LORA网络
        /// </summary>
        private void btnSetLORA_Click(object sender, EventArgs e)
        {
            // These defaults are used when radioQuaberixServer is checked. The custom branch below
            // replaces them.
            string server = "203.0.113.87";//ip地址 127.0.0.1
            short port = 8560; //端口

            if (radioCustomServer.Checked == true)
            {
                if (txtPort.Text == string.Empty)
                {
                    MessageBox.Show(PortEmptyTips.ToString());
                    return;
                }

                server = txtServerIp.Text;

                // Port is held in an Int16 register, so 32767 is the highest accepted value. The
                // text box allows only digits, so the value cannot be negative.
                if (int.Parse(txtPort.Text) > 32767)
                {
                    MessageBox.Show(PortIllegalTips.ToString());
                    return;
                }

                port = short.Parse(txtPort.Text);

                if (port < 1)
                {
                    MessageBox.Show(PortZeroTips.ToString());
                    return;
                }
            }

            if (cmbAirVelocity.Text == string.Empty)
            {
                MessageBox.Show(airEmptyTips.ToString());
                return;
            }

            if (txtChannel.Text == string.Empty)
            {
                MessageBox.Show(ChannelEmptyTips.ToString());
                return;
            }

            if (server == string.Empty)
            {
                MessageBox.Show(addressEmptyTips.ToString());
                return;
            }

            if (txtChannel.Text == string.Empty)
            {
                MessageBox.Show(PortZeroTips.ToString());
                return;
            }

            // Channel is written as one register value and must be 0 to 83, for example "84" is
            // rejected.
            if (int.Parse(txtChannel.Text) > 83)
            {
                MessageBox.Show(ChannelScopeTips.ToString());
                return;
            }

            // Red means the ID text is not exactly 12 characters, as set by
            // txtDeviceId_TextChanged.
            if (txtDeviceId.ReadOnly == false && txtDeviceId.Text != string.Empty && txtDeviceId.ForeColor == System.Drawing.Color.Red)
            {
                MessageBox.Show(DeviceWTTips.ToString());
                return;
            }

            // The address must have four parts, and each part must fit a byte for the packing
            // below.
            string[] serverip = server.Split('.');
            if (serverip.Length != 4 || !Array.TrueForAll(serverip, p => byte.TryParse(p, out byte b)))
            {
                MessageBox.Show(serverErrorTips.ToString());
                return;
            }

            // Validation is finished. From here every write is sent in sequence with the form
            // disabled.
            this.Enabled = false;
            ChangeStatuWithTranslate(writtenTips.ToString());

            // The ID is written only when the box is editable and its text differs from the value
            // last read or written.
            if (txtDeviceId.ReadOnly == false && txtDeviceId.Tag.ToString() != txtDeviceId.Text)
            {
                byte[] did = Encoding.Default.GetBytes(txtDeviceId.Text);
                byte reg = 0;
                // Each two-byte pair goes to consecutive registers starting at 1. For example, a
                // 12-byte ID fills registers 1 to 6.
                for (int i = 0; i < did.Length; i += 2)
                {
                    reg++;

                    WriteReg(reg, BitConverter.ToInt16(did, i), false, SetIDTips.ToString());
                }
                txtDeviceId.Tag = txtDeviceId.Text;
            }

            //空中速率
            WriteReg(0x07, (short)cmbAirVelocity.SelectedIndex, false, SetAirTips.ToString());

            //信道
            WriteReg(0x08, short.Parse(txtChannel.Text), false, SetChannelTips.ToString());

            //服务器地址
            short[] i16ip = new short[2];
            i16ip[0] = (short)((byte.Parse(serverip[0]) << 8) | byte.Parse(serverip[1]));
            i16ip[1] = (short)((byte.Parse(serverip[2]) << 8) | byte.Parse(serverip[3]));

            // Registers 0x09 and 0x0A hold the address halves, which UpdateReg rejoins in the same
            // order.
            WriteReg(0x09, i16ip[0], false, SetIPTips.ToString());
            WriteReg(0x09 + 1, i16ip[1], false, SetIPTips.ToString());

            //服务器端口
            WriteReg(0x0b, port, true, SetPortTips.ToString());

            // Completion is reported once packets are sent. WriteReg's return values are not
            // checked, so a busy refusal does not show here.
            ChangeStatuWithTranslate(WrittenCompleteTips.ToString());

            this.Enabled = true;
        }
        /// <summary>
        /// 选择 官方服务器
        /// <para>官方服务器不可进行编辑</para>
        /// </summary>
        private void radioQuaberixServer_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio handlers both set the same fields, each from its own button's state,
            // so whichever handler runs last decides.
            this.txtServerIp.Enabled = !radioQuaberixServer.Checked;
            this.txtPort.Enabled = !radioQuaberixServer.Checked;
        }
        /// <summary>
        /// 选择 自定义服务器
        /// <para>允许进行编辑</para>
        /// </summary>
        private void radioCustomServer_CheckedChanged(object sender, EventArgs e)
        {
            this.txtServerIp.Enabled = radioCustomServer.Checked;
            this.txtPort.Enabled = radioCustomServer.Checked;
        }
        /// <summary>
        /// 输入服务器Ip
        /// <para>服务器由 + '.'组成</para>
        /// </summary>
        private void txtServerIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, which is always allowed so entries can be edited.
            if (e.KeyChar == 8)
                return;

            // Only digits and dots get through. The four-part byte format is checked later in
            // btnSetLORA_Click.
            if (!"0123456789.".Contains(e.KeyChar.ToString()))
                e.Handled = true;
        }
        /// <summary>
        /// 输入服务器端口
        /// <para>输入由+ '.'组成</para>
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
                return;

            // Digits only, so the later int.Parse sees no sign or separator.
            if (!"0123456789".Contains(e.KeyChar.ToString()))
                e.Handled = true;
        }
        /// <summary>
        /// 输入服务器信道
        /// <para>输入由+ '.'组成</para>
        /// </summary>
        private void txtChannel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
                return;

            // Digits only. The 0 to 83 range is checked when settings are written.
            if (!"0123456789".Contains(e.KeyChar.ToString()))
                e.Handled = true;
        }
        /// <summary>
        /// ID 文本变化时
        /// <para>为了引起用户特别注意·文本改变!.</para>
        /// </summary>
        private void txtDeviceId_TextChanged(object sender, EventArgs e)
        {
            // Only the length is checked here. The color is what btnSetLORA_Click uses to block
            // writing an ID of the wrong length.
            txtDeviceId.ForeColor = txtDeviceId.Text.Length == 12 ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
        }
        /// <summary>
        /// ID 文本输入时
        /// <para>输入 + WT0123456789ABCDEF</para>
        /// </summary>
        private void txtDeviceId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
                return;

            // The character is upper-cased only for the check, so an accepted lowercase letter is
            // entered as typed. W and T are allowed at any position.
            if (!"0123456789WTABCDEF".Contains(e.KeyChar.ToString().ToUpper()))
                e.Handled = true;
        }

    }
}
