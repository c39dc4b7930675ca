using System;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// WTLC01 LoRa collector: the slaves' lines ("WT…") are stored by WTLCProtocolResolver and shown
    /// as they are; this reads the collector's version (2E/2F, the model's listener key) while the
    /// device is open and shows it.
    /// </summary>
    public class WTLCDataProcessor : IDataProcessor
    {
        public DeviceModel DeviceModel { get; private set; }

        private volatile bool running;

        public void OnOpen(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            running = true;
            new Thread(ReadDataThread) { IsBackground = true }.Start();
        }

        public void OnClose()
        {
            running = false;
        }

        private void ReadDataThread()
        {
            while (running)
            {
                try
                {
                    if (!DataProcessorContext.AutoReadPause)
                    {
                        DeviceModel.SendProtocolData(MelvolinProtocolUtils.GetRead(0x2E));
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error:" + ex.Message);
                }
                Thread.Sleep(1000);
            }
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            StandardDataHelper.SetVersion(deviceModel);
        }
    }
}
