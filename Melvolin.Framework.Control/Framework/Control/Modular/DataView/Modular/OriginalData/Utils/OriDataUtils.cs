/*
 * Stores and loads the filter list through MelvolinConfigHelper under the names "OriginalData",
 * "Filter" and "filter". PutFilter reads the current list, replaces its contents with the given
 * entries and writes it back. GetFilter reads it, passing a new empty list as the last argument.
 */
namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalData.Utils
{
    using System.Collections.Generic;
    using Melvolin.Framework.Core.Modular.MelvolinConfig;

    public class OriDataUtils
    {
        public static string OriginalData { get; private set; } = "OriginalData";
        public static void PutFilter(List<string> data)
        {
            List<string> t = MelvolinConfigHelper.ReadToObj(OriginalData, "Filter", "filter", new List<string>());
            t.Clear();
            t.AddRange(data);
            MelvolinConfigHelper.WriteObj(OriginalData,"Filter", "filter", t);
        }

        public static List<string> GetFilter()
        {
            return MelvolinConfigHelper.ReadToObj(OriginalData, "Filter", "filter", new List<string>());
        }
    }
}
