/*
 * Embeds an external Unity program in a WPF control and drives its model's orientation from device
 * angle readings. The view is a singleton: GetInstance creates it or swaps in a new option, and
 * DisposeInstance closes the RTI sender, stops the panel and clears Instance. LoadData starts the
 * panel and the sender, then attaches Unity3DModelViewModel as DataContext. Each OnRealUpdate goes
 * through that model, which reads AngleX, AngleY and AngleZ and calls SetAngle. SetAngle allows at
 * most one packet per 50 ms, converts degrees to a quaternion, and packs position, scale and
 * rotation into an 81-byte packet for the sender.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls
{
    /// <summary>
    /// Unity3DModelView.xaml 的交互逻辑
    /// </summary>
    public partial class Unity3DModelView: IDataView
    {
        public static Unity3DModelView Instance { get; private set; }
        public Unity3DModelViewOption Unity3DModelViewOption { get; set; }

        private UnityPanel UnityPanel;
        public clsRTISender udpRTISender;
        private System.Windows.Forms.Integration.WindowsFormsHost WindowsFormsHost;
        public Unity3DModelViewModel ViewModel { get; set; }
        /// <summary>
        /// A later call keeps the existing control but replaces its option, so GetTitle reflects
        /// the newest option.
        /// </summary>
        public static Unity3DModelView GetInstance(Unity3DModelViewOption unity3DModelViewOption)
        {
            if (Instance == null)
            {
                Instance = new Unity3DModelView() { Unity3DModelViewOption = unity3DModelViewOption };
            }
            else {
                Instance.Unity3DModelViewOption = unity3DModelViewOption;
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
        /// Starts at construction time, so SetAngle calls within the first 50 ms after construction
        /// are dropped.
        /// </summary>
        private System.DateTime updateTime = System.DateTime.Now;
        private Unity3DModelView()
        {
            Instance = this;
            InitializeComponent();
            WindowsFormsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            // The host is placed now but gets its child only in LoadData.
            RootGrid.Children.Add(WindowsFormsHost);
        }
        ~Unity3DModelView()
        {
          
        }

        public void OnDispose()
        {
            // Each part is checked because LoadData may have failed before creating it.
            if (udpRTISender != null)
                udpRTISender.Close();
            if (UnityPanel != null)
                UnityPanel.Stop();
        }
        public string GetTitle()
        {
            return Unity3DModelViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            try
            {
                // If this throws, the panel and sender stay null, the error is printed, and the
                // view model below is still created.
                UnityPanel = new UnityPanel(AppDirectoryUtils.GetProginsDir()+ "3D\\Unity3DModelView\\run.exe");
                WindowsFormsHost.Child = UnityPanel;

                udpRTISender = new clsRTISender(1, 3, 2008);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            // Runs even when the panel failed, so updates still reach SetAngle and are simply not
            // sent.
            ViewModel = new Unity3DModelViewModel(this);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        /// <summary>
        /// Device updates are ignored until LoadData has created the view model.
        /// </summary>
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
        public void SetAngle(double Roll,double Pitch,double Yaw)
        {
            // Drops calls within 50 ms of the last accepted one: after an accept at 0 ms, calls at
            // 30 ms and 49 ms return here and a call at 50 ms is accepted.
            if (updateTime.AddMilliseconds(50)> DateTime.Now)
            {
                return;
            }
            updateTime = DateTime.Now;
            // 81 bytes are one leading byte plus ten doubles of 8 bytes each: three position,
            // three scale and four quaternion values.
            byte index = 0,
                 total = 81;
            byte[] packet = new byte[total];
            // The payload starts at offset 1, after this fixed first byte.
            packet[0] = 12;
            index++;
            double[] pos = new double[3],
                     scale = new double[3],
                quater = new double[4],
                agl = new double[3];
            // Position and scale are constant, so only the rotation changes between packets.
            pos[0] = 60000;
            pos[1] = 60000;
            pos[2] = 60000;
            scale[0] = 1;
            scale[1] = 1;
            scale[2] = 1;
            // Converts degrees to radians: 90 becomes about 1.5708.
            agl[0] = Roll * Math.PI / 180;
            agl[1] = Pitch * Math.PI / 180;
            agl[2] = Yaw * Math.PI / 180;
            EularXYZToQuaternion(agl, quater);

            // BitConverter writes each double in the machine's byte order; index reaches 81 after
            // the ten values.
            BitConverter.GetBytes(pos[0]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(pos[1]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(pos[2]).CopyTo(packet, index); index += 8;

            BitConverter.GetBytes(scale[0]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(scale[1]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(scale[2]).CopyTo(packet, index); index += 8;

            BitConverter.GetBytes(quater[0]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(quater[1]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(quater[2]).CopyTo(packet, index); index += 8;
            BitConverter.GetBytes(quater[3]).CopyTo(packet, index); index += 8;

            // The length passed is the final index, 81, so the whole packet is sent.
            if (udpRTISender != null)
                udpRTISender.SendRTIMessage(packet, index);
        }

        /// <summary>
        /// Takes [roll, pitch, yaw] in radians and writes Q as [w, x, y, z], in the yaw-pitch-roll
        /// product form, from the half-angle sines and cosines. All zeros give [1, 0, 0, 0]; roll
        /// 90° gives [0.7071, 0.7071, 0, 0].
        /// </summary>
        private void EularXYZToQuaternion(double[] eA,double[] Q)
        {
               double sinYaw = Math.Sin(eA[2] / 2), cosYaw = Math.Cos(eA[2] / 2);
               double sinPitch = Math.Sin(eA[1] / 2), cosPitch = Math.Cos(eA[1] / 2);
               double sinRoll = Math.Sin(eA[0] / 2), cosRoll = Math.Cos(eA[0] / 2);

                // Yaw 90° alone gives [0.7071, 0, 0, 0.7071], and pitch 90° alone gives [0.7071,
                // 0, 0.7071, 0].
                Q[0] = cosRoll * cosPitch * cosYaw + sinRoll * sinPitch * sinYaw; 
                Q[1] = sinRoll * cosPitch * cosYaw - cosRoll * sinPitch * sinYaw; 
                Q[2] = cosRoll * sinPitch * cosYaw + sinRoll * cosPitch * sinYaw; 
                Q[3] = cosRoll * cosPitch * sinYaw - sinRoll * sinPitch * cosYaw; 
        }

        /// <summary>
        /// Mouse enter, mouse move and button press all forward to the panel's enter handler with
        /// null arguments.
        /// </summary>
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
    }

    /// <summary>
    /// Bridges device updates to the view; it keeps no state beyond the view, and its Init does
    /// nothing.
    /// </summary>
    public class Unity3DModelViewModel
    {
        Unity3DModelView View;
        public Unity3DModelViewModel(Unity3DModelView unity3DModelView)
        {
            this.View = unity3DModelView;
        }

        internal void Init(List<DeviceModel> deviceModelList)
        {            
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            if (deviceModel != null)
            {
                // All three angles must read as doubles, and if any is missing no update is made;
                // AngleX, AngleY and AngleZ become roll, pitch and yaw.
                if (deviceModel.GetDeviceDataToDouble( ZalneTecKey.AngleX,out double x)
                    && deviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleY, out double y)
                    && deviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleZ, out double z))
                {
                    View.SetAngle(x, y, z);
                }
            }
        }
    }
}
