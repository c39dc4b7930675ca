namespace Melvolin.Framework.MagCal.EllipseFittingCalibration.Controls
{
    /// <summary>
    /// 磁场信息
    /// </summary>
    internal class FiledMagInfo
    {
        /// <summary>
        /// X轴磁场值
        /// </summary>
        public double HX { get; set; }
        /// <summary>
        /// Y轴磁场值
        /// </summary>
        public double HY { get; set; }
        /// <summary>
        /// X轴偏移
        /// </summary>
        public double HXOffset { get; set; }
        /// <summary>
        /// Y轴偏移
        /// </summary>
        public double HYOffset { get; set; }
        /// <summary>
        /// X轴校准量程
        /// </summary>
        public double HXRange { get; set; }
        /// <summary>
        /// Y轴校准量程
        /// </summary>
        public double HYRange { get; set; }

        /// <summary>
        /// Holds only X and Y values; they are stored as given, with no correction applied.
        /// </summary>
        public FiledMagInfo(double HX, double HY, double HXOffset, double HYOffset, double HXRange, double HYRange)
        {
            this.HX = HX;
            this.HY = HY;
            this.HXOffset = HXOffset;
            this.HYOffset = HYOffset;
            this.HXRange = HXRange;
            this.HYRange = HYRange;
        }
    }
}
