/*
 * Averages accelerometer samples taken while the absolute temperature stays near a target.
 * CollectData keeps X, Y and Z readings inside the band and ignores the angles. The first
 * out-of-band reading after more than three samples marks the set complete. Clear resets the lists
 * and the flag for a new run.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melvolin.Framework.Control.Modular.TempCal.Utils
{
    public class DataCollector
    {
        /// <summary>
        /// 数据是否已经收集完成
        /// </summary>
        public bool IsComplete { get; private set; } = false;

        public double targetT;

        public double AxAvg
        {
            get
            {
                // Each average returns 0 when no sample has been collected.
                if (accXAvgList.Count == 0)
                {
                    return 0;
                }
                return accXAvgList.Average();
            }
        }

        public double AyAvg
        {
            get
            {
                if (accYAvgList.Count == 0)
                {
                    return 0;
                }
                return accYAvgList.Average();
            }
        }

        public double AzAvg
        {
            get
            {
                if (accZAvgList.Count == 0)
                {
                    return 0;
                }
                return accZAvgList.Average();
            }
        }

        public double offset = 1.0;

        public List<double> accXAvgList = new List<double>();
        public List<double> accYAvgList = new List<double>();
        public List<double> accZAvgList = new List<double>();

        public DataCollector(double targetT,double offset)
        {
            this.targetT = targetT;
            this.offset = offset;
            Clear();
        }

        public void CollectData(double t, double adxlax, double adxlay, double adxlaz, double angleX, double angleY, double angleZ)
        {
            // The band is open at both ends: with targetT 25 and offset 1, t of 25.4 or -25.4 is
            // kept, but 26 is not.
            if (System.Math.Abs(t)<System.Math.Abs(targetT)+offset && System.Math.Abs(t) > System.Math.Abs(targetT) - offset)
            {
                accXAvgList.Add(adxlax);
                accYAvgList.Add(adxlay);
                accZAvgList.Add(adxlaz);
            }
            else
            {
                // At least four samples are needed. Samples that fall back inside the band are
                // still added after IsComplete is set.
                if (accXAvgList.Count>3) 
                {
                    IsComplete = true;
                }
            }
        }

        public void Clear()
        {
            accXAvgList.Clear();
            accYAvgList.Clear();
            accZAvgList.Clear();
            IsComplete = false;
        }

        public override string ToString()
        {
            return string.Format("isComplete:{0},axAvg:{1},ayAvg:{2},azAvg:{3},", IsComplete, AxAvg, AyAvg, AzAvg);
        }
    }
}
