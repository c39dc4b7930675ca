/*
 * Feeds position fixes from the first device in a stored list to a map path on the owning
 * IE_UGPSMapView. Init stores the list. Each OnUpdate then reads latitude, longitude and an SN
 * integer from that device and passes them to the view's mapHelper, with the current time as text.
 * Updates are dropped while the public MapComplete flag is false, and during the first five
 * seconds after construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    /// <summary>
    /// IE_UGPSMapView.xaml 的视图模型类
    /// </summary>
    public class IE_UGPSMapViewModel
    {
        private IE_UGPSMapView uGPSMapView;

        private List<DeviceModel> DeviceModelList;

        public bool MapComplete = false;
        /// <summary>
        /// The construction time starts the five-second warm-up in OnUpdate.
        /// </summary>
        private DateTime createDateTime = DateTime.Now;

        /// <summary>
        /// IE_UGPSMapViewModel的构造方法
        /// </summary>
        /// <param name="uGPSMapView"></param>
        public IE_UGPSMapViewModel(IE_UGPSMapView uGPSMapView)
        {
            this.uGPSMapView = uGPSMapView;
        }

        public void Init(List<DeviceModel> baseDeviceModels)
        {
            DeviceModelList = baseDeviceModels;
        }

        public void OnUpdate(DeviceModel e)
        {
            // Time is measured from construction, not from Init. A call at 3 seconds returns, and
            // one at 6 seconds goes on.
            if ((DateTime.Now - createDateTime).TotalSeconds < 5)
            {
                return;
            }
            if (!MapComplete)
            {
                return;
            }
            if (DeviceModelList != null && DeviceModelList.Count > 0)
            {
                // Only the first listed device is plotted, whichever device raised the update, and
                // the argument e is not read.
                DeviceModel deviceModel = DeviceModelList[0];
                double lat = 0;
                double lon = 0;
                int sn = 0;
                // All three reads must succeed. If any one fails, no point is added for this
                // update.
                if(deviceModel.GetDeviceDataToDouble(ZalneTecKey.LatDeg, out lat)
                    &&deviceModel.GetDeviceDataToDouble(ZalneTecKey.LonDeg, out lon)
                    &&deviceModel.GetDeviceDataToInt(ZalneTecKey.SN, out sn))
                {
                    uGPSMapView.mapHelper.UpdateMapPath(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), lat, lon, sn);
                }
            }
        }


        public void Dispose()
        {
            
        }
    }
}
