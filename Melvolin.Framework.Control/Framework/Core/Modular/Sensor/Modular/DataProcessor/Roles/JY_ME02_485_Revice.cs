/*
 * Receives raw replies from the connection and shows the SettingFailedTips dialog whenever a reply
 * decoded with the system default encoding contains "ERROR".
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class JY_ME02_485_Revice : DataReceivedInterface
    {
        Lang SettingFailedTips = new Lang() { ZHCN = "设置失败,请不要频繁操作", EN = "Setting failed, please do not operate frequently" };
        public void OnDataReceived(byte[] data)
        {
            string strRevice = Encoding.Default.GetString(data);
            if (!string.IsNullOrEmpty(strRevice))
            {
                // The match is a case-sensitive substring test anywhere in the reply; any other
                // reply is ignored.
                if (strRevice.Contains("ERROR"))
                {
                    MessageBox.Show(SettingFailedTips.ToString());
                }
              
            }
        }
    }
}
