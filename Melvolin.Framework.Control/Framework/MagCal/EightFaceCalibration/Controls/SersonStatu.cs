/*
 * One face of the eight-face magnetometer calibration, shown as a panel with a title, picture,
 * status line and start button. Clicking start clears earlier samples and enables collection. Each
 * UpdateVal call then adds one x, y, z sample and updates the percentage until SampleCount is
 * reached. At that point the face turns green, is marked finished and raises EventStatuChange. The
 * Get…Value methods compute per-axis extremes and means over the stored samples.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.MagCal.EightFaceCalibration.Controls
{
    /// <summary>
    /// 八面校准中的一个面：点“开始”后收集 SampleCount 个静止的磁场样本，收满即完成，
    /// 并给出本面各轴的最大、最小和平均值。
    /// </summary>
    public class SersonStatu : UserControl
    {
        /// <summary>每面收集的样本数（10Hz 输出时约 2 秒）</summary>
        private const int SampleCount = 20;

        /// <summary>
        /// Bilingual texts; ToString is used wherever they are shown.
        /// </summary>
        private Lang CalibrationCompletedTips = new Lang() { ZHCN = "校准完成", EN = "Calibration completed" };
        private Lang calibrationTips = new Lang() { ZHCN = "正在校准中,请将传感器静止放置2秒钟", EN = "Was in the calibration, please place the sensor static 2 seconds" };
        private Lang StartTips = new Lang() { ZHCN = "开始", EN = "Start" };

        /// <summary>
        /// Each entry is one {x, y, z} reading; indexes 0, 1 and 2 match the axis argument of Stat.
        /// </summary>
        private readonly List<double[]> samples = new List<double[]>();
        /// <summary>
        /// UpdateVal accepts readings only while this is true.
        /// </summary>
        private bool isSampling;

        private Label lblTitle = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
        private PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private Label lblStatu = new Label { Dock = DockStyle.Bottom, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
        private Button btnStart = new Button { Dock = DockStyle.Bottom, Height = 28 };

        /// <summary>状态变化：开始收集时给出提示，收满时给出以“校准完成”开头的消息</summary>
        public event Action<int, string> EventStatuChange;

        /// <summary>
        /// Passed back as the first argument of EventStatuChange, so a listener can tell which face
        /// changed.
        /// </summary>
        public int iCtrol_Id { get; set; }

        public bool isFinish { get; private set; }

        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public SersonStatu()
        {
            btnStart.Text = StartTips.ToString();
            btnStart.Click += btnStart_Click;
            Controls.Add(pictureBox);
            Controls.Add(lblTitle);
            Controls.Add(lblStatu);
            Controls.Add(btnStart);
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Returns the face to its unstarted state, discarding samples and results.
        /// </summary>
        public void Init()
        {
            samples.Clear();
            isSampling = false;
            isFinish = false;
            lblStatu.Text = "";
            BackColor = SystemColors.Control;
        }

        public void SetPicture(string path)
        {
            // A missing file leaves the current image in place.
            if (File.Exists(path))
                pictureBox.Image = Image.FromFile(path);
        }

        public void UpdateVal(double x, double y, double z)
        {
            // Readings outside a started, unfinished run are dropped.
            if (!isSampling) return;
            samples.Add(new[] { x, y, z });
            // Integer percent: after 5 of 20 samples, 5 * 100 / 20 = 25.
            lblStatu.Text = (samples.Count * 100 / SampleCount) + "%";
            if (samples.Count >= SampleCount)
            {
                isSampling = false;
                isFinish = true;
                BackColor = Color.LightGreen;
                lblStatu.Text = CalibrationCompletedTips.ToString();
                EventStatuChange?.Invoke(iCtrol_Id, CalibrationCompletedTips.ToString());
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Restarting discards the previous samples, so a finished face can be redone.
            samples.Clear();
            isFinish = false;
            isSampling = true;
            BackColor = Color.Goldenrod;
            lblStatu.Text = calibrationTips.ToString();
            EventStatuChange?.Invoke(iCtrol_Id, calibrationTips.ToString());
        }

        /// <summary>
        /// Returns 0 when there are no samples, since Max, Min and Average throw on an empty
        /// sequence.
        /// </summary>
        private double Stat(int axis, Func<IEnumerable<double>, double> f) => samples.Count == 0 ? 0 : f(samples.Select(s => s[axis]));

        public double GetXMaxValue() => Stat(0, Enumerable.Max);
        public double GetYMaxValue() => Stat(1, Enumerable.Max);
        public double GetZMaxValue() => Stat(2, Enumerable.Max);
        public double GetXMinValue() => Stat(0, Enumerable.Min);
        public double GetYMinValue() => Stat(1, Enumerable.Min);
        public double GetZMinValue() => Stat(2, Enumerable.Min);
        public double GetXAverageValue() => Stat(0, Enumerable.Average);
        public double GetYAverageValue() => Stat(1, Enumerable.Average);
        public double GetZAverageValue() => Stat(2, Enumerable.Average);
    }
}
