/*
 * Runs a firmware upgrade through IotModem, which provides the open check, wake-up, restart, wait
 * and upload steps. The constructor closes the device and builds the IotModem on the connector's
 * serial port, with Run as its callback. Start resolves the .bin path, wakes and restarts the
 * sensor, waits with IsWaiteStart, uploads the file and closes the port. Unlike the Ymodem flows,
 * Start sends no separate unlock and no start-program command.
 */
using System;
using System.Diagnostics;
using Melvolin.Controls.Modular.IapUpdate.Constant;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Controls.Modular.IapUpdate.Interfaces;
using Melvolin.Controls.Modular.IapUpdate.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.IapUpdate.Impl
{
    /// <summary>
    /// 新固件升级程序
    /// </summary>
    class IotUpgrade : IUpgrade
    {
        private readonly DeviceModel deviceModel;
        private IotModem clsYmodem = null;
        private readonly string upgradeFilePath;
        private SensorUpgradeWindowOption option;

        public IotUpgrade(DeviceModel deviceModel, string upgradeFilePath, SensorUpgradeWindowOption option)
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
            filePath = GetFile();

            // When IsOpen reports false, Start returns without logging anything itself.
            if (!clsYmodem.IsOpen())
                return;

            clsYmodem.WakeUpSensor();

            // Restart receives the bytes from GetRestartBytes, and the 100 ms pause below comes
            // before the wait begins.
            clsYmodem.Restart(GetRestartBytes()); // 重启传感器

            System.Threading.Thread.Sleep(100);

            // A false result closes the port, logs a message and ends the run.
            if (!clsYmodem.IsWaiteStart(deviceModel))
            {
                clsYmodem.ClosePort();
                Log(LapStrings.DeviceNotRespondingTips + "");
                return;
            }

            Log(LapStrings.updateTips + "");


            // A failed upload closes the port before logging, so a later run starts with the port
            // closed.
            if (!clsYmodem.YmodemUploadFile(filePath,false))
            {
                clsYmodem.ClosePort();
                Log(LapStrings.SendUpdateFailedTips + "");
                return;
            }

            Log(LapStrings.UpgradeFileSentTips + "");

            // 关闭端口
            clsYmodem.ClosePort();

            Log(LapStrings.upgradeSuccessTips + "");
        }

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

        /// <summary>
        /// Encodes RestartCmd with the option's hex and newline flags and the device data, falling
        /// back to a fixed five-byte frame when encoding throws.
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
        /// Returns the path with a .bin extension, converting it with HexToBin first only when the
        /// extension is exactly .hex.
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

        void LoadData()
        {
            // The connector must be an SPConnector; otherwise the cast gives null and the next
            // access throws.
            SPConnector clsSPConnector = deviceModel.Connector as SPConnector;

            // 确保deviceModel关闭
            deviceModel.CloseDevice();

            clsYmodem = new IotModem(clsSPConnector.SerialPort, clsSPConnector.SerialPortConfig.BaudRate, Run);
        }

        /// <summary>
        /// An index of -1 only signals a message: TipMsg is logged and progress is left untouched.
        /// Other values above 100 are capped, so 120 shows as 100.
        /// </summary>
        private void Run(int Index, string TipMsg)
        {
            if(Index== -1)
            {
                Log( TipMsg );
                return;
            }

            if (Index > 100)
            {
                Index = 100;
            }

            Progress(Index);
            Log(new Lang() { ZHCN = "升级中..", EN = "Upgrading.." } + "" + Index + "%");
        }

        /// <summary>
        /// Closes the port only if it exists and is open, and writes close errors only to debug
        /// output.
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
