/*
 * Keeps per-product lists of serial baud rates, Modbus ids and CAN baud rates, most recent first,
 * in the configuration section FinderHotSearch, each list under its own key.
 */
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using System.Collections.Generic;

namespace Melvolin.Searcher.Finder.Utils
{
    public class HotUtils
    {
        public static string FinderHotSearch { get; private set; } = "FinderHotSearch";
        public static void PutBaud(string product, int baud)
        {
            // Removes the first occurrence of the value and inserts it at the front, so the latest
            // value leads. Example: [9600, 115200] becomes [115200, 9600] after PutBaud(product,
            // 115200), and a new 4800 then gives [4800, 115200, 9600].
            List<int> blist = MelvolinConfigHelper.ReadToObj<List<int>>(FinderHotSearch, product, "Baud", new List<int>());
            blist.Remove(baud);
            blist.Insert(0, baud);
            MelvolinConfigHelper.WriteObj<List<int>>(FinderHotSearch, product, "Baud", blist);
        }
        public static List<int> GetBaudList(string product)
        {
            // Supplies an empty list as ReadToObj's default for a product with nothing stored.
            return MelvolinConfigHelper.ReadToObj<List<int>>(FinderHotSearch, product, "Baud", new List<int>());
        }



        public static void PutMoudbusId(string product, byte modbusId)
        {
            // Same front-insert rule as PutBaud, applied to Modbus ids.
            List<byte> blist = MelvolinConfigHelper.ReadToObj<List<byte>>(FinderHotSearch, product, "MoudbusId", new List<byte>());
            blist.Remove(modbusId);
            blist.Insert(0, modbusId);
            MelvolinConfigHelper.WriteObj<List<byte>>(FinderHotSearch, product, "MoudbusId", blist);
        }
        public static List<byte> GetMoudbusIdList(string product)
        {
            return MelvolinConfigHelper.ReadToObj<List<byte>>(FinderHotSearch, product, "MoudbusId", new List<byte>());
        }

        public static void PutCanBaud(string product, int canBaud)
        {
            List<int> blist = MelvolinConfigHelper.ReadToObj<List<int>>(FinderHotSearch, product, "CanBaud", new List<int>());
            blist.Remove(canBaud);
            blist.Insert(0, canBaud);
            MelvolinConfigHelper.WriteObj<List<int>>(FinderHotSearch, product, "CanBaud", blist);
        }
        public static List<int> GetCanBaudList(string product)
        {
            return MelvolinConfigHelper.ReadToObj<List<int>>(FinderHotSearch, product, "CanBaud", new List<int>());
        }


    }
}
