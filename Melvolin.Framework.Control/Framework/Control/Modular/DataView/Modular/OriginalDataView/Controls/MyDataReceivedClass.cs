/*
 * Turns each received or sent byte block from a device connection into display text and keeps the
 * newest 1024 characters in RecvDataBuffer, which the view model copies and clears under the same
 * lock. Each chunk gets an optional timestamp and direction prefix, is rendered as hex or as
 * Encoding.Default text, then passes through the optional line filter in AppendToBuffer before
 * AppendLine stores it. The stamp timer lastSubpackTime is shared with OnSendData, which resets it
 * so the next received chunk after a send starts with a fresh stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls
{
    class MyDataReceivedClass : DataReceivedInterface, SendDataInterface
    {
        private int BufferSize = 1024;
        public StringBuilder RecvDataBuffer = new StringBuilder();
        private UOriginalDataView uOriginalDataView;
        private UOriginalDataViewModel uOriginalDataViewModel;

        public DeviceModel deviceModel;
        public MyDataReceivedClass(UOriginalDataView uOriginalDataView, UOriginalDataViewModel uOriginalDataViewModel, DeviceModel deviceModel)
        {
            this.uOriginalDataView = uOriginalDataView;
            this.uOriginalDataViewModel = uOriginalDataViewModel;
            this.deviceModel = deviceModel;
        }
        /// <summary>
        /// Received chunks that arrive within subpackInterval of the last stamp, in GetTimeStamp's
        /// units, join the same stamped line. With 100 and times shown, chunks at T, T+50 and T+150
        /// give a stamp at T and another at T+150.
        /// </summary>
        public long lastSubpackTime = 0;
        public long subpackInterval = 100;
        void DataReceivedInterface.OnDataReceived(byte[] data)
        {
            long now = DateTimeUtils.GetTimeStamp();
            string strTimer;
            // The stamp timer advances even when received data is hidden, because this check runs
            // before the BolShowRecv test.
            if (now - lastSubpackTime > subpackInterval && uOriginalDataViewModel.BolShowTime)
            {
                lastSubpackTime = now;
                // The leading CR/LF closes the previous line, which is also what lets the filter
                // in AppendToBuffer release that line.
                strTimer = "\r\n" + DateTime.Now.ToString("[HH:mm:ss.fff]") + "收<==: ";
            }
            else
            {
                strTimer = "";
            }

            if (!uOriginalDataViewModel.BolShowRecv)
            {
                return;
            }
            // Hex text gets a trailing space so that successive chunks stay separated.
            if (uOriginalDataViewModel.IsHex)
            {               
                AppendToBuffer(strTimer + ByteArrayConvert.ByteArrayToHexString(data) + " ");
                return;
            }
            AppendToBuffer(strTimer + Encoding.Default.GetString(data));
        }

        public void OnSendData(byte[] data)
        {
            string strTimer = "";
            if (uOriginalDataViewModel.BolShowTime)
            {
                strTimer = "\r\n" + DateTime.Now.ToString("[HH:mm:ss.fff]") + "发==>: ";
            }
            // Zeroing makes the next received chunk pass the interval test, so the reply gets its
            // own stamp.
            lastSubpackTime = 0;
            if (!uOriginalDataViewModel.BolShowSend)
            {
                return;
            }
            if (uOriginalDataViewModel.IsHex)
            {
                AppendToBuffer(strTimer + ByteArrayConvert.ByteArrayToHexString(data) + " ");
                return;
            }
            AppendToBuffer(strTimer +  Encoding.Default.GetString(data));
        }

        private void AppendToBuffer(string data)
        {
            // Filtering applies only when a non-empty first filter entry exists. Data is buffered
            // until a CR/LF; only complete lines containing any filter string are kept, and the
            // partial tail waits for more data.
            if (uOriginalDataViewModel.BolShowFilter && uOriginalDataViewModel.filter.Count > 0 && !string.IsNullOrEmpty(uOriginalDataViewModel.filter[0]))
            {
                FilterStringBuffer += data;
                int index = FilterStringBuffer.IndexOf("\r\n");
                while (index >= 0)
                {
                    // Each released line keeps its CR/LF: with "abc\r\nde" the index is 3,
                    // "abc\r\n" is tested and "de" waits for more data.
                    string strPrint = FilterStringBuffer.Substring(0, index + 2);
                    FilterStringBuffer = FilterStringBuffer.Remove(0, index + 2);
                    if (uOriginalDataViewModel.filter.Exists(f => strPrint.Contains(f)))
                    {
                        AppendLine(strPrint);
                    }
                    index = FilterStringBuffer.IndexOf("\r\n");
                }
                return;
            }
            AppendLine(data);
        }

        private string FilterStringBuffer = "";

        private void AppendLine(string data)
        {
            // Locks the same object that AutoUpdate locks while it copies and clears, so no append
            // can fall between those two steps.
            lock (RecvDataBuffer)
            {
                RecvDataBuffer.Append(data);
                // Drops the oldest characters to keep only the last BufferSize: at 1100 characters
                // the first 76 go.
                if (RecvDataBuffer.Length > BufferSize)
                {
                    RecvDataBuffer.Remove(0, RecvDataBuffer.Length - BufferSize);
                }
            }
        }
    }
}
