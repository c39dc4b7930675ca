/*
 * Turns the sensor's text stream into named device values. Incoming bytes are added to a text
 * buffer. Each complete line ending in CR LF is cut off and split on commas, and its first field
 * picks which positions are parsed into keys on the DeviceModel. Any text after the last CR LF
 * stays in the buffer until the next call. A line that throws while parsing is dropped without a
 * trace, and values it set before the failure remain set. Sending goes straight to the device with
 * a delay chosen from the configured baud rate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.RTK
{
    public class GPS_RTK_M_ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Holds text that has arrived but does not yet end in CR LF, so a sentence split across
        /// two reads is parsed once its end arrives.
        /// </summary>
        string ActiveStringDataBuffer = "";
        List<byte> ActiveByteDataBuffer = new List<byte>();
        byte[] ActiveByteTemp = new byte[1000];


        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // New text is always appended before searching, so a CR LF that straddles two reads is
            // still found.
            ActiveStringDataBuffer += ByteArrayConvert.ByteArrayToString(data);

            int Index = ActiveStringDataBuffer.IndexOf("\r\n");
            while (Index >= 0)
            {
                try
                {

                    // The line is removed from the buffer before it is parsed. A malformed line
                    // that throws is therefore discarded, and the loop does not fail on it again
                    // forever.
                    string TempBuffer = ActiveStringDataBuffer.Substring(0, Index);
                    ActiveStringDataBuffer = ActiveStringDataBuffer.Substring(Index + 2);

                    // Index 0 is the sentence tag, such as "$GNGGA". The last field still carries
                    // any "*" suffix, which only the $GPATT case strips.
                    string[] strArrayTemp = TempBuffer.Split(',');
                    switch (strArrayTemp[0])
                    {
                        // In GGA sentences, field 1 is time, 2 and 4 are raw latitude and
                        // longitude, 3 and 5 are hemisphere letters, and 6 to 9 are stored as
                        // STATUS, SN, PDOP and GPSHeight.
                        case "$GPGGA" or "$GNGGA":
                            // The time field is read as hhmmss.fff, for example "123519.25" gives
                            // hour 12, minute 35, second 19 and millisecond 250.
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Hour, short.Parse(strArrayTemp[1].Substring(0, 2)) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Minute, short.Parse(strArrayTemp[1].Substring(2, 2)) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Second, short.Parse(strArrayTemp[1].Substring(4, 2)) + "");
                            // The text after the dot is read as a fraction of a second, so ".25" and
                            // ".250" both give 250.
                            deviceModel.SetDeviceData(RTKSensorKey.GPS_Millisecond, short.Parse(strArrayTemp[1].Substring(7).Trim().PadRight(3, '0').Substring(0, 3)) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.Lat, strArrayTemp[2].Trim());
                            deviceModel.SetDeviceData(RTKSensorKey.Lon, strArrayTemp[4].Trim());
                            // Both coordinates must parse, or both degree keys are set to empty.
                            // With empty position fields this clears old coordinates instead of
                            // showing stale ones. The hemisphere letter only flips the sign after
                            // conversion, so "S" or "W" gives a negative value.
                            if (double.TryParse(strArrayTemp[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) && double.TryParse(strArrayTemp[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                            {
                                deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, (strArrayTemp[3].Trim() == "S" ? -1 : 1) * GpsUtils.DmsToD(lat) + "");
                                deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, (strArrayTemp[5].Trim() == "W" ? -1 : 1) * GpsUtils.DmsToD(lon) + "");
                            }
                            else
                            {
                                deviceModel.SetDeviceData(RTKSensorKey.LatitudeDeg, "");
                                deviceModel.SetDeviceData(RTKSensorKey.LongitudeDeg, "");
                            }
                            // An empty fix field stores an empty STATUS, which RTK_MDataProcessor
                            // then shows as its no-data text.
                            deviceModel.SetDeviceData(RTKSensorKey.STATUS, !string.IsNullOrEmpty(strArrayTemp[6]) ? long.Parse(strArrayTemp[6]) + "" : "");
                            // An empty satellite field throws here, so PDOP and GPSHeight keep
                            // their old values for this line while the time and position keys set
                            // above are already updated.
                            deviceModel.SetDeviceData(RTKSensorKey.SN, long.Parse(strArrayTemp[7]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.PDOP, double.Parse(strArrayTemp[8], CultureInfo.InvariantCulture) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPSHeight, double.Parse(strArrayTemp[9], CultureInfo.InvariantCulture) + "");
                            break;
                        case "$GPRMC" or "$GNRMC":
                            // Empty speed or course fields are read as "0", so a sentence without
                            // a fix still gives 0 instead of throwing.
                            double speed = double.Parse(strArrayTemp[7].Trim() == string.Empty ? "0" : strArrayTemp[7].Trim());
                            deviceModel.SetDeviceData("GroundVelocity", double.Parse(strArrayTemp[7].Trim() == string.Empty ? "0" : strArrayTemp[7].Trim()) + "");
                            // The km figure scales both sentences by 1.852, for example 10 becomes
                            // 18.52.
                            deviceModel.SetDeviceData("GroundVelocitykm", (speed * 1.852) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.GPSYaw, double.Parse(strArrayTemp[8].Trim() == string.Empty ? "0" : strArrayTemp[8].Trim()) + "");
                            break;
                        // Fields 1, 3 and 5 become the three angles, and fixed positions up to 27
                        // become status counters and mileage. A sentence with fewer fields throws
                        // and is dropped.
                        case "$GPATT":

                            deviceModel.SetDeviceData(RTKSensorKey.AngleX, double.Parse(strArrayTemp[1]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AngleY, double.Parse(strArrayTemp[3]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AngleZ, double.Parse(strArrayTemp[5]) + "");
                            deviceModel.SetDeviceData("IBS", int.Parse(strArrayTemp[11]) + "");
                            deviceModel.SetDeviceData("Run_State_Flag", int.Parse(strArrayTemp[14]) + "");
                            deviceModel.SetDeviceData("Reset_Num", int.Parse(strArrayTemp[22]) + "");
                            deviceModel.SetDeviceData("Mileage",double.Parse(strArrayTemp[27]) + "");
                            // The last field is cut at "*". For example, "3*4C" gives "3", which
                            // is then parsed as the inertial flag.
                            var inertialFlag= strArrayTemp[strArrayTemp.Length - 1].Split('*')[0];

                            deviceModel.SetDeviceData("Run_Inetial_Flag", int.Parse(inertialFlag.Trim()) + "");
                            break;
                        // Fields 7 to 9 become acceleration, and fields 11 to 13 become the As
                        // values. Field 10 is skipped.
                        case "$DEBUG":

                            deviceModel.SetDeviceData(RTKSensorKey.AccX, double.Parse(strArrayTemp[7]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AccY, double.Parse(strArrayTemp[8]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AccZ, double.Parse(strArrayTemp[9]) + "");

                            deviceModel.SetDeviceData(RTKSensorKey.AsX, double.Parse(strArrayTemp[11]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AsY, double.Parse(strArrayTemp[12]) + "");
                            deviceModel.SetDeviceData(RTKSensorKey.AsZ, double.Parse(strArrayTemp[13]) + "");
                            break;
                        default:
                            break;
                    }


                }
                catch (Exception ex)
                {

                }
                // The loop ends when no complete line is left, and the remainder waits in the
                // buffer.
                Index = ActiveStringDataBuffer.IndexOf("\r\n");
            }


        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // The wait passed on is worked out from the configured baud rate, and the reply bytes
            // in o are not used here.
            deviceModel.SendData(sendData, out byte[] o, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate), 1);
        }

        public void SetConfig(object config)
        {

        }
    }


}
