/*
 * Sends a file to a bootloader over YMODEM with CRC-16. WaiteForRestart waits for four dots from
 * the device and answers with "5" and then "1". YmodemUploadFile sends a 128-byte header packet
 * with name and size, then 1024-byte data packets, EOT and an empty closing packet, checking the
 * ACK and 'C' replies along the way. StartProgram sends "2". The class works directly on the
 * SerialPort passed in, and each packet's CRC comes from Crc16Ccitt.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace Melvolin.Framework.Control.Modular.IapUpdate.Utils
{
    public class Ymodem
    {
        //构建一个类成员函数指针对象
        public delegate void Run(int Index);
        //声明一个函数指针对象
        public Run RunIndex;
        public SerialPort serialPort = new SerialPort();
        /// <summary>
        /// The caller's SerialPort itself is kept and reconfigured, so the baud rate and 3-second
        /// read timeout apply to that shared instance.
        /// </summary>
        public Ymodem(SerialPort serialPort, int lBaud, Run run)
        {
            this.serialPort=serialPort;
            RunIndex = run;
            this.serialPort.BaudRate = lBaud;
            this.serialPort.ReadTimeout = 3000;
        }

        public bool WaiteForRestart()
        {
            serialPort.ReadTimeout = 10000;
            try
            {
                while (true)
                {
                    // Each ReadChar waits up to 10 seconds, and any other character breaks the
                    // current run, so only four consecutive dots end the loop; a timeout goes to
                    // the catch and returns false.
                    if (serialPort.ReadChar() == '.')
                    {
                        if (serialPort.ReadChar() == '.')
                        {
                            if (serialPort.ReadChar() == '.')
                            {
                                if (serialPort.ReadChar() == '.')
                                {
                                    serialPort.Write("5");
                                    break;
                                }
                            }
                        }
                    }
                }

                System.Threading.Thread.Sleep(100);
                serialPort.Write("1");
                System.Threading.Thread.Sleep(100);
                // Input that arrived after the replies is discarded, and the read timeout goes
                // back to 3 seconds.
                serialPort.DiscardInBuffer();
                serialPort.ReadTimeout = 3000;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }

            return true;
        }

        public void StartProgram()
        {
            try
            {
                System.Threading.Thread.Sleep(100);
                serialPort.Write("2");
            }
            catch (Exception ex)
            {

                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 发送升级文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="test"></param>
        public bool YmodemUploadFile(string path,bool test=false)
        {
            int packetNumber = 0;//传输包 号
            int invertedPacketNumber = 255;//反码
            byte[] data = new byte[1024];
            byte[] checksum = new byte[2];
            FileStream fileStream = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read);
            long fileLength = fileStream.Length;

            try
            {
                if (!serialPort.IsOpen) return false;
                serialPort.DiscardInBuffer();//清除输入缓冲区
                // Every ReadByte below may wait up to 60 seconds; a timeout ends the transfer with
                // false via the catch.
                serialPort.ReadTimeout = 60000;//超时时间
                sendYmodemInitialPacket(0x01, packetNumber, invertedPacketNumber, data, 128, path, fileStream);
                // 0x06 is ACK and 0x43 is 'C', the receiver's request to continue in CRC mode.
                if (serialPort.ReadByte() != 0x06)
                {
                    Console.WriteLine("Can't send the initial packet.");
                    return false;
                }
                //接收C CRC-16方式接收
                if (serialPort.ReadByte() != 0x43)
                {
                    Console.WriteLine("Can't read C!");
                    return false;
                }


                int bytesRead;
                    do
                    {       //读取正文

                        bytesRead = fileStream.Read(data, 0, 1024);
                        // When the length is a multiple of 1024, the last pass reads 0 bytes and
                        // leaves here without a packet; otherwise a short read is zero-padded,
                        // sent, and ends the loop.
                        if (bytesRead == 0) break;
                        if (bytesRead != 1024)
                        {
                            for (int i = bytesRead; i < 1024; ++i)
                                data[i] = 0;
                        }

                        packetNumber++;
                        // Packet numbers run 1, 2, ... 255, 0, 1, ... so they fit the one-byte
                        // field.
                        if (packetNumber > 255) packetNumber -= 256;


                        // Progress compares the packet number with the file size in kilobytes,
                        // e.g. packet 2 of a 3000-byte file gives 2 / 2.93 * 100 = 68.
                        int p=(int)((double)packetNumber / ((double)fileLength / (double)1024) * 100);
                        RunIndex(p);
                        // In test mode the transfer stops once progress passes 50, returning false
                        // without sending EOT.
                        if(test&&p>50)
                        {
                            return false;
                        }

                        invertedPacketNumber = 0xFF - packetNumber;
                        //发送正文
                        sendYmodemPacket(0x02, packetNumber, invertedPacketNumber, data, 1024);
                        //接收ACK
                        if (serialPort.ReadByte() != 0x06)
                        {
                            Console.WriteLine("Couldn't send a packet.");
                            return false;
                        }

                    } while (bytesRead == 1024);

                    serialPort.Write(new byte[] { 0x04 }, 0, 1);//结束码

                    // A missing ACK after EOT is only logged, and the transfer goes on to wait for
                    // 'C'.
                    if (serialPort.ReadByte() != 0x06)//接收回复AsK
                    {
                        Console.WriteLine("Can't complete the transfer.");
                    }
                    //接收回复C
                    if (serialPort.ReadByte() != 0x43)
                    {
                        Console.WriteLine("Can't complete the transfer.");
                        return false;
                    }

                    packetNumber = 0;
                    invertedPacketNumber = 255;
                    data = new byte[1024];
                    checksum = new byte[2];


                    // Packet 0 with an all-zero 128-byte block closes the YMODEM batch.
                    sendYmodemClosingPacket(0x01, packetNumber, invertedPacketNumber, data, 128);
                    if (serialPort.ReadByte() != 0x06)//接收回复AsK
                    {
                        Console.WriteLine("Can't complete the transfer.");
                        return false;
                    }
            }
            catch (TimeoutException)
            {
                return false;
            }
            finally
            {
                fileStream.Close();
            }

            System.Console.WriteLine("File transfer is succesful");
            return true;
        }

        private void sendYmodemInitialPacket(byte STX, int packetNumber, int invertedPacketNumber, byte[] data, int dataSize, string path, FileStream fileStream)
        {
            // The header block holds the file name, a NUL, the size in decimal digits, a NUL and
            // zeros up to dataSize, e.g. "fw.bin" of 3000 bytes gives fw.bin, NUL, 3000, NUL, then
            // zeros. Characters are cast to bytes, keeping only their low 8 bits.
            string fileName = Path.GetFileName(path);
            string fileSizeInBytes = fileStream.Length.ToString();
            int i = 0;

            for (; i < fileName.Length && fileName.ToCharArray()[i] != '\0'; ++i)
            {
                data[i] = (byte)fileName.ToCharArray()[i];
            }
            data[i] = 0;

            int j = 0;
            for (; j < fileSizeInBytes.Length && fileSizeInBytes.ToCharArray()[j] != '\0'; ++j)
            {
                data[i + 1 + j] = (byte)fileSizeInBytes.ToCharArray()[j];
            }
            data[i + 1 + j] = 0;
            for (int k = i + 1 + j + 1; k < dataSize; ++k) { data[k] = 0; }

            sendYmodemPacket(STX, packetNumber, invertedPacketNumber, data, dataSize);
        }

        private void sendYmodemClosingPacket(byte STX, int packetNumber, int invertedPacketNumber, byte[] data, int dataSize)
        {
            sendYmodemPacket(STX, packetNumber, invertedPacketNumber, data, dataSize);
        }

        private void sendYmodemPacket(byte STX, int packetNumber, int invertedPacketNumber, byte[] data, int dataSize)
        {
            // The buffer fits the 3-byte header, up to 1024 data bytes and the 2-byte CRC, and
            // only 5 + dataSize bytes are written.
            byte[] packetArray = new byte[1050];

            packetArray[0] = STX;
            packetArray[1] = (byte)packetNumber;
            packetArray[2] = (byte)invertedPacketNumber;
            data.CopyTo(packetArray, 3);

            Crc16Ccitt crc16 = new Crc16Ccitt();
            // The CRC covers the first dataSize bytes, and checksum[1] is placed before
            // checksum[0], so on little-endian hosts the high byte goes first.
            byte[] checksum = crc16.ComputeChecksumBytes(data, dataSize);

            packetArray[3 + dataSize] = checksum[1];
            packetArray[4 + dataSize] = checksum[0];

            serialPort.Write(packetArray, 0, 5 + dataSize);
        }
    }
}
