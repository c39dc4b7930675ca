/*
 * Tracks Wi-Fi provisioning progress by matching status markers in received device bytes and
 * exposing the result as bindable message, colour, quit-button and loading properties.
 * OnDataReceived updates Msg as markers arrive. A TCP success or error marker starts a background
 * thread that waits two seconds and then shows the final result on the window's dispatcher. That
 * step also clears IsEnabled, so later markers are ignored until a new start marker arrives.
 * SetView must be called before any TCP result marker, because the delayed threads use View's
 * dispatcher.
 */
using System.Windows.Media;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using System;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using System.Threading;

namespace Melvolin.Framework.Configurator.Modular.HumitureWIFI_Configurator.Windows
{
    public class WIFIHintWindowViewModel : BaseViewModel, DataReceivedInterface
    {

        public String Msg { get { return _Msg; } set { _Msg = value; this.NotifyPropertyChange(nameof(Msg)); } }

        private String _Msg = "已就绪,等待开始连接WIFI";

        public Brush TextColor { get { return _TextColor; } set { _TextColor = value; this.NotifyPropertyChange(nameof(TextColor)); } }

        private Brush _TextColor = new SolidColorBrush(System.Windows.Media.Colors.Gray);

        public Boolean EnableQuitBtn { get { return _EnableQuitBtn; } set { _EnableQuitBtn = value; this.NotifyPropertyChange(nameof(EnableQuitBtn)); } }

        private bool _EnableQuitBtn;

        public bool Loading { get { return _Loading; } set { _Loading = value; this.NotifyPropertyChange(nameof(Loading)); } }

        private bool _Loading;

        internal void SetView(WIFIHintWindow wIFIHintWindow)
        {
            this.View = wIFIHintWindow;
            this.Loading = true;
        }

        public WIFIHintWindow View { get; private set; }


        /// <summary>
        /// Gate for the status markers that follow the start marker. It is cleared when a final
        /// result is shown and set again by a new start marker.
        /// </summary>
        private bool IsEnabled = true;

        public void OnDataReceived(byte[] data)
        {
            // Encoding.Default decodes with the platform's default code page. One chunk can hold
            // several markers, and every matching check below runs in order, so the last match
            // sets Msg.
            String dataStr = Encoding.Default.GetString(data);
            if (!string.IsNullOrEmpty(dataStr))
            {
                if (dataStr.Contains("SET CWSTARTSMART OK"))
                {
                    this.Msg = "配网中";
                    IsEnabled = true;
                }
                if (!IsEnabled)
                {
                    return;
                }
                if (dataStr.Contains("WIFI GOT IP SUCCESS"))
                {
                    this.Msg = "WIFI连接成功";
                }
                if (dataStr.Contains("SMAR OUTIME CONNECT ERROR") || dataStr.Contains("SMAR WIFI CONNECT ERROR"))
                {
                    this.Msg = "WIFI连接失败";
                }
                if (dataStr.Contains("TCP_CONNECT"))
                {
                    this.Msg = "TCP连接中";
                }
                // "TCP_CONNECT SUCCESS" also contains "TCP_CONNECT", so the check above first sets
                // the connecting text and this line overwrites it in the same call.
                if (dataStr.Contains("TCP_CONNECT SUCCESS"))
                {
                    this.Msg = "TCP连接成功";
                    new Thread(new ThreadStart(ShowSucess)) { IsBackground = true }.Start();
                }
                if (dataStr.Contains("TCP_CONNECT ERROR"))
                {
                    this.Msg = "TCP连接失败";
                    new Thread(new ThreadStart(ShowError)) { IsBackground = true }.Start();
                }
            }
        }

        private void ShowSucess()
        {
            Thread.Sleep(2000);
            // Invoke moves the property changes onto the UI thread. IsEnabled is only cleared
            // here, so markers that arrive during the two-second wait still update Msg.
            this.View.Dispatcher.Invoke(() =>
            {
                IsEnabled = false;
                this.Msg = "配网成功";
                this.TextColor = new SolidColorBrush(System.Windows.Media.Colors.DarkGreen);
                this.EnableQuitBtn = true;
                this.Loading = false;
            });
        }


        private void ShowError()
        {
            Thread.Sleep(2000);
            this.View.Dispatcher.Invoke(() =>
            {
                IsEnabled = false;
                this.Msg = "配网失败";
                this.TextColor = new SolidColorBrush(System.Windows.Media.Colors.Red);
                this.EnableQuitBtn = true;
                this.Loading = false;
            });
        }
    }
}
