/*
 * Shows one device's angle, length, depth and serial number in a hosted UCyteNiaTitMain control,
 * and writes device registers as Modbus frames. New data reaches the display only when the owning
 * view calls RefreshData, which copies values out of DeviceModel on the UI thread. Writes come
 * from the inner control's length-change event and from the ACCOffsetBtn click, and both go
 * through iWriteReg.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls
{
    public partial class CyteNiaTitMainViewItem : UserControl
    {
        AccCalOption _AccCalOption;
        UCyteNiaTitMain _UCyteNiaTitMain;

        bool IsUpdate = true;
        public DeviceModel DeviceModel;
        public CyteNiaTitMainViewItem(DeviceModel DeviceModel,Control.Modular.AccCal.Entity.AccCalOption accCalOption)
        {
            InitializeComponent();
            this.DeviceModel = DeviceModel;
            _AccCalOption = accCalOption;
            _UCyteNiaTitMain = new UCyteNiaTitMain();
            UCyteNiaTitMain1.Child = _UCyteNiaTitMain;
            _UCyteNiaTitMain.ChangeLengthEvent += _UCyteNiaTitMain_ChangeLengthEvent;
        }

        private void _UCyteNiaTitMain_ChangeLengthEvent(double length)
        {
            // The cast drops the fraction, e.g. 12.7 is written as 12, and the write is sent with
            // both the unlock and save frames.
            iWriteReg(66, (short)length, true, "写入", true);
        }

        /// <summary>
        /// Returns -1 and sends nothing when the device data has no byte-convertible ADDR;
        /// otherwise it returns 0. Frames go out in order: an optional unlock (register 0x69), the
        /// register write, then an optional save (register 0 set to 0). Each frame is followed by a
        /// 50 ms sleep on the calling thread, so three frames take about 150 ms and block the UI
        /// when called from a click.
        /// </summary>
        int iWriteReg(byte Addr, short sData, bool isSave, string strDescribe, bool IsUnlock = true)
        {
            int iRet = 0;
            byte btAddr;
            if (DeviceModel.GetDeviceDataToByte(attribute: "ADDR", out btAddr))
            {
                // AutoReadPause is set for the whole send sequence and cleared only after the last
                // frame.
                DataProcessorContext.AutoReadPause = true;
                List<Byte[]> ls = new List<byte[]>();
                if (IsUnlock)
                {
                    ls.Add(Modbus16Utils.GetWrite(btAddr, 0x69, 46472));
                }
                ls.Add(Modbus16Utils.GetWrite(btAddr, Addr, sData));
                if (isSave)
                {
                    ls.Add(Modbus16Utils.GetWrite(btAddr, 0X00, 0X00));
                }
                for (int i = 0; i < ls.Count; i++)
                {
                    this.DeviceModel.SendProtocolData(ls[i]);
                    Thread.Sleep(50);
                }
                DataProcessorContext.AutoReadPause = false;
            }
            else
            {
                return -1;
            }
            return iRet;
        }

        public void RefreshData()
        {
            if (!IsUpdate)
                return;
            // The dispatched callback uses double.Parse with the current culture, so a missing
            // Angle, Length or Depth key, or non-numeric text, throws on the UI thread.
            this.Dispatcher.BeginInvoke(new Action(() => 
            {
                _UCyteNiaTitMain.setValue(double.Parse(DeviceModel.DeviceData[CyteNiaSensorKey.Angle]), double.Parse(DeviceModel.DeviceData[CyteNiaSensorKey.Length])
                    , double.Parse(DeviceModel.DeviceData[CyteNiaSensorKey.Depth]), DeviceModel.GetDeviceData(CyteNiaSensorKey.SerialNumber));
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
            // Needs a non-null option, which is why the owning view hides this button on its
            // placeholder item.
            IxtaNexBroadcastHelper.OpenConfiguratorBroadcast(this._AccCalOption.DeviceModel.DeviceName);
        }

        private void AlarmSetBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ACCOffsetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Writes 1 to register 1 after the unlock frame, with no save frame.
            iWriteReg(1, 1, false, "水平校准", true);
        }

        private void SetOffsetBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        private void UCyteNiaTitMain1_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }
    }
}
