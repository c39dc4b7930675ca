/*
 * Embeds an external joint-model program in a WPF control and sends it each device's angles as a
 * text command. The view is a singleton created by GetInstance and cleared by DisposeInstance,
 * which stops the panel. LoadData only starts the panel. OnRealUpdate reads AngleX, AngleY and
 * AngleZ and calls SendAngle, which allows one message every 50 ms per device name and sends the
 * line by UDP to port 7402 on the local machine.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Windows.Input;
using Melvolin.Framework.Control.Modular.DataView.Modular.UnityJointModelView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.UnityJointModelView.Controls
{
    /// <summary>
    /// UnityJointModelView.xaml 的交互逻辑
    /// </summary>
    public partial class UnityJointModelView: IDataView
    {
        public static UnityJointModelView Instance { get; private set; }
        public UnityJointModelViewOption UnityJointModelViewOption { get; set; }

        private UnityPanel UnityPanel;

        private System.Windows.Forms.Integration.WindowsFormsHost WindowsFormsHost;

        /// <summary>
        /// Once an instance exists, the passed option is ignored and the first one stays.
        /// </summary>
        public static UnityJointModelView GetInstance(UnityJointModelViewOption unityJointModelViewOption)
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
                Instance.OnDispose();
                Instance = null;
            }
        }
        /// <summary>
        /// Holds the last send time per device name; SendAngle reads and writes it.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, DateTime> updateTimes = new System.Collections.Concurrent.ConcurrentDictionary<string, DateTime>();
        private UnityJointModelView()
        {
            Instance = this;
            InitializeComponent();
            WindowsFormsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            RootGrid.Children.Add(WindowsFormsHost);
        }
        ~UnityJointModelView()
        {
          
        }

        public void OnDispose()
        {
            if (UnityPanel != null)
                UnityPanel.Stop();
        }
        public string GetTitle()
        {
            return UnityJointModelViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            try
            {
                // On failure the panel stays null, and OnDispose and the mouse handlers then skip
                // it.
                UnityPanel = new UnityPanel(AppDirectoryUtils.GetProginsDir()+ "3D\\UnityJointModelView\\JointModel3D.exe");
                WindowsFormsHost.Child = UnityPanel;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (deviceModel != null)
            {
                // All three angles must be present; AngleX, AngleY and AngleZ map to roll, pitch
                // and yaw.
                if (deviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleX, out double x)
                    && deviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleY, out double y)
                    && deviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleZ, out double z))
                {
                    SendAngle(deviceModel.DeviceName, x, y, z);
                }
            }
        }

        public void SendAngle(string deviceName,double Roll,double Pitch,double Yaw)
        {
            // Each device has its own 50 ms throttle, so one device's angles do not hold back
            // another's.
            DateTime updateTime;
            // A name with no entry yet always sends.
            if (updateTimes.TryGetValue(deviceName, out updateTime) && updateTime.AddMilliseconds(50)> DateTime.Now)
            {
                return;
            }
            // The time is recorded before sending, so a failed send still blocks that device for
            // 50 ms.
            updateTimes[deviceName] = DateTime.Now;
            // A new client is made for each message and closed in finally, whether or not the send
            // succeeds.
            UdpClient sender = new UdpClient();
            try
            {

                sender.Connect("127.0.0.1", 7402);
                // Commas separate the fields, so they are replaced in the name: "Arm,L" becomes
                // "Arm*L".
                deviceName = deviceName.Replace(",", "*");
                // Invariant culture keeps '.' as the decimal mark, so 12.5 never prints as "12,5"
                // and adds a field; the result looks like
                // "AT+SetDeviceModelAngle=Arm*L,12.5,-3,90\r\n".
                byte[] data = Encoding.Default.GetBytes(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AT+SetDeviceModelAngle={0},{1},{2},{3}\r\n", deviceName, Roll, Pitch, Yaw));
                sender.Send(data, data.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                sender.Close();
            }
        }

        private void RootGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (UnityPanel!=null)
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

        /// <summary>
        /// Angles arrive only through OnRealUpdate; there is no periodic work.
        /// </summary>
        public void OnAutoUpdate()
        {

        }
    }
}
