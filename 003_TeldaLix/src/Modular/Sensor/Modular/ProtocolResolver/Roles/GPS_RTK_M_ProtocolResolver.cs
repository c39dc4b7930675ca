/*
 * Reassembles serial text from an RTK-M receiver into CRLF-terminated sentences and writes
 * selected fields into the device model under RTK sensor keys. PassiveReceiveData appends each
 * chunk to a string buffer kept between calls. It cuts off every complete line, splits it on
 * commas and dispatches on the first field: GGA, RMC, GPATT and DEBUG sentences are parsed, and
 * any other tag is dropped. SendData only forwards bytes through the device model with a wait
 * based on the baud rate, and SetConfig does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 主机RTK-M协议解析器
    /// </summary>
    public class GPS_RTK_M_ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Holds the text after the last CRLF seen, so a sentence split across two reads is joined
        /// before parsing; it is only shortened by consuming complete lines.
        /// </summary>
        private string ActiveStringDataBuffer = "";
        List<byte> ActiveByteDataBuffer = new List<byte>();
        byte[] ActiveByteTemp = new byte[1000];

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            ActiveStringDataBuffer += ByteArrayConvert.ByteArrayToString(data);

            int ActiveIndex = ActiveStringDataBuffer.IndexOf("\r\n");
            // Loops until no CRLF remains, so a chunk holding several sentences applies all of
            // them in order, with later sentences overwriting the same keys.
            while (ActiveIndex >= 0)
            {
                try
                {
                    string AnalysisString = ActiveStringDataBuffer.Substring(0, ActiveIndex);   //截取字符串
                    // The buffer is advanced before any field is parsed, so a sentence that throws
                    // below is dropped for good rather than retried on the next call.
                    ActiveStringDataBuffer = ActiveStringDataBuffer.Substring(ActiveIndex + 2);    //重新定位缓冲区
                    string[] AnalysisArray = AnalysisString.Split(',');
                    // Fields are read by fixed position; a sentence with too few fields throws and
                    // is caught below, keeping whatever keys were already set from it.
                    switch (AnalysisArray[0])    //判断消息类型
                    {
                        case "$GPGGA":
                        case "$GNGGA":
                            // The time field is hhmmss.xx. For example "123456.78" gives 12, 34,
                            // 56 and 780 ms, with the fraction taken from index 7.
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Hour, Int16.Parse(AnalysisArray[1].Substring(0, 2)).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Minute, Int16.Parse((AnalysisArray[1].Substring(2, 2))).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Second, Int16.Parse((AnalysisArray[1].Substring(4, 2))).ToString() ?? "");
                            // Fractions longer than three digits are truncated, e.g. "123456.7891"
                            // stores 789, and a time with no fraction part makes Substring(7)
                            // throw.
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Millisecond, Int16.Parse((AnalysisArray[1].Substring(7).Trim().PadRight(3, '0').Substring(0, 3))).ToString() ?? "");
                            // The raw latitude and longitude text is stored before any conversion,
                            // so it is kept even when the conversion below fails.
                            deviceModel.SetDeviceData(RTKSensorKey.Lat, AnalysisArray[2].Trim());
                            deviceModel.SetDeviceData(RTKSensorKey.Lon, AnalysisArray[4].Trim());
                            double lat, lon;
                            // Both values must parse with invariant culture; an empty field fails
                            // TryParse and clears both degree keys together rather than leaving
                            // one stale.
                            if (double.TryParse(AnalysisArray[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat) && double.TryParse(AnalysisArray[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
                            {
                                // Hemisphere letter S or W flips the sign of the GpsUtils.DmsToD
                                // result; any other letter, including an empty field, keeps it
                                // positive.
                                deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, ((AnalysisArray[3].Trim() == "S" ? -1 : 1) * GpsUtils.DmsToD(lat)).ToString() ?? "");
                                deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, ((AnalysisArray[5].Trim() == "W" ? -1 : 1) * GpsUtils.DmsToD(lon)).ToString() ?? "");
                            }
                            else
                            {
                                deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, "");
                                deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, "");
                            }
                                
                            // An empty field 6 stores an empty STATUS instead of throwing, so the
                            // rest of the sentence is still read.
                            deviceModel.SetDeviceData(RTKSensorKey.STATUS, !string.IsNullOrEmpty(AnalysisArray[6]) ? Int64.Parse((AnalysisArray[6])).ToString() ?? "" : "");
                            // Field 7 has no empty check, so an empty value throws here and PDOP
                            // and GPSHeight keep their previous values.
                            deviceModel.SetDeviceData(RTKSensorKey.SN, Int64.Parse((AnalysisArray[7])).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.PDOP, Double.Parse(AnalysisArray[8], CultureInfo.InvariantCulture).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPSHeight, Double.Parse(AnalysisArray[9], CultureInfo.InvariantCulture).ToString() ?? "");
                            break;
                        case "$GPRMC":
                        case "$GNRMC":
                            // An empty field 7 counts as 0 knots; kn feeds the km/h value below,
                            // while GroundVelocity stores the knots as parsed.
                            double kn = Double.Parse(AnalysisArray[7].Trim() == string.Empty ? "0" : AnalysisArray[7].Trim());
                            deviceModel.SetDeviceData("GroundVelocity", Double.Parse(AnalysisArray[7].Trim() == string.Empty ? "0" : AnalysisArray[7].Trim()).ToString() ?? "");
                            // Both $GPRMC and $GNRMC are scaled. For example 10 gives 18.52.
                            deviceModel.SetDeviceData("GroundVelocitykm", (kn * 1.852).ToString() ?? "");    //1海里=1.852公里，节计算方式（1.852 km/h）
                            // Field 8 is stored as GPSYaw, with an empty field stored as 0.
                            deviceModel.SetDeviceData(RTKSensorKey.GPSYaw, Double.Parse(AnalysisArray[8].Trim() == string.Empty ? "0" : AnalysisArray[8].Trim()).ToString() ?? "");
                            break;
                        case "$GPATT":
                            // GPATT values come from fixed positions up to index 27 plus the last
                            // field, so a shorter sentence throws partway and only the keys set so
                            // far change.
                            deviceModel.SetDeviceData(RTKSensorKey.AngleX, Double.Parse(AnalysisArray[1]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AngleY, Double.Parse(AnalysisArray[3]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AngleZ, Double.Parse(AnalysisArray[5]).ToString() ?? "");
                            deviceModel.SetDeviceData("IBS", Int32.Parse(AnalysisArray[11]).ToString() ?? "");
                            deviceModel.SetDeviceData("Run_State_Flag", Int32.Parse(AnalysisArray[14]).ToString() ?? "");
                            deviceModel.SetDeviceData("Reset_Num", Int32.Parse(AnalysisArray[22]).ToString() ?? "");
                            deviceModel.SetDeviceData("Mileage", Double.Parse(AnalysisArray[27]).ToString() ?? "");
                            // The last field carries the '*' checksum suffix; splitting on it
                            // keeps only the value, e.g. "1*5A" gives "1".
                            String[] endArray = AnalysisArray[AnalysisArray.Length - 1].Split('*');
                            deviceModel.SetDeviceData("Run_Inetial_Flag", Int32.Parse(endArray[0].Trim()).ToString() ?? "");
                            break;
                        case "$DEBUG":
                            // DEBUG fields 7 to 9 go to the Acc keys and 11 to 13 to the As keys;
                            // field 10 is skipped.
                            deviceModel.SetDeviceData(RTKSensorKey.AccX, Double.Parse(AnalysisArray[7]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AccY, Double.Parse(AnalysisArray[8]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AccZ, Double.Parse(AnalysisArray[9]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AsX, Double.Parse(AnalysisArray[11]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AsY, Double.Parse(AnalysisArray[12]).ToString() ?? "");
                            deviceModel.SetDeviceData(RTKSensorKey.AsZ, Double.Parse(AnalysisArray[13]).ToString() ?? "");
                            break;
                        default: break;
                    }
                }
                catch (Exception) { }
                // Searches again from the start of the already shortened buffer for the next
                // sentence.
                ActiveIndex = ActiveStringDataBuffer.IndexOf("\r\n");
            }
        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            byte[] arry;
            // The reply written to arry is not read here, and the wait comes from the configured
            // baud rate rather than from the delay argument.
            deviceModel.SendData(sendData, out arry, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate), 1);
        }

        public void SetConfig(object config)
        {

        }
    }
}
