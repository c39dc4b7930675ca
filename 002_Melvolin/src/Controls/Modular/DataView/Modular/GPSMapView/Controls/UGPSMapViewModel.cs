/*
 * Turns real-time device updates into map points for UGPSMapView. Init stores the device list and
 * opens a 3-second window in which updates are ignored. Afterwards, each OnUpdate reads latitude,
 * longitude and satellite count from the first device. It converts the position from WGS84 to
 * GCJ02 to BD09 and queues it through the view's EchatsHelper with a timestamp.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls
{
    public class UGPSMapViewModel
    {

        UGPSMapView uGPSMapView;

        DateTime CreateDateTime { get; set; } = DateTime.Now;

        bool MapComplete { get; set; } = false;

        List<Framework.Core.Modular.Sensor.Device.DeviceModel> DeviceModelList;


        public UGPSMapViewModel(UGPSMapView uGPSMapView)
        {
            this.uGPSMapView = uGPSMapView;
        }


        public void Init(List<Framework.Core.Modular.Sensor.Device.DeviceModel> deviceModels)
        {
            DeviceModelList = deviceModels;
            MapComplete = true;
            CreateDateTime = DateTime.Now;
        }

        public void OnUpdate(Framework.Core.Modular.Sensor.Device.DeviceModel e)
        {

            // Example: with Init at 10:00:00, an update at 10:00:02 returns here and one at
            // 10:00:03 goes on. MapComplete stays false until Init runs.
            if ((DateTime.Now - CreateDateTime).TotalSeconds < 3 || !MapComplete)
            {
                return;
            }

            if (DeviceModelList != null && DeviceModelList.Count > 0)
            {
                // The position is read from the first device given to Init.
                Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel = DeviceModelList[0];

                if (
                    deviceModel.GetDeviceDataToDouble(ZalneTecKey.LatDeg, out var latitude) &&
                    deviceModel.GetDeviceDataToDouble(ZalneTecKey.LonDeg, out var longitude) &&
                    deviceModel.GetDeviceDataToInt(ZalneTecKey.SN, out var SVCount)
                    )
                {
                    // Values below 1 degree are dropped before conversion; EchatsHelper also
                    // rejects non-positive results.
                    if (latitude < 1 || longitude < 1)
                        return;
                    //调用地图更新

                    Framework.DataView.Modular.ControlViews.BaiduMapView.Entity.GPSPoint gPSPoint = GPSChange.WGS84_to_GCJ02(latitude, longitude);
                    // Order matters: the GCJ02 result from the step above is the input to the BD09
                    // step.
                    gPSPoint = GPSChange.GCJ02_to_BD09(gPSPoint.GetLat(), gPSPoint.GetLng());
                    uGPSMapView.mapHelper.UpdateMapPath(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), gPSPoint.GetLat(), gPSPoint.GetLng(), SVCount);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
