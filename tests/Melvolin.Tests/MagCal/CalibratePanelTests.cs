/*
 * Drives the three magnetometer calibration pages by feeding readings straight into UpdateReg, and
 * checks the frames the fake TCP sensor receives, in order. Each page is started through its
 * private btnStart_Click. rig.Writes() drops register reads, so every assertion compares Unlock,
 * Write and Save frames only. The eight-face page resets offsets and ranges at start and writes
 * the fitted values after the eighth face. The max-and-min page zeroes the offsets and then
 * averages later readings. The on-chip page sets register 0x01 and clears it after a level full
 * turn.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.MagCal.EightFaceCalibration.Controls;
using Melvolin.Framework.MagCal.MaxAndMinCalibration.Controls;
using Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls;
using Xunit;
using static Melvolin.Tests.Fakes.Members;
using static Melvolin.Tests.MagCal.MagCalRig;

namespace Melvolin.Tests.MagCal
{
    /// <summary>
    /// The calibration pages compute from the field readings and write the standard protocol's registers.
    /// </summary>
    public class CalibratePanelTests
    {
        [Fact]
        public void EightFaceWritesMeanOffsetsAndHalfSpans()
        {
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                var panel = new EightFaceCalibrateConfig(rig.Device, ZalneTecProtocol.Normal);
                Click(panel, "btnStart_Click");
                // Starting writes zero offsets to registers 11-13 and 500 to ranges 28-30, with no
                // Save.
                Assert.Equal(new[] { Unlock, Write(11, 0), Write(12, 0), Write(13, 0), Write(28, 500), Write(29, 500), Write(30, 500) }, rig.Writes());

                // Each axis's extremes are the offset ± 300 for X and Y and ± 350 for Z. Midpoints
                // therefore give back the offset, and half spans give 300, 300 and 350. The +100
                // on flat faces and the +50 on upright ones lie inside those extremes and change
                // neither.
                double[] o = MagFitTests.Offset;
                int[] cos = { 1, 0, -1, 0 }, sin = { 0, 1, 0, -1 };
                for (int face = 0; face < 8; face++)
                {
                    // Faces 0-3 lie flat at headings 0, 90, 180, 270°; faces 4-7 stand upright, turning Z.
                    int a = face % 4;
                    double[] h = face < 4
                        ? new[] { o[0] + 300 * cos[a], o[1] + 300 * sin[a], o[2] + 100 }
                        : new[] { o[0] + 50, o[1], o[2] + 350 * cos[a] };
                    // The tiles are named sersonStatu1 to sersonStatu8, and the search includes
                    // nested controls.
                    var tile = (SersonStatu)panel.Controls.Find("sersonStatu" + (face + 1), true)[0];
                    Click(tile, "btnStart_Click");
                    // Each UpdateReg call carries one axis, so a face gets twenty identical X, Y,
                    // Z triples.
                    for (int i = 0; i < 20; i++)
                    {
                        panel.UpdateReg((byte)Reg.HMX, (short)h[0]);
                        panel.UpdateReg((byte)Reg.HMY, (short)h[1]);
                        panel.UpdateReg((byte)Reg.HMZ, (short)h[2]);
                    }
                    // The eighth face completes the set: the results are written and every face starts over.
                    Assert.Equal(face < 7, tile.isFinish);
                }

                // Skip(7) passes over the start's reset. Then come Unlock, the offsets, the half
                // spans and one Save.
                Assert.Equal(new[] { Unlock, Write(11, 120), Write(12, -80), Write(13, 45), Write(28, 300), Write(29, 300), Write(30, 350), Save }, rig.Writes().Skip(7));
            }
        }

        [Fact]
        public void MaxAndMinAveragesTheReadingsFromTwoToFourSeconds()
        {
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                var panel = new MaxAndMinCalibrateConfig(rig.Device, ZalneTecProtocol.Normal);
                Click(panel, "btnStart_Click");
                // Unlike the eight-face page, the start writes zero offsets and saves at once,
                // giving five frames.
                Assert.Equal(new[] { Unlock, Write(0x0B, 0), Write(0x0C, 0), Write(0x0D, 0), Save }, rig.Writes());

                var start = DateTime.Now;
                // The loop runs until a sixth frame appears or six seconds pass.
                while (rig.Writes().Count == 5 && DateTime.Now - start < TimeSpan.FromSeconds(6))
                {
                    // Readings in the first two seconds are left out of the average.
                    bool early = DateTime.Now - start < TimeSpan.FromMilliseconds(1900);
                    panel.UpdateReg((byte)Reg.HX, (short)(early ? 999 : 100));
                    panel.UpdateReg((byte)Reg.HY, (short)(early ? 999 : -50));
                    panel.UpdateReg((byte)Reg.HZ, (short)(early ? 999 : 30));
                    Thread.Sleep(20);
                }

                // Every counted reading is the same, so the averages are exactly 100, -50 and 30.
                Assert.Equal(new[] { Unlock, Write(0x0B, 100), Write(0x0C, -50), Write(0x0D, 30), Save }, rig.Writes().Skip(5));
            }
        }

        [Theory]
        [InlineData(LanguageType.ZHCN)]
        [InlineData(LanguageType.EN)]
        public void OnChipStartsTheSensorsCalibrationAndEndsItAfterAFullTurn(LanguageType language)
        {
            // Each run gets its own pack directory, because LanguageHelper is static and the
            // theory runs twice.
            string dir = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // The ring's start caption and the page's must match in either language.
            LanguageHelper.Init(dir, language);
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                var panel = new OnChipMaxAndMinCalibrateConfig(rig.Device, ZalneTecProtocol.Normal);
                var ring = Field<URingProgramBar>(panel, "uRingProgramBar1");
                // The ring's own start button is passed as sender, as a real click would pass it.
                Click(ring, "btnStart_Click", Field<Button>(ring, "btnStart"));
                // Starting writes 0x09 to register 0x01 and nothing more.
                Assert.Equal(new[] { Unlock, Write(0x01, 0x09) }, rig.Writes());

                // Level (AZ = 8 on the panel's scale) and turning at 20°/s about Z: 200 samples make the turn.
                for (int i = 0; i < 199; i++)
                {
                    panel.UpdateReg((byte)Reg.AX, 0);
                    panel.UpdateReg((byte)Reg.AY, 0);
                    panel.UpdateReg((byte)Reg.AZ, 16384);
                    panel.UpdateReg((byte)Reg.GZ, 328);
                }
                // 199 samples are one short of the turn, so nothing has been written yet.
                Assert.Equal(2, rig.Writes().Count);
                // The 200th sample completes the turn. AX and AY keep their last values of 0.
                panel.UpdateReg((byte)Reg.AZ, 16384);
                panel.UpdateReg((byte)Reg.GZ, 328);

                // Ending writes 0 back to register 0x01 and saves.
                Assert.Equal(new[] { Unlock, Write(0x01, 0), Save }, rig.Writes().Skip(2));
            }
            // LanguageHelper is set back to ZHCN before its directory is deleted.
            LanguageHelper.Init(dir, LanguageType.ZHCN);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OnChipIgnoresTurnsWhileTheSensorIsTilted()
        {
            using (var rig = new MagCalRig(new MelvolinProtocolResolver()))
            {
                var panel = new OnChipMaxAndMinCalibrateConfig(rig.Device, ZalneTecProtocol.Normal);
                var ring = Field<URingProgramBar>(panel, "uRingProgramBar1");
                Click(ring, "btnStart_Click", Field<Button>(ring, "btnStart"));
                for (int i = 0; i < 400; i++)
                {
                    // An AZ of 15000 rather than 16384 counts as tilted, so 400 samples, twice a
                    // full turn, never end the calibration.
                    panel.UpdateReg((byte)Reg.AZ, 15000);
                    panel.UpdateReg((byte)Reg.GZ, 328);
                }
                // Only the Unlock and start frames remain.
                Assert.Equal(2, rig.Writes().Count);
            }
        }
    }
}
