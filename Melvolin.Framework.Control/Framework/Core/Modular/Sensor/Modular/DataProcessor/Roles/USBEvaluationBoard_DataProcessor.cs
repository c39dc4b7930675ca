/*
 * Checks on open which firmware a USB evaluation board reports and offers to reopen the device
 * when it does not match the selected device. The candidate names are the file names in the
 * board's configuration folder with ".hex" removed. The reply to AT+SENSOR=? is searched for one
 * of them, and a mismatch brings up a Yes/No dialog. OnUpdate and OnClose do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class USBEvaluationBoard_DataProcessor : IDataProcessor
    {
        string ConfigPath = AppDirectoryUtils.GetConfigDir() + @"ConfigurationSpace\USB-Evaluation-Board\";

        private string GetFirmwarePath(string firmwareName)
        {
            return ConfigPath + firmwareName + ".hex";
        }

        Lang FirmwareTips = new Lang() { ZHCN = "检测到您的评估板固件不是{0},请问是否重刷固件", EN = "It is detected that your evaluation board firmware is not {0}, Do you want to refresh the firmware?" };
        Lang BrushFirmwareTips = new Lang() { ZHCN = "重刷固件", EN = "Re brush the firmware" };
        public void OnOpen(DeviceModel deviceModel)
        {
            System.IO.DirectoryInfo CurrentDirectory = new System.IO.DirectoryInfo(ConfigPath);
            // GetFiles throws if the folder does not exist, and the exception propagates out of
            // OnOpen.
            System.IO.FileInfo[] Files = CurrentDirectory.GetFiles();
            List<string> FirmwareNameList = new List<string>();
            for (int i = 0; i < Files.Length; i++)
            {
                if (StringUtils.isNotBlank(Files[i].Name))
                {
                    // Replace removes every ".hex" in the name, not only the extension; files
                    // without it keep their full name.
                    FirmwareNameList.Add(Files[i].Name.Replace(".hex", ""));
                }

            }
            string firmware = ATCommandHelper.SendReadCommandAndFindLine(deviceModel, "AT+SENSOR=?\r\n", FirmwareNameList.ToArray(), 2);
            string deviceName = deviceModel.DeviceName.Replace("(评估板)", "");
            // An empty reply counts as no mismatch, so no dialog is shown; the device name is
            // compared with "(评估板)" removed.
            if (!string.IsNullOrEmpty(firmware) && !firmware.Contains(deviceName))
            {
                if (System.Windows.Forms.MessageBox.Show(string.Format(FirmwareTips.ToString(), deviceName), BrushFirmwareTips.ToString(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Choosing Yes closes the device, waits 100 ms and opens it again; No leaves
                    // it as it is.
                    deviceModel.CloseDevice();
                    Thread.Sleep(100);
                    deviceModel.OpenDevice();
                }
            }
        }

        public void OnUpdate(DeviceModel deviceModel)
        {

        }

        public void OnClose()
        {

        }
    }
}
