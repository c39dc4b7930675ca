/*
 * Keeps a device's connection checked while it is open. OnOpen stores the model and starts a
 * background thread that roughly every 100 ms sends a fixed three-byte message through SendData.
 * The thread ignores the reply and swallows any exception. OnClose clears the flag so the loop
 * ends after its current pass, and OnUpdate does nothing.
 */
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// WTWWS01数据处理器
    /// </summary>
    public class WTWWS01DataProcessor : IDataProcessor
    {

        /// <summary>
        /// 设备模型
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }


        /// <summary>
        /// 是否开启数据读取线程
        /// </summary>
        public bool EnableReadDataThread { get; private set; }

        /// <summary>
        /// 数据读取线程
        /// </summary>
        private void ReadDataThread()
        {
            while (EnableReadDataThread)
            {
                try
                {
                    Thread.Sleep(100);

                    //发送数据,这个数据是随便发送的,验证该设备是否还在线即可,如果没有在线,设备的状态将发生改变.
                    byte[] returnData;
                    // The reply in returnData is never read; only the act of sending matters here.
                    DeviceModel.SendData(new byte[] { 0x4d, 0x58, 0x63 }, out returnData, false, 100, 1);
                }
                catch
                {

                }
            }
        }


        public void OnOpen(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            Thread ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            // The flag is set before Start so the loop does not exit on its first check.
            EnableReadDataThread = true;
            ReadDataThread.Start();
        }

        public void OnClose()
        {
            EnableReadDataThread = false;
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
        }
    }
}
