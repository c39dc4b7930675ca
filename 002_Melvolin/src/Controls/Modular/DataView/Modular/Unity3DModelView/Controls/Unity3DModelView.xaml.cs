/*
 * Drives an external 3D pose model. When loaded, the view opens a Unity player executable; on each
 * device update it turns roll, pitch and yaw into a quaternion, packs it into a binary message and
 * sends it through ClsRTISender. One shared view is kept in the static Instance: GetInstance
 * creates or reconfigures it, and DisposeInstance closes the sender and player before dropping it.
 * LoadData creates the sender and the view model, and OnRealUpdate passes each device to the view
 * model. The view model calls SetAngle only when all three angle values are present, and SetAngle
 * sends at most one message every 50 ms.
 */
using HandyControl.Properties.Langs;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Sockets;
using Melvolin.Controls.Modular.AccCal.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Controls.Modular.DataView.Modular.Unity3DModelView.Entity;
using System.Security.Policy;
using Melvolin.Controls.Modular.DataView.Modular.Unity3DModel.Utils;
using Melvolin.Controls.Modular.UnityPanel;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.Unity3DModelView.Controls
{
    /// <summary>
    /// Unity3DModelView.xaml 的交互逻辑
    /// </summary>
    public partial class Unity3DModelView : UserControl, IDataView
    {
        /// <summary>
        /// Set by the private constructor as well as by GetInstance, and cleared only by
        /// DisposeInstance.
        /// </summary>
        public static Unity3DModelView Instance { get; private set; }

        public Unity3DModelViewOption Unity3DModelViewOption { get; set; }
        public Unity3DModelViewModel ViewModel { get; set; }

        /// <summary>
        /// An existing instance is returned with its option replaced by the argument, so the most
        /// recent caller's option wins.
        /// </summary>
        public static Unity3DModelView GetInstance(Unity3DModelViewOption unity3DModelViewOption)
        {
            if (Instance == null)
            {
                Instance = new Unity3DModelView() { Unity3DModelViewOption = unity3DModelViewOption };
            }
            else
            {
                Instance.Unity3DModelViewOption = unity3DModelViewOption;
            }
            return Instance;
        }

        public static void DisposeInstance()
        {
            if (Instance != null)
            {
                // Closes the sender and player before the reference is dropped, so a later
                // GetInstance builds a fresh view.
                Instance.OnDispose();
                Instance = null;
            }
        }
        DateTime updateTime = DateTime.Now;
        private Unity3DModelView()
        {
            Instance = this;
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Skips opening when the player is already running, so loading the control again does
            // not start a second copy.
            if (UPlayer.IsOpen == false)
            {
                UPlayer.Open(AppDirectoryUtils.GetProginsDir() + "3D\\Unity3DModelView\\run.exe");
            }
        }

        public void OnDispose()
        {
            // The sender is null if LoadData never ran or if creating it threw.
            if (udpRTISender != null)
            {
                udpRTISender.Close();
            }
            if (this.UPlayer != null)
                this.UPlayer.Close();
        }

        public string GetTitle()
        {
            return Unity3DModelViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public ClsRTISender udpRTISender;
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            #region udp发送角度
            // A failure to create the sender is only written to the console. udpRTISender then
            // stays null, and SetAngle still builds messages but sends none.
            try
            {
                udpRTISender = new ClsRTISender(1, 3, 2008);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            #endregion
            // A new view model is bound as DataContext on each load; OnRealUpdate does nothing
            // until this has run.
            ViewModel = new Unity3DModelViewModel(this);
            this.DataContext = this.ViewModel;
            ViewModel.Init(deviceModelList);
        }

        /// <summary>
        /// 处理实时数据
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

        /// <summary>
        /// 发送方向
        /// </summary>
        public void SetAngle(double Roll, double Pitch, double Yaw)
        {
            // Drops calls within 50 ms of the last accepted one. After a send at 0 ms, a call at
            // 30 ms is skipped, and the next send can happen from 50 ms on.
            if (updateTime.AddMilliseconds(50) > System.DateTime.Now)
            {
                return;
            }
            updateTime = System.DateTime.Now;



            byte cursor = 0;
            // 81 bytes: one leading byte, then three center doubles, three scale doubles and four
            // quaternion doubles at 8 bytes each.
            byte[] buffer = new byte[1 + (8 * 3) + (8 * 3) + (8 * 4)];
            buffer[cursor] = 12;
            cursor++;
            double[] center = new double[3];
            double[] Scale = new double[3];
            double[] quaternionXYZW = new double[4];
            double[] EularAngle = new double[3];
            center[0] = 60000;
            center[1] = 60000;
            center[2] = 60000;
            Scale[0] = 1;
            Scale[1] = 1;
            Scale[2] = 1;
            // Angles arrive in degrees and are converted to radians; 90 degrees becomes π/2, about
            // 1.5708.
            EularAngle[0] = Roll * Math.PI / 180;
            EularAngle[1] = Pitch * Math.PI / 180;
            EularAngle[2] = Yaw * Math.PI / 180;
            // Center and scale are fixed, so only the quaternion changes between messages.
            EularXYZToQuaternion(EularAngle, quaternionXYZW);
            // BitConverter writes each double in the machine's byte order. After the ten doubles,
            // cursor is 81, and that value is passed as the length to send.
            BitConverter.GetBytes(center[0]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(center[1]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(center[2]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(Scale[0]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(Scale[1]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(Scale[2]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(quaternionXYZW[0]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(quaternionXYZW[1]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(quaternionXYZW[2]).CopyTo(buffer, cursor); cursor += 8;
            BitConverter.GetBytes(quaternionXYZW[3]).CopyTo(buffer, cursor); cursor += 8;
            if (udpRTISender != null)
            {
                udpRTISender.SendRTIMessage(buffer, cursor);
            }

        }


        /// <summary>
        /// Converts Euler angles in radians, eA = {roll, pitch, yaw}, into Q using half-angle sines
        /// and cosines; Q[0] gets the term led by the product of all three cosines. With all angles
        /// zero, Q becomes {1, 0, 0, 0}. With roll π and the others zero, e1 = 1 and e2 = 0, giving
        /// {0, 1, 0, 0}.
        /// </summary>
        private void EularXYZToQuaternion(double[] eA, double[] Q)
        {
            double c1 = Math.Sin(eA[2] / 2);
            double c2 = Math.Cos(eA[2] / 2);
            double d1 = Math.Sin(eA[1] / 2);
            double d2 = Math.Cos(eA[1] / 2);
            double e1 = Math.Sin(eA[0] / 2);
            double e2 = Math.Cos(eA[0] / 2);

            Q[0] = e2 * d2 * c2 + e1 * d1 * c1;
            Q[1] = e1 * d2 * c2 - e2 * d1 * c1;
            Q[2] = e2 * d1 * c2 + e1 * d2 * c1;
            Q[3] = e2 * d2 * c1 - e1 * d1 * c2;
        }

    }


    /// <summary>
    /// Sits between OnRealUpdate and SetAngle, passing the device's AngleX, AngleY and AngleZ on as
    /// roll, pitch and yaw.
    /// </summary>
    public class Unity3DModelViewModel
    {
        Unity3DModelView View;
        public Unity3DModelViewModel(Unity3DModelView unity3DModelView)
        {
            View = unity3DModelView;
        }
        internal void Init(List<DeviceModel> deviceModelList)
        {
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            if (deviceModel != null)
            {
                double AngleX = 0;
                double AngleY = 0;
                double AngleZ = 0;
                // All three keys must convert to doubles; if any is missing or fails to convert,
                // no angle is sent for this update.
                if (deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX, out AngleX) == true
                    && deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY, out AngleY) == true
                    && deviceModel.GetDeviceDataToDouble(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ, out AngleZ) == true
                    )
                {
                    View.SetAngle(AngleX, AngleY, AngleZ);
                }
            }
        }
    }
}
