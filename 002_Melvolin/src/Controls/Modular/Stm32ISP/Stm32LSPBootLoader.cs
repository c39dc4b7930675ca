/*
 * Drives a device's serial bootloader over a SerialPort. Each command method writes bytes and
 * blocks in SerialDataSend until the DataReceived handler classifies the reply or a one-second
 * timer expires; the outcome is left in SerialReadMask. ReadData performs the handshake in order
 * (link, Get, GetID, a UID read, a flash-size read) and records success in Mystatu. FishFirmware
 * then erases flash, and StmHexLoader streams an Intel HEX file, gathering data records into
 * blocks of up to 256 bytes for CmdWriteMemory and finally issuing Go. Progress text is appended
 * to MsgText throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Controls.Modular.Stm32ISP
{
    public class Stm32LSPBootLoader
    {
        /// <summary>
        /// Command bytes are sent followed by their complement (0xFF ^ code) as a check byte,
        /// except Link, which is sent alone. ACK and NACK are the two reply bytes
        /// SerialDataReceived recognises.
        /// </summary>
        private class Cmd
        {
            public const byte Link = 0x7F;

            public const byte Get = 0x00;
            public const byte GetVS = 0x01;
            public const byte GetID = 0x02;
            public const byte ReadMemory = 0x11;
            public const byte Go = 0x21;
            public const byte WriteMemory = 0x31;
            public const byte Erase = 0x43;
            public const byte ExtendedErase = 0x44;
            public const byte WriteProtect = 0x63;
            public const byte WriteUnprotect = 0x73;
            public const byte ReadoutProtect = 0x82;
            public const byte ReadoutUnprotect = 0x92;

            public const byte ACK = 0x79;
            public const byte NACK = 0x1F;
        }

        private Lang Tips = new Lang() { ZHCN = "提示！", EN = "Tips!" };
        private Lang SuccessTips = new Lang() { ZHCN = "固件升级成功！", EN = "Firmware upgrade successful!" };
        private Lang FailedTips = new Lang() { ZHCN = "固件升级失败！", EN = "Firmware upgrade failed!" };
        /// <summary>
        /// Set by ReadData, true only after a fully successful handshake; FishFirmware will not
        /// write without it, and the auto-upgrade form polls it.
        /// </summary>
        public bool Mystatu = false;

        private System.IO.Ports.SerialPort Serial;
        private List<byte[]> SerialReadBuff;
        /// <summary>
        /// Tri-state outcome of the last SerialDataSend: true for ACK, false for NACK, null for a
        /// timeout, an unrecognised first byte or a read error.
        /// </summary>
        private bool? SerialReadMask;
        private System.Timers.Timer SerialTimer;
        /// <summary>
        /// Set by the timer after Interval milliseconds so that SerialDataSend stops waiting when
        /// no reply arrives.
        /// </summary>
        private bool SerialReadOut;

        public string HexFileName;
        /// <summary>
        /// Upper address bits from the latest extended-address record, already multiplied by 65536;
        /// added to each data record's 16-bit offset.
        /// </summary>
        private UInt32 HexHsbAdd;
        private UInt32 HexLsbAdd;
        private UInt32 HexJumpAdd;
        /// <summary>
        /// Device address of the block pending in HexDataBuff; zero means no block is pending.
        /// </summary>
        private UInt32 HexStartAdd;
        private UInt16 HexDataLength;
        /// <summary>
        /// Holds at most 256 contiguous bytes collected by StmWriteBuffer before they are written
        /// in one CmdWriteMemory.
        /// </summary>
        private byte[] HexDataBuff;

        public List<string> MsgText; //消息队列

        /// <summary>
        /// Filled by CmdGetComm with the 11 command codes the device reports; CmdEraseMemory picks
        /// its erase variant from index 6.
        /// </summary>
        private byte[] DeviceCmd;
        private byte[] DeviceID;
        private byte[] DeviceUID;
        private byte DeviceBootVer;
        private UInt16 DeviceFlashSize;

        public Stm32LSPBootLoader()
        {
            SerialReadMask = null;
            SerialReadOut = false;
            SerialReadBuff = new List<byte[]>();
            Serial = new System.IO.Ports.SerialPort();
            Serial.DataReceived += SerialDataReceived;
            HexFileName = null;
            HexHsbAdd = 0;
            HexLsbAdd = 0;
            HexJumpAdd = 0;
            HexStartAdd = 0;
            HexDataLength = 0;
            HexDataBuff = new byte[256];
            MsgText = new List<string>();

            SerialTimer = new System.Timers.Timer();
            SerialTimer.Stop();
            // One second is the longest SerialDataSend waits for any reply.
            SerialTimer.Interval = 1000;
            SerialTimer.Elapsed += SerialDataReceivedOut;
            DeviceCmd = new byte[11];
            DeviceID = new byte[2];
            DeviceUID = new byte[12];
            DeviceBootVer = 0;
            DeviceFlashSize = 0;
        }


        public string[] SerialPortCheck()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }


        /// <summary>
        /// Reopens the port from scratch with 8 data bits, even parity and one stop bit. Bytes
        /// already buffered right after opening are read and discarded, so they are not taken as a
        /// reply. Any exception yields false.
        /// </summary>
        public bool SerialPortOpen(String serialPort, int baudRate, bool dtr, bool rts)
        {
            try
            {
                if (Serial.IsOpen) Serial.Close();
                Serial.PortName = serialPort;
                Serial.BaudRate = baudRate;
                Serial.DataBits = 8;
                Serial.Parity = Parity.Even;
                Serial.StopBits = StopBits.One;
                // Every ACK reply is extended by blocking reads that end only when one times out,
                // so this value adds to the latency of each command.
                Serial.ReadTimeout = 10;
                Serial.ReadBufferSize = 4096;
                Serial.WriteBufferSize = 2048;
                Serial.DtrEnable = dtr;
                Serial.RtsEnable = rts;
                Serial.Open();
                int numBytes = Serial.BytesToRead;
                if (numBytes > 0)
                {
                    byte[] readBuffer = new byte[numBytes];
                    Serial.Read(readBuffer, 0, numBytes);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Makes up to three attempts, each reopening the port and rerunning the whole handshake;
        /// the second and third run only if the previous one failed. The result is also left in
        /// Mystatu.
        /// </summary>
        public bool SerialPortOpenAndReadData(String serialPort, int baudRate, bool dtr, bool rts)
        {
            this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();


            if (!this.Mystatu)
            {
                this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();
            }

            if (!this.Mystatu)
            {
                this.Mystatu = this.SerialPortOpen(serialPort, baudRate, dtr, rts) && this.ReadData();
            }

            return this.Mystatu;


        }

        public bool SerialPortClose()
        {
            try
            {
                if (Serial.IsOpen) Serial.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Synchronous request and reply: clears the shared outcome, arms the timer, writes, then
        /// spins until the receive handler sets SerialReadMask or the timer sets SerialReadOut. On
        /// a timeout SerialReadMask stays null, which callers report as no response.
        /// </summary>
        private void SerialDataSend(byte[] buffer, int offset, int count)
        {
            SerialReadMask = null;
            SerialReadOut = false;
            SerialTimer.Start();
            Serial.Write(buffer, offset, count);
            while (!SerialReadOut && (SerialReadMask == null)) ;
            SerialTimer.Stop();
        }

        private void SerialDataReceivedOut(object sender, ElapsedEventArgs e)
        {
            SerialTimer.Stop();
            SerialReadOut = true;
        }

        /// <summary>
        /// Runs on the port's event thread; the outcome it stores is what the spinning
        /// SerialDataSend on the calling thread is waiting for.
        /// </summary>
        private void SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int numBytes = Serial.BytesToRead;
            byte[] readBuffer = new byte[numBytes];
            if (Serial.IsOpen)
            {
                try
                {
                    if (numBytes > 0)
                    {
                        Serial.Read(readBuffer, 0, numBytes);
                        // Only the first byte of each received chunk is classified; data arriving
                        // without a leading ACK counts as no reply.
                        switch (readBuffer[0])
                        {
                            case Cmd.ACK:
                                // Data after the ACK may come in later chunks: read on until the
                                // line is quiet for ReadTimeout. The reply is kept only when data
                                // follows the ACK; the command methods read their fields from
                                // SerialReadBuff[0].
                                List<byte> reply = new List<byte>(readBuffer);
                                try { while (true) reply.Add((byte)Serial.ReadByte()); }
                                catch (TimeoutException) { }
                                readBuffer = reply.ToArray();
                                if (readBuffer.Length > 1) SerialReadBuff.Add(readBuffer);
                                SerialReadMask = true;
                                //串口收到应答才停止定时器
                                SerialTimer.Stop();
                                break;
                            case Cmd.NACK:
                                SerialReadMask = false;
                                //串口收到应答才停止定时器
                                SerialTimer.Stop();
                                break;
                            default:
                                SerialReadMask = null;
                                break;
                        }
                    }
                }
                catch
                {
                    SerialReadMask = null;
                }
            }
            else SerialReadMask = null;
        }

        /// <summary>
        /// Sends the single link byte and maps the tri-state result to a success, refusal or
        /// no-response message.
        /// </summary>
        public bool? CmdLink()
        {
            MsgText.Add("连接设备...");// 结构连接设备
            byte[] buff = new byte[] { Cmd.Link };
            SerialDataSend(buff, 0, buff.Length);
            if (SerialReadMask == true)
            {
                MsgText.Add("连接设备成功");
            }
            else if (SerialReadMask != null)
            {
                MsgText.Add("连接设备失败!");
            }
            else MsgText.Add("设备无响应!");
            return SerialReadMask;
        }

        /// <summary>
        /// In the stored Get reply, index 0 is the ACK, index 2 the bootloader version and indices
        /// 3 to 13 the command list. This needs the reply in SerialReadBuff, which only happens
        /// when data followed the ACK. Example: version byte 0x31 prints as v3.1, using the high
        /// nibble then the low nibble.
        /// </summary>
        public bool? CmdGetComm()
        {
            byte[] buff = new byte[] { Cmd.Get, (byte)(0xFF ^ Cmd.Get) };
            SerialDataSend(buff, 0, buff.Length);
            if (SerialReadMask == true)
            {
                string commStr = null;
                DeviceBootVer = SerialReadBuff[0][2];
                for (byte i = 0; i < 11; i++)
                {
                    DeviceCmd[i] = SerialReadBuff[0][i + 3];
                    commStr += " " + DeviceCmd[i].ToString("X2");
                }
                SerialReadBuff.Clear();
                MsgText.Add("STM Command:" + commStr);
                MsgText.Add("STM Bootloader version: v" + (DeviceBootVer >> 4).ToString() + "." + (DeviceBootVer & 0XF).ToString());
            }
            return SerialReadMask;
        }

        /// <summary>
        /// The two ID bytes at indices 2 and 3 are printed together, so 0x04 and 0x10 appear as
        /// 0x0410.
        /// </summary>
        public bool? CmdGetID()
        {
            byte[] buff = new byte[] { Cmd.GetID, (byte)(0xFF ^ Cmd.GetID) };
            SerialDataSend(buff, 0, buff.Length);
            if (SerialReadMask == true)
            {
                DeviceID[0] = SerialReadBuff[0][2];
                DeviceID[1] = SerialReadBuff[0][3];
                SerialReadBuff.Clear();
                MsgText.Add("STM Device ID: 0x" + DeviceID[0].ToString("X2") + DeviceID[1].ToString("X2"));
            }
            return SerialReadMask;
        }

        /// <summary>
        /// One read takes three exchanges: the ReadMemory command; four address bytes with their
        /// XOR as a fifth; then the length byte 0x0B with its complement. Only the last reply is
        /// checked.
        /// </summary>
        public bool? CmdGetUID()
        {
            // 1. Send Read Command  0X11+0XEE
            byte[] buff = new byte[] { Cmd.ReadMemory, (byte)(0xFF ^ Cmd.ReadMemory) , 0x00 , 0x00 , 0x00};
            SerialDataSend(buff, 0, 2);
            // Each step stores an address byte and folds it into the checksum in buff[4], which
            // starts at zero. The address sent is 0x1FFFF7E8, and the checksum comes out as 0xFF.
            buff[4] = (byte)(buff[4] ^ (buff[0] = 0x1F));
            buff[4] = (byte)(buff[4] ^ (buff[1] = 0xFF));
            buff[4] = (byte)(buff[4] ^ (buff[2] = unchecked((byte)~0x08)));
            buff[4] = (byte)(buff[4] ^ (buff[3] = 0xE8));
            SerialDataSend(buff, 0, 5);
            // 3. Send Read Length 0X0B
            buff[0] = 0x0b;
            buff[1] = (byte)(0xFF ^ buff[0]);
            SerialDataSend(buff , 0 ,2);
            if (SerialReadMask == true)
            {
                string uidStr = null;
                for (int i = 0; i < DeviceUID.Length; i++)
                {
                    // Copies 12 bytes, starting just after the ACK at index 0.
                    DeviceUID[i] = SerialReadBuff[0][i + 1];
                    uidStr += DeviceUID[i].ToString("X2");
                }
                SerialReadBuff.Clear();
                MsgText.Add("STM Device UID: 0x" + uidStr);
            }
            return SerialReadMask;
        }

        /// <summary>
        /// The same three-exchange read as CmdGetUID, but at address 0x1FFFF7E0 with length byte
        /// 0x01.
        /// </summary>
        public bool? CmdReadFlashSize()
        {
            byte[] buff = new byte[] { Cmd.ReadMemory, (byte)(0xFF ^ Cmd.ReadMemory), 0x00, 0x00, 0x00 };
            SerialDataSend(buff, 0, 2);
            buff[4] = (byte)(buff[4] ^ (buff[0] = 0x1F));
            buff[4] = (byte)(buff[4] ^ (buff[1] = 0xFF));
            buff[4] = (byte)(buff[4] ^ (buff[2] = unchecked((byte)~0x08)));
            buff[4] = (byte)(buff[4] ^ (buff[3] = 0xE0));
            SerialDataSend(buff, 0, 5);
            
            buff[0] = 0x01;
            buff[1] = (byte)(0xFF ^ buff[0]);
            SerialDataSend(buff, 0, 2);
            if (SerialReadMask == true)
            {
                // Reply bytes 1 and 2 are combined as first + second × 16; for example, 0x40 and
                // 0x00 give 64, reported as 64KB.
                DeviceFlashSize = (UInt16)(SerialReadBuff[0][1] + SerialReadBuff[0][2] * 16);
                SerialReadBuff.Clear();
                MsgText.Add("STM Flash Size: " + DeviceFlashSize.ToString() +"KB");
            }
            return SerialReadMask;
        }

        /// <summary>
        /// Go sends the command and its complement, then the 32-bit address most significant byte
        /// first, followed by the XOR of those four bytes. For 0x08000000 the bytes are 08 00 00 00
        /// with checksum 08. The result is the reply to the address packet.
        /// </summary>
        public bool? CmdJumpAdd(UInt32 jumpAdd)
        {
            byte[] buff = new byte[] { Cmd.Go, (byte)(0xFF ^ Cmd.Go), 0x00, 0x00, 0x00 };
            SerialDataSend(buff, 0, 2);
            //地址处理
            byte ck;
            buff[4] = (byte)(buff[4] ^ (buff[0] = (ck = Convert.ToByte(jumpAdd >> 24 & 0XFF))));
            buff[4] = (byte)(buff[4] ^ (buff[1] = (ck = Convert.ToByte(jumpAdd >> 16 & 0XFF))));
            buff[4] = (byte)(buff[4] ^ (buff[2] = (ck = Convert.ToByte(jumpAdd >> 8 & 0XFF))));
            buff[4] = (byte)(buff[4] ^ (buff[3] = (ck = Convert.ToByte(jumpAdd & 0XFF))));
            SerialDataSend(buff, 0, 5);
            return SerialReadMask;
        }


        /// <summary>
        /// Uses DeviceCmd from CmdGetComm. If index 6 holds the extended-erase code, the extended
        /// form sends 0xFF 0xFF plus their XOR 0x00; otherwise the plain form sends 0xFF and its
        /// complement 0x00. The second packet goes out only if the command byte was acknowledged.
        /// </summary>
        public bool? CmdEraseMemory()
        {
            MsgText.Add("擦除FLASH...");
            byte[] buff;
            if (DeviceCmd[6] == Cmd.ExtendedErase)
            {
                buff = new byte[] { Cmd.ExtendedErase, (byte)(0xFF ^ Cmd.ExtendedErase), 0x00 };
                SerialDataSend(buff, 0, 2);
                if (SerialReadMask == true)
                {
                    buff[0] = 0xff;
                    buff[1] = 0xff;
                    buff[2] = (byte)(buff[0] ^ buff[1]);
                    SerialDataSend(buff, 0, 3);
                }
            }
            else
            {
                buff = new byte[] { Cmd.Erase, (byte)(0xFF ^ Cmd.Erase) };
                SerialDataSend(buff, 0, buff.Length);
                if (SerialReadMask == true)
                {
                    //全盘擦除,未验证是否可行
                    //              Byte：0    1
                    //现实数据：     FF    00  
                    buff[0] = 0xFF;
                    buff[1] = (byte)(buff[0] ^ 0xFF);
                    SerialDataSend(buff, 0, buff.Length);
                }
            }
            if (SerialReadMask == true)
            {
                MsgText.Add("擦除FLASH成功");
            }
            else if (SerialReadMask != null)
            {
                MsgText.Add("擦除FLASH失败!");

            }
            else MsgText.Add("设备无响应!");
            return SerialReadMask;
        }

        /// <summary>
        /// Sends write-unprotect as a bare command with its complement and reports the tri-state
        /// result.
        /// </summary>
        public bool? CmdWriteUnprotect()
        {
            MsgText.Add("禁止FLASH写保护...");
            byte[] buff = new byte[] { Cmd.WriteUnprotect, (byte)(0xFF ^ Cmd.WriteUnprotect) };
            SerialDataSend(buff, 0, buff.Length);
            if (SerialReadMask == true)
            {
                MsgText.Add("禁止FLASH写保护成功");
            }
            else if (SerialReadMask != null)
            {
                MsgText.Add("禁止FLASH写保护失败!");

            }
            else MsgText.Add("设备无响应!");
            return SerialReadMask;
        }

        /// <summary>
        /// Sends the command, then the address big-endian with its XOR, then count byte len − 1,
        /// the data, and a checksum: the count byte XORed with every data byte. Count and data use
        /// plain Serial.Write, so only the command, address and checksum wait for replies. Example:
        /// 16 bytes give count 0x0F and checksum 0x0F ^ data. It returns true whatever the reply;
        /// the checksum's reply stays in SerialReadMask for StmHexLoader to check.
        /// </summary>
        public bool? CmdWriteMemory(UInt32 add, UInt16 len, byte[] buff)
        {
            MsgText.Add("地址0x" + add.ToString("X8") + "写入" + len.ToString() + "字节");
            byte[] writeMemeoryBuff = new byte[] { Cmd.WriteMemory, (byte)(0xFF ^ Cmd.WriteMemory), 0x00, 0x00, 0x00 };
            SerialDataSend(writeMemeoryBuff, 0, 2);
            byte[] datasBuff = new byte[1];
            writeMemeoryBuff[0] = (byte)((add >> 24) & 0XFF);
            datasBuff[0] ^= writeMemeoryBuff[0];
            writeMemeoryBuff[1] = (byte)((add >> 16) & 0XFF);
            datasBuff[0] ^= writeMemeoryBuff[1];
            writeMemeoryBuff[2] = (byte)((add >> 8) & 0XFF);
            datasBuff[0] ^= writeMemeoryBuff[2];
            writeMemeoryBuff[3] = (byte)(add & 0XFF);
            datasBuff[0] ^= writeMemeoryBuff[3];
            writeMemeoryBuff[4] = datasBuff[0];
            SerialDataSend(writeMemeoryBuff, 0, 5);
            writeMemeoryBuff[0] = (byte)(len - 1);
            datasBuff[0] = (byte)(writeMemeoryBuff[0] ^ 0);
            Serial.Write(writeMemeoryBuff, 0, 1);
            for (int i = 0; i < len; i++) datasBuff[0] ^= buff[i];
            Serial.Write(buff, 0, len);
            SerialDataSend(datasBuff, 0, 1);
            return true;
        }

        /// <summary>
        /// Accumulates HEX data records into one contiguous block. Calling it with hsb and lsb both
        /// zero flushes a pending block. Otherwise, a record that does not continue the block, or
        /// would end past HexStartAdd + 256, first flushes the block and starts a new one at its
        /// own address.
        /// </summary>
        public void StmWriteBuffer(UInt32 hsb, UInt32 lsb, UInt16 len, byte[] buff)
        {
            if (hsb == 0 && lsb == 0 && HexStartAdd != 0)
            {
                CmdWriteMemory(HexStartAdd, HexDataLength, HexDataBuff);
                HexStartAdd = 0;
                HexDataLength = 0;
            }
            else
            {
                UInt32 addBuff = hsb + lsb;
                if (addBuff != (HexStartAdd + HexDataLength) || ((addBuff + len) > (HexStartAdd + 256)))
                {
                    if (HexStartAdd != 0) CmdWriteMemory(HexStartAdd, HexDataLength, HexDataBuff);
                    HexStartAdd = addBuff;
                    HexDataLength = 0;
                }
                // Offset of the record within the block; record data starts at index 4 of the
                // decoded line, after the count, two address bytes and the type. Example: with 16
                // bytes buffered at 0x08000000, a 16-byte record at 0x08000010 gets offset 16, and
                // the length becomes 32.
                UInt16 lsbBuff = (UInt16)(addBuff - HexStartAdd);
                for (int i = 0; i < len; i++) HexDataBuff[i + lsbBuff] = buff[i + 4];
                HexDataLength = (UInt16)(lsbBuff + len);
            }
        }

        /// <summary>
        /// Decodes each line after its first character into bytes and dispatches on the record type
        /// in byte 3. After every line it returns false unless the last exchange was acknowledged,
        /// so an earlier ACK carries over lines that send nothing.
        /// </summary>
        public bool StmHexLoader()
        {

            if (!File.Exists(HexFileName))
            {
                MsgText.Add("升级文件不存在!");
                return false;
            }

            using (StreamReader fs = new StreamReader(HexFileName, Encoding.Default))
            {
                while (fs.Peek() > 0)
                {
                    byte[] hexBuff = Encoding.Default.GetBytes(fs.ReadLine());
                    byte[] buff = new byte[hexBuff.Length / 2];
                    byte i = 1;
                    byte j = 0;
                    while (i < hexBuff.Length)
                    {
                        // Turns an ASCII hex digit into its value: below 'A' by subtracting '0',
                        // otherwise by subtracting 'A' − 10. Example: "3C" gives 3 × 16 + 12 = 60.
                        byte a = (byte)(hexBuff[i] - (hexBuff[i] < 0x41 ? 0x30 : (0x41 - 10)));
                        byte b = (byte)(hexBuff[i + 1] - (hexBuff[i + 1] < 0x41 ? 0x30 : (0x41 - 10)));
                        buff[j++] = (byte)(a * 16 + b);
                        i += 2;
                    }
                    switch (buff[3])
                    {
                        case 0:
                            // Data record: the 16-bit offset from bytes 1 and 2 is added to the
                            // stored upper address, and byte 0 gives the data count.
                            HexLsbAdd = (UInt32)buff[1] * 256u + buff[2];
                            StmWriteBuffer(HexHsbAdd, HexLsbAdd, buff[0], buff);
                            break;
                        // End of file: flushes the last block and, if it was acknowledged, jumps
                        // to the start address.
                        case 1:
                            StmWriteBuffer(0, 0, 0, buff);
                            if (SerialReadMask == true) CmdJumpAdd(HexJumpAdd);
                            break;
                        case 4:
                            // Extended linear address: bytes 4 and 5 become the upper half, so 08
                            // 00 gives 0x08000000.
                            HexHsbAdd = (UInt32)(buff[4] * 256 + buff[5]) * 65536u;
                            break;
                        case 5:
                            // Start linear address: four bytes form the jump address used at end
                            // of file, and any pending data is flushed here too.
                            HexJumpAdd = (UInt32)(buff[4] * 256 + buff[5]) * 65536u + (UInt32)buff[6] * 256u + (UInt32)buff[7];
                            StmWriteBuffer(0, 0, 0, buff);
                            break;
                    }
                    if (SerialReadMask != true)
                    {
                        MsgText.Add("写入出错!");
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 打开Hex文件,返回:取消时返回null
        /// </summary>
        /// <param name="ConfigPath"></param>
        /// <returns></returns>
        public string StmHexOpen(string ConfigPath)
        {
            //根据择的文件名进行编程注意系统为GB2312编码
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Hex文件|*.hex";
            dialog.InitialDirectory = ConfigPath;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored for StmHexLoader and also returned.
                return HexFileName = dialog.FileName;
            }
            else return HexFileName = null;
        }

        /// <summary>
        /// Runs the handshake in fixed order, each step only if the previous one returned true.
        /// Later steps parse replies, and CmdEraseMemory later needs DeviceCmd from CmdGetComm.
        /// Mystatu ends true only when all five steps succeed.
        /// </summary>
        public bool ReadData()
        {
            Mystatu = false;
            if (this.CmdLink() == true)
            {
                if (this.CmdGetComm() == true)
                {
                    if (this.CmdGetID() == true)
                    {
                        if (this.CmdGetUID() == true)
                        {
                            if (this.CmdReadFlashSize() == true)
                            {
                                Mystatu = true;
                            }
                            else { Mystatu = false; }
                        }
                    }
                }
            }
            return Mystatu;
        }

        /// <summary>
        /// Needs an open port, a file name and a successful handshake; it then erases and loads.
        /// MsgText is cleared first and the result text appended. A modal MessageBox is shown, so
        /// on the UI thread the call blocks until it is dismissed.
        /// </summary>
        public bool FishFirmware()
        {

            bool fishStatu = false;
            MsgText.Clear();

            if (Serial.IsOpen) if (HexFileName != null) if (Mystatu)
            {
                if (CmdEraseMemory() == true)
                    if (StmHexLoader()) fishStatu = true;
            }
            MsgText.Add(fishStatu ? SuccessTips.ToString() : FailedTips.ToString());
            if (fishStatu)
            {
                MessageBox.Show(SuccessTips.ToString(), Tips.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(FailedTips.ToString(), Tips.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return fishStatu;

        }

    }
}
