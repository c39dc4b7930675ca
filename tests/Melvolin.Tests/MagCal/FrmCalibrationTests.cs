using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.MagCal.Forms;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.MagCal.MagCalRig;
using static Melvolin.Tests.Fakes.Wait;

namespace Melvolin.Tests.MagCal
{
    /// <summary>
    /// The configurators' magnetic-calibration window on a standard-protocol sensor: it shows the offsets the sensor
    /// holds, and the ellipse-fitting page fits the field the sensor streams and writes offset and range back
    /// (nothing when it got no samples).
    /// </summary>
    public class FrmCalibrationTests
    {
        private static byte[] Reply(short a, short b, short c, short d) => Frames.Melvolin(0x5F, a, b, c, d);

        [Fact]
        public void EllipseFittingWritesTheFittedOffsetAndRangeAndNothingWithoutSamples()
        {
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                var samples = new Queue<double[]>(MagFitTests.EllipsoidAndAxisEnds());
                rig.Sensor.Answer = cmd =>
                {
                    if (cmd.Length != 5 || cmd[0] != 0xFF || cmd[2] != 0x27) return null;
                    return cmd[3] == 0x0B ? Reply(11, 22, 33, 0) : null;
                };
                var form = new FrmCalibration(rig.Device, ZalneTecProtocol.Normal);
                form.Show();
                var tabs = (TabControl)form.Controls[0];
                // The first page reads the offsets the sensor holds.
                var offsetX = (TextBox)tabs.TabPages[0].Controls.Find("tbHXOffset", true)[0];
                Assert.True(Pump(() => offsetX.Text == "11"));

                tabs.SelectedIndex = 3;
                var start = tabs.TabPages[3].Controls[0].Controls.OfType<Button>().Single();
                // Ended without samples: nothing is written after the start's reset, and the page asks to try again.
                start.PerformClick();
                start.PerformClick();
                Assert.Equal(7, rig.Writes().Count);
                Assert.Matches("请重试|try again", tabs.TabPages[3].Controls[0].Controls.OfType<Label>().Single().Text);

                start.PerformClick();
                Assert.Equal(new[] { Unlock, Write(0x0B, 0), Write(0x0C, 0), Write(0x0D, 0), Write(0x1C, 500), Write(0x1D, 500), Write(0x1E, 500) }, rig.Writes().Skip(7));

                // The field as the sensor streams it: 0x54 frames (the fourth word is the temperature).
                while (samples.Count > 0)
                {
                    double[] h = samples.Dequeue();
                    rig.Sensor.Send(Frames.Melvolin(0x54, (short)h[0], (short)h[1], (short)h[2], 2534));
                    Pump(20);
                }
                Pump(200);
                start.PerformClick();

                Assert.Equal(new[] { Unlock, Write(0x0B, 120), Write(0x0C, -80), Write(0x0D, 45), Write(0x1C, 400), Write(0x1D, 300), Write(0x1E, 350), Save }, rig.Writes().Skip(14));
                form.Close();
            }
        }
    }
}
