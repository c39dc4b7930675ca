/*
 * Code-behind for a WPF panel whose buttons and combo boxes send fixed byte frames through the
 * base class's SendProtocolData and show a status text. SaveConfig sends one frame, ResetSenor
 * sends another and drops the host port to 38400 baud, and DeviceModel_SetBaud retunes the host
 * port. The setup handlers chain these in a fixed order: reset, port frames, baud change, frames
 * chosen by RTKModeType, then save. Replies are never read, so each success text only means the
 * frames were sent.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using Melvolin.Framework.SensorOption.Modular.Melvolin.WTRTK4G.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Windows.Media.Animation;

namespace Melvolin.Framework.Configurator.Modular.RTK_Configurator.Controls
{
    /// <summary>
    /// RTKConfigConfigurator.xaml 的交互逻辑
    /// </summary>
    public partial class RTKConfigConfigurator : WpfConfigurator, IComponentConnector
    {
        /// <summary>
        /// These constants are compared with RTKModeType. A value matching neither of them makes
        /// the setup handlers skip every mode-specific frame.
        /// </summary>
        public static String WTRTK_M_OR_WTRTK_WL = "WTRTK-M/WTRTK-WL";
        public static String WTRTK_4G = "WTRTK-4G";
        public RTKConfigConfiguratorModel ViewModel { get; set; }
        /// <summary>
        /// Status texts. Each is turned into a string with + "" (its ToString) and passed through
        /// GetLanguageResult before it is shown.
        /// </summary>
        Lang ReadyTips = new Lang() { ZHCN = "就绪......", EN = "Ready..." };
        Lang SaveSuccessTips = new Lang() { ZHCN = "发送保存配置成功", EN = "Save the configuration successfully" };
        Lang SendBaudTips = new Lang() { ZHCN = "发送设置波特率{0}成功", EN = "Send set the baud rate {0} success" };
        Lang SendReturnRateTips = new Lang() { ZHCN = "发送设置回传速率{0}成功", EN = "Send a set of return rate {0}" };
        Lang SendConfigurationSuccessfulTips = new Lang() { ZHCN = "发送恢复配置成功", EN = "Send resume configuration is successful" };
        Lang SendFixedSuccessfullyTips = new Lang() { ZHCN = "发送设置为固定基站成功", EN = "Send the set to a fixed base station successfully" };
        Lang SendFixedFailureTips = new Lang() { ZHCN = "发送设置为固定基站失败,未填写经纬度", EN = "Send a set to a fixed base station failure, not fill in latitude and longitude" };
        Lang SendMobileSuccessfullyTips = new Lang() { ZHCN = "发送设置为移动基站成功", EN = "Sending Settings for mobile base station successfully" };
        Lang SendMobileSuccessTips = new Lang() { ZHCN = "发送设置为移动站成功", EN = "Sending Settings for mobile station successfully" };
        /// <summary>
        /// Starts as the M/WL value. The setups test it with Equals, so it has to hold one of the
        /// two constants above exactly.
        /// </summary>
        String RTKModeType = WTRTK_M_OR_WTRTK_WL;

        public RTKConfigConfigurator()
        {
            // The view model becomes the DataContext, so the XAML bindings resolve against it; Msg
            // is the only property it adds.
            ViewModel = new RTKConfigConfiguratorModel();
            DataContext = ViewModel;

            InitializeComponent();
            ViewModel.Msg = GetLanguageResult(ReadyTips + "");
        }

        /// <summary>
        /// These base-class hooks are left empty, so the panel does no work when it becomes ready,
        /// reads parameters or closes.
        /// </summary>
        public override void Ready()
        {
         
        }
        public override void ReadParameterTh()
        {
        }

        public override void OnCloseing()
        {

        }
        private void SaveConfig_Click(object sender, RoutedEventArgs e)
        {
            SaveConfig();
        }

        private void SaveConfig()
        {
            // Sends one fixed frame and shows the save tip. Other handlers call this last, so the
            // frame goes out at whatever baud the host port has at that moment.
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 00 00 00 00 FF FF 00 00 00 00 00 00 03 1D AB"));
            ViewModel.Msg = GetLanguageResult(SaveSuccessTips + "");
        }
        private void DeviceModel_SetBaud(DeviceModel deviceModel, int baud)
        {
            // Changes only the host side of the link. The device must already have been sent its
            // own baud frames, or the two ends run at different rates.
            deviceModel.CoreConnect.SerialPort.BaudRate = baud;
        }
        private void SetBaudRate(object sender, SelectionChangedEventArgs e)
        {
            // Runs as a SelectionChanged handler. Items must be strings, because the cast throws
            // for anything else, and a value that is not listed does nothing.
            if (sender is ComboBox)
            {
                string selectedItemString = (string)(sender as ComboBox).SelectedItem;
                switch (selectedItemString)
                {
                    case "9600":
                        // Each case sends two frames at the old rate and waits 500 ms on the UI
                        // thread, which freezes the panel. It then retunes the host, so
                        // SaveConfig's frame goes out at the new rate. For example, "115200"
                        // leaves the host at 115200 and shows the baud tip with "115200".
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 80 25 00 00 23 00 03 00 00 00 00 00 BE 95"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
                        System.Threading.Thread.Sleep(500);
                        DeviceModel_SetBaud(DeviceModel, 9600);
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendBaudTips + ""), selectedItemString);
                        break;
                    case "38400":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 96 00 00 23 00 03 00 00 00 00 00 AF 70"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
                        System.Threading.Thread.Sleep(500);
                        DeviceModel_SetBaud(DeviceModel, 38400);
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendBaudTips + ""), selectedItemString);
                        break;
                    case "115200":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
                        System.Threading.Thread.Sleep(500);
                        DeviceModel_SetBaud(DeviceModel, 115200);
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendBaudTips + ""), selectedItemString);
                        break;
                    case "230400":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 84 03 00 23 00 03 00 00 00 00 00 A0 C8"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
                        System.Threading.Thread.Sleep(500);
                        DeviceModel_SetBaud(DeviceModel, 230400);
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendBaudTips + ""), selectedItemString);
                        break;
                    case "460800":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 08 07 00 23 00 03 00 00 00 00 00 28 9C"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
                        System.Threading.Thread.Sleep(500);
                        DeviceModel_SetBaud(DeviceModel, 460800);
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendBaudTips + ""), selectedItemString);
                        break;
                    default:

                        break;
                }
            }
        }
        private void SetRate(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox)
            {
                string selectedItemString = (string)(sender as ComboBox).SelectedItem;
                switch (selectedItemString)
                {
                    case "0.5Hz":
                        // Same pattern as SetBaudRate without a baud change: two frames, then a
                        // save. For example, "2Hz" shows the rate tip with "2Hz".
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 D0 07 01 00 01 00 ED BD"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30"));
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendReturnRateTips + ""), selectedItemString);
                        break;
                    case "1Hz":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 E8 03 01 00 01 00 01 39"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30"));
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendReturnRateTips + ""), selectedItemString);
                        break;
                    case "2Hz":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 F4 01 01 00 01 00 0B 77"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30"));
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendReturnRateTips + ""), selectedItemString);
                        break;
                    case "5Hz":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 C8 00 01 00 01 00 DE 6A"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30"));
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendReturnRateTips + ""), selectedItemString);
                        break;
                    case "10Hz":
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 64 00 01 00 01 00 7A 12"));
                        base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30"));
                        SaveConfig();
                        ViewModel.Msg = string.Format(GetLanguageResult(SendReturnRateTips + ""), selectedItemString);
                        break;
                    default:

                        break;
                }
            }
        }
        private void ResetSensor_Click(object sender, RoutedEventArgs e)
        {
            ResetSenor();
        }
        private void ResetSenor()
        {
            // The tip is set before the 500 ms wait. After that, every later frame in a chain that
            // starts here is sent at 38400 until the next DeviceModel_SetBaud call.
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 FF FF 00 00 00 00 00 00 FF FF 00 00 03 1B 9A"));
            ViewModel.Msg = GetLanguageResult(SendConfigurationSuccessfulTips + "");
            System.Threading.Thread.Sleep(500);
            DeviceModel_SetBaud(DeviceModel, 38400);
        }
        private void EnableFixedStation_Click(object sender, RoutedEventArgs e)
        {
            EnableFixedStation();
        }
        private void EnableFixedStation()
        {
            // Runs EnableMoveStation's whole sequence first, including its save and tip. If the
            // dialog returns nothing, those frames have still been sent and saved, and only the
            // tip changes to the failure text.
            EnableMoveStation();
            // The modal dialog gets the DeviceModel and leaves its bytes in result; null or empty
            // means there is nothing to send.
            InputValueWindow window = new InputValueWindow(DeviceModel);
            window.ShowDialog();
            if (window.result != null && window.result.Length > 0)
            {
                // The dialog's bytes are sent between two copies of the same short frame and then
                // saved, all at 115200 set by the earlier sequence.
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 00 00 77 6B"));
                base.SendProtocolData(window.result);
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 00 00 77 6B"));
                SaveConfig();
                ViewModel.Msg = GetLanguageResult(SendFixedSuccessfullyTips + "");
            }
            else
            {
                ViewModel.Msg = GetLanguageResult(SendFixedFailureTips + "");
            }
        }
        private void EnableMoveStation_Click(object sender, RoutedEventArgs e)
        {
            EnableMoveStation();

        }
        private void EnableMoveStation()
        {
            // Order matters. ResetSenor leaves the host at 38400, so the first frame pair is sent
            // at that rate. After 500 ms the host moves to 115200, and every later frame,
            // including the final save, is sent at 115200.
            ResetSenor();
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
            System.Threading.Thread.Sleep(500);
            DeviceModel_SetBaud(DeviceModel, 115200);
            // The mode string picks one of two port frames. If it matches neither constant, both
            // mode branches here and below are skipped, and only the common frames are sent.
            if (RTKModeType.Equals(WTRTK_M_OR_WTRTK_WL))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 4B 00 00 20 00 20 00 00 00 00 00 7F E1"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));
            }
            else if (RTKModeType.Equals(WTRTK_4G))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 20 00 23 00 00 00 00 00 FA 1A"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));
            }
            if (RTKModeType.Equals(WTRTK_M_OR_WTRTK_WL))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 28 00 00 00 01 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 3C 00 00 00 20 A1 07 00 00 00 00 00 00 00 00 00 A4 2A"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 00 00 77 6B"));
            }
            else if (RTKModeType.Equals(WTRTK_4G))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 28 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 3C 00 00 00 20 A1 07 00 00 00 00 00 00 00 00 00 A3 04"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 71 00 00 77 6B"));
            }

            // Eight fixed pairs follow for both mode strings. In each pair a longer frame and a
            // short frame share the same seventh and eighth bytes, for example F5 05.
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 05 00 00 01 00 00 00 0A 72"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 05 03 20"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 4D 00 00 01 00 00 00 52 6A"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 4D 4B 68"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 57 00 00 01 00 00 00 5C B0"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 57 55 72"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 61 00 00 01 00 00 00 66 F6"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 61 5F 7C"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 7F 00 00 01 00 00 00 84 C8"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 7F 7D 9A"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 E6 00 00 01 00 00 00 EB 99"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 E6 E4 01"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FE 00 00 01 00 00 00 03 41"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FE FC 19"));

            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FD 00 00 01 00 00 00 02 3A"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FD FB 18"));
            SaveConfig();
            ViewModel.Msg = GetLanguageResult(SendMobileSuccessfullyTips + "");
        }
        private void EnableMoveLabel_Click(object sender, RoutedEventArgs e)
        {
            // Runs the same steps as EnableMoveStation up to its first mode-dependent frame pair,
            // then saves. Its 4G frame differs in content from the one EnableMoveStation sends.
            ResetSenor();
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E"));
            base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));
            System.Threading.Thread.Sleep(500);
            DeviceModel_SetBaud(DeviceModel, 115200);
            if (RTKModeType.Equals(WTRTK_M_OR_WTRTK_WL))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 4B 00 00 20 00 20 00 00 00 00 00 7F E1"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));
            }
            else if (RTKModeType.Equals(WTRTK_4G))
            {
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 20 00 20 00 00 00 00 00 F7 08"));
                base.SendProtocolData(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));
            }

            SaveConfig();
            ViewModel.Msg = GetLanguageResult(SendMobileSuccessTips + "");
        }
        public String GetLanguageResult(string key)
        {
            // Returns the key unchanged, so the shown text is exactly the Lang object's ToString
            // result. Every status message passes through here.
            return key;
        }
    }
    public class RTKConfigConfiguratorModel : Melvolin.Framework.Core.Modular.WPF.BaseViewModel
    {

        public String Msg
        {
            get
            {
                return _Msg;
            }
            set
            {
                _Msg = value;
                // The name passed must match the property for bound controls to refresh. Setting
                // the same text again still raises the notification.
                NotifyPropertyChange("Msg");

            }
        }
        private String _Msg = "";
    }
}
