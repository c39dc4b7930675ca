/*
 * Flashes firmware to a sensor reached over a serial port in USB-CAN mode. The constructor closes
 * the device and wraps its connector's serial port in a Ymodem whose progress callback is Run.
 * Start resolves the .bin path, reopens the port and sends AT commands that reconfigure the link
 * to 230400 baud. It then sends the unlock and restart commands, waits with WaiteForRestart,
 * uploads the file, starts the program and closes the port. A failed step logs a message and
 * returns rather than throwing.
 */
using System;
using System.IO.Ports;
using System.Text;
using Melvolin.Controls.Modular.IapUpdate.Constant;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Controls.Modular.IapUpdate.Interfaces;
using Melvolin.Controls.Modular.IapUpdate.Utils;
using Melvolin.Framework.Control.Modular.IapUpdate.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.IapUpdate.Impl
{
    public class CanUpgrade : IUpgrade
    {
        private readonly DeviceModel deviceModel;
        /// <summary>
        /// Created in LoadData around the connector's own SerialPort object; every open, write and
        /// close in this class goes through it.
        /// </summary>
        private Ymodem clsYmodem = null;
        private readonly string upgradeFilePath;
        /// <summary>
        /// Supplies the unlock and restart command text, plus the hex and newline flags used to
        /// encode the restart command.
        /// </summary>
        private SensorUpgradeWindowOption option;

        public CanUpgrade(DeviceModel deviceModel, string upgradeFilePath, SensorUpgradeWindowOption option)
        {
            this.deviceModel = deviceModel;
            this.upgradeFilePath = upgradeFilePath;
            this.option = option;
            LoadData();
        }

        public override void Start()
        {
            // 检查文件，如果是hex文件，就把它转成bin
            string filePath;
            // Runs before the port is opened, so a hex conversion happens even if opening then
            // fails.
            filePath = GetFile();

            if (!OpenYmodem())
                return;

            // usb_can模式，要切换一下波特率
            SetUsb_CAN(clsYmodem.serialPort);

            // Runs after SetUsb_CAN, so the unlock and restart bytes already travel at 230400 baud
            // through the reconfigured link.
            RestartSensor(); // 重启传感器

            // On timeout the port is closed directly rather than through CloseYmodem, so a close
            // error here is not caught.
            if (!clsYmodem.WaiteForRestart())
            {
                clsYmodem.serialPort.Close();
                Log(LapStrings.NoCheckTips + "");
                return;
            }

            Log(LapStrings.updateTips + "");


            if (!clsYmodem.YmodemUploadFile(filePath, false))
            {
                clsYmodem.serialPort.Close();
                Log(LapStrings.SendUpdateFailedTips + "");
                return;
            }

            Log(LapStrings.UpgradeFileSentTips + "");

            // 启动应用程序
            clsYmodem.StartProgram();

            Log(LapStrings.StartSuccessTips + "");

            // 关闭端口
            CloseYmodem();

            Log(LapStrings.upgradeSuccessTips + "");
        }

        private void CloseYmodem()
        {
            try
            {
                clsYmodem.serialPort.Close();
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                Log(LapStrings.CloseUpgradeFailureTips + ""); ;
            }
        }

        /// <summary>
        /// Closes the port first if it is already open, since SerialPort.Open throws on an open
        /// port. Logs and returns false when opening fails.
        /// </summary>
        private bool OpenYmodem()
        {
            try
            {
                if (clsYmodem.serialPort.IsOpen)
                {
                    clsYmodem.serialPort.Close();
                }
                clsYmodem.serialPort.Open();
                return true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                Log(LapStrings.openFailedTips + "");
                return false;
            }
        }

        /// <summary>
        /// Always returns the input path with its extension changed to .bin. For example, fw.hex is
        /// converted with HexToBin and fw.bin is returned, while fw.bin comes back unchanged. The
        /// check is case-sensitive, so fw.HEX is not converted yet still maps to fw.bin.
        /// </summary>
        private string GetFile()
        {
            string filePath = upgradeFilePath;
            string ext = System.IO.Path.GetExtension(upgradeFilePath);
            if (ext == ".hex")
            {
                HexFileUtils.HexToBin(filePath);
            }
            filePath = System.IO.Path.ChangeExtension(filePath, ".bin");
            return filePath;
        }

        /// <summary>
        /// Writes the unlock bytes, waits 20 ms, writes the restart bytes and waits another 20 ms.
        /// The restart command is logged as text with CRLF replaced by spaces to keep it on one log
        /// line.
        /// </summary>
        private void RestartSensor()
        {
            Log(LapStrings.PreparedTips + "");
            byte[] buffUnlock = GetUnlockbyte();
            clsYmodem.serialPort.Write(buffUnlock, 0, buffUnlock.Length);
            Log(string.Format(LapStrings.SendUnlockTips + "", ByteArrayConvert.ByteArrayToHexString(buffUnlock)));
            System.Threading.Thread.Sleep(20);
            byte[] buff = GetRestartBytes();
            string cmdStr = option.RestartCmd;
            Log(string.Format(LapStrings.SendBackTips +"", cmdStr.Replace("\r\n", " ")));
            clsYmodem.serialPort.Write(buff, 0, buff.Length);
            System.Threading.Thread.Sleep(20);
        }

        /// <summary>
        /// Encodes RestartCmd with the option's hex and newline flags and the device data; if
        /// encoding throws, a fixed five-byte frame is sent instead.
        /// </summary>
        private byte[] GetRestartBytes()
        {
            string cmdString = option.RestartCmd;
            bool bolSendHex = option.BolSendHex;
            bool bolNewline = option.BolNewline;
            try
            {
                return CommandUtils.GenerationCmd(cmdString, bolSendHex, bolNewline, deviceModel.DeviceData);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                return new byte[] { 0xff, 0xaa, 0x00, 0xff, 0x00 };
            }
        }

        /// <summary>
        /// The unlock command is always encoded as hex without a newline, with its own fixed
        /// fallback frame.
        /// </summary>
        private byte[] GetUnlockbyte()
        {
            try
            {
                return CommandUtils.GenerationCmd(option.UnlockCmd, true, false, deviceModel.DeviceData);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                return new byte[] { 0xff, 0xaa, 0x69, 0x88, 0xb5 };
            }
        }


        void LoadData()
        {
            // The connector must be an SPConnector; any other type makes the cast yield null, and
            // the SerialPort access below throws.
            SPConnector clsSPConnector = deviceModel.Connector as SPConnector;

            // 确保deviceModel关闭
            deviceModel.CloseDevice();

            // The Ymodem starts at the connector's configured baud rate, which SetUsb_CAN later
            // changes on this same port.
            clsYmodem = new Ymodem(clsSPConnector.SerialPort, clsSPConnector.SerialPortConfig.BaudRate, Run);
        }

        /// <summary>
        /// Caps the percentage at 100 (105 shows as 100) before updating progress and logging it;
        /// the Lang text becomes a string through concatenation.
        /// </summary>
        private void Run(int Index)
        {
            if (Index > 100)
            {
                Index = 100;
            }
            Progress(Index);

            Log(new Lang() { ZHCN = "升级中..", EN = "Upgrading.." } + "" + Index + "%");
        }

        /// <summary>
        /// Sends five AT commands with 100 ms pauses between them; the frame-format command embeds
        /// the address returned by GetAddr.
        /// </summary>
        private void SetUsb_CAN(SerialPort serialPort)
        {
            System.Threading.Thread.Sleep(100);
            byte[] buffATCG = System.Text.Encoding.Default.GetBytes("AT+CG\r\n");
            serialPort.Write(buffATCG, 0, buffATCG.Length);

            System.Threading.Thread.Sleep(100);
            string addr = deviceModel.GetAddr();
            byte[] buffATFF = System.Text.Encoding.Default.GetBytes("AT+CAN_FRAMEFORMAT=1,0," + addr + ",1\r\n");
            serialPort.Write(buffATFF, 0, buffATFF.Length);

            System.Threading.Thread.Sleep(100);
            byte[] buffATUSART = System.Text.Encoding.Default.GetBytes("AT+USART_PARAM=230400,-1,-1,-1\r\n");
            serialPort.Write(buffATUSART, 0, buffATUSART.Length);

            System.Threading.Thread.Sleep(100);
            // The local baud rate changes right after the adapter is told to use 230400, so the
            // two commands that follow go out at the new rate.
            clsYmodem.serialPort.BaudRate = 230400;

            byte[] buffATCANBAUD = System.Text.Encoding.Default.GetBytes("AT+CAN_BAUD=250000\r\n");
            serialPort.Write(buffATCANBAUD, 0, buffATCANBAUD.Length);

            System.Threading.Thread.Sleep(100);
            byte[] buffATET = System.Text.Encoding.Default.GetBytes("AT+ET\r\n");
            serialPort.Write(buffATET, 0, buffATET.Length);
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Checks for a missing or closed port before closing and writes close errors only to debug
        /// output, so it can be called whether or not Start opened the port.
        /// </summary>
        public override void Stop()
        {
            try
            {
                if (clsYmodem != null && clsYmodem.serialPort != null && clsYmodem.serialPort.IsOpen)
                {
                    clsYmodem.serialPort.Close();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }
    }
}
