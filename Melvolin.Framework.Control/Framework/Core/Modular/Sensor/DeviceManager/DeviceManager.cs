/*
 * Process-wide registry of devices behind a lazily created, lock-guarded singleton. Adding skips
 * null and duplicate devices and raises OnAppendDevice. Removing closes the device first, then
 * drops it and raises OnRemoveDevice, and ClearDevice does that for each device. OpenDevice and
 * CloseDevice just forward to the device, so being listed and being open are independent.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.DeviceManager
{
    /// <summary>
    /// 程序中连接的设备列表（界面、记录器从这里读取）
    /// </summary>
    public class DeviceManager
    {
        public delegate void DeviceHandler(DeviceModel deviceModel);

        public event DeviceHandler OnAppendDevice;

        public event DeviceHandler OnRemoveDevice;

        private static DeviceManager Instance;

        private static readonly object InstanceLock = new object();

        public List<DeviceModel> DeviceModels { get; } = new List<DeviceModel>();

        private DeviceManager()
        {
        }

        public static DeviceManager GetInstance()
        {
            lock (InstanceLock)
            {
                // Created inside the lock, so concurrent first calls share one instance.
                if (Instance == null)
                {
                    Instance = new DeviceManager();
                }
                return Instance;
            }
        }

        public void AppendDevice(DeviceModel deviceModel)
        {
            // Contains uses Equals, which DeviceModel does not override, so the same instance is
            // listed only once.
            if (deviceModel == null || DeviceModels.Contains(deviceModel))
            {
                return;
            }
            DeviceModels.Add(deviceModel);
            OnAppendDevice?.Invoke(deviceModel);
        }

        public void AppendDevice(List<DeviceModel> deviceModels)
        {
            // A null list is a no-op, and null or duplicate entries in it are skipped by the
            // single-device overload.
            for (int i = 0; deviceModels != null && i < deviceModels.Count; i++)
            {
                AppendDevice(deviceModels[i]);
            }
        }

        /// <summary>
        /// 移除设备（先关闭）
        /// </summary>
        public void RemoveDevice(DeviceModel deviceModel)
        {
            // A device not in the list is ignored and left open.
            if (!DeviceModels.Contains(deviceModel))
            {
                return;
            }
            deviceModel.CloseDevice();
            DeviceModels.Remove(deviceModel);
            OnRemoveDevice?.Invoke(deviceModel);
        }

        /// <summary>
        /// 关闭并移除全部设备
        /// </summary>
        public void ClearDevice()
        {
            // Iterates a copy because RemoveDevice changes DeviceModels during the loop.
            foreach (var deviceModel in DeviceModels.ToArray())
            {
                RemoveDevice(deviceModel);
            }
        }

        /// <summary>
        /// 打开设备，失败时抛出异常
        /// </summary>
        public void OpenDevice(DeviceModel deviceModel)
        {
            deviceModel.OpenDevice();
        }

        public void CloseDevice(DeviceModel deviceModel)
        {
            deviceModel.CloseDevice();
        }

        public bool ContainsDevice(DeviceModel deviceModel)
        {
            return DeviceModels.Contains(deviceModel);
        }

        public DeviceModel FindDeviceById(string deviceId)
        {
            // Returns the first match or null; ids can repeat, e.g. several devices created as
            // "Unknown".
            return DeviceModels.Find(o => o.DeviceId == deviceId);
        }
    }
}
