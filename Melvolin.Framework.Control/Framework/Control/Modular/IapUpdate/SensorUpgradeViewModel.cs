/*
 * Runs a sensor firmware upgrade over the device's serial port and reports progress to a bound
 * view. ChooseFile sets UpgradeFilePath. StartUpgrade then checks the file and device and closes
 * the device so a Ymodem sender can take over its port. It converts a .hex file to a bit-inverted
 * .bin image, sets up a USB-CAN adapter when needed, and sends the unlock and restart commands.
 * After the restart it uploads the .bin, starts the new program and reopens the device. Run is the
 * Ymodem progress callback that feeds ProgressBarValue and Msg. Crc16Ccitt computes a 16-bit CRC
 * with polynomial 0x1021.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.IapUpdate
{
    public class SensorUpgradeViewModel : BaseViewModel
    {
        #region 语言定义

        /// <summary>
        /// Each Lang holds a Chinese and an English text; its ToString result is what goes into
        /// MessageBox or Msg.
        /// </summary>
        private Lang PleaseUpgradeTips = new Lang() { ZHCN = "请选择升级文件", EN = "Please select upgrade file" };
        private Lang UpgradeExistTips = new Lang() { ZHCN = "升级文件不存在", EN = "Upgrade file does not exist" };
        private Lang PleaseOpenTips = new Lang() { ZHCN = "请先打开一个设备", EN = "Please open a device" };
        private Lang openFailedTips = new Lang() { ZHCN = "升级固件时打开串口失败，请检串口是否占用。", EN = "When open the serial port upgrade firmware failed, please check whether the serial port." };
        private Lang upgradeSerialTips = new Lang() { ZHCN = "升级固件时串口端口未打开！", EN = "To upgrade the firmware serial port is open!" };
        private Lang PreparedTips = new Lang() { ZHCN = "准备通过指令给传感器重启", EN = "Prepared by instruction to sensor to restart" };
        private Lang SendUnlockTips = new Lang() { ZHCN = "发送{0},解锁寄存器", EN = "Send {0}, unlock the registers" };
        private Lang GenerateErrorTips = new Lang() { ZHCN = "生成重启指令错误,请开发者检查！", EN = "Generate the restart command error, developers, please check!" };
        private Lang SendBackTips = new Lang() { ZHCN = "发送{0},重启传感器,如果传感器没有重启请给传感器重新上电", EN = "Send {0}, restart the sensor, if not restart please give back to electricity sensor" };
        private Lang NoCheckTips = new Lang() { ZHCN = "没有检查到设备重启，升级失败！", EN = "No check to restart equipment, upgrade failed!" };
        private Lang updateTips = new Lang() { ZHCN = "开始升级。。。", EN = "To update..." };
        private Lang SendUpdateFailedTips = new Lang() { ZHCN = "发送升级文件失败，请检查固件是否有问题！", EN = "Send update file failed, please check if the firmware has a problem!" };
        private Lang UpgradeFileSentTips = new Lang() { ZHCN = "升级文件发送完毕，启动传感器！", EN = "Upgrade file sent, start sensor!" };
        private Lang StartSuccessTips = new Lang() { ZHCN = "启动传感器成功！", EN = "Start sensor success!" };
        private Lang CloseUpgradeTips = new Lang() { ZHCN = "关闭升级串口！", EN = "Close to upgrade a serial port!" };
        private Lang CloseUpgradeFailureTips = new Lang() { ZHCN = "关闭升级串口失败。", EN = "Close the upgrade serial interface failure." };
        private Lang upgradeSuccessTips = new Lang() { ZHCN = "升级成功！", EN = "To upgrade success!" };
        private Lang ReadyTips = new Lang() { ZHCN = "就绪...", EN = "Ready..." };


        #endregion

        /// <summary>
        /// A new instance replaces this one on every StartUpgrade; StopUpgrade reads it to close
        /// any port it still holds open.
        /// </summary>
        public Ymodem clsYmodem;

        /// <summary>
        /// 设备
        /// </summary>
        public DeviceModel DeviceModel { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public SensorUpgradeWindowOption SensorUpgradeWindowOption { get; set; }

        public string _UpgradeFilePath;
        /// <summary>
        /// 指定一个HEX升级文件
        /// </summary>
        public string UpgradeFilePath
        {
            get { return _UpgradeFilePath; }
            set
            {
                // Change notification is raised only when the value really differs, so setting the
                // same path twice does not refresh the view.
                if (_UpgradeFilePath != value)
                {
                    _UpgradeFilePath = value;
                    NotifyPropertyChange("UpgradeFilePath");
                }
            }
        }
        /// <summary>
        /// Writing this field directly, as the constructor does, skips the change notification; go
        /// through Msg once the view is bound.
        /// </summary>
        public string _Msg;
        /// <summary>
        /// 升级消息
        /// </summary>
        public string Msg {
            get { return _Msg; }
            set
            {
                if (_Msg != value)
                {
                    _Msg = value;
                    NotifyPropertyChange("Msg");
                }
            }
        }
        /// <summary>
        /// Set by Run with values already clamped to at most 100.
        /// </summary>
        public double _ProgressBarValue;
        /// <summary>
        /// 升级进度显示
        /// </summary>
        public double ProgressBarValue
        {
            get { return _ProgressBarValue; }
            set
            {
                if (_ProgressBarValue != value)
                {
                    _ProgressBarValue = value;
                    NotifyPropertyChange("ProgressBarValue");
                }
            }
        }

        /// <summary>
        /// 开始升级
        /// </summary>
        internal void StartUpgrade()
        {
            if (string.IsNullOrEmpty(UpgradeFilePath))
            {
                //上级文件目录为空
                MessageBox.Show(PleaseUpgradeTips.ToString());
                return;
            }
            if (!File.Exists(UpgradeFilePath))
            {
                //升级文件不存在
                MessageBox.Show(UpgradeExistTips.ToString());
                return;
            }
            if (this.DeviceModel==null)
            {
                //请先打开一个设备
                MessageBox.Show(PleaseOpenTips.ToString());
                return;
            }
            // Closing any earlier upgrade port and then the device frees the serial port, and the
            // one-second sleep gives it time to be released before it is reopened.
            StopUpgrade();
            DeviceModel.CloseDevice();
            Thread.Sleep(1000);

            // The sender reuses the device's own SerialPort object and configured baud rate, and
            // reports progress through Run.
            clsYmodem = new Ymodem(DeviceModel.CoreConnect.SerialPort, DeviceModel.CoreConnect.Config.SerialPortConfig.BaudRate, new Ymodem.Run(Run));
            try
            {
                // An open port is closed first so Open always starts from a closed state; any
                // failure to open lands in the catch below.
                if (clsYmodem.serialPort.IsOpen)
                {
                    clsYmodem.serialPort.Close();
                }
                clsYmodem.serialPort.Open();
            }
            catch (Exception)
            {
                //升级固件时打开串口失败，请检串口是否占用
                Msg = openFailedTips.ToString();
                return;
            }
            if (!clsYmodem.serialPort.IsOpen)
            {
                clsYmodem.serialPort.Close();
                //升级固件时串口端口未打开！
                Msg = upgradeSerialTips.ToString();
                return;
            }
            string filePath;
            filePath = UpgradeFilePath;
          
            // The comparison ignores case, so a ".HEX" file is also converted.
            if (string.Equals(Path.GetExtension(UpgradeFilePath), ".hex", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // On a conversion error HexToBin has already shown a message box, so this
                    // branch only closes the port.
                    HexToBin(filePath);
                }
                catch (Exception)
                {
                    clsYmodem.serialPort.Close();
                    return;
                }
            }
            
            // From here on the upload always uses a .bin path: for a .hex file this is the
            // converted output, a .bin file keeps its own path, and any other extension is swapped
            // for ".bin".
            filePath = Path.ChangeExtension(filePath, "bin");

            //准备通过指令给传感器重启
            Msg = PreparedTips.ToString();

            //如果是CAN
            if (this.SensorUpgradeWindowOption.Protocol == ZalneTecProtocol.Can)
            {
                // The adapter is configured before any sensor command so that the unlock and
                // restart bytes below travel as CAN frames.
                SetUsb_CAN(clsYmodem.serialPort);
            }
            Thread.Sleep(10);

            // The unlock bytes actually written are the ones GenerationCmd builds from UnlockCmd
            // on the next line.
            byte[] UnlockData = new byte[] { 0XFF, 0XAA, 0X69, 0X88, 0XB5 };

            //生成解锁指令，下发指令必须是默认协议
            UnlockData = CommandUtils.GenerationCmd(SensorUpgradeWindowOption.UnlockCmd, true, false, DeviceModel.DeviceData, "", "", "", 0);
            //发送{0},解锁寄存器
            Msg = string.Format(SendUnlockTips.ToString(), Melvolin.Framework.Core.Utils.ByteArrayConvert.ByteArrayToHexString(UnlockData));
            // The unlock is written at the device's configured baud rate, before any baud change
            // below.
            clsYmodem.serialPort.Write(UnlockData, 0, UnlockData.Length);
            System.Threading.Thread.Sleep(20);//理论上解锁之后需要保存配置。由于此工具不作为常用功能。可以不保存配置。
            string cmd = this.SensorUpgradeWindowOption.RestartCmd;
            bool BolSendHex = this.SensorUpgradeWindowOption.BolSendHex;
            bool BolNewline = this.SensorUpgradeWindowOption.BolNewline;

            //字节
            byte[] restart = new byte[] { 0XFF, 0XAA, 0X00, 0XFF, 0X00 };
            //指令格式的字符串
            try
            {
                // Hex mode and newline come from the window options, unlike the unlock command,
                // which is always built with hex on and newline off.
                restart = CommandUtils.GenerationCmd(cmd, BolSendHex, BolNewline, DeviceModel.DeviceData, "", "", "", 0);
            }
            catch
            {
                //生成重启指令错误,请开发者检查！
                Msg = GenerateErrorTips.ToString();
                return;
            }
            // In hex mode the bytes are shown as a hex string; otherwise they are decoded as text
            // with Encoding.Default, and any CRLF is turned into a space for the one-line message.
            string restartHex = BolSendHex ? Melvolin.Framework.Core.Utils.ByteArrayConvert.ByteArrayToHexString(restart) : Encoding.Default.GetString(restart);

            //发送{0},重启传感器
            Msg = string.Format(SendBackTips.ToString(), restartHex.Replace("\r\n", " "));
            clsYmodem.serialPort.Write(restart, 0, restart.Length);
            Thread.Sleep(20);

            if (this.SensorUpgradeWindowOption.Protocol != ZalneTecProtocol.Can)
            {
                // Only after the restart command has gone out at the old rate does the port switch
                // to 115200 for the restart wait and the upload; CAN links keep their rate.
                clsYmodem.serialPort.BaudRate = 115200;
            }

            // Each failure branch from here closes the upgrade port before returning, and the
            // device is not reopened.
            if (!clsYmodem.WaiteForRestart())
            {
                clsYmodem.serialPort.Close();
                //没有检查到设备重启，升级失败！
                Msg = NoCheckTips.ToString();
                return;
            }
            //开始升级。。。
            Msg = updateTips.ToString();
            //开始发送文件
            if (!clsYmodem.YmodemUploadFile(filePath, false))
            {
                clsYmodem.serialPort.Close();
                //发送升级文件失败，请检查固件是否有问题！
                Msg = SendUpdateFailedTips.ToString();
                return;
            }
            //升级文件发送完毕，启动传感器！
            Msg = UpgradeFileSentTips.ToString();
            //启动程序
            clsYmodem.StartProgram();
            Msg = StartSuccessTips.ToString();
            Thread.Sleep(10);
            //关闭升级串口！
            Msg = CloseUpgradeTips.ToString();
            try
            {
                clsYmodem.serialPort.Close();
            }
            catch (Exception)
            {
                //关闭升级串口失败。
                Msg = CloseUpgradeFailureTips.ToString();
                return;
            }
            // The device is reopened only on this full success path, after the upgrade port has
            // been closed.
            DeviceModel.OpenDevice();
            //升级成功！
            Msg = upgradeSuccessTips.ToString();
        }

        /// <summary>
        /// 设置CAN的格式
        /// </summary>
        /// <param name="serialPort"></param>
        private void SetUsb_CAN(System.IO.Ports.SerialPort serialPort)
        {
            // Four AT command lines are sent as text, each followed by a 100 ms pause; the
            // frame-format line embeds the device address from GetAddr, and the CAN rate is fixed
            // at 250000.
            Thread.Sleep(100);
            byte[] ClearTop = System.Text.Encoding.Default.GetBytes("AT+CG\r\n");
            serialPort.Write(ClearTop, 0, ClearTop.Length);
            Thread.Sleep(100);
            string Addr = this.DeviceModel.GetAddr();
            byte[] frameFormat = System.Text.Encoding.Default.GetBytes("AT+CAN_FRAMEFORMAT=1,0," + Addr + ",1\r\n");
            serialPort.Write(frameFormat, 0, frameFormat.Length);
            Thread.Sleep(100);
            byte[] CanBaud = System.Text.Encoding.Default.GetBytes("AT+CAN_BAUD=250000\r\n");
            serialPort.Write(CanBaud, 0, CanBaud.Length);
            Thread.Sleep(100);
            byte[] ETon = System.Text.Encoding.Default.GetBytes("AT+ET\r\n");
            serialPort.Write(ETon, 0, ETon.Length);
            Thread.Sleep(100);
        }

        /// <summary>
        /// 停止升级
        /// </summary>
        internal void StopUpgrade()
        {
            // Exceptions are swallowed so this can run before any Ymodem exists or after a failed
            // upgrade without stopping StartUpgrade.
            try
            {
                if (clsYmodem != null && clsYmodem.serialPort != null && clsYmodem.serialPort.IsOpen)
                {
                    clsYmodem.serialPort.Close();
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public SensorUpgradeViewModel()
        {
            this._UpgradeFilePath = "";
            this._Msg = ReadyTips.ToString();
        }

        /// <summary>
        /// Reads Intel HEX records of the form ":LLAAAATT&lt;data&gt;CC" and joins the data fields
        /// of type 00 records in file order. Addresses and other record types are ignored. The
        /// result is written next to the source as a .bin file.
        /// </summary>
        private void HexToBin(string strFileName)
        {
            try
            {
                //取Hex信息       
                StreamReader fileReader = new StreamReader(strFileName);
                string strRead = "";
                string hexData = "";
                while (true)
                {
                    strRead = fileReader.ReadLine();
                    if (strRead == null)
                    {
                        break;
                    }
                    if (strRead.Substring(0, 1) == ":")
                    {
                        // ":00000001" marks the end-of-file record (length 00, address 0000, type
                        // 01), so reading stops there even if more lines follow.
                        if (strRead.Substring(1, 8) == "00000001")
                        {
                            break;
                        }
                        if (strRead.Substring(7, 2) == "00")
                        {
                            // The data starts after the 9-character header and stops before the
                            // 2-character checksum; for ":04000000AABBCCDDxx" (19 chars)
                            // Substring(9, 8) gives "AABBCCDD".
                            hexData += strRead.Substring(9, strRead.Length - 11);
                        }
                    }

                }
                fileReader.Close();//取Hex信息
                int j = 0;
                int nLength = hexData.Length;
                // Every two hex characters become one byte, so "AABBCCDD" gives the four bytes AA
                // BB CC DD.
                byte[] nBytes = new byte[nLength / 2];

                for (int i = 0; i < nLength; i += 2)
                {
                    nBytes[j] = byte.Parse(hexData.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    j++;
                }
                for (int i = 0; i < nBytes.Length; i++)
                {
                    // Every byte is bit-inverted before writing, e.g. 0xAA becomes 0x55 and 0x00
                    // becomes 0xFF.
                    nBytes[i] = (byte)~nBytes[i];
                }

                // FileMode.Create overwrites an existing .bin of the same name.
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(new System.IO.FileStream(Path.ChangeExtension(strFileName, "bin"), System.IO.FileMode.Create));
                bw.Write(nBytes, 0, nBytes.Length);
                bw.Flush();
                bw.Close();
            }
            catch (Exception e)
            {
                // Conversion errors are shown here and then passed on, so the caller stops the
                // upgrade.
                MessageBox.Show("文件转换出错：" + e.Message);
                // Rethrowing lets StartUpgrade close the port and abort instead of uploading a
                // missing or stale .bin.
                throw;
            }

        }

        private void Run(int Index)
        {
            // Only the upper bound is clamped, e.g. 130 shows as 100%; values below 0 pass through
            // unchanged.
            if(Index>100)
            {
                Index = 100;
            }
            ProgressBarValue = Index;          
            Msg = "升级中.." + Index.ToString() + "%";
            
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        internal void ChooseFile()
        {
            OpenFileDialog localOpenFileDialog = new OpenFileDialog();
            localOpenFileDialog.RestoreDirectory = true;
            localOpenFileDialog.Filter = "bin文件|*.bin|hex文件|*.hex|所有文件|*.*";

            // If the dialog is cancelled, FileName stays empty, so UpgradeFilePath becomes "" and
            // StartUpgrade then asks for a file.
            localOpenFileDialog.ShowDialog();
            this.UpgradeFilePath = localOpenFileDialog.FileName;
        }

    }

    public class Crc16Ccitt
    {
        /// <summary>
        /// Shifts one byte into the CRC most significant bit first. The 0x0100 sentinel bit reaches
        /// 0x10000 after exactly 8 shifts, which ends the loop.
        /// </summary>
        private ushort UpdateCRC16(ushort crcIn, byte b)
        {
            int acc;
            acc = crcIn;
            int iData = b | 0x0100;
            do
            {
                // Each pass moves the next data bit into the low end of acc. When the bit shifted
                // out reaches 0x10000, acc is XORed with 0x1021. Higher bits left behind are
                // dropped by the final mask.
                acc <<= 1;
                iData <<= 1;

                if ((iData & 0x0100) != 0)
                {
                    acc++;
                }
                if ((acc & 0x10000) != 0)
                {
                    acc ^= 0x1021;
                }
            } while ((iData & 0x10000) == 0);
            return (ushort)(acc & 0xffff);
        }

        /// <summary>
        /// Starts at 0 and covers only the first size bytes of data.
        /// </summary>
        private ushort Cal_CRC16(byte[] data, int size)
        {
            ushort CRC16 = 0;
            for (int i = 0; i < size; i++)
            {
                CRC16 = UpdateCRC16(CRC16, data[i]);
            }
            // Feeding two zero bytes flushes the last 16 bits through the shift register; with the
            // starting value 0 this gives the CRC-16 used by XMODEM and YMODEM.
            CRC16 = UpdateCRC16(CRC16, 0);
            CRC16 = UpdateCRC16(CRC16, 0);
            return (ushort)(CRC16 & 0xffff);
        }

        public byte[] ComputeChecksumBytes(byte[] bytes, int Length)
        {
            // BitConverter returns the two CRC bytes in the machine's byte order, so a caller
            // needing a fixed order must arrange them itself.
            return BitConverter.GetBytes(Cal_CRC16(bytes, Length));
        }
    }
}
