/*
 * Hosts a Unity joint-model executable inside a Windows Forms host and streams each device's three
 * angles to it as text commands over UDP. A single view lives in the static Instance: GetInstance
 * creates it once, and DisposeInstance stops the hosted player before dropping it. LoadData starts
 * the player inside the host. OnRealUpdate reads AngleX, AngleY and AngleZ and calls SendAngle,
 * which sends at most one command every 50 ms to a local port. Mouse enter, move and down over the
 * control are all forwarded to the player's mouse-enter handler.
 */
using HandyControl.Controls;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Net.Sockets;
using System.Windows.Forms.Integration;
using Melvolin.Controls.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Views.OSGL;

namespace Melvolin.Controls.Modular.DataView.Modular.UnityJointModelView.Controls
{
    /// <summary>
    /// UnityJointModelView.xaml 的交互逻辑
    /// </summary>
    public partial class UnityJointModelView : UserControl , IDataView
    {
        public static UnityJointModelView Instance { get; private set; }

        public Entity.UnityJointModelViewOption UnityJointModelViewOption { get; set; }

        

        /// <summary>
        /// Only the first call's option is applied; a later call with a different option leaves the
        /// existing instance unchanged.
        /// </summary>
        public static UnityJointModelView GetInstance(Entity.UnityJointModelViewOption unityJointModelViewOption)
        {
            if (Instance == null)
            {
                Instance = new UnityJointModelView() { UnityJointModelViewOption = unityJointModelViewOption };
            }
            return Instance;
        }

        public static void DisposeInstance()
        {
            if (Instance != null)
            {
                // Stops the hosted player before the reference is cleared, so the next GetInstance
                // starts from a new view.
                Instance.OnDispose();
                Instance = null;
            }
        }
        /// <summary>
        /// Shared by all devices, so the 50 ms limit in SendAngle covers every device together.
        /// </summary>
        DateTime updateTime = DateTime.Now;
        
        private UnityJointModelView()
        {
            Instance = this;
            InitializeComponent();
            // The host is added to RootGrid here with no child; LoadData later sets the player as
            // its child.
            WindowsFormsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            this.RootGrid.Children.Add(WindowsFormsHost);
        }

        ~UnityJointModelView()
        {
            
        }

        public void OnDispose()
        {
            if (UnityPanel != null)
            {
                UnityPanel.Stop();
            }
        }

        public string GetTitle()
        {
            return UnityJointModelViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }


        private WinFromUnityPlayer UnityPanel;
        private WindowsFormsHost WindowsFormsHost;
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            #region 加载3D模型
            try
            {
                // If creating the player throws, the error only goes to the console and UnityPanel
                // stays null, so OnDispose and the mouse handlers skip it.
                UnityPanel = new WinFromUnityPlayer(AppDirectoryUtils.GetProginsDir() + "3D\\UnityJointModelView\\JointModel3D.exe");
                WindowsFormsHost.Child = this.UnityPanel;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            #endregion
        }

        /// <summary>
        /// 处理实时数据
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            // Angles are sent only when all three keys convert to doubles; a device missing any
            // one of them is skipped.
            if (deviceModel != null)
            {
                double AngleX = 0;
                double AngleY = 0;
                double AngleZ = 0;
                if (deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX, out AngleX) == true
                    && deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY, out AngleY) == true
                    && deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ, out AngleZ) == true
                    )
                {
                    SendAngle(deviceModel.DeviceName, AngleX, AngleY, AngleZ);
                }
            }
        }


        /// <summary>
        /// 发送方向
        /// </summary>
        public void SendAngle(string deviceName, double Roll, double Pitch, double Yaw)
        {
            // Calls within 50 ms of the last send are dropped. If two devices report 10 ms apart,
            // only the first reaches the model in that window.
            if (updateTime.AddMilliseconds(50)> System.DateTime.Now)
            {
                return;
            }
            updateTime = System.DateTime.Now;
            // Each send creates a new client, connects it to port 7402 on the local machine and
            // closes it in finally, so no socket outlives the call.
            UdpClient client = new UdpClient();
            try
            {
                client.Connect("127.0.0.1", 7402);
                // Commas separate the command's fields, so commas inside the name are replaced
                // with '*' to keep the name a single field.
                deviceName = deviceName.Replace(",", "*");
                // Example: device "A,1" with angles 1.5, 2, 3 gives
                // "AT+SetDeviceModelAngle=A*1,1.5,2,3" followed by CR LF; numbers use the invariant
                // culture's format.
                Byte[] cmdDate = Encoding.Default.GetBytes(String.Format(CultureInfo.InvariantCulture, "AT+SetDeviceModelAngle={0},{1},{2},{3}\r\n", deviceName, Roll, Pitch, Yaw));
                client.Send(cmdDate, cmdDate.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                client.Close();
            }
        }


        /// <summary>
        /// All three mouse handlers pass a null sender and null arguments, so the player's handler
        /// receives no event details.
        /// </summary>
        private void RootGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }
        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (UnityPanel != null)
            {
                UnityPanel.UnityPanel_MouseEnter(null, null);
            }
        }
        public void OnAutoUpdate()
        {
        }
    }
}
