/*
 * Runs the recorders end to end and checks the files they write. Most tests build a
 * RecorderContext over a fresh temp folder, feed a device through the fake sensor, stop the
 * recorders by hand, and read each file back. The listen-key updates collected through OpenSensor
 * are the reference that every format is compared against. The constructor and Dispose clear the
 * process-wide DeviceManager and create or delete the folder, so each test starts with no devices
 * and an empty directory. The class registers itself as a record-state listener, so `states`
 * collects each state change the context reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Recorder.Entity;
using Melvolin.Framework.Core.Sensor.Device.Enum;
using Melvolin.Recorder.Context;
using Melvolin.Recorder.Context.interfaces;
using Melvolin.Recorder.Forms;
using Melvolin.Tests.Fakes;
using Xunit;
using static Melvolin.Tests.Fakes.Wait;

namespace Melvolin.Tests.Recorder
{
    /// <summary>
    /// Recording (RecorderContext with the txt, csv, raw, play and mat recorders), choosing the recorders
    /// (FrmRecorderSetting) and playback (PlayBackReader), with a device fed by the fake sensor over TCP.
    /// RecorderContext.Stop shows a WPF message box, which throws under Mono: these tests stop the enabled
    /// recorders and the MatRecorder themselves, as Stop does before its prompt.
    /// </summary>
    public class RecorderTests : IDisposable, RecordStateChangeListener
    {
        /// <summary>
        /// The folder is unique per test instance, so runs never see each other's files. The
        /// trailing slash matters because paths are later built by plain concatenation, such as dir
        /// + "file".
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rec_" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// DeviceManager is a process-wide singleton, which is why the constructor and Dispose both
        /// clear it.
        /// </summary>
        private readonly DeviceManager dm = DeviceManager.GetInstance();
        private readonly List<bool> states = new List<bool>();
        /// <summary>
        /// Both keys are DOUBLE, so the mat file stores them as two columns after the device-index
        /// column, three columns in all.
        /// </summary>
        private readonly List<CalcOption> keys = new List<CalcOption>
        {
            new CalcOption { Key = "51_0", Name = "AccX", Suffix = "g", DataType = DataType.DOUBLE },
            new CalcOption { Key = "51_1", Name = "AccY", Suffix = "g", DataType = DataType.DOUBLE },
        };

        public RecorderTests()
        {
            Directory.CreateDirectory(dir);
            // Clears any devices an earlier test may have left in the shared manager.
            dm.ClearDevice();
        }

        public void Dispose()
        {
            dm.ClearDevice();
            // The recursive delete also removes subfolders such as Matlab_*.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The first test expects exactly one entry, true, after Start.
        /// </summary>
        public void OnRecordStateChange(bool recordState) => states.Add(recordState);

        /// <summary>A standard-protocol sensor (0x55 frames) on the fake sensor, opened and in the device list; notes its listen-key updates.</summary>
        private DeviceModel OpenSensor(FakeSensor sensor, List<string> updates)
        {
            // The device listens on 51_0, so each decoded 0x51 frame raises OnListenKeyUpdate
            // once.
            var device = new DeviceModel("dev1", "dev1", new MelvolinProtocolResolver(), null, "51_0");
            sensor.Connect(device.CoreConnect);
            // The handler runs off the test thread, hence the lock. Each entry is "AccX,AccY",
            // e.g. "100,0" for the first streamed frame.
            device.OnListenKeyUpdate += d => { lock (updates) updates.Add(d.GetDeviceData("51_0") + "," + d.GetDeviceData("51_1")); };
            device.OpenDevice();
            // The context is given no devices of its own; this device reaches the recordings
            // through the manager's list.
            dm.AppendDevice(device);
            return device;
        }

        /// <summary>Streams frames 0x51 (100+i, -i, 7, 0) in one write, as a sensor's frames arrive together, and waits until the last one has been decoded.</summary>
        private static List<byte[]> Stream(FakeSensor sensor, DeviceModel device, int count)
        {
            // Frame i carries AccX 100+i and AccY -i, so 40 frames give 100..139 and 0..-39. Every
            // value is distinct, so any reordering would show up.
            var frames = Enumerable.Range(0, count).Select(i => Frames.Melvolin(0x51, (short)(100 + i), (short)-i, 7, 0)).ToList();
            // All frames go out in a single send, which checks that one read is split into
            // separate samples.
            sensor.Send(frames.SelectMany(f => f).ToArray());
            // This is the last frame's AccX, e.g. "139" for count 40. Seeing it means the whole
            // stream has been decoded.
            string last = (100 + count - 1).ToString();
            WaitFor(() => device.GetDeviceData("51_0") == last);
            // A short pause gives the recorders time to write the last update after its value
            // becomes visible.
            Thread.Sleep(100);
            return frames;
        }

        private AbsRecorder[] TextAndCsv() => new AbsRecorder[]
        {
            new TextRecorder { RecordConfig = new RecordConfig { RecordKeys = keys } },
            new CsvRecorder { RecordConfig = new RecordConfig { RecordKeys = keys } },
        };

        private RecorderContext Context(params AbsRecorder[] recorders)
        {
            var context = new RecorderContext();
            context.AddRecordStateChangeListener(this);
            // The same folder serves as both path arguments. "JY901" becomes the file prefix, as
            // the JY901_* patterns show, and the mat option records the same two keys.
            context.LoadData(dir, dir, "JY901", recorders.ToList(), new MatRecorderOption { RecordKeys = keys });
            return context;
        }

        /// <summary>What RecorderContext.Stop does before its prompt.</summary>
        private static void StopRecorders(RecorderContext context)
        {
            // Recorders switched off in the enabled map are skipped. The mat recorder is stopped
            // separately through its own property.
            foreach (var item in context.GetEnabledRecorderDict().Where(x => x.Value)) item.Key.StopRecord();
            context.MatRecorder.Stop();
        }

        /// <summary>
        /// Single throws unless exactly one file matches, so every lookup also asserts that one
        /// file was written. The search includes subfolders.
        /// </summary>
        private string One(string pattern) => Directory.GetFiles(dir, pattern, SearchOption.AllDirectories).Single();

        /// <summary>
        /// Drops the header line.
        /// </summary>
        private static string[] Rows(string file) => File.ReadAllLines(file).Skip(1).ToArray();

        [Fact]
        public void RecordingWritesTheStreamedValuesWithEveryRecorderKind()
        {
            var updates = new List<string>();
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = OpenSensor(sensor, updates);
                var context = Context(TextAndCsv());

                context.Start();
                Assert.True(context.Recording);
                // So far there is exactly one state change, and it is true.
                Assert.Equal(new[] { true }, states);
                var frames = Stream(sensor, device, 40);
                StopRecorders(context);
                // every frame is one sample, though they came in one read
                Assert.Equal(Enumerable.Range(0, 40).Select(i => (100 + i) + "," + -i), updates);
                // After StopRecorders, no enabled recorder still reports IsRecording.
                Assert.All(context.GetEnabledRecorderDict().Keys, r => Assert.False(r.IsRecording));

                // txt and csv: a header, then one row per update: time, device, the keys in order
                Assert.Equal("时间\t设备名称\tAccX(g)\tAccY(g)", File.ReadAllLines(One("JY901_*.txt"))[0]);
                // The time column is cut off at the first tab. The rest must be the device name,
                // then AccX and AccY, e.g. "dev1\t100\t0".
                Assert.Equal(updates.Select(u => "dev1\t" + u.Replace(",", "\t")), Rows(One("JY901_*.txt")).Select(r => r.Substring(r.IndexOf('\t') + 1)));
                Assert.Equal("时间,设备名称,AccX(g),AccY(g)", File.ReadAllLines(One("JY901_*.csv"))[0]);
                // The csv separates fields with ", " and ends each row with a comma, so update
                // "100,0" becomes "dev1, 100, 0,".
                Assert.Equal(updates.Select(u => "dev1, " + u.Replace(",", ", ") + ","), Rows(One("JY901_*.csv")).Select(r => r.Substring(r.IndexOf(',') + 1)));
                // raw: the received bytes as they came
                Assert.Equal(frames.SelectMany(f => f), File.ReadAllBytes(One("JY901_*.bin")));
                // play: every key of the device per update
                var play = File.ReadAllLines(One("JY901_*.play"));
                // The third line names the recorded devices; sample lines start at the fifth.
                Assert.Equal("RecordDeviceInfos:dev1", play[2]);
                // Each sample line holds a "51_0=" entry, whose value up to the next comma must
                // equal that update's AccX.
                Assert.Equal(updates.Select(u => u.Split(',')[0]), play.Skip(4).Select(l => l.Split(new[] { "51_0=" }, StringSplitOptions.None)[1].Split(',')[0]));
                // mat: one row per update: device index, then the DOUBLE keys
                using (var mat = new BinaryReader(File.OpenRead(One("data.mat"))))
                {
                    // The row and column counts are read as two Int32 values at offset 160; the
                    // doubles start at 184.
                    mat.BaseStream.Position = 160;
                    int rows = mat.ReadInt32(), cols = mat.ReadInt32();
                    mat.BaseStream.Position = 184;
                    var values = Enumerable.Range(0, rows * cols).Select(i => mat.ReadDouble()).ToArray();
                    Assert.Equal(3, cols);
                    // The values are stored column by column. Column 0 is the device index,
                    // columns 1 and 2 are AccX and AccY, so with 40 rows, row r's AccX is
                    // values[40 + r].
                    Assert.Equal(updates, Enumerable.Range(0, rows).Select(r => values[rows + r] + "," + values[2 * rows + r]));
                    // With a single device, every index is 1.0.
                    Assert.All(values.Take(rows), v => Assert.Equal(1.0, v));
                }
                // The readme lists each key by name and suffix.
                Assert.Contains("AccX(g)", File.ReadAllText(One("readme.txt")));
            }
        }

        [Fact]
        public void RecordFilesAreStampedWithTheUnixTimeInAnyTimeZone()
        {
            // A machine in UTC+8 (Mono takes the local zone from TZ once its cache is cleared).
            string zone = Environment.GetEnvironmentVariable("TZ");
            // Asia/Shanghai is UTC+8, so a stamp taken from local time instead of Unix time would
            // be eight hours off and fall outside the asserted range.
            Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // No device is needed here; Start creates the files anyway.
                var context = Context(TextAndCsv());
                long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                context.Start();
                long after = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                StopRecorders(context);

                // The name has the form JY901_<ms>.txt. Splitting on '_' and '.' puts the stamp at
                // index 1, and it must lie between the two clock readings, allowing one
                // millisecond above.
                Assert.InRange(long.Parse(Path.GetFileName(One("JY901_*.txt")).Split('_', '.')[1]), before, after + 1);
            }
            finally
            {
                // This runs in finally so that later tests see the machine's own zone even after a
                // failed assertion.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void RecorderSwitchedOffInTheSettingsFormWritesNothing()
        {
            var updates = new List<string>();
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = OpenSensor(sensor, updates);
                var context = Context(TextAndCsv());
                // The mat recorder is switched off directly, not through the form, so no Matlab_
                // folder may appear.
                context.MatRecorder.IsChecked = false;

                using (var form = new FrmRecorderSetting(context))
                {
                    form.Show();
                    // Boxes are gathered from the whole control tree and must match the recorder
                    // list by name and order.
                    var boxes = Descendants(form).OfType<CheckBox>().ToList();
                    Assert.Equal(context.GetRecorderList().Select(r => r.GetName()), boxes.Select(b => b.Text));
                    Assert.All(boxes, b => Assert.True(b.Checked));
                    boxes.Single(b => b.Text == new CsvRecorder().GetName()).Checked = false;
                    // The first button found serves as the confirm button; clicking it writes the
                    // cleared csv box back to the enabled map.
                    Descendants(form).OfType<Button>().First().PerformClick();
                }
                Assert.False(context.GetEnabledRecorderDict().Single(x => x.Key is CsvRecorder).Value);

                context.Start();
                Stream(sensor, device, 5);
                StopRecorders(context);

                Assert.Empty(Directory.GetFiles(dir, "*.csv"));
                Assert.Empty(Directory.GetDirectories(dir, "Matlab_*"));
                // The txt recorder, still enabled, writes one row per update.
                Assert.Equal(updates.Count, Rows(One("JY901_*.txt")).Length);
            }
        }

        /// <summary>
        /// Walks depth-first, yielding each control before its children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void PlaybackFileReadBackReproducesTheRecordedValuesOnAPlaybackDevice()
        {
            var updates = new List<string>();
            string file;
            using (var sensor = FakeSensor.TcpServer())
            {
                var device = OpenSensor(sensor, updates);
                // This recorder is used on its own, without a context; its empty RecordConfig
                // selects no keys.
                var recorder = new PlayBackRecorder { RecordConfig = new RecordConfig() };
                recorder.Init(dir, "JY901", new List<DeviceModel> { device });
                recorder.StartRecord("1");
                Stream(sensor, device, 40);
                recorder.StopRecord();
                // The device is closed before the fake sensor is disposed at the end of the block.
                device.CloseDevice();
                file = recorder.playbackFile;
            }

            var played = PlayBackReader.ReadDevices(file, 1).Single();
            Assert.True(played.IsPlaybackDevice);
            Assert.Equal("dev1", played.DeviceName);
            var replayed = new List<string>();
            played.OnListenKeyUpdate += d => { lock (replayed) replayed.Add(d.GetDeviceData("51_0") + "," + d.GetDeviceData("51_1")); };
            played.OpenDevice();
            // Playback runs on its own timing, so the test waits until at least as many updates
            // have come back as were recorded.
            WaitFor(() => replayed.Count >= updates.Count);
            played.CloseDevice();

            Assert.NotEmpty(updates);
            // The replayed values must match the recorded ones in the same order.
            Assert.Equal(updates, replayed);
        }

        [Fact]
        public void RecordingWithoutDevicesOrIntoAMissingFolderFailsAsTheCodeSays()
        {
            // no device: a per-device recorder opens nothing and reports not recording; the others write headers only
            var split = new TextRecorder { RecordConfig = new RecordConfig { RecordKeys = keys, SplitDevice = true } };
            // With SplitDevice set the text recorder writes per device, so with no devices it
            // opens nothing.
            var context = Context(split, new CsvRecorder { RecordConfig = new RecordConfig { RecordKeys = keys } });
            context.Start();
            Assert.False(split.IsRecording);
            Assert.Empty(Directory.GetFiles(dir, "*.txt"));
            StopRecorders(context);
            // The csv gets its header but no rows.
            Assert.Empty(Rows(One("JY901_*.csv")));
            // Sample lines would start at the fifth line; there are none.
            Assert.Empty(Rows(One("JY901_*.play")).Skip(3));

            // a folder that cannot be made: the text streams report false, the playback writer throws out of Start
            File.WriteAllText(dir + "file", "");
            var text = new TextRecorder { RecordConfig = new RecordConfig { RecordKeys = keys } };
            text.Init(dir + "file/sub/", "JY901", new List<DeviceModel>());
            // The failure is reported as false rather than thrown.
            Assert.False(text.StartRecord("1"));
            var failing = new RecorderContext();
            // Only the second folder argument is unusable; the first is still the valid temp
            // folder.
            failing.LoadData(dir, dir + "file/sub/", "JY901", new List<AbsRecorder>(), new MatRecorderOption { RecordKeys = keys });
            Assert.ThrowsAny<IOException>(() => failing.Start());

            // a file that is not a playback recording
            Assert.Throws<InvalidDataException>(() => PlayBackReader.ReadDevices(dir + "file"));
        }
    }
}
