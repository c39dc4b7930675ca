/*
 * Holds one process-wide index that any code can read or set.
 */
namespace Melvolin.MagCal.Utils
{
    public static class GlobalConstant
    {
        

        static public int OnChipMaxAndMinCalibrate_CurIndex { get; set; }
    }
}
