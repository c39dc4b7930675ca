using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DScatterView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using System.Collections.Generic;
using System.Windows.Input;

using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls
{
    /// <summary>
    /// Unity3DScatterView.xaml 的交互逻辑
    /// </summary>
    public partial class Unity3DScatterView : UserControl, IDataView
    {
        public Unity3DScatterViewOption Unity3DScatterViewOption { get; set; }

        /// <summary>
        /// Shared by all callers; assigned by the constructor and by GetInstance, and cleared only
        /// by DisposeInstance.
        /// </summary>
        private static Unity3DScatterView Instance;

        /// <summary>
        /// The option is applied only when the instance is first created; later calls ignore their
        /// argument and return the existing view unchanged.
        /// </summary>
        public static Unity3DScatterView GetInstance(Unity3DScatterViewOption unity3DScatterViewOption)
        {
            if (Instance == null)
            {
                Instance = new Unity3DScatterView() { Unity3DScatterViewOption = unity3DScatterViewOption };
            }
            return Instance;
        }

        public static void DisposeInstance()
        {
            if (Instance != null)
            {
                Instance.OnDispose();
                Instance = null;
            }
        }

        Unity3DScatterViewModel ViewModel;

        UnityPanel UnityPanel;

        WindowsFormsHost WindowsFormsHost;

        /// <summary>
        /// Created with the view, given its default remote endpoint in LoadData, and closed and set
        /// to null in OnDispose.
        /// </summary>
        UdpClient UdpClient = new UdpClient();

        /// <summary>
        /// Private, so views come only from GetInstance. The host goes into RootGrid empty; its
        /// child panel is attached later in LoadData.
        /// </summary>
        private Unity3DScatterView()
        {

            Instance = this;

            InitializeComponent();

            WindowsFormsHost = new WindowsFormsHost();

            RootGrid.Children.Add(WindowsFormsHost);

 

        }

        public string GetTitle()
        {

            return Unity3DScatterViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }


        public void OnRealUpdate(DeviceModel deviceModel)
        {
            // ViewModel stays null until LoadData runs, so device updates arriving before that are
            // dropped.
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }

        public void OnAutoUpdate()
        {

        }

        public void OnDispose()
        {

            // Must run before the socket is closed below, because the quit message is sent through
            // UdpClient.
            UnityQuit();
            if (UdpClient != null)
            {
                UdpClient.Close();
                UdpClient = null;
            }

            if (this.UnityPanel != null)
            {
                this.UnityPanel.Stop();
                this.UnityPanel = null;
            }
            WindowsFormsHost.Dispose();

            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {

            // Panel start and UDP connect share one try block; a failure is only written to the
            // console, and the view model is still created below.
            try
            {
                this.UnityPanel = new UnityPanel(AppDirectoryUtils.GetProginsDir() + "3D\\ScatterPlot\\ScatterPlot.exe");

                WindowsFormsHost.Child = this.UnityPanel;

                // Connect on a UdpClient only fixes the default remote endpoint and sends nothing;
                // it is what lets the two-argument Send calls below work without an address.
                UdpClient.Connect(IPAddress.Parse("127.0.0.1"), 7401);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }


            ViewModel = new Unity3DScatterViewModel(this);
            this.DataContext = ViewModel;

            ViewModel.Init(deviceModelList);
        }

        public void SendPosition(object x, object y, object z)
        {
            // Each argument is formatted with its ToString; for example "1.5", "2" and "-3" become
            // "1.5,2,-3", and a null argument becomes an empty field.
            string message = string.Format("{0},{1},{2}", x, y, z);
            try
            {
                // 将消息转换为字节数组
                Byte[] sendBytes = Encoding.ASCII.GetBytes(message);

                UdpClient.Send(sendBytes, sendBytes.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

        }


        /// <summary>
        /// Asks the external process to exit by sending the text "Quit" as one datagram; any send
        /// error is only logged.
        /// </summary>
        public void UnityQuit()
        {
            try
            {
                string message = "Quit";
            
                    // 将消息转换为字节数组
                    Byte[] sendBytes = Encoding.ASCII.GetBytes(message);

                    UdpClient.Send(sendBytes, sendBytes.Length);
                

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

        }



        /// <summary>
        /// All three mouse handlers do the same thing: once a panel exists, they call its
        /// UnityPanel_MouseEnter with null sender and arguments.
        /// </summary>
        private void RootGrid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.UnityPanel != null)
            {
                this.UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.UnityPanel != null)
            {
                this.UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.UnityPanel != null)
            {
                this.UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }
    }
}
