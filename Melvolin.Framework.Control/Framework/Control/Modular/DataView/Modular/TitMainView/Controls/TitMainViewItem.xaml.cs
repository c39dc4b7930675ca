/*
 * Draws one device's attitude as a level gauge, a 3D rotation, three angle labels and a rotating
 * compass image, and sends calibration frames to the device. TurnAngle only stores the latest X, Y
 * and Z and raises two flags. Two background threads started in the constructor poll those flags,
 * every 200 ms for the gauge and every 50 ms for the rest, and queue the actual drawing on the UI
 * thread. Bursts of TurnAngle calls between polls therefore collapse into one redraw that uses the
 * newest angles.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using metergroup;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// TitMainViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class TitMainViewItem : UserControl
    {
        AccCalOption _AccCalOption;
        PitchAndBank TempPitchAndBank;
        /// <summary>
        /// Latest X, Y and Z angles, in that order. TurnAngle writes them on the caller's thread;
        /// the dispatched callbacks read them later and use whatever values are current when they
        /// run.
        /// </summary>
        double[] curAngles = new double[3];
        /// <summary>
        /// Set by TurnAngle and cleared by the polling thread, both under objLock; IsRefreshCompass
        /// follows the same rule.
        /// </summary>
        bool IsRefreshPitch = false;
        bool IsRefreshCompass = false;
        Thread RefreshPitchThread;
        Thread RefreshCompassThread;
        object objLock = new object();
        public TitMainViewItem(AccCalOption accCalOption)
        {
            InitializeComponent();
            _AccCalOption = accCalOption;
            TempPitchAndBank = new metergroup.PitchAndBank();
            TempPitchAndBank.Visible = true;
            // Background threads do not keep the process running once all foreground threads have
            // ended.
            RefreshPitchThread = new Thread(RefreshPitchTh);
            RefreshPitchThread.IsBackground = true;
            RefreshPitchThread.Start();
            RefreshCompassThread = new Thread(RefreshCompassTh);
            RefreshCompassThread.IsBackground = true;
            RefreshCompassThread.Start();
        }


        internal void Init(List<DeviceModel> deviceModelList)
        {
        }

        internal void Update()
        {
        }

        void RefreshPitchTh()
        {
            bool bolUpdate = false;
            while (true)
            {
                // bolUpdate stays true from queuing until the UI callback finishes, so at most one
                // gauge update is pending at a time; e.g. six TurnAngle calls within 200 ms give
                // one redraw.
                if (IsRefreshPitch && (bolUpdate == false))
                {
                    bolUpdate = true;
                    lock (objLock)
                    {
                        IsRefreshPitch = false;
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            PitchAndBankChange(curAngles[0], curAngles[1]);
                            bolUpdate = false;
                        }));
                    }
                }
                Thread.Sleep(200);
            }
        }
        void RefreshCompassTh()
        {
            bool bolUpdate = false;
            while (true)
            {
                // Uses the same hand-off as the gauge loop but polls every 50 ms, so at 30
                // TurnAngle calls per second the labels and compass redraw at most about 20 times
                // per second.
                if (IsRefreshCompass && (bolUpdate == false))
                {
                    bolUpdate = true;
                    lock (objLock)
                    {
                        IsRefreshCompass = false;
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            myAngleRotation.Axis = new System.Windows.Media.Media3D.Vector3D(curAngles[0], curAngles[1], curAngles[2]);
                            // The rotation axis is the vector of all three angles, and the
                            // rotation angle is the Y value; e.g. angles (10, 20, 30) rotate 20°
                            // about the axis (10, 20, 30).
                            myAngleRotation.Angle = curAngles[1];
                            txt_AngleX.Text = curAngles[0].ToString() + "°";
                            txt_AngleY.Text = curAngles[1].ToString() + "°";
                            txt_AngleZ.Text = curAngles[2].ToString() + "°";
                            // The compass turns by the negated Z angle. WPF measures positive
                            // angles clockwise, so a Z of 30 turns the image 30°
                            // counter-clockwise.
                            CompassRefresh((float)(-curAngles[2]));
                            bolUpdate = false;
                        }));
                    }
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Exceptions raised by Abort are swallowed. After this, TurnAngle still sets the flags,
        /// but nothing redraws.
        /// </summary>
        public void AbortRefreshThread()
        {
            try
            {
                RefreshCompassThread.Abort();
                RefreshPitchThread.Abort();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 设置角度
        /// </summary>
        /// <param name="angleX">X轴角度</param>
        /// <param name="angleY">Y轴角度</param>
        /// <param name="angleZ">Z轴角度</param>
        public void TurnAngle(double angleX, double angleY, double angleZ)
        {
            curAngles[0] = angleX;
            curAngles[1] = angleY;
            curAngles[2] = angleZ;
            lock (objLock)
            {
                IsRefreshPitch = true;
                IsRefreshCompass = true;
            }
        }

        private void PitchAndBankChange(double angleX, double angleY)
        {
           
                Gradienter.SetValue(angleX, angleY);


        }
        /// <summary>
        /// 刷新罗盘
        /// </summary>
        /// <param name="fAngleZ">Z角度</param>
        void CompassRefresh(float fAngleZ)
        {
            try
            {
                // Below 100 pixels, including the zero width before the first layout pass, the
                // compass transform is left as it is.
                if (CompassImgCtl.ActualWidth < 100)
                    return;

                // The rotation is about the image centre: with ActualWidth 300 the centre is (150,
                // 150). Setting Height to Width keeps the image square, so that point stays in its
                // middle.
                double dRadius = CompassImgCtl.ActualWidth / 2;
                CompassImgCtl.Height = CompassImgCtl.Width;
                System.Windows.Media.RotateTransform rotate_transform = new System.Windows.Media.RotateTransform(fAngleZ, dRadius, dRadius);
                CompassImgCtl.RenderTransform = rotate_transform;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void ConfigSetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Needs a non-null option, which is why the owning view hides this button on its
            // placeholder item.
            IxtaNexBroadcastHelper.OpenConfiguratorBroadcast(this._AccCalOption.DeviceModel.DeviceName);
        }

        private void AlarmSetBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Frame set depends on protocol: a Modbus unlock, register 1 write and save frame for every
        /// Modbus spelling (MODBUS is the same value, so its single-frame branch is not reached); or
        /// three raw frames otherwise. If ADDR is missing under Modbus, nothing is sent.
        /// </summary>
        private void ACCOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            List<Byte[]> ls = new List<byte[]>();
            // Runs on the UI thread, and each frame is followed by a 50 ms sleep, so three frames
            // block the UI for about 150 ms. AutoReadPause stays set until the last frame has been
            // sent.
            DataProcessorContext.AutoReadPause = true;
            if (_AccCalOption.Protocol == ZalneTecProtocol.MODBUSRTURORDMA)//modbus foc
            {
                byte btAddr;
                if (_AccCalOption.DeviceModel.GetDeviceDataToByte(attribute: "ADDR", out btAddr))
                {
                    ls.Add(Modbus16Utils.GetWrite(btAddr, 0x69, 46472));
                    ls.Add(Modbus16Utils.GetWrite(btAddr, 1, 8));
                    ls.Add(Modbus16Utils.GetWrite(btAddr, 0X00, 0X00));
                }
            }
            else
            {
                if (_AccCalOption.Protocol == ZalneTecProtocol.MODBUS)//modbus
                {
                    ls.Add(new byte[] { 0xFF, 0xAA, 0x67 });
                }
                else//melvolin
                {
                    ls.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                    ls.Add(new byte[] { 0xFF, 0xAA, 0x01, 0x08, 0x00 });
                    ls.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
                }
            }
            for (int i = 0; i < ls.Count; i++)
            {
                this._AccCalOption.DeviceModel.SendProtocolData(ls[i]);
                Thread.Sleep(50);
            }
            DataProcessorContext.AutoReadPause = false;
        }

        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
