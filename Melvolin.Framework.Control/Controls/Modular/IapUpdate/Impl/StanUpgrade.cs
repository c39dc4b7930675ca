/*
 * Runs the standard firmware upgrade over the device's serial port with Ymodem. The constructor
 * closes the device and wraps the connector's port. Start resolves the .bin path, reopens the port
 * and sends the unlock and restart commands at the configured baud rate. It then switches the
 * local port to 115200, waits with WaiteForRestart, uploads the file, starts the program and
 * closes the port. A failed step logs and returns, and Stop closes the port from outside a run.
 */
using System;
using System.Diagnostics;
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

    /// <summary>
    /// 标准版升级
    /// </summary>
    class StanUpgrade : IUpgrade
    {
        private readonly DeviceModel deviceModel;
        /// <summary>
        /// Created in LoadData on the connector's own SerialPort; every port operation here goes
        /// through it.
        /// </summary>
        private Ymodem clsYmodem = null;
        private readonly string upgradeFilePath;
        private SensorUpgradeWindowOption option;

        public StanUpgrade(DeviceModel deviceModel, string upgradeFilePath, SensorUpgradeWindowOption option)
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
            // Resolved before the port opens, so a hex file is converted even if opening then
            // fails.
            filePath = GetFile();

            if (!OpenYmodem())
                return;

            RestartSensor(); // 重启传感器
            // The unlock and restart bytes go out at the connector's configured rate; everything
            // after, including the wait and the upload, runs at 115200.
            clsYmodem.serialPort.BaudRate = 115200;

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

        /// <summary>
        /// Close errors are logged instead of thrown, so Start still reaches its success log.
        /// </summary>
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
        /// Closes an already open port first, since SerialPort.Open throws on an open port; logs
        /// and returns false when opening fails.
        /// </summary>
        private bool OpenYmodem()
        {
            try
            {
                if (true == clsYmodem.serialPort.IsOpen)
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
        /// Returns the path with its extension changed to .bin, converting with HexToBin only for
        /// an exact .hex extension. For example, fw.hex is converted and becomes fw.bin, while
        /// fw.HEX maps to fw.bin without conversion.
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
        /// Sends the unlock bytes, pauses 20 ms, sends the restart bytes and pauses another 20 ms.
        /// The logged restart text has CRLF replaced by spaces.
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
        /// Encodes RestartCmd with the option's hex and newline flags and the device data; a fixed
        /// five-byte frame is used when encoding throws.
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
        /// Always encodes the unlock command as hex with no newline, with its own fixed fallback
        /// frame.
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
            // A connector other than SPConnector gives null here, and the next access throws.
            SPConnector clsSPConnector = deviceModel.Connector as SPConnector;

            // 确保deviceModel关闭
            deviceModel.CloseDevice();

            clsYmodem = new Ymodem(clsSPConnector.SerialPort, clsSPConnector.SerialPortConfig.BaudRate, Run);
        }

        /// <summary>
        /// Caps the reported percentage at 100, so 104 appears as 100, then updates progress and
        /// logs it.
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
        /// Checks for a missing or closed port before closing, and writes close errors only to
        /// debug output.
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
