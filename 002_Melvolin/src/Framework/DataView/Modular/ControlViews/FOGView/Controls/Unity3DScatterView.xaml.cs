/*
 * Shows a 3D scatter plot by hosting an external executable inside a WindowsFormsHost and
 * streaming points to it over UDP on the local machine. The view is a singleton. GetInstance
 * creates it, and LoadData starts the player, connects the socket and creates the
 * Unity3DScatterViewModel. OnRealUpdate passes each device update to that model, which calls back
 * into SendPosition. DisposeInstance runs OnDispose and clears the singleton, so a later
 * GetInstance builds a new view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.DataView.Modular.Unity3DScatterView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls
{
    /// <summary>
    /// Unity3DScatterView.xaml 的交互逻辑
    /// </summary>
    public partial class Unity3DScatterView : UserControl, IDataView
    {
        private static Unity3DScatterView Instance;

        private Unity3DScatterViewModel ViewModel;

        public Unity3DScatterViewOption Unity3DScatterViewOption { get; set; }

        /// <summary>
        /// The option is applied only when the instance is first created; later calls return the
        /// existing view and ignore the argument.
        /// </summary>
        public static Unity3DScatterView GetInstance(Unity3DScatterViewOption unity3DScatterViewOption)
        {
            if (Instance == null)
            {
                Instance = new Unity3DScatterView
                {
                    Unity3DScatterViewOption = unity3DScatterViewOption
                };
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

        /// <summary>
        /// Connect in LoadData fixes this client's default remote endpoint, which the Send calls
        /// below rely on because they pass no address.
        /// </summary>
        private System.Net.Sockets.UdpClient UdpClient = new System.Net.Sockets.UdpClient();

        #region 单例
        /// <summary>
        /// Private so creation goes through GetInstance. The WindowsFormsHost is added to RootGrid
        /// here but receives its child only in LoadData.
        /// </summary>
        private Unity3DScatterView()
        {
            Instance = this;
            InitializeComponent();
            WindowsFormsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            RootGrid.Children.Add(WindowsFormsHost);
        }
        #endregion




        #region 3D动画

        WinFromUnityPlayer UnityPanel;
        System.Windows.Forms.Integration.WindowsFormsHost WindowsFormsHost;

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
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }

        public void OnAutoUpdate()
        {

        }

        /// <summary>
        /// The Quit message goes out first, while the socket is still open; then the socket is
        /// closed and the panel stopped.
        /// </summary>
        public void OnDispose()
        {
            UnityQuit();
            if (UdpClient != null)
            {
                UdpClient.Close();
                UdpClient = null;
            }
            if (UnityPanel != null)
            {
                UnityPanel.Stop();
                UnityPanel = null;
            }
            WindowsFormsHost.Dispose();
            ViewModel.Dispose();
        }

        public void LoadData(System.Collections.Generic.List<DeviceModel> deviceModelList)
        {
            try
            {
                // The player path is the directory returned by GetProginsDir plus a fixed relative
                // path. If creating the player or connecting fails, the error is only written to
                // the console. The view model is still created, so updates keep arriving and their
                // sends fail quietly.
                UnityPanel = new WinFromUnityPlayer(Framework.Core.Utils.AppDirectoryUtils.GetProginsDir() + @"3D\ScatterPlot\ScatterPlot.exe");
                WindowsFormsHost.Child = UnityPanel;
                UdpClient.Connect(System.Net.IPAddress.Parse("127.0.0.1"), 7401);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            ViewModel = new Unity3DScatterViewModel(this);
            DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }


        public void SendPosition(object x, object y, object z)
        {
            // The payload is the three values joined by commas as ASCII text; for example, 1.5, 2
            // and 3 give "1.5,2,3", and a null value yields an empty field.
            string v = string.Format("{0},{1},{2}", x, y, z);
            try
            {
                Byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes(v);
                UdpClient.Send(sendBytes, sendBytes.Length);
            }
            catch (Exception m)
            {
                Console.WriteLine(m.ToString());
            }
        }

        public void UnityQuit()
        {
            try
            {
                // The fixed "Quit" datagram uses the same connected socket, so it must be sent
                // before OnDispose closes UdpClient.
                Byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes("Quit");
                UdpClient.Send(sendBytes, sendBytes.Length);
            }
            catch (Exception m)
            {
                Console.WriteLine(m.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Mouse enter, move and press over the view all forward to the panel's
        /// UnityPanel_MouseEnter handler; each does nothing until LoadData has created the panel.
        /// </summary>
        private void RootGrid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }

        private void UserControl_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }

        private void Grid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }
    }
}
