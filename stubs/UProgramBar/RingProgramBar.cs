// Stand-in for UProgramBar.RingProgramBar (the UProgramBar control library, which no registry serves):
// a ring whose sector shows Progress percent, with the members the calibration rings set.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UProgramBar
{
    public class RingProgramBar : Control
    {
        private int progress;

        public RingProgramBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BgColor { get; set; } = Color.LightGray;

        public Color SectorColor { get; set; } = Color.Green;

        public int BorderWidth { get; set; } = 20;

        /// <summary>Percent of a full turn; negative values sweep the other way.</summary>
        public int Progress
        {
            get => progress;
            set { progress = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(Width, Height) - BorderWidth;
            if (size <= 0) return;
            var rect = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var bg = new Pen(BgColor, BorderWidth))
            using (var fg = new Pen(SectorColor, BorderWidth))
            {
                e.Graphics.DrawEllipse(bg, rect);
                if (progress != 0)
                    e.Graphics.DrawArc(fg, rect, -90, Math.Max(-100, Math.Min(100, progress)) * 3.6f);
            }
        }
    }
}
