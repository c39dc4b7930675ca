
namespace Melvolin.Framework.MagCal.Interface
{
    /// <summary>
    /// Contract a configuration handler offers the calibration tool; UpdateReg writes one signed
    /// 16-bit value to a byte-addressed register.
    /// </summary>
    public interface InterfaceConfig
    {
        /// <summary>
        /// read all config parms
        /// </summary>
        void ReadConfigParms();

        /// <summary>
        /// abort calibrate
        /// </summary>
        void AbortCalibrate();

        /// <summary>
        /// update register
        /// </summary>
        void UpdateReg(byte Addr, short sData);
    }
}
