/*
 * Checks the device manager from GetInstance and the in-process broadcast. The first test appends
 * a device opened against a fake TCP sensor. It expects one append event even when the same device
 * is appended twice, and it expects to find the device by id. Removing the device must raise the
 * remove event, close the device and its connection, and leave no match by id. The second test
 * expects each broadcast to reach only the receivers of its action, and nothing to reach a
 * receiver after it unregisters.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Broadcast.Interface;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Core
{
    /// <summary>The device list the views and recorders read, and the in-process broadcast.</summary>
    public class DeviceManagerBroadcastTests
    {
        [Fact]
        public void AppendedDevicesAreFoundAndRemovingOneClosesIt()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var manager = DeviceManager.GetInstance();
                var device = ModelDevices.Open(sensor, ModelDevices.JY901, "manager-test");
                var appended = new List<DeviceModel>();
                var removed = new List<DeviceModel>();
                // The handlers are kept in variables so the very same delegates can be detached in
                // the finally block.
                DeviceManager.DeviceHandler onAppend = appended.Add, onRemove = removed.Add;
                manager.OnAppendDevice += onAppend;
                manager.OnRemoveDevice += onRemove;
                try
                {
                    manager.AppendDevice(device);
                    // Appending the same device again must not raise a second append event: the
                    // assertion below expects a single entry.
                    manager.AppendDevice(device);
                    Assert.Equal(new[] { device }, appended);
                    Assert.Same(device, manager.FindDeviceById("manager-test"));

                    manager.RemoveDevice(device);
                    Assert.Equal(new[] { device }, removed);
                    Assert.False(device.IsOpen);
                    Assert.False(device.CoreConnect.IsOpen());
                    Assert.Null(manager.FindDeviceById("manager-test"));
                }
                finally
                {
                    // Runs even if an assertion failed: it detaches the handlers, removes the
                    // device and closes it, so nothing from this test stays with the manager.
                    manager.OnAppendDevice -= onAppend;
                    manager.OnRemoveDevice -= onRemove;
                    manager.RemoveDevice(device);
                    device.CloseDevice();
                }
            }
        }

        private class Receiver : IReceiver
        {
            /// <summary>
            /// A thread-safe queue of what arrived, so the test can wait with TryTake's timeout
            /// instead of assuming delivery happens inside the send call.
            /// </summary>
            public readonly BlockingCollection<(string Action, BroadcastParameter Parameter)> Got = new BlockingCollection<(string, BroadcastParameter)>();

            public void onReceive(string action, BroadcastParameter broadcastParameter) => Got.Add((action, broadcastParameter));
        }

        [Fact]
        public void ABroadcastReachesTheReceiversOfItsActionUntilTheyUnregister()
        {
            var naming = new Receiver();
            var other = new Receiver();
            AppBroadcastContext.RegisterReceiver("AutomaticNamingDevice", naming);
            AppBroadcastContext.RegisterReceiver("CoreTests.Other", other);
            try
            {
                IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast("WT901-1");
                // Waits up to 3000 ms; the parameter must carry the device id under "DeviceId".
                Assert.True(naming.Got.TryTake(out var got, 3000));
                Assert.Equal("AutomaticNamingDevice", got.Action);
                Assert.Equal("WT901-1", got.Parameter.GetString("DeviceId"));

                AppBroadcastContext.UnregisterReceiver(naming);
                var parameter = new BroadcastParameter();
                parameter.SetInt32("Count", 2);
                IxtaNexBroadcastHelper.SendBroadcast("CoreTests.Other", parameter);
                // Naming is unregistered, so this broadcast should reach nobody: not naming
                // (checked with a 300 ms wait), and not other, whose queue must hold only the
                // "Count" = 2 message.
                IxtaNexBroadcastHelper.SendAutomaticNamingDeviceBroadcast("WT901-2");
                Assert.True(other.Got.TryTake(out got, 3000));
                Assert.Equal(2, got.Parameter.GetInt32("Count"));
                Assert.False(naming.Got.TryTake(out _, 300));
                Assert.Equal(0, other.Got.Count);
            }
            finally
            {
                AppBroadcastContext.UnregisterReceiver(naming);
                AppBroadcastContext.UnregisterReceiver(other);
            }
        }
    }
}
