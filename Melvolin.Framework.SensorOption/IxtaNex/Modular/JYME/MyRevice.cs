/*
 * Watches raw data arriving on the connection and shows the SetupTips message box whenever the
 * bytes, decoded with Encoding.Default, contain "ERROR". The data processor registers it in
 * OnOpen.
 */
using System.Text;

using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.SensorOption;

namespace Melvolin.IxtaNex.Modular.JYME
{
    public class MyRevice : DataReceivedInterface
    {
        public void OnDataReceived(byte[] data)
        {
            string serialPortData = Encoding.Default.GetString(data);
            // Matches "ERROR" anywhere in the chunk, so it fires only if the word arrives whole
            // within one read.
            if (!string.IsNullOrEmpty(serialPortData) && serialPortData.Contains("ERROR"))
            {
                // Show is modal, so this call returns only after the box is closed.
                System.Windows.MessageBox.Show(SetupTips.ToString());
            }
        }

        /// <summary>
        /// 操作提示
        /// </summary>
        Framework.Core.Modular.Language.Entity.Lang SetupTips = new Framework.Core.Modular.Language.Entity.Lang
        {
            ZHCN = "设置失败,请不要频繁操作",
            EN = "Setup failed, please don't frequent operation"
        };
    }
}
