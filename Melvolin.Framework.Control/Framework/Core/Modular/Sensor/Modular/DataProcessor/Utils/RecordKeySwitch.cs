using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 记录触发开关: watches which of the packet-group keys (e.g. "50_0".."5A_0") the device really
    /// sends. A cycle ends when a group key comes again; if the device's listener key (the one
    /// that triggers recording) was not among the keys of that cycle, because the user switched
    /// that packet off, it is set again so that recorders and views still get one update per cycle.
    /// </summary>
    public class RecordKeySwitch
    {
        private DeviceModel deviceModel;
        private string listenerKey;
        private HashSet<string> updateKeys = new HashSet<string>();
        private readonly HashSet<string> cycleKeys = new HashSet<string>();
        private bool listenerSeen;

        public void Open(DeviceModel deviceModel, List<string> updateKeys)
        {
            Close();
            this.deviceModel = deviceModel;
            this.updateKeys = new HashSet<string>(updateKeys);
            listenerKey = deviceModel.DeviceOption?.ListenerKey;
            deviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
        }

        public void Close()
        {
            if (deviceModel != null)
            {
                deviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
                deviceModel = null;
            }
            lock (cycleKeys)
            {
                cycleKeys.Clear();
            }
        }

        private void DeviceModel_OnKeyUpdate(DeviceModel device, string key, string value)
        {
            if (key == listenerKey)
            {
                listenerSeen = true;
                return;
            }
            if (listenerKey == null || !updateKeys.Contains(key))
            {
                return;
            }
            bool cycleEnded;
            lock (cycleKeys)
            {
                cycleEnded = !cycleKeys.Add(key);
                if (cycleEnded)
                {
                    cycleKeys.Clear();
                    cycleKeys.Add(key);
                }
            }
            if (cycleEnded)
            {
                if (!listenerSeen)
                {
                    device.SetDeviceData(listenerKey, device.GetDeviceData(listenerKey));
                }
                listenerSeen = false;
            }
        }
    }
}
