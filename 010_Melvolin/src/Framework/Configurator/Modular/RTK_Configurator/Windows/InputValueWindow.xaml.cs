/*
 * Collects a position (longitude, latitude, height and accuracy) from four text boxes and turns it
 * into a fixed-length byte frame stored in result. ReadValueToBox pre-fills the boxes from the
 * device model, both on opening and on Read_Click. Ok_Click checks that every box holds a number
 * and scales each value into a 4-byte integer. It then splices their hex text into template,
 * parses that back to bytes, fills the checksum and closes. The caller reads result after closing;
 * it stays empty unless Ok_Click succeeded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Configurator.Modular.RTK_Configurator.Windows
{
    /// <summary>
    /// InputValueWindow.xaml 的交互逻辑
    /// </summary> 
    public partial class InputValueWindow : Window
    {
        /// <summary>
        /// Ok_Click shows one of the first four prompts per empty box, pleaseCorrectDataTips when a
        /// box is not a float, and pleaseFillDataTips when the hex text cannot be turned back into
        /// bytes.
        /// </summary>
        private Lang PleaseLongitudeTips = new Lang { ZHCN = "请填写经度", EN = "Please fill out the longitude" };
        private Lang PleaseLatitudeTips = new Lang { ZHCN = "请填写纬度", EN = "Please fill out the latitude" };
        private Lang PleaseHeightTips = new Lang { ZHCN = "请填写高度", EN = "Please fill out the height" };
        private Lang PleasePrecisionTips = new Lang { ZHCN = "请填写定位精度", EN = "Please fill in the position precision" };
        private Lang pleaseCorrectDataTips = new Lang { ZHCN = "只能填写数字,请填写正确的数据", EN = "Can only fill in the Numbers, please fill in the correct data" };
        private Lang pleaseFillDataTips = new Lang { ZHCN = "转换成结果出错,请填写正确的数据", EN = "Convert the result error, please fill in the correct data" };

        private DeviceModel deviceModel = null;
        public byte[] result = new byte[] { };
        /// <summary>
        /// Fixed byte frame in hex text; the four placeholders take 4 bytes each from the Trans*
        /// helpers, and every other byte stays constant whatever values are entered, except the
        /// trailing two checksum bytes, which are recomputed after formatting.
        /// </summary>
        public string template = "B5 62 06 71 28 00 00 00 02 01 {0} {1} {2} 00 00 00 00 {3} 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 46 22 ";

        public InputValueWindow(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            // InitializeComponent must run before ReadValueToBox, because the text boxes it writes
            // to exist only after the XAML is loaded.
            InitializeComponent();
            ReadValueToBox();
        }
        /// <summary>
        /// Keeps two running byte sums over every byte from index 2 up to, but not including, the
        /// last two, and writes them into those last two positions; byte addition wraps modulo 256.
        /// For bytes 06 71 the sums go ckA 06, ckB 06, then ckA 77, ckB 7D.
        /// </summary>
        private static void SetChecksum(byte[] frame)
        {
            byte ckA = 0, ckB = 0;
            for (int i = 2; i < frame.Length - 2; i++)
            {
                ckA += frame[i];
                ckB += ckA;
            }
            frame[frame.Length - 2] = ckA;
            frame[frame.Length - 1] = ckB;
        }

        /// <summary>
        /// Scales degrees by 10^7, truncates toward zero into an int and returns its 4 bytes in the
        /// platform's byte order, so 45 becomes 450,000,000. The scaled value fits an int only for
        /// magnitudes up to about 214.7.
        /// </summary>
        private static Byte[] TransLongAnLat(float input) {
            //经度纬度乘以10的7次
            input = input * 10000000;
            int number2 = (int)input;//先转换成整型小数已经去掉
            byte[] temp2 = System.BitConverter.GetBytes(number2);
            return temp2;
        }

        /// <summary>
        /// Same conversion with a 10^4 scale, so an accuracy of 1.5 becomes 15000.
        /// </summary>
        private static Byte[] TransAccuracy(float input)
        {
            input = input * 10000;
            int number2 = (int)input;//先转换成整型小数已经去掉
            byte[] temp2 = System.BitConverter.GetBytes(number2);
            return temp2;
        }

        /// <summary>
        /// Same conversion with a scale of 100, so a height of 52.5 becomes 5250.
        /// </summary>
        private static Byte[] TransAlt(float input)
        {
            input = input * 100;
            int number2 = (int)input;//先转换成整型小数已经去掉
            byte[] temp2 = System.BitConverter.GetBytes(number2);
            return temp2;
        }


        /// <summary>
        /// Reads the value as degrees and minutes packed together: the whole hundreds are degrees,
        /// and the remainder is minutes divided by 60. For 3130.5, d is 31 and m is about 30.5,
        /// giving roughly 31.5083.
        /// </summary>
        private static double LongitudeAnLatitudeFormatToDeg(double  value)
        {
            double d = Math.Floor(value / 100);
            double m = (value / 100 - d) * 100;
            d += m / 60;
            return d;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }
        private void Read_Click(object sender, RoutedEventArgs e)
        {
            ReadValueToBox();
        }
        /// <summary>
        /// Copies height and PDOP text as-is, but parses longitude and latitude and converts them
        /// to decimal degrees. Boxes whose key is missing or empty keep their text. A parse failure
        /// is swallowed, and since both coordinates share one try block, a bad longitude also skips
        /// the latitude.
        /// </summary>
        private void ReadValueToBox()
        {
            if (deviceModel == null)
            {
                return;
            }

            //高度
            if (!(string.IsNullOrEmpty(deviceModel.GetDeviceData("GPSHeight"))))
            {
                height.Text = deviceModel.GetDeviceData("GPSHeight");
            }
            //精度
            if (!(string.IsNullOrEmpty(deviceModel.GetDeviceData("PDOP"))))
            {
                accuracy.Text = deviceModel.GetDeviceData("PDOP");
            }
            //经度
            try
            {
                if (!(string.IsNullOrEmpty(deviceModel.GetDeviceData("Longitude"))))
                {
                    longitude.Text = LongitudeAnLatitudeFormatToDeg(double.Parse(deviceModel.GetDeviceData("Longitude"))).ToString();
                }
                //纬度
                if (!(string.IsNullOrEmpty(deviceModel.GetDeviceData("Latitude"))))
                {
                    latitude.Text = LongitudeAnLatitudeFormatToDeg(double.Parse(deviceModel.GetDeviceData("Latitude"))).ToString();
                }
            }
            catch
            { }
        }
        /// <summary>
        /// The checks run in order and stop at the first empty box, so only one prompt appears per
        /// click.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(longitude.Text))
            {
                MessageBox.Show(PleaseLongitudeTips.ToString());
                return;
            }
            if (string.IsNullOrEmpty(latitude.Text))
            {
                MessageBox.Show(PleaseLatitudeTips.ToString());
                return;
            }
            if (string.IsNullOrEmpty(height.Text))
            {
                MessageBox.Show(PleaseHeightTips.ToString());
                return;
            }
            if (string.IsNullOrEmpty(accuracy.Text))
            {
                MessageBox.Show(PleasePrecisionTips.ToString());
                return;
            }
            try
            {
                // These parses only validate, using the current culture's number format; a failure
                // shows a prompt and leaves the window open.
                float.Parse(longitude.Text);
                float.Parse(latitude.Text);
                float.Parse(height.Text);
                float.Parse(accuracy.Text);
            }
            catch
            {
                MessageBox.Show(pleaseCorrectDataTips.ToString());
                return;
            }

            float longitudeFloat = float.Parse(longitude.Text); ;
            float latitudeFloat = float.Parse(latitude.Text); ;
            float heightFloat = float.Parse(height.Text); ;
            float accuracyFloat = float.Parse(accuracy.Text);
            string longitudeStr = ByteArrayConvert.ByteArrayToHexString(TransLongAnLat(longitudeFloat));
            string latitudeStr = ByteArrayConvert.ByteArrayToHexString(TransLongAnLat(latitudeFloat));
            string heightStr = ByteArrayConvert.ByteArrayToHexString(TransAlt(heightFloat));
            string accuracyStr = ByteArrayConvert.ByteArrayToHexString(TransAccuracy(accuracyFloat));
            // Placeholder order is latitude, longitude, height, accuracy; changing it changes the
            // frame layout.
            string hex = string.Format(template,latitudeStr, longitudeStr, heightStr, accuracyStr);
            try
            {
                // If the hex text cannot be converted, result keeps its previous value and the
                // window stays open with a prompt.
                result = ByteArrayConvert.HexStringToByteArray(hex);
                SetChecksum(result);
                Close();
            }
            catch
            {
                MessageBox.Show(pleaseFillDataTips.ToString());
            }
        }
    }
}
