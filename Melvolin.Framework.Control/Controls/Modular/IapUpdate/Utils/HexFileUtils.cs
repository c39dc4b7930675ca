/*
 * Converts an Intel HEX file into a binary image. Data records are concatenated in file order,
 * without using their addresses, and each byte is bit-inverted. The result is written beside the
 * source with a .bin extension. Any exception during reading, parsing or writing is shown in a
 * message box instead of being thrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;

namespace Melvolin.Controls.Modular.IapUpdate.Utils
{
    public class HexFileUtils
    {
        /// <summary>
        /// hex转bin
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static void HexToBin(string strFileName)
        {
            try
            {
                StreamReader objReader;
                objReader = new StreamReader(strFileName);

                string sLine = "";
                string hexData="";

                while (true)
                {
                   
                    sLine = objReader.ReadLine();
                    if (sLine == null)
                        break;
                    else
                        if (sLine.Substring(0, 1) == ":")
                    {
                        // A line starting ":00000001" is the end-of-file record, and no line after
                        // it is read.
                        if (sLine.Substring(1, 8) == "00000001")
                            break;
                        // read record type
                        if (sLine.Substring(7, 2) == "00")
                            hexData =hexData+ sLine.Substring(9, sLine.Length - 11);
                    }
                }

                objReader.Close();                
                int i;
                int index = 0;
                int len = hexData.Length;
                byte[] bytes = new byte[len / 2];
                for (i = 0; i < len; i = i + 2)
                {
                    bytes[index] = (byte)Int16.Parse(hexData.Substring(i, 2),

                        NumberStyles.HexNumber);
                    index++;
                }
                for (i = 0; i < bytes.Length; i++)
                {
                    // Every byte is complemented, so a parsed 0x3C is written as 0xC3.
                    bytes[i] = (byte)~bytes[i];
                }

                // FileMode.Create overwrites any existing .bin file of the same name.
                string binFilePath = Path.ChangeExtension(strFileName, "bin");

                FileStream fs = new FileStream(binFilePath,FileMode.Create);//创建文件流
                BinaryWriter bw = new BinaryWriter(fs);//将文件流作为BinaryWriter的参数
                bw.Write(bytes,0,bytes.Length);//将bytes数组写入文件
                bw.Flush();//清空缓冲区
                bw.Close();//关闭文件
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件转换出错：" + ex.Message);
            }
        }
    }
}
