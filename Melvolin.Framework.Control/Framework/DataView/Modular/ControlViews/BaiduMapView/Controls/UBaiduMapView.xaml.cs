using System;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Controls
{
    /// <summary>
    /// UBaiduMapView.xaml 的交互逻辑
    /// </summary>
    public partial class UBaiduMapView : UserControl
    {
        private static UBaiduMapView instance;

        public static UBaiduMapView GetInstance()
        {
            if (instance == null)
            {
                instance = new UBaiduMapView();
            }
            return instance;
        }

        public UBaiduMapViewModel ViewModel { get; private set; }

        public static void DisposeInstance()
        {
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }
        /// <summary>
        /// UDP has no handshake, so Connect only fixes the default remote endpoint that the
        /// two-argument Send uses.
        /// </summary>
        UdpClient udpClient = new UdpClient();
        private UBaiduMapView()
        {
            this.InitializeComponent();

            try
            {
                // A failure here is only logged; later sends in addPoint then fail and are logged
                // as well.
                udpClient.Connect(System.Net.IPAddress.Parse("127.0.0.1"), 7402);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public void SetViewModel(UBaiduMapViewModel baiduMapViewModel)
        {
            ViewModel = baiduMapViewModel;
            DataContext = ViewModel;
        }



        public void Dispose()
        {
            // Dispatcher.Invoke runs synchronously on the embed element's thread, so callers on
            // other threads return only after the process is closed.
            embed.Dispatcher.Invoke(new Action(()=> {
                embed.CloseProcess();
            }));
            
        }

        public void Load()
        {
            embed.Dispatcher.Invoke(new Action(() =>
            {
                 // The path is joined by plain concatenation, so the plugins directory string must
                 // end in a separator.
                 embed.StartAndEmbedProcess(AppDirectoryUtils.GetProginsDir() + "Chromium\\ChromiumDemo.exe");
            }));
           

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            embed.Dispatcher.Invoke(new Action(() =>
            {
                // Runs once the control is laid out, so the embedded window can fill the control's
                // current size.
                embed.Maximized();
            }));
           
        }

     

        /// <summary>
        /// Sends one ASCII line "AT+INVOKE_SCRIPT=addPoint,lng,lat,color" ending in CRLF. The
        /// doubles are formatted with the invariant culture, so the decimal separator is always a
        /// dot. Send failures are only written to the console.
        /// </summary>
        public void addPoint(double lng, double lat, string color)
        {
            try
            {
                string s = "AT+INVOKE_SCRIPT=addPoint," + lng.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + lat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + color + "\r\n";
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();

                var sendbytes = asciiEncoding.GetBytes(s);

                udpClient.Send(sendbytes, sendbytes.Length);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

        }
    }
}
