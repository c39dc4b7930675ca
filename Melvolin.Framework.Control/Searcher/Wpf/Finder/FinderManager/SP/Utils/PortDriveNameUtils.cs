/*
 * Finds a readable driver name for a serial port name by querying WMI Plug and Play entities whose
 * Name contains "(COM". The first entity whose name contains the port in parentheses decides the
 * result: a short label when one of two chip names appears in it, otherwise the entity name with
 * the parenthesised port removed. When no entity matches, the port name itself is returned.
 */
using System.Management;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.SP.Utils
{
    /// <summary>
    /// 获取com口对应的驱动名称
    /// </summary>
    public class PortDriveNameUtils
    {
        public static string GetPortDriveName(string portname)
        {

            using (var searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity where Name like '%(COM%'"))
            {
                var collection = searcher.Get();
                foreach (var item in collection)
                {
                    if (item.Properties["Name"].Value != null)
                    {
                        string devName = item.Properties["Name"].Value.ToString();
                        if (devName == null)
                        {
                            return "Driver not found";
                        }
                        else if (!devName.Contains("(" + portname + ")"))
                        {
                            // The closing parenthesis in the match keeps COM1 from matching an
                            // entity for COM10.
                            continue;
                        }
                        else if (devName.Contains("CH340"))
                        {
                            return "CH340";
                        }
                        else if (devName.Contains("CP2102"))
                        {
                            return "CP2102";
                        }
                        else
                        {
                            // For "USB Serial Device (COM3)" with portname COM3, this returns "USB
                            // Serial Device " with the trailing space kept.
                            return devName.Replace("(" + portname + ")", "");
                        }
                    }
                }
                return portname;
            }

        }


    }
}
