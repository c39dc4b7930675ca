using System;
using System.Collections.Generic;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 轮询读取的数据处理器: while the device is open a background thread calls Poll every
    /// PollInterval ms, except while DataProcessorContext.AutoReadPause is set (configurators pause
    /// it while they write); UpdateKeys, when given, go to a RecordKeySwitch.
    /// </summary>
    public abstract class PollingDataProcessor : IDataProcessor
    {
        public DeviceModel DeviceModel { get; private set; }

        private volatile bool running;

        private readonly RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        protected virtual int PollInterval => DataProcessorContext.AutoReadInterval;

        protected virtual List<string> UpdateKeys => null;

        public void OnOpen(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            if (UpdateKeys != null)
            {
                RecordKeySwitch.Open(deviceModel, UpdateKeys);
            }
            running = true;
            new Thread(ReadDataThread) { IsBackground = true }.Start();
        }

        public void OnClose()
        {
            running = false;
            RecordKeySwitch.Close();
        }

        private void ReadDataThread()
        {
            while (running)
            {
                try
                {
                    if (!DataProcessorContext.AutoReadPause)
                    {
                        Poll();
                    }
                }
                catch (Exception ex)
                {
                    // 例如还没有地址: the next round tries again
                    Console.WriteLine("error:" + ex.Message);
                }
                Thread.Sleep(PollInterval);
            }
        }

        /// <summary>
        /// 发送一轮读取指令
        /// </summary>
        protected abstract void Poll();

        public abstract void OnUpdate(DeviceModel deviceModel);
    }
}
