namespace Melvolin.Framework.Core.Device.Sensor.Modular.DataProcessor.Constant
{
    /// <summary>
    /// Odometer distance gauge
    /// </summary>
    public static class JY_SP040SensorKey
    {
        /// <summary>
        /// Adc equivalent initial value
        /// </summary>
        public static string Adc { get; } = "Adc";

        /// <summary>
        /// Vol angle initial value
        /// </summary>
        public static string Vol { get; } = "Vol";
        /// <summary>
        /// Air equivalent length initial value
        /// </summary>
        public static string Air { get; } = "Air";

    }
}
