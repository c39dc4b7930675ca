using System;
using System.Collections.Generic;
using System.Threading;
using Melvolin.Framework.Control.Modular.DataView.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Views
{
    /// <summary>
    /// The plain code under the live views. The view models themselves hold their WPF view in a field, so Mono
    /// cannot load them; these tests go through the classes the views call: the container's device filter, the
    /// data store a tile reads and the RTK and Baidu map conversions.
    /// </summary>
    public class LiveViewTests
    {
        [Fact]
        public void ViewsGetTheOpenDevicesAndATileShowsWhatTheSensorStreams()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                // As the JY901 model builds its device: Melvolin resolver, JY901S processor, listening on "51_0".
                var device = new DeviceModel("JY901", new MelvolinProtocolResolver(), new JY901SDataProcessor(), "51_0");
                sensor.Connect(device.CoreConnect);
                var closed = new DeviceModel("idle", new MelvolinProtocolResolver(), new JY901SDataProcessor(), "51_0");
                var updated = new ManualResetEventSlim();
                device.OnListenKeyUpdate += d => updated.Set();
                try
                {
                    device.OpenDevice();
                    // The container hands a view only the devices that are open.
                    Assert.Equal(new List<DeviceModel> { device }, ViewContainerUtils.GetOpenedDevice(new List<DeviceModel> { closed, device }));

                    // Angles 90°, -45°, 0°, then the acceleration frame the device listens to.
                    var frames = new List<byte>(Frames.Melvolin(0x53, 16384, -8192, 0, 0));
                    frames.AddRange(Frames.Melvolin(0x51, 2048, 0, 0, 0));
                    sensor.Send(frames.ToArray());
                    Assert.True(updated.Wait(3000));

                    // What a data tile shows for its key (DataGridViewModel.AutoUpdate reads it this way).
                    Assert.Equal("90.000", DeviceDataSourceUtils.GetDateSourceKeyValue(device.DeviceData, ZalneTecKey.AngleX, null));
                    Assert.Equal("-45.000", DeviceDataSourceUtils.GetDateSourceKeyValue(device.DeviceData, ZalneTecKey.AngleY, null));
                    // A key the device never sent shows nothing.
                    Assert.Null(DeviceDataSourceUtils.GetDateSourceKeyValue(device.DeviceData, "NoSuchKey", null));
                }
                finally
                {
                    device.CloseDevice();
                }
                // Closed devices are no longer handed to the views.
                Assert.Empty(ViewContainerUtils.GetOpenedDevice(new List<DeviceModel> { closed, device }));
            }
        }

        [Fact]
        public void RtkMapOffsetsFollowThePositionDifference()
        {
            // 0.001° north and east at latitude 60°, 3 m higher: about 111.3 m north and, halved by cos(latitude),
            // 55.66 m east, so the heading is atan(2); the height difference counts in R.
            RTKResultBean offset = RTKUtils.GPSCalculusOfdifferences(10.0, 60.0, 10.001, 60.001, 0, 3);
            Assert.Equal(111.3, offset.Y, 1);
            Assert.Equal(55.66, offset.X, 2);
            Assert.Equal(Math.Atan(2), offset.YawRadian, 6);
            Assert.Equal(3, offset.Z, 6);
            Assert.Equal(Math.Sqrt(offset.X * offset.X + offset.Y * offset.Y + 9), offset.R, 6);
        }

        [Fact]
        public void BaiduMapShiftsPositionsInsideChinaOnly()
        {
            // Outside China the GPS position is kept as it is.
            var paris = GPSChange.WGS84_to_GCJ02(48.8566, 2.3522);
            Assert.Equal(48.8566, paris.GetLat(), 9);
            Assert.Equal(2.3522, paris.GetLng(), 9);

            // In Beijing the national datum moves the point by a few hundred metres, Baidu's by about 0.006° more.
            var gcj = GPSChange.WGS84_to_GCJ02(39.9087, 116.3975);
            Assert.InRange(gcj.GetLat() - 39.9087, 0.0005, 0.003);
            Assert.InRange(gcj.GetLng() - 116.3975, 0.003, 0.008);
            var bd = GPSChange.GCJ02_to_BD09(gcj.GetLat(), gcj.GetLng());
            Assert.InRange(bd.GetLat() - gcj.GetLat(), 0.005, 0.008);
            Assert.InRange(bd.GetLng() - gcj.GetLng(), 0.005, 0.008);
        }
    }
}
