/*
 * Drives a sensor firmware upgrade. It holds the target device, the options, the chosen file path,
 * a status message and a progress value; the last three raise change notifications. StartUpgrade
 * validates input through CheckParam and builds the implementation that matches the option's
 * method. It then routes that implementation's log and progress callbacks into Msg and
 * ProgressBarValue and starts it. StopUpgrade stops whichever implementation was built last, and
 * ChooseFile fills the path from a file dialog.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using Melvolin.Controls.Modular.IapUpdate.Entity;
using Melvolin.Controls.Modular.IapUpdate.Enums;
using Melvolin.Controls.Modular.IapUpdate.Impl;
using Melvolin.Controls.Modular.IapUpdate.Interfaces;
using Melvolin.Framework.Core.Modular.Language.Constant;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Conn.Impl;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interfaces;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Role;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.IapUpdate
{
    public class SensorUpgradeViewModel : BaseViewModel
    {
        /// <summary>
        /// Texts in both languages, shown through ToString in the message boxes and the status
        /// line.
        /// </summary>
        private Lang PleaseUpgradeTips = new Lang { ZHCN = "请选择升级文件", EN = "Please select upgrade file" };//"请选择升级文件";
        private Lang UpgradeExistTips = new Lang { ZHCN = "升级文件不存在", EN = "Upgrade file does not exist" };//"升级文件不存在";
        private Lang PleaseOpenTips = new Lang { ZHCN = "请先打开一个设备", EN = "Please open a device" };//"请先打开一个设备";
        private Lang ReadyTips = new Lang { ZHCN = "就绪...", EN = "Ready..." };//"就绪...";

        /// <summary>
        /// The implementation built by the latest StartUpgrade; it stays null until then, which
        /// StopUpgrade checks for.
        /// </summary>
        private IUpgrade upgrade;

        /// <summary>
        /// Both properties must be set before StartUpgrade: CheckParam rejects a null device, and
        /// the switch reads SensorUpgradeWindowOption.Method.
        /// </summary>
        public DeviceModel DeviceModel { get; set; }

        public SensorUpgradeWindowOption SensorUpgradeWindowOption { get; set; }

        /// <summary>
        /// Starts as an empty string, which CheckParam treats as no file chosen.
        /// </summary>
        public string _UpgradeFilePath = "";
        /// <summary>
        /// 升级文件全局路径
        /// </summary>
        public string UpgradeFilePath
        {
            get { return _UpgradeFilePath; }
            set
            {
                if (_UpgradeFilePath != value)
                {
                    _UpgradeFilePath = value;
                    NotifyPropertyChange(nameof(UpgradeFilePath));
                }
            }
        }

        public string _Msg;

        public string Msg
        {
            get { return _Msg; }
            set
            {
                if (_Msg != value)
                {
                    _Msg = value;
                    NotifyPropertyChange(nameof(Msg));
                }
            }
        }

        public double _ProgressBarValue;

        public double ProgressBarValue
        {
            get { return _ProgressBarValue; }
            set
            {
                if (_ProgressBarValue != value)
                {
                    _ProgressBarValue = value;
                    NotifyPropertyChange(nameof(ProgressBarValue));
                }
            }
        }

        public SensorUpgradeViewModel()
        {
            // The backing fields are set directly, so no notification is raised during
            // construction; the status starts at the ready text.
            _UpgradeFilePath = "";
            _Msg = ReadyTips.ToString();//"就绪...";
        }

        internal void StartUpgrade()
        {
            // Returns here after CheckParam has already shown the reason to the user.
            if (!CheckParam()) return;
            // Three methods map to their own implementations, and any other value falls to the
            // standard one.
            switch (SensorUpgradeWindowOption.Method)
            {
                case UpgradeMethod.MelvolinCanProtocol://CAN WIT协议
                    upgrade = new CanUpgrade(DeviceModel, UpgradeFilePath, SensorUpgradeWindowOption);
                    // Each log line replaces Msg instead of being appended, so the status shows
                    // only the latest line; integer rates are stored as doubles for the bar.
                    upgrade.LogHandler += delegate (string log)
                    {
                        Msg = log;
                    };
                    upgrade.OnProgress += delegate (int rate)
                    {
                        ProgressBarValue = rate;
                    };
                    break;
                case UpgradeMethod.MelvolinIotProtocol://Iot WIT协议
                    upgrade = new IotUpgrade(DeviceModel, UpgradeFilePath, SensorUpgradeWindowOption);
                    upgrade.LogHandler += delegate (string res)
                    {
                        Msg = res;
                    };
                    upgrade.OnProgress += delegate (int rate)
                    {
                        ProgressBarValue = rate;
                    };
                    break;
                case UpgradeMethod.SlaveIotProtocol://仅支持从机升级的Iot WIT协议
                    upgrade = new SlaveIotUpgrade(DeviceModel, UpgradeFilePath, SensorUpgradeWindowOption);
                    upgrade.LogHandler += delegate (string res)
                    {
                        Msg = res;
                    };
                    upgrade.OnProgress += delegate (int rate)
                    {
                        ProgressBarValue = rate;
                    };
                    break;
                default://标准协议
                    upgrade = new StanUpgrade(DeviceModel, UpgradeFilePath, SensorUpgradeWindowOption);
                    upgrade.LogHandler += delegate (string res)
                    {
                        Msg = res;
                    };
                    upgrade.OnProgress += delegate (int rate)
                    {
                        ProgressBarValue = rate;
                    };
                    break;
            }

            // Every branch, including default, assigns upgrade, so it is set when Start is called.
            upgrade.Start();
        }

        private bool CheckParam()
        {
            // Checks run in this order: path given, file present, device present, serial
            // connector. The first failure shows its message and returns false.
            if (string.IsNullOrEmpty(UpgradeFilePath))
            {
                System.Windows.Forms.MessageBox.Show(PleaseUpgradeTips.ToString());//请选择升级文件
                return false;
            }
            if (!System.IO.File.Exists(UpgradeFilePath))
            {
                System.Windows.Forms.MessageBox.Show(UpgradeExistTips.ToString());//升级文件不存在
                return false;
            }
            if (DeviceModel == null)
            {
                System.Windows.Forms.MessageBox.Show(PleaseOpenTips.ToString());//请先打开一个设备
                return false;
            }
            // 只支持 串口类型
            if (!(DeviceModel.Connector is SPConnector))
            {
                // A device on any other connector gets the same open-a-device message as a missing
                // device.
                System.Windows.Forms.MessageBox.Show(PleaseOpenTips.ToString());//请先打开一个设备
                return false;
            }
            return true;
        }

        internal void StopUpgrade()
        {
            try
            {
                // Does nothing if no upgrade has been built; exceptions from Stop are only written
                // to the debug output.
                if (upgrade != null)
                {
                    upgrade.Stop();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }

        internal void ChooseFile()
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // Restores the current directory after the dialog closes, so picking a file does not
            // change relative paths elsewhere.
            dialog.RestoreDirectory = true;
            // Offers .bin, .hex and all files, with .bin as the first, default entry.
            dialog.Filter = "bin文件|*.bin|" +  "hex文件|*.hex|" +  "所有文件|*.*";
            dialog.ShowDialog();
            // FileName is stored whatever the outcome, including an empty name after a cancel;
            // CheckParam then asks the user to select a file.
            this.UpgradeFilePath = dialog.FileName;
        }
    }
}
