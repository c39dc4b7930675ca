/*
 * Parses the GPS/RTK module's comma-separated text sentences into device data keys.
 * PassiveReceiveData appends each incoming chunk to a string buffer and cuts out every complete
 * CRLF-terminated line. It splits each line on commas and switches on the sentence ID
 * ($GPGGA/$GNGGA, $GPRMC/$GNRMC, $GPATT, $WTRTK, $DEBUG) to write parsed values through
 * deviceModel.SetDeviceData. The text buffer is the only state carried between calls, so chunks of
 * one stream must be passed in arrival order. SendData forwards bytes to the device with a delay
 * derived from the serial port's baud rate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.WTRTK4G
{
    /// <summary>
    /// GPS模块协议解析器
    /// </summary>
    public class GPS_RTK_4GProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Holds text received but not yet ended by CRLF, so a sentence split across two reads is
        /// joined before it is parsed; it only shrinks as complete lines are consumed.
        /// </summary>
        string ActiveStringDataBuffer = "";
        List<byte> ActiveByteDataBuffer = new List<byte>();
        byte[] ActiveByteTemp = new byte[1000];

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // Chunks are appended before searching, so "$GNRMC,1" followed by "23\r\n$GP" yields
            // one line "$GNRMC,123" and leaves "$GP" buffered for a later call.
            ActiveStringDataBuffer += ByteArrayConvert.ByteArrayToString(data);
            int i = ActiveStringDataBuffer.IndexOf("\r\n");
            while (i >= 0)
            {
                // An exception from any field of this line is swallowed by the empty catch, which
                // ends work on this line only and skips any offsets not yet tried.
                try
                {
                    // The line is removed from the buffer before its fields are parsed, so a line
                    // that throws is dropped rather than retried, and the loop still reaches the
                    // following lines.
                    string value = ActiveStringDataBuffer.Substring(0, i);
                    ActiveStringDataBuffer = ActiveStringDataBuffer.Substring(i + 2);
                    var result = value.Split(',');

                    // Each offset j treats the fields from j onward as a candidate sentence, so an
                    // ID in a later field is still matched with indices relative to it. Ordinary
                    // data fields fall to the default case, and the last field is never tried as a
                    // start.
                    for (int j = 0; j < result.Length - 1; j++)
                    {
                        var dataArr = result.Skip(j).ToArray();

                        // Only the GNGGA ID is matched by substring, so a field such as "x$GNGGA"
                        // is normalised. Every other ID must equal the whole field.
                        if (dataArr[0]?.Contains("$GNGGA") == true)
                        {
                            dataArr[0] = "$GNGGA";
                        }
                        ;
                        switch (dataArr[0])
                        {
                            case "$GPGGA":
                            case "$GNGGA":
                                // Field 1 is hhmmss.ss, and seven characters are needed to read
                                // hour, minute and second and skip the separator at index 6.
                                // "123519.50" stores 12, 35 and 19; parsing through short drops
                                // leading zeros, so "083005.00" gives 8, 30 and 5.
                                if (dataArr[1].Length >= 7)
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.GPS_Hour, short.Parse(dataArr[1].Substring(0, 2)).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.GPS_Minute, short.Parse(dataArr[1].Substring(2, 2)).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.GPS_Second, short.Parse(dataArr[1].Substring(4, 2)).ToString() ?? "");
                                    // The fraction is read as a fraction of a second, so "123519.50"
                                    // stores 500 and "123519.05" stores 50.
                                    deviceModel.SetDeviceData(RTKSensorKey.GPS_Millisecond, short.Parse(dataArr[1].Substring(7).Trim().PadRight(3, '0').Substring(0, 3)).ToString() ?? "");
                                }
                                // Latitude (field 2) and longitude (field 4) are stored as raw
                                // text, even when empty.
                                deviceModel.SetDeviceData(RTKSensorKey.Lat, dataArr[2].Trim());
                                deviceModel.SetDeviceData(RTKSensorKey.Lon, dataArr[4].Trim());
                                // Both coordinates must parse with the invariant culture. If
                                // either fails, both degree keys are set to an empty string
                                // instead of keeping their old values.
                                if (double.TryParse(dataArr[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(dataArr[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                                {
                                    // The GpsUtils.DmsToD result is negated when field 3 is "S" or
                                    // field 5 is "W"; any other text, including blank, keeps it
                                    // positive.
                                    deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, ((dataArr[3].Trim() == "S" ? -1 : 1) * GpsUtils.DmsToD(lat)).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, ((dataArr[5].Trim() == "W" ? -1 : 1) * GpsUtils.DmsToD(lon)).ToString() ?? "");
                                }
                                else
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, "");
                                    deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, "");
                                }
                                // Field 6 has no blank check, so an empty value throws here and
                                // the keys below are not updated for this line.
                                deviceModel.SetDeviceData(RTKSensorKey.STATUS, long.Parse(dataArr[6]).ToString() ?? "");
                                // Blank fields 7, 8 and 9 are written as "0" rather than left
                                // unchanged.
                                if (StringUtils.isNotBlank(dataArr[7]))
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.SN, long.Parse(dataArr[7]).ToString() ?? "");
                                }
                                else
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.SN, "0");
                                }
                                if (StringUtils.isNotBlank(dataArr[8]))
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.PDOP, double.Parse(dataArr[8], CultureInfo.InvariantCulture).ToString() ?? "");
                                }
                                else
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.PDOP, "0");
                                }
                                if (StringUtils.isNotBlank(dataArr[9]))
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.GPSHeight, double.Parse(dataArr[9], CultureInfo.InvariantCulture).ToString() ?? "");
                                }
                                else
                                {
                                    deviceModel.SetDeviceData(RTKSensorKey.GPSHeight, "0");
                                }
                                break;
                            case "$GPRMC":
                            case "$GNRMC":
                                // Field 7 becomes 0 when it is blank after trimming; field 8 is
                                // handled the same way below.
                                var speed = double.Parse(dataArr[7].Trim() == string.Empty ? "0" : dataArr[7].Trim());
                                deviceModel.SetDeviceData("GroundVelocity", double.Parse(dataArr[7].Trim() == string.Empty ? "0" : dataArr[7].Trim()).ToString() ?? "");
                                // The speed is multiplied by 1.852 (e.g. 10 becomes 18.52).
                                deviceModel.SetDeviceData("GroundVelocitykm", (speed * 1.852).ToString() ?? "");
                                deviceModel.SetDeviceData(RTKSensorKey.GPSYaw, double.Parse(dataArr[8].Trim() == string.Empty ? "0" : dataArr[8].Trim()).ToString() ?? "");
                                break;
                            case "$GPATT":
                                // $GPATT angles come from fields 1, 3 and 5, which are
                                // 0.0591166539, -0.1151117086 and -5.000845646 in the sample
                                // below.
                                deviceModel.SetDeviceData(RTKSensorKey.AngleX, double.Parse(dataArr[1]).ToString() ?? "");
                                deviceModel.SetDeviceData(RTKSensorKey.AngleY, double.Parse(dataArr[3]).ToString() ?? "");
                                deviceModel.SetDeviceData(RTKSensorKey.AngleZ, double.Parse(dataArr[5]).ToString() ?? "");
                                // Fixed indices reach 27, so a shorter sentence throws after the
                                // angles are already written. In the sample, IBS is 0,
                                // Run_State_Flag is -1, Reset_Num is -2 and Mileage is 8.
                                deviceModel.SetDeviceData("IBS", int.Parse(dataArr[11]).ToString() ?? "");
                                deviceModel.SetDeviceData("Run_State_Flag", int.Parse(dataArr[14]).ToString() ?? "");
                                deviceModel.SetDeviceData("Reset_Num", int.Parse(dataArr[22]).ToString() ?? "");
                                deviceModel.SetDeviceData("Mileage", double.Parse(dataArr[27]).ToString() ?? "");
                                // The last field carries a '*' suffix, and only the text before it
                                // is parsed, so "0*2F" yields 0.
                                var tails = dataArr[dataArr.Length - 1].Split('*');//$GPATT,0.0591166539,0.0,-0.1151117086,0.0,-5.000845646,0.0,2,28,0,4,0,1,-1,-1,-1,-1,-1,-1,-2,-2,-1,-2,-1,0.000,0.000,0.000,8.000,8.000,8.000,0.067,5,0*2F
                                deviceModel.SetDeviceData("Run_Inetial_Flag", int.Parse(tails[0].Trim()).ToString() ?? "");
                                break;
                            case "$WTRTK":
                                {
                                    // Inside the for loop, continue moves to the next offset j
                                    // instead of leaving the switch, so a short candidate writes
                                    // nothing from this case.
                                    if (dataArr.Length < 8)
                                        continue;
                                    // Fields 1–4 go to DiffX, DiffY, DiffZ and Distance, and
                                    // fields 5–7 go to the angle keys also written by $GPATT, so
                                    // the later sentence wins. Fields 8 and 9 go to RTKState and
                                    // FGState.
                                    deviceModel.SetDeviceData(RTKSensorKey.DiffX, double.Parse(dataArr[1]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.DiffY, double.Parse(dataArr[2]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.DiffZ, double.Parse(dataArr[3]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.Distance, double.Parse(dataArr[4]).ToString() ?? "");

                                    deviceModel.SetDeviceData(RTKSensorKey.AngleX, double.Parse(dataArr[5]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AngleY, double.Parse(dataArr[6]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AngleZ, double.Parse(dataArr[7]).ToString() ?? "");

                                    deviceModel.SetDeviceData(RTKSensorKey.RTKState, double.Parse(dataArr[8]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.FGState, double.Parse(dataArr[9]).ToString() ?? "");
                                    // Field 10 is stored as a number and mapped to Chinese text:
                                    // -1 is connection failed, 0 is no fixed base station chosen,
                                    // 1 is connected, and anything else is abnormal. A blank field
                                    // writes the no-data text.
                                    if (StringUtils.isNotBlank(dataArr[10]))
                                    {
                                        deviceModel.SetDeviceData(RTKSensorKey.BaseStation, double.Parse(dataArr[10]).ToString() ?? "");
                                        switch (int.Parse(dataArr[10]))
                                        {
                                            case -1:
                                                deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS.CN", "连接失败");
                                                break;
                                            case 0:
                                                deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS.CN", "无固定基站选择");
                                                break;
                                            case 1:
                                                deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS.CN", "连接成功");
                                                break;
                                            default:
                                                deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS.CN", "状态值异常");
                                                break;

                                        }

                                    }
                                    else
                                    {
                                        deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS", "");
                                        deviceModel.SetDeviceData("CONNECT_FIXED_STATION_STATUS.CN", "无数据");
                                    }
                                    break;
                                }
                            case "$DEBUG":
                                {
                                    // Fields 7–9 feed AccX/AccY/AccZ and fields 11–13 feed
                                    // AsX/AsY/AsZ; the other fields are not read.
                                    deviceModel.SetDeviceData(RTKSensorKey.AccX, double.Parse(dataArr[7]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AccY, double.Parse(dataArr[8]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AccZ, double.Parse(dataArr[9]).ToString() ?? "");

                                    deviceModel.SetDeviceData(RTKSensorKey.AsX, double.Parse(dataArr[11]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AsY, double.Parse(dataArr[12]).ToString() ?? "");
                                    deviceModel.SetDeviceData(RTKSensorKey.AsZ, double.Parse(dataArr[13]).ToString() ?? "");
                                    break;
                                }
                            default:
                                break;
                        }
                    }


                }
                catch (Exception)
                {

                }
                // The search restarts on the shortened buffer. When no CRLF remains, the partial
                // tail waits for the next call.
                i = ActiveStringDataBuffer.IndexOf("\r\n");
            }
        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // The send delay comes from SerialPortUtils.GetBaudAutoDelay using the configured
            // serial baud rate, and the out result is discarded.
            deviceModel.SendData(sendData, out _, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate));
        }

        public void SetConfig(object config)
        {

        }
    }
}
