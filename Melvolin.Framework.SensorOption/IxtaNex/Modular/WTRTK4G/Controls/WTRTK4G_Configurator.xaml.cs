/*
 * Drives a configuration panel for a serial-attached RTK device. It reads the device's mode,
 * version, ICCID, server, credentials, device ID and fixed-station list with AT text queries. It
 * writes settings back either as single AT commands or as long fixed byte sequences for four
 * preset modes. Every query goes through SendReadCommandAndFindLine, which sends a line, splits
 * the reply into lines, returns the first line that contains an expected marker and retries once
 * if none does. Long reads and the presets run on background threads, touch controls only through
 * Dispatcher.Invoke and show LoadingGrid while they work. AT+CFG enters configuration mode when
 * parameters are read and AT+EXIT leaves it on close, while each preset leaves that mode first and
 * re-enters it at the end.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using Melvolin.Framework.SensorOption.Modular.Melvolin.WTRTK4G.Windows;
using System.Windows.Input;
using System.Reflection;

namespace Melvolin.IxtaNex.Modular.WTRTK4G.Controls
{
    /// <summary>
    /// WTRTK4G_Configurator.xaml 的交互逻辑
    /// </summary>
    public partial class WTRTK4G_Configurator : WpfConfigurator
    {
		/// <summary>
		/// Startup status text, passed through GetLanguageResult into ViewModel.Msg by the
		/// constructor.
		/// </summary>
		Lang ReadyTips = new Lang() { ZHCN = "就绪......", EN = "Ready..." };

        /// <summary>
        /// Serves as the DataContext. Handlers report progress by setting its Msg property, and
        /// background threads do so only inside Dispatcher.Invoke.
        /// </summary>
        public WTRTK4G_ConfiguratorModel ViewModel { get; set; }

		public WTRTK4G_Configurator()
        {




            // The view model is created and made the DataContext before InitializeComponent, so
            // XAML bindings find it as soon as the elements are built.
            ViewModel = new WTRTK4G_ConfiguratorModel();

            this.DataContext = ViewModel;

            InitializeComponent();

           

            // GetLanguageResult returns its argument unchanged, so this shows whatever
            // ReadyTips.ToString produces.
            ViewModel.Msg = GetLanguageResult(ReadyTips.ToString());

            // The lat/long button stays disabled until ReadMcuConfig_Th finds a checked 4GB radio
            // or the user clicks the 4GB radio button.
            btnSetlotlat.IsEnabled = false;
        }

        /// <summary>
        /// Called by the base configurator to load parameters. It enters configuration mode and
        /// then starts the full read on its own thread, so it returns before the read finishes.
        /// </summary>
        public override void ReadParameterTh()
        {
            // The marker is empty, so any non-empty first reply line counts as an answer, and the
            // result is not examined.
            SendReadCommandAndFindLine("AT+CFG\r\n", "", 2);//进入配置模式
            // Must follow AT+CFG, because the AT+...? queries in the read are sent after the
            // device has been put in configuration mode.
            ReadMcuConfig();
        }

        /// <summary>
        /// Developers get the RTK preset tab and an editable device ID with its set button.
        /// Everyone else sees the RTK tab hidden and the ID only as read-only text.
        /// </summary>
        public override void Ready()
        {
            if (IsDeveloper)
            {
                RTKConfigTabItem.Visibility = Visibility.Visible;
                DeviceIDTextBlock.Visibility = Visibility.Hidden;
                DeviceIDTextBox.Visibility = Visibility.Visible;
                DeviceIDButton.Visibility = Visibility.Visible;

            }
            else
            {
                RTKConfigTabItem.Visibility = Visibility.Hidden;
                DeviceIDTextBlock.Visibility = Visibility.Visible;
                DeviceIDTextBox.Visibility = Visibility.Hidden;
                DeviceIDButton.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Counterpart of the AT+CFG sent in ReadParameterTh. The device is taken out of
        /// configuration mode when the panel closes, and the reply is not checked.
        /// </summary>
        public override void OnCloseing()
        {
            SendReadCommandAndFindLine("AT+EXIT\r\n", "", 2);//退出配置模式
        }

        #region 一键设置
        /// <summary>
        /// Each preset button runs its sequence on a background thread, so the many writes and
        /// sleeps do not hold the UI thread. IsBackground lets the process exit even while a
        /// sequence is still running.
        /// </summary>
        private void btnWTRTK_4GB_Click(object sender, RoutedEventArgs e)
        {
            // A new thread is created on every click, so two clicks start two sequences that write
            // to the same port.
            Thread th = new Thread(WTRTK_4GB_MODE);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Start and completion status texts for the 4GB preset.
        /// </summary>
        Lang StartWTRTKTips = new Lang() { ZHCN = "开始设置 WTRTK-4GB 模式", EN = "Start setting WTRTK - 4 gb model" };
        Lang SetWTRTKModelTips = new Lang() { ZHCN = "设置 WTRTK-4GB 模式完成", EN = "Set WTRTK - 4 gb model complete" };
        

		
        /// <summary>
        /// Writes the 4GB preset. It shows the overlay, leaves configuration mode, sends a fixed
        /// list of frames with two host baud changes in between, re-enters configuration mode and
        /// hides the overlay. No return value of a frame write is examined, so the completion text
        /// appears whatever the device answered.
        /// </summary>
        void WTRTK_4GB_MODE()
        {
            // Invoke is synchronous, so the overlay and start text are shown before the first byte
            // goes out.
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Visible;
                ViewModel.Msg =  StartWTRTKTips.ToString();
            });
            // The frames are sent outside configuration mode. The AT+CFG at the end puts the
            // device back into the mode that ReadParameterTh entered.
            SendReadCommandAndFindLine("AT+EXIT\r\n", "", 2);//退出配置模式
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 FF FF 00 00 00 00 00 00 FF FF 00 00 03 1B 9A"));//cfg-valdel
            // The host port is switched to 38400 baud before the next frames are written.
            DeviceModel.SetSerialPortBaud(38400);
            // Gives the speed change one second before writing. The other three presets wait 500
            // ms at the same points.
            System.Threading.Thread.Sleep(1000);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 23 00 00 00 00 00 FC 1E"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));//cfg-prt
            // A second switch, to 115200 baud, precedes the remaining frames, and the port is left
            // at this speed when the sequence ends.
            DeviceModel.SetSerialPortBaud(115200);
            System.Threading.Thread.Sleep(1000);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 00 00 00 00 00 00 00 00 B7 48"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));//cfg-prt
            // From here the frames come in pairs and are written one after another in this fixed
            // order. The list is replayed verbatim, so a changed or reordered string changes what
            // the device receives.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 00 00 01 00 00 00 00 00 28"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 00 F9 11"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 01 00 00 00 00 00 00 00 2A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 01 FA 12 "));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 02 00 00 00 00 00 00 01 31"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 02 FB 13"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 03 00 00 00 00 00 00 02 38"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 03 FC 14"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 04 00 01 00 00 00 00 04 44"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 04 FD 15"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 05 00 00 00 00 00 00 04 46"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 05 FE 16"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 05 00 01 00 00 00 00 0A 73"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 05 03 20"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 4D 00 01 00 00 00 00 52 6B"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 4D 4B 68"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 57 00 01 00 00 00 00 5C B1"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 57 55 72"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 61 00 01 00 00 00 00 66 F7"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 61 5F 7C"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 7F 00 01 00 00 00 00 84 C9"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 7F 7D 9A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 E6 00 01 00 00 00 00 EB 9A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 E6 E4 01"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FE 00 01 00 00 00 00 03 42"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FE FC 19"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FD 00 01 00 00 00 00 02 3B"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FD FB 18"));
            // Closing frame of the sequence; it is followed by AT+CFG, whose reply is not checked.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 00 00 00 00 FF FF 00 00 00 00 00 00 03 1D AB"));//cfg-valdel
            SendReadCommandAndFindLine("AT+CFG\r\n", "", 2);//进入配置模式
            // Overlay off and completion text on the UI thread, which is reached even if a write
            // above had no answer.
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
                ViewModel.Msg = SetWTRTKModelTips.ToString();
            });
        }

        /// <summary>
        /// Starts WTRTK_4GR_MODE on a background thread, in the same way as the 4GB button.
        /// </summary>
        private void btnWTRTK_4GR_Click(object sender, RoutedEventArgs e)
        {
            Thread th = new Thread(WTRTK_4GR_MODE);
            th.IsBackground = true;
            th.Start();

        }

        /// <summary>
        /// Start and completion status texts for the 4GR preset.
        /// </summary>
        Lang BeganWTRTKTips = new Lang() { ZHCN = "开始设置 WTRTK-4GR 模式", EN = "Began to set WTRTK - 4 gr mode" };
        Lang SetgrTips = new Lang() { ZHCN = "设置 WTRTK-4GR 模式完成", EN = "Set WTRTK - 4 gr model complete" };
		
        /// <summary>
        /// Writes the 4GR preset with the same start, baud switches and end as WTRTK_4GB_MODE. It
        /// uses 500 ms waits, a different frame list, and two extra frames after the second port's
        /// frames.
        /// </summary>
        void WTRTK_4GR_MODE()
        {
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Visible;
                ViewModel.Msg = BeganWTRTKTips.ToString();
            });
            SendReadCommandAndFindLine("AT+EXIT\r\n", "", 2);//退出配置模式
            // Sent while the host port is still at its previous speed, before the switch to 38400
            // below.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 FF FF 00 00 00 00 00 00 FF FF 00 00 03 1B 9A"));//cfg-valdel
            DeviceModel.SetSerialPortBaud(38400);
            System.Threading.Thread.Sleep(500);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));//cfg-prt
            DeviceModel.SetSerialPortBaud(115200);
            System.Threading.Thread.Sleep(500);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 20 00 00 00 00 00 00 00 D7 48"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));//cfg-prt

            // These two frames come before the paired list in the 4GR, 4GA rover and 4GA base
            // presets. The 4GB preset does not send them.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 C8 00 01 00 01 00 DE 6A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30 "));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 00 00 01 00 00 00 00 00 28"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 00 F9 11"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 01 00 01 00 00 00 00 01 2F"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 01 FA 12"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 02 00 01 00 00 00 00 02 36"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 02 FB 13"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 03 00 01 00 00 00 00 03 3D"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 03 FC 14"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 04 00 01 00 00 00 00 04 44"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 04 FD 15"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 05 00 01 00 00 00 00 05 4B"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 05 FE 16"));
            // The same closing frame as in the other presets, followed by re-entry into
            // configuration mode.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 00 00 00 00 FF FF 00 00 00 00 00 00 03 1D AB"));//cfg-valdel
            SendReadCommandAndFindLine("AT+CFG\r\n", "", 2);//进入配置模式
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
                ViewModel.Msg = SetgrTips.ToString();
            });
        }

        /// <summary>
        /// Starts WTRTK_4GA_ROVER_MODE on a background thread.
        /// </summary>
        private void btnWTRTK_4GA_ROVER_Click(object sender, RoutedEventArgs e)
        {
            Thread th = new Thread(WTRTK_4GA_ROVER_MODE);
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// Start and completion status texts for the 4GA rover preset.
        /// </summary>
        Lang StartROVERTips = new Lang() { ZHCN = "开始设置 WTRTK-4GA-ROVER 模式", EN = "Start setting WTRTK - 4 ga - ROVER model" };
        Lang SetROVERCompleteTips = new Lang() { ZHCN = "设置 WTRTK-4GA-ROVER 模式完成", EN = "Set the WTRTK - 4 ga - ROVER models complete" };

		
        /// <summary>
        /// Writes the 4GA rover preset. It uses the same port and extra frames layout as 4GR, with
        /// a different second-port frame, then the same paired block. A further paired block
        /// follows, with the same message bytes as the one in 4GB but different other bytes.
        /// </summary>
        void WTRTK_4GA_ROVER_MODE()
        {
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Visible;
                ViewModel.Msg = StartROVERTips.ToString();
            });
            SendReadCommandAndFindLine("AT+EXIT\r\n", "", 2);//退出配置模式
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 FF FF 00 00 00 00 00 00 FF FF 00 00 03 1B 9A"));//cfg-valdel，程序无复位设备恢复出厂设置
            DeviceModel.SetSerialPortBaud(38400);
            System.Threading.Thread.Sleep(500);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));//cfg-prt
            DeviceModel.SetSerialPortBaud(115200);
            System.Threading.Thread.Sleep(500);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 20 00 20 00 00 00 00 00 F7 08"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 C8 00 01 00 01 00 DE 6A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30 "));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 00 00 01 00 00 00 00 00 28"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 00 F9 11"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 01 00 01 00 00 00 00 01 2F"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 01 FA 12"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 02 00 01 00 00 00 00 02 36"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 02 FB 13"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 03 00 01 00 00 00 00 03 3D"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 03 FC 14"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 04 00 01 00 00 00 00 04 44"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 04 FD 15"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 05 00 01 00 00 00 00 05 4B"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 05 FE 16"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 05 00 00 01 00 00 00 0A 72"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 05 03 20"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 4D 00 00 01 00 00 00 52 6A"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 4D 4B 68"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 57 00 00 01 00 00 00 5C B0"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 57 55 72"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 61 00 00 01 00 00 00 66 F6"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 61 5F 7C"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 7F 00 00 01 00 00 00 84 C8"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 7F 7D 9A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 E6 00 00 01 00 00 00 EB 99"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 E6 E4 01"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FE 00 00 01 00 00 00 03 41"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FE FC 19"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F5 FD 00 00 01 00 00 00 02 3A"));//cfg-msg，建议关闭，无需输出
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F5 FD FB 18"));
            // Closing frame, then AT+CFG, so the device is back in configuration mode when the
            // completion text appears.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 00 00 00 00 FF FF 00 00 00 00 00 00 03 1D AB"));//cfg-valdel
            SendReadCommandAndFindLine("AT+CFG\r\n", "", 2);//进入配置模式
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
                ViewModel.Msg = SetROVERCompleteTips.ToString();
            });
        }
        /// <summary>
        /// Starts WTRTK_4GA_BASE_MODE on a background thread.
        /// </summary>
        private void btnWTRTK_4GA_BASE_Click(object sender, RoutedEventArgs e)
        {
            Thread th = new Thread(WTRTK_4GA_BASE_MODE);
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// Start and completion status texts for the 4GA base preset.
        /// </summary>
        Lang StartBASETips = new Lang() { ZHCN = "开始设置 WTRTK-4GA-BASE 模式", EN = "Start setting WTRTK - 4 ga - BASE model" };
		Lang SetBASECompleteTips = new Lang() { ZHCN = "设置 WTRTK-4GA-BASE 模式完成", EN = "Set WTRTK - 4 ga - BASE model complete" };

		
        /// <summary>
        /// Writes the 4GA base preset. Unlike the rover and 4GR, it sends the two extra frames
        /// right after switching to 115200 and before the second port's frames, and its paired
        /// block differs from the rover's.
        /// </summary>
        void WTRTK_4GA_BASE_MODE()
        {
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Visible;
                ViewModel.Msg = StartBASETips.ToString();
            });
            SendReadCommandAndFindLine("AT+EXIT\r\n", "", 2);//退出配置模式
             SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 FF FF 00 00 00 00 00 00 FF FF 00 00 03 1B 9A"));//cfg-valdel，程序无复位设备恢复出厂设置
            DeviceModel.SetSerialPortBaud(38400);
            System.Threading.Thread.Sleep(500);
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 01 00 00 00 D0 08 00 00 00 C2 01 00 23 00 03 00 00 00 00 00 DC 5E "));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 01 08 22"));//cfg-prt
            DeviceModel.SetSerialPortBaud(115200);
            System.Threading.Thread.Sleep(500);
            // These come here, ahead of the second port's frames, which is where this preset's
            // order differs from WTRTK_4GA_ROVER_MODE.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 06 00 C8 00 01 00 01 00 DE 6A"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 08 00 00 0E 30 "));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 14 00 02 00 00 00 D0 08 00 00 00 C2 01 00 20 00 20 00 00 00 00 00 F7 08"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 00 01 00 02 09 23"));//cfg-prt
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 00 00 01 00 00 00 00 00 28"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 00 F9 11"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 01 00 00 00 00 00 00 00 2A"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 01 FA 12"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 02 00 00 00 00 00 00 01 31"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 02 FB 13"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 03 00 00 00 00 00 00 02 38"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 03 FC 14"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 04 00 01 00 00 00 00 04 44"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 04 FD 15"));
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 08 00 F0 05 00 00 00 00 00 00 04 46"));//cfg-msg
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 01 02 00 F0 05 FE 16"));
            // Closing frame of the base sequence, followed by re-entry into configuration mode.
            SendDataWait(ByteArrayConvert.HexStringToByteArray("B5 62 06 09 0D 00 00 00 00 00 FF FF 00 00 00 00 00 00 03 1D AB"));//cfg-valdel
            SendReadCommandAndFindLine("AT+CFG\r\n", "", 2);//进入配置模式
            Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
                ViewModel.Msg = SetBASECompleteTips.ToString();
            });

        }

        #endregion

        #region 模块读取
        /// <summary>
        /// Manual refresh that runs the same read ReadParameterTh starts.
        /// </summary>
        private void ReadMcuConfig_Click(object sender, RoutedEventArgs e)
        {
            ReadMcuConfig();
        }


        /// <summary>
        /// Starts ReadMcuConfig_Th on a background thread. Restore, reset and RTK-off call this
        /// afterwards so the panels follow the device.
        /// </summary>
        void ReadMcuConfig()
        {
            Thread thread = new Thread(ReadMcuConfig_Th);
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// Reads the device state in order: mode first, then version, then ICCID. Each query may
        /// take two tries, so the overlay stays up for the whole series.
        /// </summary>
        void ReadMcuConfig_Th()
        {


            string result = "";
            // Clears the credentials and status line and hides every mode-specific panel first. If
            // the device reports no known mode, all of them stay hidden.
            this.Dispatcher.Invoke(() =>
            {
                RTK_User.Text = "";
                RTK_Password.Text = "";
                ViewModel.Msg = "";
                LoadingGrid.Visibility = Visibility.Visible;

                UUIDTextLabel.Visibility = Visibility.Hidden;
                UUIDTextBlock.Visibility = Visibility.Hidden;
                RELOCATEButton.Visibility = Visibility.Hidden;
                PasswordDivider.Visibility = Visibility.Hidden;
                PasswordPanel.Visibility = Visibility.Hidden;
                ServerDivider.Visibility = Visibility.Hidden;
                ServerPanel.Visibility = Visibility.Hidden;
                ServerPanel2.Visibility = Visibility.Hidden;
                BindFixedStationTabItem.Visibility = Visibility.Hidden;
                CALButton.Visibility = Visibility.Hidden;
                DeviceIdPanel.Visibility = Visibility.Hidden;



            });

            // FindLine returns the whole line with its prefix. For the line "+MODE=4GA", the
            // Replace leaves "4GA".
            result = SendReadCommandAndFindLine("AT+MODE?\r\n", "+MODE=", 2);
            // Only exact matches of 4GB, 4GA or 4GR select a mode. Extra spaces or other text on
            // the line select nothing, and no radio is set by this read.
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("+MODE=", "");
                // The per-mode readers run on this background thread, so their serial queries do
                // not block the UI. They update controls through their own Dispatcher.Invoke calls.
                if (result.Equals("4GB"))
                {
                    Dispatcher.Invoke(() => { this.Mode_4GB.IsChecked = true; });
                    Read_4GB();
                }
                // 4GA and 4GR both run Read_4GRAnd4GA after their own reader, which reveals the
                // credentials, server and station panels.
                if (result.Equals("4GA"))
                {
                    Dispatcher.Invoke(() => { this.Mode_4GA.IsChecked = true; });
                    Read_4GA();
                    Read_4GRAnd4GA();

                }

                if (result.Equals("4GR"))
                {
                    Dispatcher.Invoke(() => { this.Mode_4GR.IsChecked = true; });
                    Read_4GR();
                    Read_4GRAnd4GA();
                }
            }

            // The version label is written in both branches, so a missing reply overwrites any
            // earlier value.
            result = SendReadCommandAndFindLine("AT+VERSION?\r\n", "+VERSION=", 2);
            if (StringUtils.isNotBlank(result))
            {
                result = result.Replace("+VERSION=", "");
                Dispatcher.Invoke(() =>
                {
                    this.VersionTextBlock.Content = result;
                });

            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    this.VersionTextBlock.Content = result;
                });
            }

            // When no +ICCID= line arrives after two tries, the label is emptied.
            result = SendReadCommandAndFindLine("AT+ICCID?\r\n", "+ICCID=", 2);
            if (StringUtils.isNotBlank(result))
            {
                result = result.Replace("+ICCID=", "");
                Dispatcher.Invoke(() =>
                {
                    this.ICCIDTextBlock.Content = result;
                });

            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    this.ICCIDTextBlock.Content = "";
                });

            }

            // Last step of the read. The overlay is hidden and the lat/long button is enabled from
            // the 4GB radio's current state.
            this.Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
                // IsChecked is a nullable bool whose ToString gives "True" only when it is
                // checked, so unchecked and indeterminate both disable the button.
                btnSetlotlat.IsEnabled = Mode_4GB.IsChecked.ToString() == "True";
            });

        }

        

        #region 启用4GB，4GR,4GA开启RTK
        /// <summary>
        /// Switches RTK on. The command goes out through SendProtocolData, and the status text
        /// reports it as sent without reading any reply.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)//开启RTK
        {
            string str = "AT+RTK=1";
            // Each AT command is terminated with CR LF and encoded with Encoding.Default, as in
            // SendReadCommand.
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(OpenRTKTips.ToString()), str);
        }

        /// <summary>
        /// Switches RTK off and then re-reads the whole configuration, so the panels reflect the
        /// device afterwards.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)//关闭RTK
        {
            string str = "AT+RTK=0";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendoffrtkTips.ToString()), str);
            ReadMcuConfig();
        }
        /// <summary>
        /// Selects 4GB work mode without waiting for a reply.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)//开启4GB
        {
            string str = "AT+WORKMODE=MODE_4GB";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendOperatingModeTips.ToString()), str);
            // Enables the lat/long button, which the 4GR and 4GA handlers disable.
            btnSetlotlat.IsEnabled = true;
        }
        /// <summary>
        /// Selects 4GR work mode; the lat/long button is disabled first.
        /// </summary>
        private void RadioButton_Click_1(object sender, RoutedEventArgs e)//开启4GR
        {
            btnSetlotlat.IsEnabled = false;
            string str = "AT+WORKMODE=MODE_4GR";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendOperatingModeTips.ToString()),str);
        }

        /// <summary>
        /// Selects 4GA work mode; the lat/long button is disabled first.
        /// </summary>
        private void RadioButton_Click_2(object sender, RoutedEventArgs e)//开启4GA
        {
            btnSetlotlat.IsEnabled = false;
            string str = "AT+WORKMODE=MODE_4GA";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendOperatingModeTips.ToString()), str);
        }

        #endregion

        #region 服务器选择
        /// <summary>
        /// Server preset. The word MELVOLIN is sent as the IP value, the same word Read_4GRAnd4GA
        /// compares against to check this radio.
        /// </summary>
        private void Server_MELVOLIN_Click(object sender, RoutedEventArgs e)
        {
            string str = "AT+IP=MELVOLIN";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendMelvolinServerTips.ToString()), str);
        }

        /// <summary>
        /// Server preset. The word NTRIP is sent as the IP value and is matched the same way when
        /// reading.
        /// </summary>
        private void Server_NTRIP_Click(object sender, RoutedEventArgs e)
        {
            string str = "AT+IP=NTRIP";
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendqianheTips.ToString()),  str);
        }
        #endregion

        #region 密码  服务器

        /// <summary>
        /// Sends the RTK credentials as AT+CNA= followed by the Base64 of "user:password" in
        /// Encoding.Default.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            string UserName = RTK_User.Text;
            string pwd = RTK_Password.Text;
            // For example, user a and password b give "a:b", whose Base64 is YTpi, so the command
            // is AT+CNA=YTpi.
            string pl = Convert.ToBase64String(Encoding.Default.GetBytes(UserName + ":" + pwd));
            string str = "AT+CNA=" + pl ;
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            // The status text shows the command and the user name and password in plain form as
            // {0}, {1} and {2}.
            ViewModel.Msg = string.Format(GetLanguageResult(SendPasswordTips.ToString()), str, UserName,pwd);

        }

        /// <summary>
        /// Custom server. The host and port texts are joined with a comma into AT+IP=host,port, and
        /// neither is checked before sending.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            string ip = Server_Ip.Text;
            string port = Server_Port.Text;
            string pl = ip + "," + port;
            string str = "AT+IP=" + pl;
            SendProtocolData(Encoding.Default.GetBytes(str + "\r\n"));
            ViewModel.Msg = string.Format(GetLanguageResult(SendServerIPTips.ToString()), str, ip , port);
        }
        #endregion

        /// <summary>
        /// 读取4gr和4ga相同配置
        /// </summary>
        void Read_4GRAnd4GA()
        {

            // Shows the panels shared by 4GR and 4GA. ServerPanel stays hidden and ServerPanel2 is
            // shown in its place.
            Dispatcher.Invoke(() =>
            {
                PasswordDivider.Visibility = Visibility.Visible;
                PasswordPanel.Visibility = Visibility.Visible;
                ServerDivider.Visibility = Visibility.Visible;
                ServerPanel.Visibility = Visibility.Hidden;
                ServerPanel2.Visibility = Visibility.Visible;
                BindFixedStationTabItem.Visibility = Visibility.Visible;
                CALButton.Visibility = Visibility.Visible;
                DeviceIdPanel.Visibility = Visibility.Visible;

            });

            string result = "";
            // An IP reply that names neither preset leaves both radios as they were.
            result = SendReadCommandAndFindLine("AT+IP?\r\n", "+IP=", 2);
            if (StringUtils.isNotBlank(result))
            {
                result = result.Replace("+IP=", "");
                Dispatcher.Invoke(() =>
                {
                    // An IP reply other than "MELVOLIN" or "NTRIP" leaves both radios as they were.
                    if (result.Equals("MELVOLIN"))
                    {
                        this.Server_MELVOLIN.IsChecked = true;
                    }
                    if (result.Equals("NTRIP"))
                    {
                        this.Server_NTRIP.IsChecked = true;
                    }

                });

            }
            else
            {
                // No +IP= line after two tries clears both server radios.
                Dispatcher.Invoke(() =>
                {
                    Server_MELVOLIN.IsChecked = false;
                    Server_NTRIP.IsChecked = false;
                });

            }



            // The credential reply is the Base64 form written by Button_Click_2. An empty value
            // after the prefix leaves the boxes as ReadMcuConfig_Th cleared them.
            result = SendReadCommandAndFindLine("AT+CNA?\r\n", "+CNA=", 2);
            if (StringUtils.isNotBlank(result))
            {
                result = result.Replace("+CNA=", "");
                if (StringUtils.isNotBlank(result))
                {
                    // DecodeBase64 gives back the text as received when it is not valid Base64, so
                    // such a reply is split as plain text.
                    string credentials = DecodeBase64(Encoding.Default, result);
                    // Split on every ':' means a password containing ':' yields more than two
                    // parts.
                    string[] userAndPwdArr = credentials.Split(':');

                    this.Dispatcher.Invoke(() =>
                    {
                        // The boxes are filled only for exactly two parts; any other count leaves
                        // them empty.
                        if (userAndPwdArr.Length == 2)
                        {
                            this.RTK_User.Text = userAndPwdArr[0];
                            this.RTK_Password.Text = userAndPwdArr[1];
                        }
                    });
                }


            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    this.RTK_User.Text = "";
                    this.RTK_Password.Text = "";
                });

            }


            // The device ID fills both the read-only label and the developer edit box, and Ready
            // decides which one is visible.
            result = SendReadCommandAndFindLine("AT+ID?\r\n", "+ID=", 2);
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("+ID=", "");
                Dispatcher.Invoke(() =>
                {
                    DeviceIDTextBlock.Content = result;
                    DeviceIDTextBox.Text = result;
                });

            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    DeviceIDTextBlock.Content = "";
                    DeviceIDTextBox.Text = "";
                });

            }



        }


        /// <summary>
        /// 读取4GR独有
        /// </summary>
        void Read_4GR()
        {

        }

        /// <summary>
        /// 读取4GA独有
        /// </summary>
        void Read_4GA()
        {

        }


        /// <summary>
        /// 4GB-only read. It reveals the UUID row and the relocate button, then fills the UUID.
        /// </summary>
        void Read_4GB()
        {
            string result = "";

            Dispatcher.Invoke(() =>
            {
                UUIDTextLabel.Visibility = Visibility.Visible;
                UUIDTextBlock.Visibility = Visibility.Visible;
                RELOCATEButton.Visibility = Visibility.Visible;
            });

            // When no +UUID= line arrives after two tries, the UUID label is emptied.
            result = SendReadCommandAndFindLine("AT+UUID?\r\n", "+UUID=", 2);

            if (StringUtils.isNotBlank(result))
            {
                result = result.Replace("+UUID=", "");
                Dispatcher.Invoke(() =>
                {
                    UUIDTextBlock.Content = result;
                });


            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    UUIDTextBlock.Content = "";

                });

            }

        }



        #region 校准

        /// <summary>
        /// Runs calibration on the UI thread, which waits for the reply. Success is any reply line
        /// containing +CAL, and nothing is shown when both tries fail.
        /// </summary>
        private void Cal_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine("AT+CAL\r\n", "+CAL", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(calibrationTips.ToString()));
            }
        }

        #endregion

        #endregion

        #region 方法区
        /// <summary>
        /// 解密base64
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = "";
            try
            {


                // Any exception here, such as invalid Base64 or null input, is caught. The input
                // is then returned unchanged, so null comes back as null.
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }



        /// <summary>
        /// Sends sendData up to repeat times and returns the first reply line that contains
        /// condition, or null if every try fails. Because of the post-increment test, repeat 2
        /// gives two sends and repeat 0 or less gives none.
        /// </summary>
        private string SendReadCommandAndFindLine(string sendData, string condition, int repeat = 2)
        {
            string result = null;

            int sendCount = 0;
            while (sendCount++ < repeat)
            {
                string data = SendReadCommand(sendData);
                // An empty condition matches the reply's first piece, whatever it holds.
                result = FindLine(data, condition);
                // An empty first piece counts as no answer, so with an empty condition a reply
                // that begins with CR or LF triggers the retry.
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends one command through DeviceModel.SendData with the fixed arguments true, 500 and 2,
        /// then decodes the bytes returned in recivebuffer with Encoding.Default.
        /// </summary>
        private string SendReadCommand(string sendData)
        {
            byte[] recivebuffer;
            DeviceModel.SendData(Encoding.Default.GetBytes(sendData), out recivebuffer, true, 500, 2);
            return Encoding.Default.GetString(recivebuffer);
        }

        /// <summary>
        /// Returns the first piece of data that contains condition, or null if none does.
        /// </summary>
        private string FindLine(string data, string condition)
        {
            // CR and LF are separate split characters, so "A\r\nB" gives A, an empty string and B.
            // The empty pieces match only an empty condition.
            string[] result = data.Split(new char[] { '\r', '\n' });
            for (int i = 0; i < result.Length; i++)
            {
                if (result[i].Contains(condition))
                {
                    return result[i];
                }
            }
            return null;
        }
        #endregion

        #region 恢复配置

        /// <summary>
        /// Factory restore. Success is a reply line containing RESTORE, after which a message box
        /// appears and the configuration is re-read.
        /// </summary>
        private void RestoreMcu_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine("AT+RESTORE\r\n", "RESTORE", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(RestoreTips.ToString()));
                ReadMcuConfig();
            }
        }

        #endregion

        /// <summary>
        /// Device reset. Success is a reply line containing RESET, after which a message box
        /// appears and the configuration is re-read.
        /// </summary>
        private void ResetMcu_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine("AT+RESET\r\n", "RESET", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(RestartSuccessTips.ToString()));
                ReadMcuConfig();
            }

        }

        /// <summary>
        /// Saves the configuration. Success is a reply line containing SAVE, and nothing is re-read
        /// afterwards.
        /// </summary>
        private void SaveMcuConfig_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine("AT+SAVE\r\n", "SAVE", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(SaveSuccessTips.ToString()));
            }

        }
        #region 重新定位固定站
        /// <summary>
        /// Relocates the fixed station. Success is a reply line containing RE-LOCATE.
        /// </summary>
        private void RepositionFixedStation_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine("AT+RE-LOCATE\r\n", "RE-LOCATE", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(SetRedefineSuccessTips.ToString()));
            }
        }
        #endregion
        #region 固定站Bind

        /// <summary>
        /// Writes the device ID typed in the developer box after two local checks, each of which
        /// shows its message and stops.
        /// </summary>
        private void DeviceIDButton_Click(object sender, RoutedEventArgs e)
        {
            object deviceId = DeviceIDTextBox.Text;
            // The text must be exactly 12 characters long; for example, WT followed by ten more
            // characters passes.
            if (deviceId == null || deviceId.ToString().Length != 12)
            {
                MessageBox.Show(GetLanguageResult(deviceIDTips.ToString()));
                return;
            }
            // The first two characters must be an uppercase W followed by T.
            if (deviceId.ToString()[0] != 'W' || deviceId.ToString()[1] != 'T')
            {
                MessageBox.Show(GetLanguageResult(deviceIDWTTips.ToString()));
                return;
            }
            

            // The command is AT: followed by the ID.
            string cmd = "AT:" + deviceId;
            // The marker is empty, so any non-empty first reply line is taken as success.
            string result = SendReadCommandAndFindLine($"{cmd}\r\n", "", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(SetDeviceIDTips.ToString()));
            }

        }

        /// <summary>
        /// Binds the device to the station selected in the table.
        /// </summary>
        private void MucBind_Click(object sender, RoutedEventArgs e)
        {
            object item = FixedStationDataGrid.SelectedItem;
            if (item != null)
            {
                // Rows are anonymous objects built in SearchFiexdStation_TH, so the ID is read
                // through reflection on their ID property.
                string id = item.GetType().GetProperty("ID").GetValue(item, null).ToString();
                string cmd = "AT+BIND=" + id;
                // Success needs the echo +BIND=<id>. The list is then queried again, so the bound
                // marker moves to the new row.
                string result = SendReadCommandAndFindLine($"{cmd}\r\n", $"+BIND={id}", 2);
                if (!string.IsNullOrEmpty(result))
                {
                    ViewModel.Msg = GetLanguageResult(SetBindingTips.ToString())+":" + cmd;
                    SearchFiexdStation();
                }
            }
        }

        /// <summary>
        /// Unbinding sends ID 0 and needs +BIND=0 back, then reloads the station list.
        /// </summary>
        private void McuUnbind_Click(object sender, RoutedEventArgs e)
        {
            string result = SendReadCommandAndFindLine($"AT+BIND=0\r\n", "+BIND=0", 2);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(GetLanguageResult(SetUnbundlingTips.ToString()));
                SearchFiexdStation();
            }
        }

        /// <summary>
        /// Starts SearchFiexdStation_TH on a background thread. Binding, unbinding and switching to
        /// the station tab call this.
        /// </summary>
        private void SearchFiexdStation()
        {
            Thread thread = new Thread(SearchFiexdStation_TH);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Rebuilds the fixed-station table. It clears the table, reads the bound ID, then sends
        /// one AT+POLLING? query and turns each matching reply line into a row.
        /// </summary>
        private void SearchFiexdStation_TH()
        {
            this.Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Visible;
                // Clearing happens inside a synchronous Invoke, so stale rows are gone before any
                // new row is added.
                FixedStationDataGrid.Items.Clear();
            });

            string bindId = "";
            string result = "";
            // When no +BIND= line arrives, bindId stays empty and the bound-ID label keeps its
            // previous text.
            result = SendReadCommandAndFindLine("AT+BIND?\r\n", "+BIND=", 2);
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("+BIND=", "");
                // bindId is assigned inside a synchronous Invoke, so it is set before the station
                // lines below are compared with it.
                Dispatcher.Invoke(() =>
                {
                    bindId = result;
                    BindFixedStationIdTextBlock.Content = result;
                });

            }


            byte[] recivebuffer;
            // Unlike SendReadCommand, this is a single send with the arguments 1000 and 1 and no
            // retry loop.
            DeviceModel.SendData(Encoding.Default.GetBytes("AT+POLLING?\r\n"), out recivebuffer, true, 1000, 1);
            result = Encoding.Default.GetString(recivebuffer);
            // An empty or blank reply only hides the overlay, leaving the table empty.
            if (StringUtils.isBlank(result))
            {
                this.Dispatcher.Invoke(() =>
                {
                    LoadingGrid.Visibility = Visibility.Hidden;
                });
                return;
            }
            // The same CR and LF split as FindLine, but every piece is examined instead of only
            // the first match.
            string[] Lines = result.Split(new char[] { '\r', '\n' });
            int Num = 0;
            for (int i = 0; i < Lines.Length; i++)
            {
                // A line is used only if it has exactly one ':'. Lines with none or several are
                // skipped.
                string[] readParam = Lines[i].Split(':');
                if (readParam != null && readParam.Length == 2)
                {
                    // The text after the colon must have exactly four comma fields: ID, GPS date,
                    // GPS time and distance.
                    string[] station = readParam[1].Split(',');
                    if (station.Length == 4)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            string jl = "";
                            // The row whose ID equals the bound ID gets the "(当前绑定)" suffix after
                            // its distance. A blank ID never matches, even when no binding was
                            // read.
                            if (StringUtils.isNotBlank(station[0]) && station[0].Equals(bindId))
                            {
                                // The distance field must parse as a double in the invariant
                                // culture. It is rounded to two places, so "12.3456" shows as
                                // 12.35.
                                jl = Math.Round(double.Parse(station[3], CultureInfo.InvariantCulture), 2).ToString() + GetLanguageResult("(当前绑定)");
                            }
                            else
                            {
                                // Other rows show only the rounded distance.
                                jl = Math.Round(double.Parse(station[3], CultureInfo.InvariantCulture), 2).ToString() ?? "";
                            }
                            // Num is captured by the lambda and incremented inside the synchronous
                            // Invoke, so rows are numbered 1, 2, 3 in reply order. The ID property
                            // set here is the one MucBind_Click reads back.
                            FixedStationDataGrid.Items.Add(new { Num = ++Num, ID = station[0], GPSDate = station[1], GPSTime = station[2], JL = jl });
                        });

                    }
                }
            }


            // The overlay is hidden after every reply line has been processed.
            this.Dispatcher.Invoke(() =>
            {
                LoadingGrid.Visibility = Visibility.Hidden;
            });


        }

        #endregion


        #region 经纬度配置
        /// <summary>
        /// Result texts for the lat/long write in btnSetlotlat_Click.
        /// </summary>
        Lang SendLongitudeSuccessfullyTips = new Lang() { ZHCN = "发送设置为经纬度成功", EN = "Sending set to longitude and latitude succeeded" };
		Lang SendLongitudeFailureTips = new Lang() { ZHCN = "发送设置为经纬度失败", EN = "Sending set to longitude and latitude Failure" };

        #region 多语言

        /// <summary>
        /// Returns key unchanged. Each message shown is the Lang object's ToString output, and its
        /// {0}, {1} and {2} placeholders are filled by the callers' string.Format.
        /// </summary>
        public string GetLanguageResult(string key)
        {
            return key;
        }

        #endregion

        /// <summary>
        /// Tab index seen at the last mouse-up. Starting at 0 means the first tab never triggers a
        /// search.
        /// </summary>
        int lastIndex = 0;
		Lang calibrationTips = new Lang() { ZHCN = "加计校准设置成功", EN = "Successfully applied calibration Settings" };
		Lang RestartSuccessTips = new Lang() { ZHCN = "重启成功,请重新打开传感器", EN = "Restart the success, please open the sensor again" };
		Lang RestoreTips = new Lang() { ZHCN = "恢复设置成功", EN = "Restore Settings successfully" };
		Lang SaveSuccessTips = new Lang() { ZHCN = "保存设置成功", EN = "Save Settings successfully" };
	    Lang SaveSettingsSuccessTips = new Lang() { ZHCN = "保存设置成功", EN = "Save Settings successfully" };
		Lang SaveSuccessfullyTips = new Lang() { ZHCN = "发送保存配置成功", EN = "Save the configuration successfully" };
		Lang SendBaudRateSuccessTips = new Lang() { ZHCN = "发送设置波特率{0}成功", EN = "Send set the baud rate {0} success" };
		Lang SendreturnRateSuccessTips = new Lang() { ZHCN = "发送设置回传速率{0}成功", EN = "Send a set of return rate {0}" };
		Lang SendResumeSuccessfulTips = new Lang() { ZHCN = "发送恢复配置成功", EN = "Send resume configuration is successful" };
		Lang SendSetFixedBaseSuccessTips = new Lang() { ZHCN = "发送设置为固定基站成功", EN = "Send the set to a fixed base station successfully" };
		Lang SendSetFixedBaseFailureTips = new Lang() { ZHCN = "发送设置为固定基站失败,未填写经纬度", EN = "Send a set to a fixed base station failure, not fill in latitude and longitude" };
		Lang SendStationdTips = new Lang() { ZHCN = "发送设置为移动基站成功", EN = "Sending Settings for mobile base station successfully" };
		Lang SendOpenSuccessTips = new Lang() { ZHCN = "发送开启RTK设置{0}成功", EN = "Open send RTK set {0} success" };
		Lang SendOffSuccessTips = new Lang() { ZHCN = "发送关闭RTK设置{0}成功", EN = "Send off the gps-rtk set {0} success" };
		Lang SendWorkModeSuccessTips = new Lang() { ZHCN = "发送设置工作模式{0}成功", EN = "Send a set {0} successful operating mode" };
		Lang SendMelvolinServerTips = new Lang() { ZHCN = "发送设置诺博服务器{0}成功", EN = "Send set Nobo server {0} success" };
		Lang SendqianheTips = new Lang() { ZHCN = "发送设置千寻服务器{0}成功", EN = "Send set qianhe server {0} success" };
		Lang SendPasswordTips = new Lang() { ZHCN = "发送设置账号密码{0}成功,账号：{1},密码：{2}", EN = "Send set password is {0} is successful, account, password: {2} {1}," };
		Lang OpenRTKTips = new Lang() { ZHCN = "发送开启RTK设置{0}成功", EN = "Open send RTK set {0} success" };
		Lang SendoffrtkTips = new Lang() { ZHCN = "发送关闭RTK设置{0}成功", EN = "Send off the gps-rtk set {0} success" };
		Lang SendOperatingModeTips = new Lang() { ZHCN = "发送设置工作模式{0}成功", EN = "Send a set {0} successful operating mode" };
		Lang SendServerIPTips = new Lang() { ZHCN = "发送设置服务器{0}成功,IP：{1},端口：{2}", EN = "Send {0} to succeed, set the server IP: {1}, port: {2}" };
		Lang SetRedefineSuccessTips = new Lang() { ZHCN = "设置重新定位成功", EN = "Set to redefine success" };
		Lang deviceIDTips = new Lang() { ZHCN = "设备ID必须为12位", EN = "The device ID must be 12" };
		Lang deviceIDWTTips = new Lang() { ZHCN = "设备ID开头必须为WT", EN = "Device ID must be WT" };
		Lang SetDeviceIDTips = new Lang() { ZHCN = "设置设备ID成功", EN = "Set the device ID is successful" };
		Lang SetBindingTips = new Lang() { ZHCN = "设置绑定成功", EN = "Set up the binding success" };
		Lang SetUnbundlingTips = new Lang() { ZHCN = "设置解绑成功", EN = "Set the unbundling of success" };
        #endregion



        /// <summary>
        /// Acts on mouse-up only when the selected tab differs from the one seen last time.
        /// </summary>
        private void MyTabControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lastIndex != MyTabControl.SelectedIndex)
            {
                lastIndex = MyTabControl.SelectedIndex;
                // Switching to the third tab (index 2) reloads the fixed-station list. Further
                // clicks while it stays selected do not reload it.
                if (MyTabControl.SelectedIndex == 2)
                {
                    //查询固定点位
                    SearchFiexdStation();
                }
            }
        }

		/// <summary>
		/// Opens InputValueWindow modally with DeviceModel. After it closes, the window's result
		/// bytes are sent as one write.
		/// </summary>
		private void btnSetlotlat_Click(object sender, RoutedEventArgs e)
        {
            //设置具体的位置
            InputValueWindow inputValueWindow = new InputValueWindow(DeviceModel);
            inputValueWindow.ShowDialog();

            // A null or empty result sends nothing and shows the failure text instead.
            if (inputValueWindow.result!=null&& inputValueWindow.result.Length != 0)
            {
                SendProtocolData(inputValueWindow.result);
                ViewModel.Msg = GetLanguageResult(SendLongitudeSuccessfullyTips.ToString());
            }
            else
            {
                ViewModel.Msg = GetLanguageResult(SendLongitudeFailureTips.ToString());

            }

        }
    }
}
