/*
 * Exception for configurable-chart errors, carrying only the message given to its constructor.
 */
using System;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Exceptions
{
    public class ConfigurableChartException : Exception
    {
        public ConfigurableChartException(string message) : base(message)
        {
        }
    }
}
