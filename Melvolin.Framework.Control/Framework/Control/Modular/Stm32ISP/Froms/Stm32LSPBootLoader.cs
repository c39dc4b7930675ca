/*
 * Talks to a chip's serial bootloader. It opens the port at 8 data bits, even parity and one stop
 * bit, and syncs. It reads the command list, ID, UID and flash size, then erases flash and streams
 * an Intel HEX file into it in blocks of up to 256 bytes, ending with a jump. Every command goes
 * through SerialDataSend, which blocks until the DataReceived handler marks the reply as ACK
 * (true) or NACK (false), or the 1 s timer ends the wait (null). That result is kept in
 * SerialReadMask, and reply payloads in SerialReadBuff. ReadData must succeed before
 * FlashFirmware, which needs Mystatu and the command list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using System.Text;

namespace Melvolin.Framework.Control.Modular.Stm32ISP.Froms
{
    /// <summary>  
    /// 串口升级类
    /// </summary>  
    public class Stm32LSPBootLoader
    {
        /// <summary>
        /// Each command goes out as its byte followed by the bitwise complement of that byte. For
        /// example, GetID 0x02 is sent as 02 FD. The sync byte is the exception and is sent alone.
        /// </summary>
        private class Cmd
        {
            /* 当发送的数据不是命令，而是同步SYNC字节，定义如下 */
            public const byte Link = 0x7F;

            /* 命令SECTION 1 : 已支持的命令 */
            public const byte Get = 0x00;   /* 获取BOOTLOADER版本和已支持的命令 */
            public const byte GetVS = 0x01;   /* 获取协议版本和命令的允许命令说明 */
            public const byte GetID = 0x02;   /* 获取芯片ID */

            /* 命令SECTION 2 : 用于BOOTLOADER. 强制性的命令 */
            public const byte ReadMemory = 0x11;   /* 读取内存数据 */
            public const byte Go = 0x21;   /* 跳转到内部SRAM或FLASH的任意代码 */
            public const byte WriteMemory = 0x31;   /* 写数据至内部SRAM或FLASH */
            public const byte Erase = 0x43;   /* 擦除FLASH内存页面 */               
            public const byte ExtendedErase = 0x44;   /* 扩展擦除FLASH内存页面 */            
            public const byte WriteProtect = 0x63;   /* 使能FLASH写保护 */
            public const byte WriteUnprotect = 0x73;   /* 禁用FLASH写保护 */
            public const byte ReadoutProtect = 0x82;   /* 使能FLASH读保护 */
            public const byte ReadoutUnprotect = 0x92;   /* 禁用FLASH读保护 */

            /* 应答/不应答字节  */
            public const byte ACK = 0x79;   /* 应答 */
            public const byte NACK = 0x1F;   /* 否定应答 */
        }
        private SerialPort Serial;                      //串口对象
        private List<byte[]> SerialReadBuff;            //读取缓冲区
        /// <summary>
        /// SerialDataSend resets this to null. The DataReceived handler sets it to true or false,
        /// and every Cmd method reads it after sending.
        /// </summary>
        private bool? SerialReadMask = null;            //读取等待标志(当为NULL时等待)
        private System.Timers.Timer SerialTimer;        //读串口等待定时器
        /// <summary>
        /// The timer's Elapsed handler sets this flag to end the wait in SerialDataSend;
        /// SerialReadMask is left null, which callers report as no response.
        /// </summary>
        private bool SerialReadOut = false;             //等待超时

        public string HexFileName = null;          //文件名: 需要更新的固件
        /// <summary>
        /// A type 04 record stores its upper address bits here already shifted left by 16, so
        /// adding a record's 16-bit offset gives the full address.
        /// </summary>
        private uint HexHsbAdd = 0;                     //扩展的地址数据
        private uint HexLsbAdd = 0;                     //偏移的地址数据
        private uint HexJumpAdd = 0;                    //地址跳转标志数据
        /// <summary>
        /// HexStartAdd, HexDataLength and HexDataBuff form the block still waiting to be written;
        /// HexStartAdd 0 means no block is pending.
        /// </summary>
        private uint HexStartAdd = 0;                   //当前写入起始地址
        private ushort HexDataLength = 0;              //当前写入数据长度
        private byte[] HexDataBuff = null;              //当前写入数据内容     
        public List<string> MsgText;//文本信息
        /// <summary>
        /// ReadData and SerialPortOpenAndReadData set this; FlashFirmware does nothing without it.
        /// </summary>
        public bool Mystatu;//是否能够成功连接到芯片
        //串口命令返回数据
        private byte[] DeviceCmd;
        private byte[] DeviceID;
        private byte[] DeviceUID;
        private byte DeviceBootVer;                     //固件
        private ushort DeviceFlashSize;                //内部FALSH内存大小
        /// <summary>
        /// 构造函数
        /// </summary>  
        public Stm32LSPBootLoader()
        {
            //SerialPort 方式通信
            SerialReadBuff = new List<byte[]>();
            Serial = new SerialPort();
            Serial.DataReceived += SerialDataReceived;

            //文件方式通信
            HexFileName = null;
            HexHsbAdd = 0;
            HexLsbAdd = 0;
            HexJumpAdd = 0;
            HexStartAdd = 0;
            HexDataLength = 0;
            // 256 bytes is the most one write carries, and StmWriteBuffer flushes the block before
            // it would grow past this size.
            HexDataBuff = new byte[256];
            MsgText = new List<string>();
            //串口命令返回数据初始化
            SerialTimer = new System.Timers.Timer();
            SerialTimer.Stop();
            // Each SerialDataSend call waits at most about this long for a reply.
            SerialTimer.Interval = 1000;    //命令等待超时设定在1000Ms
            SerialTimer.Elapsed += SerialDataReceivedOut;
            //定义串口命令返回数据
            DeviceCmd = new byte[11];
            DeviceID = new byte[2];
            DeviceUID = new byte[12];
            DeviceBootVer = 0;
            DeviceFlashSize = 0;
        }

        /// <summary>  
        /// 串口检查
        /// </summary>  
        /// <returns>可用串口，返回数组</returns>  
        public string[] SerialPortCheck()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>  
        /// 打开串口
        /// </summary>  
        /// <param name="serialPort">串口号</param>  
        /// <param name="baudRate">波特率</param>  
        /// <param name="dtr">dtr控制电平</param>  
        /// <param name="rts">rts控制电平</param>  
        /// <returns>操作是否成功</returns>  
        public bool SerialPortOpen(string serialPort, int baudRate, bool dtr, bool rts)
        {
            try
            {
                // PortName cannot be changed while the port is open, so an open port is closed
                // before the new settings are applied.
                if (Serial.IsOpen)
                {
                    Serial.Close();
                }
                Serial.PortName = serialPort;
                Serial.BaudRate = baudRate;
                Serial.DataBits = 8;
                Serial.Parity = Parity.Even;
                Serial.StopBits = StopBits.One;
                // The 10 ms read timeout also decides when an ACK reply counts as complete in
                // SerialDataReceived: reading stops after 10 ms with no new byte.
                Serial.ReadTimeout = 10;
                Serial.ReadBufferSize = 4096;
                Serial.WriteBufferSize = 2048;
                Serial.DtrEnable = dtr;
                Serial.RtsEnable = rts;
                Serial.Open();
                //清除已有数据
                int n = Serial.BytesToRead;
                if (n > 0)
                {
                    byte[] readBuffer = new byte[n];
                    Serial.Read(readBuffer, 0, n);
                }
                return true;
            }
            catch
            {
                // Any exception while opening, such as a missing or busy port, is reported as
                // false.
                return false;
            }
        }

        /// <summary>  
        /// 打开串口并读取芯片数据
        /// </summary>  
        /// <param name="serialPort">串口号</param>  
        /// <param name="baudRate">波特率</param>  
        /// <param name="dtr">dtr控制电平</param>  
        /// <param name="rts">rts控制电平</param>  
        /// <returns>操作是否成功</returns>  
        public bool SerialPortOpenAndReadData(string serialPort, int baudRate, bool dtr, bool rts)
        {
            // There are three attempts in all, and each one reopens the port before syncing again;
            // after a third failure Mystatu stays false.
            this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();
            //端口连接出错，重新打开后再自动连接
            if (this.Mystatu == false)
            {
                this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();
            }
            //端口连接出错，重新打开后再自动连接
            if (this.Mystatu == false)
            {
                this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();
            }
            return Mystatu;
        }
        /// <summary>  
        /// 关闭串口
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public bool SerialPortClose()
        {
            try
            {
                if (Serial.IsOpen)
                {
                    Serial.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>  
        /// 发送串口命令
        /// </summary>  
        private void SerialDataSend(byte[] buffer, int offset, int count)
        {
            // Both flags are cleared before writing so a result left from the previous command is
            // not read as this one's.
            SerialReadMask = null;
            SerialReadOut = false;
            SerialTimer.Start();
            Serial.Write(buffer, offset, count);
            while (SerialReadOut == false && SerialReadMask == null) ;
            SerialTimer.Stop();
        }

        /// <summary>  
        /// 超时定时器
        /// </summary>  
        private void SerialDataReceivedOut(object sender, ElapsedEventArgs e)
        {
            SerialTimer.Stop();
            SerialReadOut = true;
        }

        /// <summary>  
        /// 接收数据线程
        /// </summary>
        private void SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The first byte of each received chunk decides the result; data after an ACK, in the
            // same chunk or later ones, is kept in SerialReadBuff for the caller.
            int n = Serial.BytesToRead;
            byte[] readBuffer = new byte[n];
            if (Serial.IsOpen)
            {
                try
                {
                    if (n > 0)
                    {
                        Serial.Read(readBuffer, 0, n);
                        switch (readBuffer[0])
                        {
                            case Cmd.NACK:  //收到NACK应答
                                SerialReadMask = false;
                                break;
                            case Cmd.ACK:   //收到ACK应答
                                // The rest of a reply may come in later chunks: read on until the
                                // line is quiet for ReadTimeout. A lone ACK byte is stored nowhere.
                                List<byte> reply = new List<byte>(readBuffer);
                                try
                                {
                                    while (true) reply.Add((byte)Serial.ReadByte());
                                }
                                catch (TimeoutException) { }
                                readBuffer = reply.ToArray();
                                if (readBuffer.Length > 1)
                                {
                                    // The stored array starts with the ACK byte, so payload
                                    // readers begin at index 1 or later.
                                    SerialReadBuff.Add(readBuffer);
                                }
                                SerialReadMask = true;
                                break;
                            default:        //未收到应答，继续等待
                                SerialReadMask = null;
                                return;
                        }
                    }
                }
                catch
                {
                    // A failed read leaves the result unset, so SerialDataSend keeps waiting until
                    // the timer ends it.
                    SerialReadMask = null;
                }
            }
            else
            {
                SerialReadMask = null;
            }
        }

        /// <summary>  
        /// 命令Link
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdLink()
        {
            MsgText.Add("连接设备...");
            byte[] Buffer = new byte[] { Cmd.Link };
            SerialDataSend(Buffer, 0, Buffer.Length);
            if (SerialReadMask == true)
            {
                MsgText.Add("连接设备成功");
            }
            else if (SerialReadMask == false)
            {
                MsgText.Add("连接设备失败!");
            }
            else
            {
                MsgText.Add("设备无响应!");
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令读取Get命令
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdGetComm()
        {
            // 0xFF is the complement of Get (0x00), as the protocol pairs require.
            byte[] r = new byte[] { Cmd.Get, (byte) (0xFF ) };
            SerialDataSend(r,0,r.Length);
            if (SerialReadMask == true)
            {
                string msgR = null;
                // The reply layout is: index 0 ACK, index 1 skipped, index 2 version, indices 3 to
                // 13 the command codes. The version is shown as two nibbles, so 0x22 prints as
                // v2.2.
                DeviceBootVer = SerialReadBuff[0][2];
                for (byte i = 0; i < 11; i++)
                {
                    DeviceCmd[i] = SerialReadBuff[0][i + 3];
                    msgR += " " + DeviceCmd[i].ToString("X2");
                }
                // The list is cleared so the next command's reply lands at index 0.
                SerialReadBuff.Clear();
                MsgText.Add("STM Command:" + msgR);
                MsgText.Add("STM Bootloader version: v" + (DeviceBootVer >> 4).ToString() + "." + (DeviceBootVer & 0x0f).ToString());
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令读取ID
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdGetID()
        {
            byte[] r = new byte[] { Cmd.GetID, (byte)(0xFF ^ Cmd.GetID) };
            SerialDataSend(r, 0, r.Length);
            if (SerialReadMask == true)
            {
                // Same layout as the Get reply: index 0 is ACK, index 1 is skipped, and the two ID
                // bytes follow.
                DeviceID[0] = SerialReadBuff[0][2];
                DeviceID[1] = SerialReadBuff[0][3];
                SerialReadBuff.Clear();
                MsgText.Add("STM Device ID: 0x" + DeviceID[0].ToString("X2") + DeviceID[1].ToString("X2"));
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令读取UID
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdGetUID()
        {
            uint Add = 0x1FFFF7E8;
            byte[] r = new byte[] { Cmd.ReadMemory, (byte)(Cmd.ReadMemory ^ 0xFF), 
                                    0, 0, 0/*这几字节需写入地址，最后一字节按顺序异或*/ };

            // A read takes three acknowledged steps: the command pair, then four big-endian
            // address bytes with their XOR, then the count minus one with its complement. Only the
            // result of the last step is checked.
            SerialDataSend(r, 0, 2);                     //发送读命令
            // r[4] starts at 0 from the array literal, so after these four lines it holds the XOR
            // of the four address bytes.
            r[4] ^= r[0] = (byte)(Add >> 24 & 0xff);     //地址字节0，发送并返回异或校验
            r[4] ^= r[1] = (byte)(Add >> 16 & 0xff);     //地址字节1，发送并返回异或校验
            r[4] ^= r[2] = (byte)(Add >> 8 & 0xff);      //地址字节2，发送并返回异或校验
            r[4] ^= r[3] = (byte)(Add & 0xff);           //地址字节3，发送并返回异或校验
            SerialDataSend(r, 0, 5);

            // The 12 bytes are requested as 11 (count minus one), with complement 0xF4.
            r[0] = 12/*uid长度:12[字节]*/ - 1;
            r[1] = (byte)(0xff ^ r[0]);
            SerialDataSend(r, 0, 2);

            if (SerialReadMask == true)
            {
                string mes = null;
                for (int i = 0; i < DeviceUID.Length; i++)
                {
                    // The reply's index 0 is the ACK, so the 12 UID bytes are read from indices 1
                    // to 12.
                    DeviceUID[i] = SerialReadBuff[0][i + 1];
                    mes += DeviceUID[i].ToString("X2");
                }
                SerialReadBuff.Clear();
                MsgText.Add("STM Device UID: 0x" + mes);
            }
            return SerialReadMask;
        }
        /// <summary>  
        /// 命令读取FlashSize
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdReadFlashSize()
        {
            uint Add = 0x1FFFF7E0;
            byte[] r = new byte[] { Cmd.ReadMemory, (byte)(Cmd.ReadMemory ^ 0xFF), 
                                    0, 0, 0/*这几字节需写入地址，最后一字节按顺序异或*/ };

            SerialDataSend(r, 0, 2);          //发送读命令
            r[4] ^= r[0] = (byte)(Add >> 24 & 0xff);//地址字节0，发送并返回异或校验
            r[4] ^= r[1] = (byte)(Add >> 16 & 0xff);  //地址字节1，发送并返回异或校验
            r[4] ^= r[2] = (byte)(Add >> 8 & 0xff);  //地址字节2，发送并返回异或校验
            r[4] ^= r[3] = (byte)(Add & 0xff);//地址字节3，发送并返回异或校验
            SerialDataSend(r, 0, 5);

            // Two bytes are requested as 1, with complement 0xFE.
            r[0] = 2 - 1;//长度:2[字节]
            r[1] = (byte)(r[0] ^ 0xFF);
            SerialDataSend(r, 0, 2);
            if (SerialReadMask == true)
            {
                // The two bytes are little-endian: for example 40 00 gives 0x40 + 0 × 256 = 64 KB.
                DeviceFlashSize = (ushort)(SerialReadBuff[0][1] + SerialReadBuff[0][2] * 256);
                SerialReadBuff.Clear();
                MsgText.Add("STM Flash Size: " + DeviceFlashSize + "KB");
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令跳转
        /// </summary>  
        /// <param name="jumpAdd">跳转地址</param>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdJumpAdd(uint jumpAdd)
        {
            // For example, jumpAdd 0x08000000 goes out as 08 00 00 00 with checksum 08, because
            // the three zero bytes do not change the XOR.
            byte[] o = new byte[] { Cmd.Go, (byte)(Cmd.Go ^ 0xFF), 
                                    0, 0, 0/*这几字节需写入地址，最后一字节按顺序异或*/ };

            SerialDataSend(o, 0, 2);                                 //发送跳转命令
            o[4] ^= o[0] = (byte)((jumpAdd >> 24) & 0xff);         //地址字节0，发送并返回异或校验
            o[4] ^= o[1] = (byte)((jumpAdd >> 16) & 0xff);         //地址字节1，发送并返回异或校验
            o[4] ^= o[2] = (byte)((jumpAdd >> 8) & 0xff);           //地址字节2，发送并返回异或校验
            o[4] ^= o[3] = (byte)((jumpAdd >> 0) & 0xff);           //地址字节3，发送并返回异或校验
            SerialDataSend(o, 0, 5);
            // Only the result of the address step is returned.
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令擦除地址
        /// </summary>  
        /// <returns>操作是否成功</returns>  
        public bool? CmdEraseMemory()
        {
            MsgText.Add("擦除FLASH...");
            // DeviceCmd[6] is the seventh code from the Get reply. If Get never ran, it is 0 and
            // the standard erase is used.
            if (DeviceCmd[6] == Cmd.ExtendedErase)
            {
                byte[] Erase_Cmd = { Cmd.ExtendedErase, (byte)(Cmd.ExtendedErase ^ 0xFF), 0 };
                SerialDataSend(Erase_Cmd, 0, 2);
                if (SerialReadMask == true)
                {
                    // Sends 0xFF, 0xFF and their XOR, which is 0x00 as Erase_Cmd[2]
                    // starts at zero.
                    Erase_Cmd[2] ^= Erase_Cmd[0] = 0xFF;
                    Erase_Cmd[2] ^= Erase_Cmd[1] = 0xFF;
                    SerialDataSend(Erase_Cmd, 0, 3);
                }
            }
            else
            {
                byte[] Erase_Cmd = { Cmd.Erase, (byte)(Cmd.Erase ^ 0xFF) };
                SerialDataSend(Erase_Cmd, 0, Erase_Cmd.Length);
                if (SerialReadMask == true)
                {
                    // This sends 0xFF followed by its complement 0x00.
                    Erase_Cmd[0] = 0xFF;
                    Erase_Cmd[1] = (byte)(Erase_Cmd[0] ^ 0xFF);
                    SerialDataSend(Erase_Cmd, 0, Erase_Cmd.Length);
                }
            }
            // This reports the last SerialDataSend. If the command pair failed, the second step is
            // skipped and that failure is reported.
            if (SerialReadMask == true)
            {
                MsgText.Add("擦除FLASH成功");
            }
            else if (SerialReadMask == false)
            {
                MsgText.Add("擦除FLASH失败!");
            }
            else
            {
                MsgText.Add("设备无响应!");
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令解除写保护
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public bool? CmdWriteUnprotect()
        {
            MsgText.Add("禁止FLASH写保护...");
            byte[] Buffer = { Cmd.WriteUnprotect, (byte)(Cmd.WriteUnprotect ^ 0xff) };
            SerialDataSend(Buffer, 0, Buffer.Length);
            if (SerialReadMask == true)
            {
                MsgText.Add("禁止FLASH写保护成功");
            }
            else if (SerialReadMask == false)
            {
                MsgText.Add("禁止FLASH写保护失败!");
            }
            else
            {
                MsgText.Add("设备无响应!");
            }
            return SerialReadMask;
        }

        /// <summary>  
        /// 命令写入数据
        /// </summary>  
        /// <param name="add">起始地址</param>  
        /// <param name="len">数据长度</param>  
        /// <param name="buff">数据缓冲区</param>  
        /// <returns>操作是否成功</returns> 
        public bool? CmdWriteMemory(uint add, ushort len, byte[] buff)
        {
            MsgText.Add("地址0x" + add.ToString("X8") + "写入" + len.ToString() + "字节");
            // The address checksum is built up in xor[0], which starts at 0.
            byte[] r = new byte[] { Cmd.WriteMemory, (byte)(Cmd.WriteMemory ^ 0xFF), 0, 0, 0 };
            byte[] xor = new byte[1];
            SerialDataSend(r, 0, 2);                    //发送写命令

            r[0] = (byte)((add >> 24) & 0xff);      //地址字节0，发送并返回异或校验
            xor[0] ^= r[0];
            r[1] = (byte)((add >> 16) & 0xff);      //地址字节1，发送并返回异或校验
            xor[0] ^= r[1];
            r[2] = (byte)((add >> 8) & 0xff);       //地址字节2，发送并返回异或校验
            xor[0] ^= r[2];
            r[3] = (byte)((add >> 0) & 0xff);       //地址字节3，发送并返回异或校验
            xor[0] ^= r[3];
            r[4] = xor[0];
            SerialDataSend(r, 0, 5);


            // The count is sent as len minus one, so len 16 becomes 0x0F. Since r[0] ^ 0 is r[0],
            // the data checksum starts from that count and then takes in every data byte.
            r[0] = (byte)(len - 1);                 //数据长度len，发送并返回异或校验
            xor[0] = (byte)(r[0] ^ 0);
            // The count and data are written straight to the port without waiting; only the
            // checksum byte goes through SerialDataSend, so one ACK covers the whole block.
            Serial.Write(r, 0, 1);
            for (int i = 0; i < len; i++)
            {
                xor[0] ^= buff[i];
            }
            Serial.Write(buff, 0, len);
            SerialDataSend(xor, 0, 1);              //最后发送异或校验
            // The method always returns true; the real result is in SerialReadMask, which
            // StmHexLoader checks after each record.
            return true;
        }

        /// <summary>  
        /// 缓冲区数据写入函数
        /// </summary>  
        /// <param name="hsb">地址高位（扩展地址）</param>  
        /// <param name="lsb">地址低位（偏移地址）</param>  
        /// <param name="len">数据长度</param>  
        /// <param name="buff">数据缓冲区</param>  
        public void StmWriteBuffer(uint hsb, uint lsb, ushort len, byte[] buff)
        {
            // A call with hsb and lsb both 0 asks for a flush: the pending block is written and
            // the buffer is marked empty.
            if (hsb == 0 && lsb == 0 && HexStartAdd > 0)
            {//写入最后的数据
                CmdWriteMemory(HexStartAdd, HexDataLength, HexDataBuff);
                HexStartAdd = 0;
                HexDataLength = 0;
                return;
            }

            uint wAdd = hsb + lsb;
            // Trace: the first record at 0x08000000 with 16 bytes starts a new block. The next
            // record at 0x08000010 is contiguous and fits, so it is appended and the length
            // becomes 32. The 17th record would pass start + 256, so the 256 full bytes are
            // written and a new block starts.
            if (wAdd != HexStartAdd + HexDataLength || (wAdd + len) > HexStartAdd + 256)
            {//地址不连续或者超出缓冲
                if (HexStartAdd > 0)
                {//缓冲区有数据，写入内部FLASH
                    CmdWriteMemory(HexStartAdd, HexDataLength, HexDataBuff);
                }
                HexStartAdd = wAdd;
                HexDataLength = 0;
            }

            // The condition above keeps records contiguous, so this offset equals the current
            // HexDataLength and new bytes go right after the old ones.
            ushort buffOs = (ushort)(wAdd - HexStartAdd);
            for (int i = 0; i < len; i++)
            {
                // Index 4 skips the record's count, its two address bytes and its type.
                HexDataBuff[i + buffOs] = buff[i + 4];
            }
            HexDataLength = (ushort)(buffOs + len);
        }
        /// <summary>  
        /// 升级
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public bool StmHexLoader()
        {
            if (!File.Exists(HexFileName))
            {
                MsgText.Add("升级文件不存在!");
                return false;
            }

            using (StreamReader sr = new StreamReader(HexFileName, Encoding.Default))
            {
                while (sr.Peek() > 0)
                {
                    // Character 0 (the record's colon) is skipped. A line ":10000000" plus 32 data
                    // digits and 2 checksum digits is 43 characters and decodes to 21 bytes:
                    // count, address high, address low, type, 16 data bytes and checksum.
                    byte[] hexTmp = Encoding.Default.GetBytes(sr.ReadLine());
                    byte[] hexByte = new byte[hexTmp.Length >> 1];
                    byte cIndex = 1, hexIndex = 0;
                    for (; cIndex < hexTmp.Length; cIndex += 2)
                    {
                        // This handles decimal digits and uppercase A to F: '9' (0x39) − 0x30 = 9
                        // and 'F' (0x46) − 0x37 = 15.
                        byte tmpCh = (byte)(hexTmp[cIndex] - (hexTmp[cIndex] < 0x41 ? 0x30 : 0x37));
                        byte tmpCl = (byte)(hexTmp[cIndex + 1] - (hexTmp[cIndex + 1] < 0x41 ? 0x30 : 0x37));
                        hexByte[hexIndex++] = (byte)(tmpCh * 16 + tmpCl);
                    }

                    // Record types: 00 data, 01 end of file, 04 upper 16 address bits, 05 start
                    // address; 01 and 05 also flush the buffer.
                    switch (hexByte[3])
                    {
                        case 0x00:
                            // Address high and low bytes give the 16-bit offset added to
                            // HexHsbAdd.
                            HexLsbAdd = (uint)(hexByte[1] * 256 + hexByte[2]);
                            StmWriteBuffer(HexHsbAdd, HexLsbAdd, hexByte[0], hexByte);
                            break;

                        case 0x01:
                            StmWriteBuffer(0, 0, 0, hexByte);
                            // The jump is sent only if the final flush was acknowledged.
                            if (SerialReadMask == true)
                            {
                                CmdJumpAdd(HexJumpAdd);
                            }
                            break;

                        case 0x04:
                            // For example, data bytes 08 00 give 0x0800 shifted left 16, which is
                            // 0x08000000.
                            HexHsbAdd = (uint)((hexByte[4] * 256 + hexByte[5]) << 16);
                            break;

                        case 0x05:
                            // Four data bytes give a 32-bit address, upper half first; it is used
                            // later by the jump after the end-of-file record.
                            HexJumpAdd = (uint)((hexByte[4] * 256 + hexByte[5]) << 16) + (uint)(hexByte[6] * 256 + hexByte[7]);
                            StmWriteBuffer(0, 0, 0, hexByte);
                            break;
                    }

                    // This check runs after every record. A record that sends nothing, such as
                    // type 04, sees the previous command's result, which stays true after a
                    // successful erase.
                    if (SerialReadMask != true)
                    {
                        MsgText.Add("写入出错!");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>  
        /// 打开Flash
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public string StmHexOpen()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Hex文件|*.hex";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored for StmHexLoader and also returned; cancelling the
                // dialog clears the stored name.
                return HexFileName = ofd.FileName;
            }
            else
            {
                HexFileName = null;
            }
            return null;
        }

        /// <summary>  
        /// 一键读取串口数据
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public bool ReadData()
        {
            // Each step runs only after the previous one is acknowledged; any failed step leaves
            // Mystatu false.
            Mystatu = false;
            if (CmdLink() == true)
            {
                if (CmdGetComm() == true)
                {
                    if (CmdGetID() == true)
                    {
                        if (CmdGetUID() == true)
                        {
                            if (CmdReadFlashSize() == true)
                            {
                                Mystatu = true;
                                return Mystatu;
                            }
                            else
                            {
                                Mystatu = false;
                                return Mystatu;
                            }
                        }
                    }
                }
            }
            return Mystatu;
        }

        /// <summary>  
        /// 一键升级固件
        /// </summary>  
        /// <returns>操作是否成功</returns> 
        public bool FlashFirmware()
        { 
            bool bRet = false;
            MsgText.Clear();

            // All three must hold: the port is open, a file is set, and ReadData succeeded.
            // Otherwise nothing is sent and failure is reported.
            if (Serial.IsOpen && HexFileName != null && Mystatu)
            {
                //连接芯片
                if (CmdEraseMemory() == true)
                {   //擦除FLASH
                    if (StmHexLoader())
                    {//升级固件
                        bRet = true;
                    }
                }
            }

            MsgText.Add(bRet ? "刷新固件成功!" : "刷新固件失败");
            // The message box is modal on the calling thread; the auto-upgrade form calls this on
            // the UI thread and closes only after it is dismissed.
            if (bRet)
                MessageBox.Show("刷新固件成功", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("刷新固件失败", "提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return bRet;
        }
    }
}
