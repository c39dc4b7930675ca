/*
 * Exception for chart configuration errors; it carries only a message, which is passed straight to
 * the base Exception.
 */
using System;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Exceptions
{
    /// <summary>
    /// 自定义图表异常
    /// </summary>
    public class ConfigurableChartException : Exception
    {
        public ConfigurableChartException(string message) : base(message)
        {

        }

    }
}
