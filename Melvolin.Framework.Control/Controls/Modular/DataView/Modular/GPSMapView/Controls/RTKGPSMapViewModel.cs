/*
 * Turns real-time device updates into map points for RTKGPSMapView, and also reads a status value.
 * Init stores the device list and opens a 3-second window in which updates are ignored. After
 * that, each OnUpdate reads latitude, longitude and satellite count from the first device. It
 * converts the position from WGS84 to GCJ02 to BD09 and passes it, with the status, to the view's
 * mapHelper.
 */
using System;
using System.Collections.Generic;
using Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls.SkyMap;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls
{
    public class RTKGPSMapViewModel
    {

        RTKGPSMapView uGPSMapView;

        DateTime CreateDateTime { get; set; } = DateTime.Now;

        bool MapComplete { get; set; } = false;

        List<Framework.Core.Modular.Sensor.Device.DeviceModel> DeviceModelList;


        public RTKGPSMapViewModel(RTKGPSMapView uGPSMapView)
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
            // Example: with Init at 10:00:00, updates before 10:00:03 return here. MapComplete
            // stays false until Init, so updates before it are dropped too.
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
                    // The point is sent whether or not this read succeeds; wStatus then carries
                    // whatever the call wrote to it.
                    deviceModel.GetDeviceDataToInt(RTKSensorKey.STATUS, out int wStatus);

                    //调用地图更新
                    Framework.DataView.Modular.ControlViews.BaiduMapView.Entity.GPSPoint gPSPoint = GPSChange.WGS84_to_GCJ02(latitude, longitude);
                    // Order matters: the GCJ02 result from the step above is the input to the BD09
                    // step.
                    gPSPoint = GPSChange.GCJ02_to_BD09(gPSPoint.GetLat(), gPSPoint.GetLng());
                    uGPSMapView.mapHelper.UpdateMapPath(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), gPSPoint.GetLat(), gPSPoint.GetLng(), SVCount, wStatus);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
