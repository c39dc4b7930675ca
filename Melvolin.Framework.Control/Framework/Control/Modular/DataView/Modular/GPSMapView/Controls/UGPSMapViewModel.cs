/*
 * Turns device readings into map fixes for UGPSMapView. OnUpdate ignores calls during the first
 * five seconds after construction and until the view sets MapComplete. It then reads latitude,
 * longitude and satellite count from the first configured device, converts both angles with
 * GpsUtils.DmsToD and passes the fix, stamped with the current local time, to the view's helper
 * queue.
 */
using System;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    public class UGPSMapViewModel
    {
        private UGPSMapView uGPSMapView;
        /// <summary>
        /// Set to true by the view when it becomes visible; until then every update is ignored.
        /// </summary>
        public bool MapComplete = false;
        private System.Collections.Generic.List<DeviceModel> DeviceModelList;
        /// <summary>
        /// Start of the five-second delay: a call 3 s after construction returns early, while one
        /// at 6 s goes on.
        /// </summary>
        private DateTime createDateTime = DateTime.Now;

        public UGPSMapViewModel(UGPSMapView uGPSMapView)
        {
            this.uGPSMapView = uGPSMapView;
        }

        public void Init(System.Collections.Generic.List<DeviceModel> baseDeviceModels)
        {
            this.DeviceModelList = baseDeviceModels;
        }

        public void OnUpdate(DeviceModel e)
        {
            //延迟5秒刷新，加载完毕刷新
            if ((DateTime.Now - createDateTime).TotalSeconds < 5 || !MapComplete)
            {
                return;
            }

            if (DeviceModelList != null && DeviceModelList.Count  > 0)
            {
                //获取配置的设备
                var deviceModel = DeviceModelList[0];

                double latitude;
                double longitude;
                int SVCount;
                // All three values must be present and convertible, otherwise no fix is produced.
                if (deviceModel.GetDeviceDataToDouble(ZalneTecKey.LatDeg, out latitude)
                    &&  deviceModel.GetDeviceDataToDouble(ZalneTecKey.LonDeg, out longitude)
                    && deviceModel.GetDeviceDataToInt(ZalneTecKey.SN, out SVCount))
                {
                    // The raw readings are scaled by 100 before DmsToD; the helper's positive-only
                    // check applies to the converted values.
                    latitude = GpsUtils.DmsToD(latitude * 100);
                    longitude = GpsUtils.DmsToD(longitude * 100);
                    uGPSMapView.mapHelper.UpdateMapPath(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), latitude, longitude, SVCount);

                }
                
            }
        }

        public void Dispose()
        {

        }
    }
}
