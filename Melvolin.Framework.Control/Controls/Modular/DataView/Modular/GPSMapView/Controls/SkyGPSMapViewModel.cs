/*
 * Filters live device readings and passes each usable position to the owning view's map helper as
 * a timestamped track point. The view creates this model after its map helper, then calls Init
 * with the device list, and sends every real-time reading to OnUpdate. Updates are dropped until
 * Init has run and three seconds have passed, and coordinates are passed on without conversion.
 */
using System;
using System.Collections.Generic;
using Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls.SkyMap;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Controls
{
    /// <summary>
    /// View model for the track map; unlike the other map views it plots the device that raised the
    /// update, tagged with its DeviceId.
    /// </summary>
    public class SkyGPSMapViewModel
    {

        /// <summary>
        /// The owning view; its mapHelper is read on each plotted update.
        /// </summary>
        SkyGPSMapView skyGPSMapView;

        DateTime CreateDateTime { get; set; } = DateTime.Now;

        bool MapComplete { get; set; } = false;

        List<Framework.Core.Modular.Sensor.Device.DeviceModel> DeviceModelList;


        public SkyGPSMapViewModel(SkyGPSMapView skyGPSMapView)
        {
            this.skyGPSMapView = skyGPSMapView;
        }


        public void Init(List<Framework.Core.Modular.Sensor.Device.DeviceModel> deviceModels)
        {
            DeviceModelList = deviceModels;
            MapComplete = true;
            // Restarting the clock here makes the three-second wait count from Init rather than
            // from construction.
            CreateDateTime = DateTime.Now;
        }

        /// <summary>
        /// deviceModel is dereferenced directly, so it must not be null.
        /// </summary>
        public void OnUpdate(Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel)
        {
            ///跳过创建后3s，
            if ((DateTime.Now - CreateDateTime).TotalSeconds < 3 || !MapComplete)
            {
                return;
            }


            // All three readings must be present, otherwise the update is skipped.
            if (
                deviceModel.GetDeviceDataToDouble(ZalneTecKey.LatDeg, out var latitude) &&
                deviceModel.GetDeviceDataToDouble(ZalneTecKey.LonDeg, out var longitude) &&
                deviceModel.GetDeviceDataToInt(ZalneTecKey.SN, out var SVCount)
                )
            {
                // Values below 1 on either axis are dropped; for example, latitude 0.5 returns
                // without plotting.
                if (latitude < 1 || longitude < 1)
                    return;
                //调用地图更新
                skyGPSMapView.mapHelper.UpdateMapPath(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), latitude, longitude, SVCount, deviceModel.DeviceId);
            }

        }

        public void Dispose()
        {
        }
    }
}
