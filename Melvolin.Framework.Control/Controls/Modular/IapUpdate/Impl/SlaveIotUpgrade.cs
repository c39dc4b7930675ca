/*
 * Upgrades a device through SlaveIotModem and checks the image before the device is restarted.
 * Start reads the .bin file and lets GetHeadFileInfo split it into size, CRC, version and payload.
 * It aborts with a log if the header, the payload length or the Modbus CRC16 does not match. Only
 * then does it restart the device, wait with IsWaiteStart, send the payload with its CRC and
 * version, and close the port. Run receives progress and messages from SlaveIotModem.
 */
using System;
using System.Diagnostics;
using System.Threading;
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
    /// 子设备升级
    /// </summary>
    class SlaveIotUpgrade : IUpgrade
    {
        private readonly DeviceModel deviceModel;
        /// <summary>
        /// Built in LoadData on the connector's SerialPort; all port work in this class goes
        /// through it.
        /// </summary>
        private SlaveIotModem clsYmodem = null;
        private readonly string upgradeFilePath;
        private SensorUpgradeWindowOption option;

        public SlaveIotUpgrade(DeviceModel deviceModel, string upgradeFilePath, SensorUpgradeWindowOption option)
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
            // A .hex input is converted with HexToBin; the returned path always ends in .bin and
            // is the file read below.
            filePath = GetFile();


            // If IsOpen reports false, the method returns without a log of its own.
            if (!clsYmodem.IsOpen())
                return;


            // The wake-up is sent before the file is validated, so it happens even when a check
            // below rejects the image.
            clsYmodem.WakeUpSensor();

            byte[] fileBytes;
            // Reads the whole image into memory; a missing or unreadable file throws out of Start,
            // since nothing here catches it.
            fileBytes = System.IO.File.ReadAllBytes(filePath);

            int size;
            UInt16 crc;
            int version;
            byte[] zipFileBytes;
            // Splits the file into size, CRC, version and packed payload. Returns false if
            // the header does not match.
            if (clsYmodem.GetHeadFileInfo(fileBytes, out size, out crc, out version, out zipFileBytes) == false)
            {
                Log( LapStrings.DocumentDiscrepancyTips + "");
                return;
            }

            // The payload length must equal the header's size exactly; a header size of 1024 with
            // a 1020-byte payload stops the run before any restart.
            if (zipFileBytes.Length != size)
            {
                Log(LapStrings.TheFileSizeIsInconsistentTips + "");
                return;
            } 

            // The two CRC bytes are combined with the first as the high byte, so {0x12, 0x34}
            // gives 0x1234, which must equal the header CRC.
            byte[] crcBytes = Modbus16Utils.GetCrc16(zipFileBytes);
            UInt16 crc2 = (UInt16)((crcBytes[0] << 8) | crcBytes[1]);

            if (crc != crc2)
            {
                Log (LapStrings.FileVerificationIsInconsistentTips + "");
                return;
            }

            // Reached only after all three checks pass, so a rejected image never restarts the
            // device.
            clsYmodem.Restart(GetRestartBytes()); // 重启传感器
            Thread.Sleep(100);

            if (!clsYmodem.IsWaiteStart(deviceModel))
            {
                clsYmodem.ClosePort();
                Log (LapStrings.DeviceNotRespondingTips + "");
                return;
            }

            Log (LapStrings.updateTips + "");


            // Sends the already-validated payload together with its CRC and version, not the
            // file path.
            if (!clsYmodem.YmodemUploadFile(zipFileBytes, crc2,version))
            {
                // A failed upload closes the port before logging and ending the run.
                clsYmodem.ClosePort();
                Log (LapStrings.SendUpdateFailedTips + "");
                return;
            }

            Log (LapStrings.UpgradeFileSentTips + "");

            // 关闭端口
            clsYmodem.ClosePort();

            Log (LapStrings.upgradeSuccessTips + "");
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
        /// Encodes RestartCmd with the option's flags and the device data, or falls back to a fixed
        /// five-byte frame when encoding throws.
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
            // The connector must be an SPConnector; otherwise the cast yields null and the next
            // access throws.
            SPConnector clsSPConnector = deviceModel.Connector as SPConnector;

            // 确保deviceModel关闭
            deviceModel.CloseDevice();

            clsYmodem = new SlaveIotModem(clsSPConnector.SerialPort, clsSPConnector.SerialPortConfig.BaudRate, Run);
        }

        /// <summary>
        /// An index of -1 only logs TipMsg. Other indexes are capped at 100 before the progress
        /// update and the percentage log, so 130 shows as 100.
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
        /// Closes the port only when it exists and is open; close errors go only to debug output.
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
