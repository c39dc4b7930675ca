/*
 * Turns a .play recording back into devices that replay it. ReadDevices groups the file's lines by
 * the device names in the header and builds one DeviceModel per name, pairing a PlayBackConnector
 * that holds that device's rows with a PlayBackProtocolResolver. After Open, the connector's
 * background thread hands each row as UTF-8 bytes to the receivers registered at that moment,
 * pausing Interval ms between rows. The resolver turns such bytes back into key=value device data.
 * Both SendData methods ignore their input, so a playback device takes no commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles
{
    /// <summary>
    /// 回放文件读取器：读取PlayBackRecorder写的.play文件（文件头，然后每行 设备名>>>key=value,key=value,），
    /// 记录中的每个设备成为一个回放设备（IsPlaybackDevice），打开后按间隔逐行重现记录的数据
    /// </summary>
    public static class PlayBackReader
    {
        private const string DeviceInfosHead = "RecordDeviceInfos:";
        private const string NameSeparator = ">>>";

        /// <summary>
        /// 读取回放文件，创建回放设备（未打开）；不是回放文件时抛出InvalidDataException
        /// </summary>
        /// <param name="playbackFile">.play文件</param>
        /// <param name="interval">两行之间的间隔（毫秒），文件中没有记录时间</param>
        public static List<DeviceModel> ReadDevices(string playbackFile, int interval = 100)
        {
            // Stays null until the first header line; lines before it, and lines for names the
            // header does not list, are ignored.
            string[] names = null;
            Dictionary<string, List<string>> rows = new Dictionary<string, List<string>>();
            foreach (string line in File.ReadAllLines(playbackFile))
            {
                // A name must be non-empty: a line that starts with the separator gives 0 and is
                // skipped.
                int split = line.IndexOf(NameSeparator);
                if (names == null && line.StartsWith(DeviceInfosHead))
                {
                    // "RecordDeviceInfos:A|B|" gives names A and B, because empty entries are
                    // dropped; a name listed twice still gets one device.
                    names = line.Substring(DeviceInfosHead.Length).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string name in names)
                    {
                        rows[name] = new List<string>();
                    }
                }
                else if (names != null && split > 0 && rows.TryGetValue(line.Substring(0, split), out List<string> deviceRows))
                {
                    // Only the text after the first separator is kept, e.g. "A>>>x=1,y=2," stores
                    // "x=1,y=2,".
                    deviceRows.Add(line.Substring(split + NameSeparator.Length));
                }
            }
            // A header with no rows still yields devices, each with an empty row list and a null
            // listen key, which play nothing.
            if (names == null)
            {
                throw new InvalidDataException("not a playback file: " + playbackFile);
            }

            List<DeviceModel> deviceModels = new List<DeviceModel>();
            foreach (KeyValuePair<string, List<string>> item in rows)
            {
                // 每行都是设备全部数据，第一个key每行都有，作为监听key：每行触发一次OnListenKeyUpdate
                string listenerKey = item.Value.Count > 0 ? item.Value[0].Split('=')[0] : null;
                deviceModels.Add(new DeviceModel(item.Key, new PlayBackProtocolResolver(), null, listenerKey)
                {
                    Connector = new PlayBackConnector(item.Value, interval),
                    IsPlaybackDevice = true
                });
            }
            return deviceModels;
        }
    }

    /// <summary>
    /// 回放连接器：打开后每隔Interval毫秒把一行记录（key=value,key=value,）交给接收者，放完为止
    /// </summary>
    public class PlayBackConnector : IConnector
    {
        private readonly List<string> rows;
        private readonly List<DataReceivedInterface> receivers = new List<DataReceivedInterface>();
        /// <summary>
        /// Volatile, so Play sees the value Close writes; it is read only between rows.
        /// </summary>
        private volatile bool isOpen;

        public int Interval { get; set; }

        public PlayBackConnector(List<string> rows, int interval)
        {
            this.rows = rows;
            Interval = interval;
        }

        public IConnectConfig GetConfig()
        {
            return null;
        }

        public void Open()
        {
            isOpen = true;
            new Thread(Play) { IsBackground = true }.Start();
        }

        private void Play()
        {
            // Running out of rows does not clear isOpen, so IsOpen stays true after the last row.
            for (int i = 0; i < rows.Count && isOpen; i++)
            {
                byte[] data = Encoding.UTF8.GetBytes(rows[i]);
                DataReceivedInterface[] list;
                // The list is copied under the lock, so receivers can register or log out during a
                // callback; one added mid-playback gets only the later rows.
                lock (receivers)
                {
                    list = receivers.ToArray();
                }
                foreach (DataReceivedInterface receiver in list)
                {
                    receiver.OnDataReceived(data);
                }
                // Interval is read again for every gap, so a change applies to the next pause.
                Thread.Sleep(Interval);
            }
        }

        public bool IsOpen()
        {
            return isOpen;
        }

        public void Close()
        {
            isOpen = false;
        }

        /// <summary>
        /// 回放设备不接收命令
        /// </summary>
        public void SendData(byte[] data)
        {
        }

        public void RegisterReceivedObj(DataReceivedInterface recObj)
        {
            lock (receivers)
            {
                receivers.Add(recObj);
            }
        }

        public void LogoutReceivedObj(DataReceivedInterface recObj)
        {
            lock (receivers)
            {
                receivers.Remove(recObj);
            }
        }
    }

    /// <summary>
    /// 回放协议解析器：一行记录 key=value,key=value, 写回设备数据
    /// </summary>
    public class PlayBackProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 回放设备不发送命令
        /// </summary>
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
        }

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // Empty pieces left by the trailing comma are dropped; a value containing a comma
            // would be split.
            foreach (string pair in Encoding.UTF8.GetString(data).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The pair is split at the first '=', so "t=a=b" sets t to "a=b"; pairs with no
                // '=' or an empty key are skipped.
                int split = pair.IndexOf('=');
                if (split > 0)
                {
                    deviceModel.SetDeviceData(pair.Substring(0, split), pair.Substring(split + 1));
                }
            }
        }
    }
}
