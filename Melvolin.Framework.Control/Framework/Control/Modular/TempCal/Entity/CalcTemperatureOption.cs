/*
 * Keeps the state of a two-point temperature calibration. Setting TMax or TMin builds a new
 * DataCollector for that point from the value and the current tOffset, and resets that point's
 * status text and the KAndB text. Setting TOffset calls Clear, which rebuilds both collectors,
 * resets all three texts and sets the six double fields to zero.
 */
using Melvolin.Framework.Control.Modular.TempCal.Utils;

namespace Melvolin.Framework.Control.Modular.TempCal.Entity
{
    public class CalcTemperatureOption
    {
        public DataCollector maxCollector;
        public DataCollector minCollector;

        public double xk;
        public double yk;
        public double zk;

        public double xb;
        public double yb;
        public double zb;

        private float tMax;
        private float tMin;
        /// <summary>
        /// Only maxCollector is replaced here; minCollector and the six double fields keep their
        /// values, and only the KAndB text is reset.
        /// </summary>
        public float TMax
        {
            get
            {
                return tMax;
            }
            set
            {
                tMax = value;
                maxCollector = new DataCollector(tMax, tOffset);

                TMaxResult = "准备收集....";

                KAndB = "未计算";
            }
        }

        public float TMin
        {
            get
            {
                return tMin;
            }
            set
            {
                tMin = value;
                minCollector = new DataCollector(tMin, tOffset);

                TMinResult = "准备收集....";

                KAndB = "未计算";
            }
        }

        /// <summary>
        /// The default of 1 is used by every collector created before TOffset is assigned.
        /// </summary>
        private float tOffset = 1;

        public float TOffset
        {
            get { return tOffset; }
            set
            {
                tOffset = value;

                // A new offset replaces both collectors, so data gathered with the old offset is
                // not kept.
                Clear();
            }
        }

        private string tMaxResult;
        public string TMaxResult
        {
            get { return tMaxResult; }
            set
            {
                tMaxResult = value;
            }
        }
        private string tMinResult;

        public string TMinResult
        {
            get { return tMinResult; }
            set
            {
                tMinResult = value;
            }
        }

        private string kAndb;
        public string KAndB { get => kAndb; set => kAndb = value; }
        public string SetUpText { get; set; } = "写入到传感器";

        internal void Clear()
        {
            // The collectors are rebuilt from the current tMax and tMin, so both points keep their
            // temperatures but start collecting again.
            maxCollector = new DataCollector(tMax, tOffset);
            minCollector = new DataCollector(tMin, tOffset);

            TMaxResult = "准备收集....";
            TMinResult = "准备收集....";
            KAndB = "未计算";

            xk = 0d;
            yk = 0d;
            zk = 0d;

            xb = 0d;
            yb = 0d;
            zb = 0d;
        }
    }
}
