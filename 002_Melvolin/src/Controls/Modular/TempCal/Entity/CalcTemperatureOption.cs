/*
 * Holds calibration state: one DataCollector each for the TMax and TMin targets, built with the
 * shared TOffset, plus status strings and six coefficient fields. Setting TMax or TMin rebuilds
 * only that collector and resets its status. Setting TOffset calls Clear, which rebuilds both
 * collectors and zeroes the coefficients.
 */
using Melvolin.Controls.Modular.TempCal.Utils;
using Melvolin.Framework.Core.Modular.Language.Interface;

namespace Melvolin.Controls.Modular.TempCal.Entity
{
    public class CalcTemperatureOption
    {

        public DataCollector maxCollector;
        public DataCollector minCollector;
        private float tMax;
        private float tMin;
        /// <summary>
        /// Defaults to 1, and that value is passed to any collector built before TOffset is
        /// assigned.
        /// </summary>
        private float tOffset = 1;
        private string tMaxResult;
        private string tMinResult;
        private string kAndb;

        public double xk;
        public double yk;
        public double zk;
        public double xb;
        public double yb;
        public double zb;


        public float TMax
        {
            get => tMax;
            set
            {
                tMax = value;
                // Replacing the collector drops whatever it had gathered for the previous target.
                maxCollector = new DataCollector(tMax, tOffset);
                TMaxResult = "准备收集....";
                KAndB = "未计算";
            }
        }

        public float TMin
        {
            get => tMin;
            set
            {
                tMin = value;
                minCollector = new DataCollector(tMin, tOffset);
                TMinResult = "准备收集....";
                KAndB = "未计算";
            }
        }

        public float TOffset
        {
            get => tOffset;
            set
            {
                tOffset = value;
                // Both collectors depend on the offset, so both are rebuilt here.
                Clear();
            }
        }



        public string TMaxResult
        {
            get => tMaxResult;
            set
            {
                tMaxResult = value;

            }
        }

        public string TMinResult
        {
            get => tMinResult;
            set
            {
                tMinResult = value;
            }
        }

        public string KAndB
        {
            get => kAndb;
            set
            {
                kAndb = value;
            }
        }


        public string SetUpText { get; set; } = "写入到传感器";



        /// <summary>
        /// Rebuilds both collectors from the current targets and offset, resets all three status
        /// strings and sets xk, yk, zk, xb, yb and zb to 0.
        /// </summary>
        internal void Clear()
        {
            maxCollector = new DataCollector(tMax, tOffset);
            minCollector = new DataCollector(tMin, tOffset);

            TMaxResult = "准备收集....";
            TMinResult = "准备收集....";
            KAndB = "未计算";
            xk = 0;
            yk = 0;
            zk = 0;
            xb = 0;
            yb = 0;
            zb = 0;

        }
    }
}
