/*
 * Computes the line y = kx + b through two points; (1, 3) and (3, 7) give k = 2 and b = 1.
 */
namespace Melvolin.Framework.Control.Modular.TempCal.Utils
{
    public class TempCalUtils
    {
        public static double[] GetKAndB(double x1, double y1, double x2, double y2)
        {
            double k = 0;
            double b = 0;

            // Equal x values divide by zero, giving infinity or NaN for k.
            k = (y1 - y2) / (x1 - x2);
            b = y1 - k * x1;

            return new double[] { k, b };
        }
    }
}
