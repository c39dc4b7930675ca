/*
 * Launches an external motion-capture 3D viewer and streams device angles to it over UDP. On load
 * it opens the viewer executable in UPlayer and starts a background sender thread. That thread
 * reads the shared device list about every 16 ms and sends one text command for each device that
 * has all three angles. On unload the window closes the viewer and aborts the thread.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;

namespace Melvolin.Controls.Modular.MoCap.Windows
{
    /// <summary>
    /// MoCapWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MoCapWindow : Window
    {
        /// <summary>
        /// Created unconnected, so each Send passes the destination endpoint explicitly.
        /// </summary>
        public UdpClient udpSendSocket = new UdpClient();

        /// <summary>
        /// 发送数据的线程
        /// </summary>
        Thread SendDataTh;

        /// <summary>
        /// 动捕创建界面
        /// </summary>
        public MoCapWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载 Unity 窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UPlayer.Open(AppDirectoryUtils.GetProginsDir() + "3D\\Mocap3D\\melvolin-mocap3d.exe");

            // A background thread, so it does not keep the process running after the windows
            // close.
            SendDataTh = new Thread(SendDataTask) { IsBackground = true };
            SendDataTh.Start();
        }

        private void SendDataTask()
        {
            // Commands go only to port 7403 on the local machine.
            IPEndPoint point = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 7403);

            while (true)
            {
                // About 60 passes per second; the list is read again on every pass, so added or
                // removed devices are picked up.
                Thread.Sleep(16);
                List<DeviceModel> ModelList = DeviceManager.GetInstance().DeviceModels;
                for (int i = 0; i < ModelList.Count; i++)
                {
                    try
                    {
                        var p = ModelList[i];
                        if (udpSendSocket != null)
                        {
                            // A device is skipped for this pass unless all three angles convert to
                            // double.
                            if (
                                p.GetDeviceDataToDouble(ZalneTecKey.AngleX, out double X) &&
                                p.GetDeviceDataToDouble(ZalneTecKey.AngleY, out double Y) &&
                                p.GetDeviceDataToDouble(ZalneTecKey.AngleZ, out double Z)
                                )
                            {
                                //正确组包
                                string Msg = string.Format(CultureInfo.InvariantCulture, "AT+SetDeviceAngle={0},{1},{2},{3}\r\n", p.DeviceId, X, Y, Z);
                                // InvariantCulture keeps a dot as the decimal separator on any
                                // locale, e.g. device d1 at 1.5, -2, 90 becomes
                                // AT+SetDeviceAngle=d1,1.5,-2,90 followed by CR LF.
                                byte[] sendbuf = Encoding.Default.GetBytes(Msg);
                                udpSendSocket.Send(sendbuf, sendbuf.Length, point);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are only logged, so a failing device or send does not end the
                        // loop.
                        Debug.WriteLine(e);
                    }
                }
            }
        }

        /// <summary>
        /// 关闭 Unity 窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UPlayer.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }

            // A separate try block, so a failure while closing the viewer still lets the thread be
            // stopped.
            try
            {
                if (SendDataTh != null)
                {
                    SendDataTh.Abort();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }
    }
}
