/*
 * Turns device updates into scatter-plot points. OnUpdate reads three device data entries and
 * passes them through SendPosition to the owning view, which sends them over UDP. Init, Destroy
 * and Dispose do nothing.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls
{
    public class Unity3DScatterViewModel
    {
        private Unity3DScatterView view;

        public Unity3DScatterViewModel(Unity3DScatterView view)
        {
            this.view = view;
        }

        public void SendPosition(object x, object y, object z)
        {
            if (view != null)
            {
                view.SendPosition(x, y, z);
            }
        }
        public void Destroy()
        {

        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // A point is sent only when the first value is non-empty; y and z are passed as found,
            // so x "1", y null and z "3" send "1,,3".
            if (deviceModel != null)
            {
                string x = deviceModel.GetDeviceData("55_0");
                string y = deviceModel.GetDeviceData("55_1");
                string z = deviceModel.GetDeviceData("55_2");
                if (!String.IsNullOrEmpty(x))
                {
                    SendPosition(x, y, z);
                }
            }
        }

        public void Init(List<DeviceModel> baseDeviceModels)
        {

        }

        public void Dispose()
        {
        }
    }
}
