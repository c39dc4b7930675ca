/*
 * Decodes registers of a device that reports position, yaw and other values. OnOpen stores the
 * model and starts a background thread that makes ten passes asking for the serial-number
 * registers 0x7F–0x84; it issues no other reads. OnUpdate takes the register values stored under
 * hex keys and builds the serial number from six 16-bit values, as a 12-byte string. In a single
 * try block it then pairs registers into 32-bit values: longitude (14/15), latitude (16/17) and
 * SubWay (1A/1B). It also splits 1C into SV and Status and scales 19 into GPSYaw.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// WTGARSHS3数据处理器
    /// </summary>
    public class WTGARSHS3Processor : IDataProcessor
    {
        /// <summary>
        /// 设备模型
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// Nothing to stop, because the reading thread ends by itself after its ten passes.
        /// </summary>
        public void OnClose()
        {

        }

        public void OnOpen(DeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            Thread ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            ReadDataThread.Start();
        }


        /// <summary>
        /// 数据读取线程
        /// </summary>
        private void ReadDataThread()
        {
            // The ten passes run back to back with no delay, so requests can repeat before any
            // reply has been stored.
            for (int i = 0; i < 10; i++)
            {
                ReadSerialNumberReg(DeviceModel);
            }
        }

        /// <summary>
        /// 读取设备序列号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            //这些寄存器仅读取一次
            if (deviceModel.GetDeviceData("7F") == null
                && deviceModel.GetDeviceData("82") == null
                )
            {
                deviceModel.SendProtocolData(
                    Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 3), -1);

                deviceModel.SendProtocolData(
                   Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 3), -1);
            }
        }



        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            string serialNumber1 = baseDeviceModel.GetDeviceData("7F");
            string serialNumber2 = baseDeviceModel.GetDeviceData("80");
            string serialNumber3 = baseDeviceModel.GetDeviceData("81");
            string serialNumber4 = baseDeviceModel.GetDeviceData("82");
            string serialNumber5 = baseDeviceModel.GetDeviceData("83");
            string serialNumber6 = baseDeviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(serialNumber1)
    && !string.IsNullOrEmpty(serialNumber2)
    && !string.IsNullOrEmpty(serialNumber3)
    && !string.IsNullOrEmpty(serialNumber4)
    && !string.IsNullOrEmpty(serialNumber5)
    && !string.IsNullOrEmpty(serialNumber6))
            {

                // Each register becomes two machine-order bytes and the six pairs are
                // concatenated, as in the serial-number handling of the other processors.
                byte[] descs = BitConverter.GetBytes(short.Parse(serialNumber1))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber2)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber3)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber4)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber5)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber6)))
                    .ToArray();

                string SerialNumber = Encoding.Default.GetString(descs);

                baseDeviceModel.SetDeviceData(ZalneTecKey.SerialNumber, SerialNumber);

            }

            // These locals are filled by assignments inside the if conditions below.
            string longitudeL = "";
            string longitudeH = "";

            string latitudeL = "";
            string latitudeH = "";

            string GPSYAW = "";

            string SELSUBWAYL = "";
            string SELSUBWAYH = "";


            // Any parse failure ends the decoding for this update silently; keys already written
            // keep their new values. The serial-number block above is outside this try.
            try
            {
                // Longitude is decoded only when both halves are present.
                if (!string.IsNullOrEmpty(longitudeL = baseDeviceModel.GetDeviceData("14")))
                    if (!string.IsNullOrEmpty(longitudeH = baseDeviceModel.GetDeviceData("15")))
                    {
                        // The low register gives bytes 0–1 and the high register bytes 2–3 of the
                        // Int32. On little-endian hardware, low "-7616" (0xE240) with high "1"
                        // gives 0x0001E240 = 123456.
                        var descs1 = BitConverter.GetBytes(short.Parse(longitudeL));
                        var descs2 = BitConverter.GetBytes(short.Parse(longitudeH));
                        //经度解析  dddmm.mmmm

                        int lon = BitConverter.ToInt32(new byte[] { descs1[0], descs1[1], descs2[0], descs2[1] }, 0);

                        // ParseLatlot turns 1234567890 into 12345.6789, that is degrees times 100
                        // plus minutes.
                        baseDeviceModel.SetDeviceData("Longitude", ParseLatlot(lon)?.ToString() ?? "");
                        // For 1234567890 this gives "123°45.67890'". For negative values the sign
                        // is written once and both parts use their absolute values.
                        baseDeviceModel.SetDeviceData("LongitudeDegMin",
                            (lon < 0 ? "-" : "") + Math.Abs(lon / 10000000) + "°" +
                            (Math.Abs(lon % 10000000) / 100000.00).ToString("f5") + "'");
                    }

                if (!string.IsNullOrEmpty(latitudeL = baseDeviceModel.GetDeviceData("16")))
                    if (!string.IsNullOrEmpty(latitudeH = baseDeviceModel.GetDeviceData("17")))
                    {
                        // The same low/high byte layout as longitude, using registers 16 and 17.
                        var descs1 = BitConverter.GetBytes(short.Parse(latitudeL));
                        var descs2 = BitConverter.GetBytes(short.Parse(latitudeH));
                        //纬度解析  ddmm.mmmm
                        int lat = BitConverter.ToInt32(new byte[] { descs1[0], descs1[1], descs2[0], descs2[1] }, 0);

                        baseDeviceModel.SetDeviceData("Latitude", ParseLatlot(lat)?.ToString() ?? "");
                        baseDeviceModel.SetDeviceData("LatitudeDegMin",
                            (lat < 0 ? "-" : "") + Math.Abs(lat / 10000000) + "°" +
                            (Math.Abs(lat % 10000000) / 100000.00).ToString("f5") + "'");
                    }

                if (!string.IsNullOrEmpty(baseDeviceModel.GetDeviceData("1C")))
                {
                    // SV and Status take elements 1 and 0 of GetHL's result for this register
                    // value.
                    short SVSTATE = short.Parse(baseDeviceModel.GetDeviceData("1C"));
                    baseDeviceModel.SetDeviceData("SV", Modbus16Utils.GetHL(SVSTATE)[1].ToString() ?? "");
                    baseDeviceModel.SetDeviceData("Status", Modbus16Utils.GetHL(SVSTATE)[0].ToString() ?? "");
                }
                if (!string.IsNullOrEmpty(GPSYAW = baseDeviceModel.GetDeviceData("19")))
                {
                    // The signed register is reinterpreted as unsigned so values above 32767 stay
                    // positive; "-1" becomes 65535, shown as 655.35, and 12345 shows as 123.45.
                    var yaw = BitConverter.ToUInt16(BitConverter.GetBytes(short.Parse(GPSYAW)), 0);
                    baseDeviceModel.SetDeviceData("GPSYaw", (yaw / 100.00).ToString() ?? "");
                }

                // When 1A is present but 1B is missing, nothing is written. Otherwise the combined
                // Int32 is divided by 1000 and multiplied by 1.852, so 10000 becomes 18.52.
                if (!string.IsNullOrEmpty(SELSUBWAYL = baseDeviceModel.GetDeviceData("1A")))
                {
                    var descs = BitConverter.GetBytes(short.Parse(SELSUBWAYL));
                    if (!string.IsNullOrEmpty(SELSUBWAYH = baseDeviceModel.GetDeviceData("1B")))
                    {
                        var descs2 = BitConverter.GetBytes(short.Parse(SELSUBWAYH));
                        baseDeviceModel.SetDeviceData("SubWay", (
                            BitConverter.ToInt32(new byte[]
                            {
                                descs[0],
                                descs[1],
                                descs2[0],
                                descs2[1]
                            }, 0) / 1000.0 * 1.852).ToString() ?? ""
                            );
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        private double? ParseLatlot(int regValue)
        {
            // Integer division truncates before the conversion to double. For negative input both
            // parts come out negative, so -1234567890 gives -12345.6789. The result is never null
            // despite the nullable type.
            double degrees = regValue / 10000000;
            double minutes = regValue % 10000000 / 100000.00;
            return degrees * 100 + minutes;
        }



    }
}
