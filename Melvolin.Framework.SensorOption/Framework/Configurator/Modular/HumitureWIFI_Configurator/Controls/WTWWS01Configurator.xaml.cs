/*
 * Configuration panel for a Wi-Fi temperature and humidity sensor: it reads device settings into a
 * bound view model and writes edited values back as short byte frames. ReadParameterTh runs off
 * the UI thread and sends read requests of the form 0xFF 0xAA 0x27, register, 0x00. After each
 * request it takes the reply from resourceData, keyed by the register number as two hex digits,
 * and converts it into view-model fields. The click handlers check view-model values and send
 * write frames of the form 0xFF 0xAA, register, low byte, high byte, or multi-register 0xFF 0xBB
 * blocks for strings. The shared state field blocks most writes until a full read pass has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Configurator.Modular.HumitureWIFI_Configurator.Windows;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Configurator.Modular.HumitureWIFI_Configurator.Controls
{
    /// <summary>
    /// WTWWS01Configurator.xaml 的交互逻辑
    /// </summary>
    public partial class WTWWS01Configurator : WpfConfigurator
    {
        public WTWWS01Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Register values keyed by uppercase two-digit hex register numbers such as "2E" or "3A".
        /// The values are decimal text and are parsed as Int16 or UInt16, except the IP parts,
        /// which are used as they are.
        /// </summary>
        Dictionary<string, string> resourceData;

        /// <summary>
        /// Bound as DataContext in Ready. The read pass fills its fields, and every setter reads
        /// the values the user edited from it.
        /// </summary>
        UHumitureWIFIConfiguratorModel ViewModel = new UHumitureWIFIConfiguratorModel();

        /// <summary>
        /// The close hook does nothing for this control.
        /// </summary>
        public override void OnCloseing()
        {
            
        }

        /// <summary>
        /// Each Lang pairs a Chinese and an English text. It reaches the screen as Lang + "", which
        /// gives the Lang's string form, passed through GetLanuage.
        /// </summary>
        Lang ReadVersionTips = new Lang() { ZHCN = "正在读读版本号.....",EN= "Reading version number....." };

        Lang ReadReturnRateTips = new Lang() { ZHCN = "正在读回传速率.....", EN = "Reading return rate....." };

        Lang ReadUploadTips = new Lang() { ZHCN = "正在读上传间隔.....", EN = "Reading upload interval....." };

        Lang ReadFrequencyTips = new Lang() { ZHCN = "正在读上传频率.....", EN = "Reading upload frequency....." };

        Lang ReadDeviceIDTips = new Lang() { ZHCN = "正在读设备ID.....", EN = "Reading device ID....." };

        Lang ReadWIFINameTips = new Lang() { ZHCN = "正在读WIFI名称.....", EN = "Reading WIFI name....." };

        Lang ReadWIFIPasswordTips = new Lang() { ZHCN = "正在读WIFI密码.....", EN = "Reading WIFI password....." };

        Lang ReadServerIpTips = new Lang() { ZHCN = "正在读服务器ip.....", EN = "Reading server ip....." };

        Lang ReadServerPortTips = new Lang() { ZHCN = "正在读服务器端口.....", EN = "Reading server port....." };

        Lang ReadModeTips = new Lang() { ZHCN = "正在读配网方式.....", EN = "Reading distribution network mode....." };

        Lang ReadTemperatureHumidityTips = new Lang() { ZHCN = "正在读温度湿度报警阈值.....", EN = "Reading temperature and humidity alarm threshold....." };

        Lang ReadTestFrequencyTips = new Lang() { ZHCN = "正在检测频率.....", EN = "Testing frequency....." };

        Lang ReadCompletedTips = new Lang() { ZHCN = "读取配置完成.....", EN = "Read configuration completed....." };

        Lang WiFiNameNotNullTips = new Lang() { ZHCN = "WiFi名称不能为空", EN = "WiFi name cannot be empty" };

        Lang WiFiPasswordNotNullTips = new Lang() { ZHCN = "WiFi密码不能为空", EN = "WiFi password cannot be empty" };

        Lang SetWiFiSucceededTips = new Lang() { ZHCN = "设置WIFI成功", EN = "Setting WIFI succeeded" };

        Lang SetWiFiFailedTips = new Lang() { ZHCN = "设置WIFI失败", EN = "Setting WIFI failed" };

        Lang IPFormatTips = new Lang() { ZHCN = "IP输入格式为：0-255.0-255.0-255.0-255", EN = "The IP input format is 0-255.0-255.0-255.0-255" };

        Lang SetServerSuccessTips = new Lang() { ZHCN = "设置服务器成功", EN = "Successfully set the server" };

        Lang SetServerFailedTips = new Lang() { ZHCN = "设置服务器失败", EN = "Failed to set the server" };

        Lang SetAlarmSuccessTips = new Lang() { ZHCN = "设置报警成功", EN = "Set alarm successfully" };

        Lang SetAlarmFailedTips = new Lang() { ZHCN = "设置报警失败", EN = "Set alarm Failed" };

        Lang SetReturnRateSuccessTips = new Lang() { ZHCN = "设置回传速率成功", EN = "Successfully set the return rate" };

        Lang SetReturnRateFailedTips = new Lang() { ZHCN = "设置回传速率失败", EN = "Failed set the return rate" };

        Lang FrequencyRangeTips = new Lang() { ZHCN = "上传频率范围是：5-1440", EN = "The upload frequency range is: 5-1440" };

        Lang SetFrequencySuccessTips = new Lang() { ZHCN = "设置上传频率成功", EN = "Successfully set upload frequency" };

        Lang SetFrequencyFailedTips = new Lang() { ZHCN = "设置上传频率失败", EN = "Failed set upload frequency" };

        Lang DetectionFrequencyRangeTips = new Lang() { ZHCN = "检测频率范围是：15-3600", EN = "Detection frequency range: 15-3600" };

        Lang setDetectionSuccessTips = new Lang() { ZHCN = "设置检测频率成功", EN = "Successfully set the detection frequency" };

        Lang setDetectionFailedTips = new Lang() { ZHCN = "设置检测频率失败", EN = "Failed set the detection frequency" };

        Lang CalibrationTimeSuccessTips = new Lang() { ZHCN = "校准时间成功", EN = "Calibration time succeeded" };

        Lang CalibrationTimeFailedTips = new Lang() { ZHCN = "校准时间失败", EN = "Calibration time Failed" };

        Lang DeviceIdNotNullTips = new Lang() { ZHCN = "设备Id不能为空", EN = "Device Id cannot be empty" };

        Lang SetDeviceIdSuccessTips = new Lang() { ZHCN = "设置设备ID成功", EN = "Successfully set device ID" };

        Lang SetDeviceIdFailedTips = new Lang() { ZHCN = "设置设备ID失败", EN = "Failed set device ID" };

        Lang SetRecoverySuccessTips = new Lang() { ZHCN = "设置恢复设置成功", EN = "Setting recovery settings succeeded" };

        Lang SetRecoveryFailedTips = new Lang() { ZHCN = "设置恢复设置失败", EN = "Setting recovery settings Failed" };

        Lang AlarmFrequencyTips = new Lang() { ZHCN = "报警频率范围是：5-3600", EN = "Alarm frequency range: 5-3600" };

        Lang SetAlarmFrequencySuccessTips = new Lang() { ZHCN = "设置报警频率成功", EN = "Successfully set alarm frequency" };

        Lang SetAlarmFrequencyFailedTips = new Lang() { ZHCN = "设置报警频率失败", EN = "Failed set alarm frequency" };

        public override void Ready()
        {
            // Holds a reference to the device's own DeviceData dictionary, so the read pass sees
            // entries as they arrive. The cast throws InvalidCastException if DeviceModel is not a
            // DeviceDataSource. This must run before ReadParameterTh, which fails on a null
            // resourceData.
            resourceData = ((DeviceDataSource)DeviceModel).DeviceData;
            DataContext = ViewModel;
            // The device ID can only be edited and written in developer mode. Otherwise the button
            // is collapsed and its group is disabled.
            SetDeviceId.Visibility = IsDeveloper ? Visibility.Visible : Visibility.Collapsed;
            DeviceIdGroupBox.IsEnabled = IsDeveloper;
        }

        /// <summary>
        /// Set to Read_Fail at the start of every read pass and to Read_Success only after the last
        /// step. If a read throws partway through, it stays Read_Fail and the guarded setters
        /// return without sending. Before the first read it holds the enum's default value.
        /// </summary>
        ConfiguratorState state;

        /// <summary>
        /// Returns the text unchanged but also writes it to MsgText. Dispatcher.Invoke blocks until
        /// the UI thread has done this, so the method can be called from the background read thread
        /// as well as from click handlers.
        /// </summary>
        private string GetLanuage(string key)
        {
            var msg = key;
            Dispatcher.Invoke(() => MsgText.Text = msg);
            return msg;
        }

        public override void ReadParameterTh()
        {
            // Marked failed up front so the setters stay locked while the pass is still running.
            state = ConfiguratorState.Read_Fail;
            ViewModel.Msg = GetLanuage(ReadVersionTips + "");
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 });      //读版本号
            // When the key is absent, the view-model field keeps its previous value. The same
            // applies to every block below. The cast to UInt16 shows negative text as unsigned, so
            // "-1" becomes 65535.
            if (resourceData.ContainsKey("2E"))
            {
                ViewModel.Version = ((UInt16)Int16.Parse(resourceData["2E"])).ToString() ?? "";
            }

            ViewModel.Msg = GetLanuage(ReadReturnRateTips + "");
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x03, 0x00 });                  //读回传速率

            if (resourceData.ContainsKey("03"))
            {
                // GetRateDicValue maps the raw rate code to the entry shown in RateComboBox.
                ViewModel.Rate = ViewModel.GetRateDicValue(Int16.Parse(resourceData["03"]));
            }

            ViewModel.Msg = GetLanuage(ReadUploadTips + "");
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x16, 0x00 });              //上传间隔
            
            if (resourceData.ContainsKey("16"))
            {
                // Register 0x16 goes into AlarmInterval. SetAlarmInterval writes it back to the
                // same register.
                ViewModel.AlarmInterval = UInt16.Parse(resourceData["16"]);
            }

            ViewModel.Msg = GetLanuage(ReadFrequencyTips + "");
            // Register 0x17 is taken from resourceData as it already stands; this step sends no
            // request of its own.
            if (resourceData.ContainsKey("17"))
            {
                ViewModel.UploadInterval = UInt16.Parse(resourceData["17"]);                  //上传频率
            }

            ViewModel.Msg = GetLanuage(ReadDeviceIDTips + "");                          //读取设备ID
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x74, 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x78, 0x00 });
            // Only the first and last keys are checked. The keys 75 to 78 must also be present, or
            // the indexer throws KeyNotFoundException and the pass stops with state still
            // Read_Fail.
            if (resourceData.ContainsKey("74") && resourceData.ContainsKey("79"))
            {
                List<byte> bsDeviceId = new List<byte>();
                // Six registers are converted with Modbus16Utils.GetLH, matching the 12-byte ID
                // that SetDeviceId_Click writes as 6 words. Trailing zero bytes from padding are
                // trimmed off after decoding.
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["74"])));
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["75"])));
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["76"])));
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["77"])));
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["78"])));
                bsDeviceId.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["79"])));
                ViewModel.DeviceId = Encoding.Default.GetString(bsDeviceId.ToArray()).TrimEnd('\0');
            }

            ViewModel.Msg = GetLanuage(ReadWIFINameTips + "");                  //WIFI名称
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x34, 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x38, 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x3C, 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x40, 0x00 });
            // The name spans the 16 registers 0x34 to 0x43, the same block SetWifi_Click writes 32
            // bytes into. As with the device ID, only the ends of the range are checked.
            if (resourceData.ContainsKey("34") && resourceData.ContainsKey("43"))
            {
                List<byte> bsWifiName = new List<byte>();
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["34"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["35"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["36"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["37"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["38"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["39"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3A"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3B"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3C"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3D"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3E"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["3F"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["40"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["41"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["42"])));
                bsWifiName.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["43"])));
                ViewModel.WifiName = Encoding.Default.GetString(bsWifiName.ToArray()).TrimEnd('\0');
            }

            ViewModel.Msg = GetLanuage(ReadWIFIPasswordTips + "");                  //WIFI密码
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x44, 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x48, 0x00 });
            // The password spans the 8 registers 0x44 to 0x4B, matching the 16 bytes written by
            // SetWifi_Click.
            if (resourceData.ContainsKey("44") && resourceData.ContainsKey("4B"))
            {
                List<byte> bsWifiPassword = new List<byte>();
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["44"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["45"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["46"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["47"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["48"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["49"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["4A"])));
                bsWifiPassword.AddRange(Modbus16Utils.GetLH((int)Int16.Parse(resourceData["4B"])));
                ViewModel.WifiPassword = Encoding.Default.GetString(bsWifiPassword.ToArray()).TrimEnd('\0');
            }

            ViewModel.Msg = GetLanuage(ReadServerIpTips + "");                  //服务器ip
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x4C, 0x00 });
            if (resourceData.ContainsKey("4C") && resourceData.ContainsKey("4F"))
            {
                ViewModel.ServerIp = resourceData["4C"] + "." +
                        resourceData["4D"] + "." +
                        resourceData["4E"] + "." +
                        resourceData["4F"];
            }

            ViewModel.Msg = GetLanuage(ReadServerPortTips + "");                    //服务器端口号
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x50, 0x00 });
            if (resourceData.ContainsKey("50"))
            {
                ViewModel.ServerPort = UInt16.Parse(resourceData["50"]);
            }

            ViewModel.Msg = GetLanuage(ReadModeTips + "");                            //配网方式
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x51, 0x00 });
            if (resourceData.ContainsKey("51"))
            {
                ViewModel.configNetworkMethod = resourceData["51"];
            }

            ViewModel.Msg = GetLanuage(ReadTemperatureHumidityTips + "");                        //温度湿度报警阈值
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x52, 0x00 });
            if (resourceData.ContainsKey("52") && resourceData.ContainsKey("55"))
            {
                // The thresholds are stored as hundredths, so 2550 reads as 25.5 and -1000 as
                // -10.0. SetAlarm_Click multiplies by 100 to reverse this.
                ViewModel.temperatureL = Int16.Parse(resourceData["52"]) / 100.00;
                ViewModel.temperatureH = Int16.Parse(resourceData["53"]) / 100.00;
                ViewModel.humidityL = Int16.Parse(resourceData["54"]) / 100.00;
                ViewModel.humidityH = Int16.Parse(resourceData["55"]) / 100.00;
            }

            ViewModel.Msg = GetLanuage(ReadTestFrequencyTips + "");                               //检测频率
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x15, 0x00 });
            if (resourceData.ContainsKey("15"))
            {
                ViewModel.CollectionInterval = Int16.Parse(resourceData["15"]);
            }


            ViewModel.Msg = GetLanuage(ReadCompletedTips + "");
            // Reached only if every step above completed without throwing. This unlocks the
            // guarded setters.
            state = ConfiguratorState.Read_Success;
        }

        private void ReadConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // ReadParameter, inherited from WpfConfigurator, runs on a background thread.
            // IsBackground lets the process exit without waiting for it.
            new Thread(ReadParameter) { IsBackground = true }.Start();
        }

        private void SetWifi_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            var name = ViewModel.WifiName;
            var password = ViewModel.WifiPassword;
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(GetLanuage(WiFiNameNotNullTips + ""));
                return;
            }
            if (string.IsNullOrEmpty(password))
            {
                MessageBox.Show(GetLanuage(WiFiPasswordNotNullTips + ""));
                return;
            }
            // Strings go out as Encoding.Default bytes. They are cut to the field size and then
            // padded with zeros, so the name is always exactly 32 bytes and the password exactly
            // 16.
            var wifiNameBytes = Encoding.Default.GetBytes(name);
            if (wifiNameBytes.Length > 32)
            {
                wifiNameBytes = wifiNameBytes.Take(32).ToArray();
            }
            var wifiPasswordBytes = Encoding.Default.GetBytes(password);
            if (wifiPasswordBytes.Length > 16)
            {
                wifiPasswordBytes = wifiPasswordBytes.Take(16).ToArray();
            }
            wifiPasswordBytes = padRight(wifiPasswordBytes, 16);
            wifiNameBytes = padRight(wifiNameBytes, 32);
            wifiPasswordBytes = HighLowConversion(wifiPasswordBytes);
            wifiNameBytes = HighLowConversion(wifiNameBytes);
            // Block write starting at register 0x34. The sixth byte is the payload length in
            // 16-bit words: 32 bytes gives 0x10. The password frame uses 0x08 for 16 bytes, and
            // the device ID frame uses 0x06 for 12 bytes.
            var wifiNameProtocol = new List<byte>() { 0xFF, 0xBB, 0x06, 0x34, 0x00, 0x10, 0x00 };
            wifiNameProtocol.AddRange(wifiNameBytes);
            SendProtocolData(wifiNameProtocol.ToArray());
            var wifiPasswordProtocol= new List<byte>() { 0xFF, 0xBB, 0x06, 0x44, 0x00, 0x08, 0x00 };
            wifiPasswordProtocol.AddRange(wifiPasswordBytes);
            SendProtocolData(wifiPasswordProtocol.ToArray());
            // Writes 1 to register 0x51, the register read back as configNetworkMethod. Only this
            // last result chooses the status message; the results of the two block writes are not
            // checked.
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x51, 0x01, 0x00 }))
            {
                ViewModel.Msg = GetLanuage(SetWiFiSucceededTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetWiFiFailedTips + "");
            }
            var model = new WIFIHintWindowViewModel();
            // The hint model is registered for incoming data before the modal dialog opens and
            // logged out after ShowDialog returns. The dialog is shown whether the write succeeded
            // or failed.
            DeviceModel.CoreConnect.RegisterReceivedObj(model);
            var wifiHintWindow = new WIFIHintWindow(model);
            wifiHintWindow.ShowDialog();
            DeviceModel.CoreConnect.LogoutReceivedObj(model);
        }

        /// <summary>
        /// Returns the array as it is, so string bytes are sent in their encoded order.
        /// </summary>
        private byte[] HighLowConversion(byte[] bytes)
        {
            return bytes;
        }

        /// <summary>
        /// Appends zero bytes until the length reaches len; input already that long comes back
        /// unchanged. For example, 3 bytes padded to 16 gain 13 zeros. The readers strip these
        /// again with TrimEnd('\0').
        /// </summary>
        private byte[] padRight(byte[] bytes, int len)
        {
            var padded = bytes.ToList();
            for (var i = padded.Count; i < len; i++)
            {
                padded.Add(0x00);
            }
            return padded.ToArray();
        }

        private void SetServer_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            // The address must have exactly four parts, and each must parse as a byte. byte.Parse
            // throws on anything outside 0 to 255, or on non-numeric text, which the catch reports
            // as a format error.
            var ips = ViewModel.ServerIp.Split('.');
            if (ips.Length != 4)
            {
                MessageBox.Show(GetLanuage(IPFormatTips + ""));
                return;
            }
            List<byte> bs = new List<byte>();

            for (var i = 0; i < ips.Length; i++)
            {
                try
                {
                    bs.Add(byte.Parse(ips[i]));
                }
                catch
                {
                    MessageBox.Show(GetLanuage(IPFormatTips + ""));
                    return;
                }
            }
            // An Int16 cast keeps the same 16 bits. Port 8080 (0x1F90) is sent as 0x90 then 0x1F,
            // and 65535 as 0xFF then 0xFF.
            var port = (Int16)ViewModel.ServerPort;

            // Sent before the four octet writes, with its reply not checked. Only the port write's
            // result chooses the message.
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x4C, bs[0], 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x4D, bs[1], 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x4E, bs[2], 0x00 });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x4F, bs[3], 0x00 });
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x50, (byte)(port & 0xFF), (byte)(port >> 8) }))
            {
                ViewModel.Msg = GetLanuage(SetServerSuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetServerFailedTips + "");
            }
        }

        private void SetAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            // The cast truncates toward zero, so 25.555 becomes 2555. A value of -10.0 becomes
            // -1000 (0xFC18) and is sent as 0x18 then 0xFC.
            var temperatureL = (Int16)(ViewModel.temperatureL * 100.00);
            var temperatureH = (Int16)(ViewModel.temperatureH * 100.00);
            var humidityL = (Int16)(ViewModel.humidityL * 100.00);
            var humidityH = (Int16)(ViewModel.humidityH * 100.00);
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x52, (byte)(temperatureL & 0xFF), (byte)(temperatureL >> 8) });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x53, (byte)(temperatureH & 0xFF), (byte)(temperatureH >> 8) });
            SendProtocolData(new byte[] { 0xFF, 0xAA, 0x54, (byte)(humidityL & 0xFF), (byte)(humidityL >> 8) });
            // Only the last threshold write decides between the success and failure messages.
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x55, (byte)(humidityH & 0xFF), (byte)(humidityH >> 8) }))
            {
                ViewModel.Msg = GetLanuage(SetAlarmSuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetAlarmFailedTips + "");
            }
        }

        private void RateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            // The index is checked against the dictionary size; -1 when nothing is selected is
            // ignored.
            if (RateComboBox.SelectedIndex >= 0 && RateComboBox.SelectedIndex < ViewModel.rateDic.Count)
            {
                var rateKeyVale = ViewModel.rateDic.ElementAt(RateComboBox.SelectedIndex);
                if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x03, (byte)rateKeyVale.Key, 0x00 }))
                {
                    ViewModel.Msg = GetLanuage(SetReturnRateSuccessTips + "");
                }
                else
                {
                    ViewModel.Msg = GetLanuage(SetReturnRateFailedTips + "");
                }
            }
        }

        private void SetUploadInterval_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            // The range is checked on the original value. 1440 (0x05A0) goes out as 0xA0 then
            // 0x05.
            var value = (Int16)ViewModel.UploadInterval;
            if (ViewModel.UploadInterval < 5 || ViewModel.UploadInterval > 1440)
            {
                MessageBox.Show(GetLanuage(FrequencyRangeTips + ""));
                return;
            }
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x17, (byte)value, (byte)(value >> 8) }))
            {
                ViewModel.Msg = GetLanuage(SetFrequencySuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetFrequencyFailedTips + "");
            }
        }

        private void SetCollectionInterval_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            // Allowed range is 15 to 3600. 3600 (0x0E10) is sent as 0x10 then 0x0E.
            if (ViewModel.CollectionInterval < 15 || ViewModel.CollectionInterval > 3600)
            {
                MessageBox.Show(GetLanuage(DetectionFrequencyRangeTips + ""));
                return;
            }
            var value = ViewModel.CollectionInterval;
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x15, (byte)value, (byte)(value >> 8) }))
            {
                ViewModel.Msg = GetLanuage(setDetectionSuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(setDetectionFailedTips + "");
            }
        }

        /// <summary>
        /// This setter has no state check, so it also sends before a read pass has succeeded. The
        /// range is 5 to 3600.
        /// </summary>
        private void SetAlarmInterval(object sender, RoutedEventArgs e)
        {
            var value = (Int16)ViewModel.AlarmInterval;
            if (ViewModel.AlarmInterval < 5 || ViewModel.AlarmInterval > 3600)
            {
                MessageBox.Show(GetLanuage(AlarmFrequencyTips + ""));
                return;
            }
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x16, (byte)value, (byte)(value >> 8) }))
            {
                ViewModel.Msg = GetLanuage(SetAlarmFrequencySuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetAlarmFrequencyFailedTips + "");
            }
        }

        private void CalibrationTimeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bool flag = false;
            List<byte> bsCalibrationTime = new List<byte>();
            // The clock is shifted forward by 440 ms before encoding into eight bytes: year minus
            // 2000, month, day, hour, minute, second, then milliseconds low and high. For example,
            // 999 ms gives 0xE7 then 0x03.
            var time = DateTime.Now.AddMilliseconds(440);
            bsCalibrationTime.Add((byte)(time.Year - 2000));
            bsCalibrationTime.Add((byte)time.Month);
            bsCalibrationTime.Add((byte)time.Day);
            bsCalibrationTime.Add((byte)time.Hour);
            bsCalibrationTime.Add((byte)time.Minute);
            bsCalibrationTime.Add((byte)time.Second);
            var ms = (Int16)time.Millisecond;
            bsCalibrationTime.Add((byte)ms);
            bsCalibrationTime.Add((byte)(ms >> 8));

            // The bytes are sent in pairs to registers 0x30 to 0x33, so 0x30 gets year and month
            // and 0x33 gets the millisecond bytes. The loop stops at the first failed write, and
            // flag then selects the failure message.
            for (var j = 0; j < 4; j++)
            {
                var i = j * 2;
                flag = SendProtocolData(new byte[] { 0xFF, 0xAA, (byte)(0x30 + j), bsCalibrationTime[i], bsCalibrationTime[i + 1] });
                if (!flag)
                {
                    break;
                }
            }

            if (flag)
            {
                ViewModel.Msg = GetLanuage(CalibrationTimeSuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(CalibrationTimeFailedTips + "");
            }
        }

        private void SetDeviceId_Click(object sender, RoutedEventArgs e)
        {
            if (state == ConfiguratorState.Read_Fail)
            {
                return;
            }
            var deviceId = ViewModel.DeviceId;
            if (string.IsNullOrEmpty(deviceId))
            {
                MessageBox.Show(GetLanuage(DeviceIdNotNullTips + ""));
                return;
            }
            // Cut to 12 bytes and zero-padded to exactly 12, then written as 6 words starting at
            // register 0x74, the block that the read pass decodes.
            var deviceIdBytes = Encoding.Default.GetBytes(deviceId);
            if (deviceIdBytes.Length > 12)
            {
                deviceIdBytes = deviceIdBytes.Take(12).ToArray();
            }
            deviceIdBytes = padRight(deviceIdBytes, 12);
            deviceIdBytes = HighLowConversion(deviceIdBytes);
            var protocol = new List<byte>() { 0xFF, 0xBB, 0x06, 0x74, 0x00, 0x06, 0x00 };
            protocol.AddRange(deviceIdBytes);
            if (SendProtocolData(protocol.ToArray()))
            {
                ViewModel.Msg = GetLanuage(SetDeviceIdSuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetDeviceIdFailedTips + "");
            }
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Writes 1 to register 0x00 without checking state. The single result chooses the
            // recovery message.
            if (SendProtocolData(new byte[] { 0xFF, 0xAA, 0x00, 0x01, 0x00 }))
            {
                ViewModel.Msg = GetLanuage(SetRecoverySuccessTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanuage(SetRecoveryFailedTips + "");
            }
        }

        private void MelvolinCloudMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Opens a fixed web address with the system's default handler.
            Process.Start("http://cloud.example/client/index.html");
        }
    }
}
