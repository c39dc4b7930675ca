/*
 * Maps each concrete sensor model to a ZalneTecOption without holding any option data of its own.
 * Every class here implements ISensor, and its GetSensorOption builds a fresh JY901 or JY61P, sets
 * Model through an object initializer, and returns that instance's own GetSensorOption result. The
 * initializer assignment finishes before the method call, so the model string is already in place
 * whenever the base type reads Model. No state is shared between classes, because each call
 * creates a new base instance and then discards it. Which of the two base types a class delegates
 * to is the only structural difference; otherwise the classes differ only in their Model string.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JY901;

namespace Melvolin.IxtaNex.Modular.JY901S
{
    /// <summary>
    /// 由JY901类可衍生出下面内容
    /// </summary>
    public class BWT901BCL : ISensor
    {
        /// <summary>
        /// Returns whatever JY901 produces for the model BWT901BCL. Nothing is cached here, so each
        /// call yields the result of a newly built instance.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The name is written as JY901.JY901 because, inside this namespace, a bare JY901
            // resolves to the namespace Melvolin.IxtaNex.Modular.JY901 rather than to the class.
            return new JY901.JY901()
            {
                Model = "BWT901BCL"
            }.GetSensorOption();
        }
    }

    public class BWT901CL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            // The JY901-backed classes all share this shape. Changing a Model string affects only
            // the class it sits in, while changing JY901 itself affects every class that delegates
            // to it.
            return new JY901.JY901()
            {
                Model = "BWT901CL"
            }.GetSensorOption();
        }
    }
    public class BWT901 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "BWT901"
            }.GetSensorOption();
        }
    }
    public class BWT901B : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "BWT901B"
            }.GetSensorOption();
        }
    }
    /// <summary>
    /// Delegates to JY61P rather than JY901. The Model string is hyphenated because a C# identifier
    /// cannot contain a hyphen, so the class name uses an underscore in its place.
    /// </summary>
    public class HWT603_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "HWT603-TTL"
            }.GetSensorOption();
        }
    }
    public class HWT605_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "HWT605-232"
            }.GetSensorOption();
        }
    }
    public class HWT901B_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            // The -232 or -TTL suffix does not decide the base type. This class uses JY901, while
            // HWT605_232 above uses JY61P.
            return new JY901.JY901()
            {
                Model = "HWT901B-232"
            }.GetSensorOption();
        }
    }
    public class HWT901B_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "HWT901B-TTL"
            }.GetSensorOption();
        }
    }
    /// <summary>
    /// The HWT905L-TTL, HWT905-232 and HWT905-TTL models all delegate to JY901, like the HWT901B
    /// pair.
    /// </summary>
    public class HWT905L_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "HWT905L-TTL"
            }.GetSensorOption();
        }
    }
    public class HWT905_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "HWT905-232"
            }.GetSensorOption();
        }
    }
    public class HWT905_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "HWT905-TTL"
            }.GetSensorOption();
        }
    }
    public class JY901B : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "JY901B"
            }.GetSensorOption();
        }
    }
    public class JY901S : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "JY901S"
            }.GetSensorOption();
        }
    }
    /// <summary>
    /// The SINDT and SINRT classes all delegate to JY61P, in both their -232 and -TTL forms.
    /// </summary>
    public class SINDT_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "SINDT-232"
            }.GetSensorOption();
        }
    }
    /// <summary>
    /// The Model passed to JY61P here is "SINDT-TTL"; the class name itself is not passed on, so
    /// only that string reaches the base type.
    /// </summary>
    public class SIND_TTTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "SINDT-TTL"
            }.GetSensorOption();

        }
    }

    public class SINRT_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "SINRT-232"
            }.GetSensorOption();
        }
    }
    public class SINRT_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "SINRT-TTL"
            }.GetSensorOption();
        }
    }

    /// <summary>
    /// Both WT61PC forms use JY61P, following the same -232/-TTL pairing as the SINDT and SINRT
    /// classes.
    /// </summary>
    public class WT61PC_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "WT61PC-232"
            }.GetSensorOption();
        }
    }
    public class WT61PC_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "WT61PC-TTL"
            }.GetSensorOption();

        }
    }

    /// <summary>
    /// The WT901BC, WT901C, WT901CM and WT901SD families, together with WT902, all delegate to
    /// JY901.
    /// </summary>
    public class WT901BC_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901BC-232"
            }.GetSensorOption();
        }
    }
    public class WT901BC_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901BC-TTL"
            }.GetSensorOption();
        }
    }

    public class WT901CM : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901CM"
            }.GetSensorOption();

        }
    }
    public class WT901CM_U : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901CM-U"
            }.GetSensorOption();
        }
    }
    public class WT901C_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901C-232"
            }.GetSensorOption();
        }
    }
    public class WT901C_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901C-TTL"
            }.GetSensorOption();
        }
    }
    public class WT901SD : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901SD"
            }.GetSensorOption();
        }
    }
    public class WT901SDCL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT901SDCL"
            }.GetSensorOption();
        }
    }

    public class WT902 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WT902"
            }.GetSensorOption();
        }
    }
    public class WTGAHRS1 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WTGAHRS1"
            }.GetSensorOption();
        }
    }
    public class WTGAHRS2 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901.JY901()
            {
                Model = "WTGAHRS2"
            }.GetSensorOption();

        }
    }
    /// <summary>
    /// Unlike WTGAHRS1 and WTGAHRS2, which use JY901, both WTGAHRS3 variants delegate to JY61P.
    /// </summary>
    public class WTGAHRS3_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY61P()
            {
                Model = "WTGAHRS3-232"
            }.GetSensorOption();
        }
    }
    public class WTGAHRS3_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            // A new JY61P is built on each call, so the Model set here cannot carry over into
            // calls made by any other class in this namespace.
            return new JY61P()
            {
                Model = "WTGAHRS3-TTL"
            }.GetSensorOption();
        }
    }
}
