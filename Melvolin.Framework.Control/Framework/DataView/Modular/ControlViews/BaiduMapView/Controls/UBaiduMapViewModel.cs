/*
 * Turns GPS readings into points on the embedded map. Init stores the device list and restarts the
 * map process. OnUpdate reads the first device's Latitude, Longitude and SV values, converts the
 * DMS readings to degrees and then WGS84 to GCJ02 to BD09, and sends the result through addPoint.
 * lastGpsPoint and isJump carry state between updates: a near-zero point or a big jump is not
 * drawn and marks the next drawn point red. Otherwise a point is green with more than four
 * satellites and yellow with four or fewer.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Entity;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils;

namespace Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Controls
{
    /// <summary>
    /// UBaiduMapView接口类
    /// </summary>
    public class UBaiduMapViewModel
    {
        private UBaiduMapView uBaiduMapView;
      
        public UBaiduMapViewModel(UBaiduMapView uBaiduMapView)
        {
            this.uBaiduMapView = uBaiduMapView;
        }
        private GPSPoint lastGpsPoint;
        /// <summary>
        /// Set when a reading is skipped; the next drawn point is red and the flag is cleared.
        /// </summary>
        private bool isJump;

        private List<DeviceModel> baseDeviceModels;

        public void Init(List<DeviceModel> baseDeviceModels)
        {
            this.baseDeviceModels = baseDeviceModels;
            //先释放之前窗口
            uBaiduMapView.Dispose();
            // Any previously embedded process is closed before a new one is started.
            uBaiduMapView.Load();
        }

        /// <summary>
        /// Only the first device in the list is plotted, whatever device raised the update. A
        /// missing or non-numeric Latitude, Longitude or SV makes this method return without plotting.
        /// </summary>
        public void OnUpdate(DeviceModel e)
        {
            if(baseDeviceModels!=null && baseDeviceModels.Count > 0)
            {
                DeviceModel deviceModel = baseDeviceModels[0];
                string gpsLat = deviceModel.GetDeviceData("Latitude");
                string gpsLon = deviceModel.GetDeviceData("Longitude");
                string svText = deviceModel.GetDeviceData("SV");
              
                double latDms, lonDms;
                int svCount;
                if (!double.TryParse(gpsLat, out latDms) || !double.TryParse(gpsLon, out lonDms) || !int.TryParse(svText, out svCount))
                    return;
                double lat = GpsUtils.DmsToD(latDms);
                double lon = GpsUtils.DmsToD(lonDms);
                Entity.GPSPoint gPSPoint = GPSChange.WGS84_to_GCJ02(lat, lon);
                gPSPoint = GPSChange.GCJ02_to_BD09(gPSPoint.GetLat(), gPSPoint.GetLng());
                
                  
                
                // Any pair with both values below 0.01, negatives included, counts as no fix; it
                // is remembered but not drawn.
                if (gPSPoint.GetLat() < 0.01 && gPSPoint.GetLng() < 0.01)
                {
                    lastGpsPoint = gPSPoint;
                    isJump = true;
                    return;
                }
                if (lastGpsPoint != null)
                {
                    // Compares magnitudes, not a distance. For example, lng going from 116 to 127
                    // gives 11, which is more than 10, so the point is skipped; going from 127 to
                    // 116 gives -11, so it is drawn.
                    if (Math.Abs(gPSPoint.GetLng()) - Math.Abs(lastGpsPoint.GetLng()) > 10 || Math.Abs(gPSPoint.GetLat()) - Math.Abs(lastGpsPoint.GetLat()) > 10)
                    {
                        lastGpsPoint = gPSPoint;
                        isJump = true;
                        return;
                    }
                }
                // Updated before drawing so the next jump test compares against this point.
                lastGpsPoint = gPSPoint;
                if (isJump)
                {
                    isJump = false;
                    uBaiduMapView.addPoint(gPSPoint.GetLng(), gPSPoint.GetLat(),  "red" );
                }
                else
                {
                    // For example, svCount 5 gives green and svCount 4 gives yellow.
                    uBaiduMapView.addPoint(gPSPoint.GetLng(), gPSPoint.GetLat(), svCount > 4 ? "green" : "yellow" );
                }
            }
            
        }
        public void OnDispose()
        {
            uBaiduMapView.Dispose();
        }
    }
}
