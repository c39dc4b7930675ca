/*
 * Wraps a WinForms gauge panel for one sensor device inside a WPF item. It pushes the device's
 * readings into that panel and sends Modbus register writes back to the device. RefreshData moves
 * the device's angle, length, depth and serial number onto the UI thread and hands them to the
 * panel. When the user releases the panel's slider, the new value comes back through
 * ChangeLengthEvent and is written to register 0x42, with unlock and save frames. The
 * level-calibration button uses the same write path, while the configurator button goes through
 * the AccCalOption's device rather than DeviceModel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Controls.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// CyteNiaTitMainViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class CyteNiaTitMainViewItem : UserControl
    {
        /// <summary>
        /// Hosts the WinForms UCyteNiaTitMain inside the WindowsFormsHost. Releasing its slider
        /// writes the new tool length to the device.
        /// </summary>
        AccCalOption _AccCalOption;

        UCyteNiaTitMain _UCyteNiaTitMain;

        public DeviceModel DeviceModel;

        /// <summary>
        /// RefreshData returns at once without touching the panel while this is false.
        /// </summary>
        bool IsUpdate = true;

        public CyteNiaTitMainViewItem(DeviceModel DeviceModel, AccCalOption accCalOption)
        {
            InitializeComponent();

            this.DeviceModel = DeviceModel;

            _AccCalOption = accCalOption;

            _UCyteNiaTitMain = new UCyteNiaTitMain();

            UCyteNiaTitMain1.Child = _UCyteNiaTitMain;

            // The handler is attached once here, so each mouse release after a drag on the panel's
            // slider leads to one register write.
            _UCyteNiaTitMain.ChangeLengthEvent += _UCyteNiaTitMain_ChangeLengthEvent;
        }

        private void _UCyteNiaTitMain_ChangeLengthEvent(double lengTh)
        {
            // The slider's maximum is 300, so the cast to short cannot overflow; for example, a
            // release at 150 writes 0x0096.
            iWriteReg(0x42, (short)lengTh, true, "写入", true);
        }



        /// <summary>
        /// Builds up to three Modbus write frames for the device address read from DeviceModel's
        /// "ADDR" entry and sends them in order. Returns 0 when that address could be read, and -1,
        /// with nothing sent, when it could not. Automatic reading is paused while the frames go
        /// out and is resumed afterwards.
        /// </summary>
        private int iWriteReg(byte Addr, short sData, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            int err = 0;

            if (DeviceModel.GetDeviceDataToByte("ADDR", out byte devId))
            {
                DataProcessorContext.AutoReadPause = true;

                List<byte[]> lstSendData = new List<byte[]>();

                if (IsUnlock)
                {
                    // 解锁05/06寄存器
                    lstSendData.Add(Modbus16Utils.GetWrite(devId, 0x69, 0xB588));
                }


                // 写数据
                lstSendData.Add(Modbus16Utils.GetWrite(devId, Addr, sData));

                // 保存
                if (isSave)
                {
                    lstSendData.Add(Modbus16Utils.GetWrite(devId, 0x00, 0x0000));
                }
                


                // Frames go out in the order unlock, data, save, each followed by a 50 ms sleep on
                // the calling thread. With both optional frames this blocks for about 150 ms, and
                // when called from a click handler that thread is the UI thread.
                for (int i = 0; i < lstSendData.Count; i++)
                {
                    DeviceModel.ReadData(lstSendData[i]);
                    System.Threading.Thread.Sleep(50);
                }


                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }

            return err;
        }

        /// <summary>
        /// The call only queues work and returns at once; the panel is updated later on the UI
        /// thread. A non-numeric reading makes double.Parse throw a FormatException inside the
        /// queued action, not in the caller.
        /// </summary>
        public void RefreshData()
        {
            if (IsUpdate == false) return;
            this.Dispatcher.BeginInvoke(new Action(() => { 
                _UCyteNiaTitMain.setValue(
                    double.Parse(this.DeviceModel.DeviceData[CyteNiaSensorKey.Angle]),
                    double.Parse(this.DeviceModel.DeviceData[CyteNiaSensorKey.Length]),
                    double.Parse(this.DeviceModel.DeviceData[CyteNiaSensorKey.Depth]),
                    this.DeviceModel.GetDeviceData(CyteNiaSensorKey.SerialNumber)
                    );
                IsUpdate = true;
            }));
        }

        internal void Init(List<DeviceModel> deviceModelList)
        {

        }

        internal void Update()
        {

        }

        private void ConfigSetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Uses the device held by the AccCalOption, which need not be the DeviceModel passed
            // to the constructor.
            IxtaNexBroadcastHelper.OpenConfiguratorBroadcast(_AccCalOption.DeviceModel.DeviceId);
        }

        private void AlarmSetBtn_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void ACCOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Writes value 1 to register 0x01 with no save frame, but still preceded by the unlock
            // frame because IsUnlock defaults to true.
            iWriteReg(0x01, 1, false, "水平校准");
        }

        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void UCyteNiaTitMain1_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }
    }
}
