/*
 * Shows tilt angles on a level gauge and a compass view, and decouples the caller's update rate
 * from UI redraws. TurnAngle stores the latest three angles in a shared array and raises two
 * flags. Two background threads, started in the constructor, poll those flags every 200 ms and
 * every 50 ms, and each keeps at most one redraw pending on the dispatcher. The pitch thread feeds
 * the first two angles to the gradienter. The compass thread sets three rotation transforms, fills
 * the text readouts and turns the compass image by the negated third angle. AbortRefreshThread
 * stops both loops; otherwise they run until the process ends.
 */
using metergroup;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.XPath;
using Melvolin.Controls.Modular.AccCal.Entity;
using Melvolin.Controls.Modular.Gradienter.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.TitMainView.Controls
{
    public partial class TitMainViewItem : UserControl
    {
        metergroup.PitchAndBank TempPitchAndBank; 

        /// <summary>
        /// 是否刷新倾角
        /// </summary>
        bool IsRefreshPitch = false;

        /// <summary>
        /// 是否刷新罗盘
        /// </summary>
        bool IsRefreshCompass = false;

        Thread RefreshPitchThread;
        Thread RefreshCompassThread;


        /// <summary>
        /// Indices 0, 1 and 2 hold X, Y and Z. The queued redraws read them on the UI thread when
        /// they run, not when they were queued.
        /// </summary>
        double[] curAngles = new double[3];

        /// <summary>
        /// Guards the two refresh flags shared by TurnAngle and the polling threads.
        /// </summary>
        object objLock = new object();

        AccCalOption _AccCalOption;

        public TitMainViewItem(AccCalOption accCalOption)
        {
            InitializeComponent();

            _AccCalOption = accCalOption;

            TempPitchAndBank = new PitchAndBank();
            TempPitchAndBank.Visible = true;

            // Both threads are background threads, so they do not keep the process alive. They
            // start at once and idle until TurnAngle raises the flags.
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

        /// <summary>
        /// 刷新倾角
        /// </summary>
        private void RefreshPitchTh()
        {
            // bolUpdate stays true from posting a redraw until that redraw has run on the UI
            // thread, so only one pitch update is queued at a time. Flags raised in the meantime
            // are picked up on a later pass.
            bool bolUpdate = false;
            while (true)
            {
                if (IsRefreshPitch && bolUpdate == false)
                {
                    bolUpdate = true;

                    lock (objLock)
                    {
                        // 更新倾角
                        IsRefreshPitch = false;
                        // The flag is cleared before posting, so several TurnAngle calls within
                        // one 200 ms interval collapse into a single redraw that uses the angles
                        // current when it runs.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            PitchAndBankChange(curAngles[0], curAngles[1]);
                            bolUpdate = false;
                        }));

                    }

                }

                // For example, at 20 TurnAngle calls per second the gauge still redraws at most
                // about 5 times per second.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Follows the same pattern as RefreshPitchTh but polls every 50 ms, so the compass can
        /// redraw up to about 20 times per second.
        /// </summary>
        private void RefreshCompassTh()
        {
            bool bolUpdate = false;
            while (true)
            {
                if (IsRefreshCompass && bolUpdate == false)
                {
                    bolUpdate = true;
                    lock (objLock)
                    {
                        // 更新
                        IsRefreshCompass = false;
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            myAngleRotationX.Angle = curAngles[0];
                            myAngleRotationY.Angle = curAngles[1];
                            myAngleRotationZ.Angle = curAngles[2];

                            txt_AngleX.Text = curAngles[0].ToString() + "°";
                            txt_AngleY.Text = curAngles[1].ToString() + "°";
                            txt_AngleZ.Text = curAngles[2].ToString() + "°";

                            // The heading is negated before the image is rotated: Z = 30 makes
                            // CompassRefresh rotate by -30 degrees, which is counter-clockwise in
                            // WPF.
                            CompassRefresh((float)-curAngles[2]);

                            bolUpdate = false;
                        }));
                    }
                }

                Thread.Sleep(50);
            }
        }


        /// <summary>
        /// Thread.Abort can throw, for example on runtimes that do not support it, and the
        /// exception is only written to debug output. If aborting the compass thread throws, the
        /// pitch thread is not aborted.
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
               System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 倾角，罗盘转动
        /// </summary>
        /// <param name="angleX"></param>
        /// <param name="angleY"></param>
        /// <param name="angleZ"></param>
        public void TurnAngle(double angleX, double angleY, double angleZ)
        {
            // The angles are written before the flags are raised, so a poll that sees a raised
            // flag finds these values already in the array.
            curAngles[0] = angleX;
            curAngles[1] = angleY;
            curAngles[2] = angleZ;

            lock (objLock)
            {
                IsRefreshPitch = true;
                IsRefreshCompass = true;
            }
        }

        /// <summary>
        /// 改变倾角
        /// </summary>
        /// <param name="angleX"></param>
        /// <param name="angleY"></param>
        private void PitchAndBankChange(double angleX, double angleY)
        {
            Gradienter.SetValue(angleX, angleY);
        }


        /// <summary>
        /// 罗盘刷新
        /// </summary>
        /// <param name="fAngleZ"></param>
        private void CompassRefresh(float fAngleZ)
        {
            try
            {
                // Below 100 px of rendered width, which includes the zero width before the first
                // layout pass, no rotation is applied.
                if (CompassImgCtl.ActualWidth < 100) return;

                // Height is set to Width so the image is square, which puts its centre at half the
                // width on both axes; for example, ActualWidth 240 gives a pivot of (120, 120).
                double fWidth = CompassImgCtl.ActualWidth / 2;
                CompassImgCtl.Height = CompassImgCtl.Width;

                RotateTransform rotate1 = new RotateTransform(fAngleZ, fWidth, fWidth);

                CompassImgCtl.RenderTransform = rotate1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void ConfigSetBtn_Click(object sender, RoutedEventArgs e)
        {
            IxtaNexBroadcastHelper.OpenConfiguratorBroadcast(_AccCalOption.DeviceModel.DeviceId);
        }

        private void AlarmSetBtn_Click(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Builds the calibration command for the configured protocol and sends each frame with a
        /// 50 ms pause on the UI thread while automatic reading is paused. In the Modbus branch, a
        /// missing "ADDR" entry leaves the list empty, so nothing is sent, but the pause is still
        /// set and cleared.
        /// </summary>
        private void ACCOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            List<byte[]> lstSendData = new List<byte[]>();

            DataProcessorContext.AutoReadPause = true;

            byte devId;
               
            // Modbus协议
            if (_AccCalOption.Protocol == ZalneTecProtocol.Modbus)
            {
                if (_AccCalOption.DeviceModel.GetDeviceDataToByte("ADDR", out devId))
                {
                    // 解锁05/06寄存器
                    lstSendData.Add(Modbus16Utils.GetWrite(devId, 0x69, 0xB588));
                    // 磁场校准
                    lstSendData.Add(Modbus16Utils.GetWrite(devId, 0x01, 0x08));

                    lstSendData.Add(Modbus16Utils.GetWrite(devId, 0x00, 0x0000));
                }
            }

            // 串口模块
            else if (_AccCalOption.Protocol == ZalneTecProtocol.MODULE)
            {
                // 磁场校准
                lstSendData.Add(new byte[] { 0xFF, 0xAA, 0x67 });
            }
            // 蓝牙协议
            else
            {
                // These raw frames carry the same register and value pairs as the Modbus branch
                // after a 0xFF, 0xAA prefix, with the low byte of the value first: 0xB588 becomes
                // 0x88, 0xB5, and 0x08 becomes 0x08, 0x00.
                lstSendData.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                lstSendData.Add(new byte[] { 0xFF, 0xAA, 0x01, 0x08, 0x00 });
                lstSendData.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
            }

            for (int i = 0; i < lstSendData.Count; i++)
            {
                _AccCalOption.DeviceModel.ReadData(lstSendData[i]);
                System.Threading.Thread.Sleep(50);
            }


            DataProcessorContext.AutoReadPause = false;
        }

        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ConfigureTheNetworkBtn_Click(object sender, RoutedEventArgs e)
        {
          
        }
    }
}
