/*
 * Tests the serial boot-loader flash in Stm32LSPBootLoader by attaching a FakeSerialLine to the
 * loader's own SerialPort. FakeStm32.Answer replies to each written frame, acting as a small state
 * machine that follows one command at a time. Firmware and HexLine write Intel HEX files to the
 * temp folder for the loader to read. ReadData must succeed before erase or flash. The tests check
 * the loader's messages, what the fake chip stored and the exact frames written after the
 * handshake.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using Melvolin.Framework.Control.Modular.Stm32ISP.Froms;
using Melvolin.Tests.Fakes;
using Xunit;

namespace Melvolin.Tests.Config
{
    /// <summary>
    /// The serial boot-loader flash (job 22) through Stm32LSPBootLoader against a fake STM32 boot loader that
    /// checks every command's complement byte and every address/data XOR checksum, and NACKs a wrong one.
    /// </summary>
    public class Stm32IspBootLoaderTests
    {
        private const byte ACK = 0x79, NACK = 0x1F;

        /// <summary>
        /// Records what the loader did: the flashed blocks, the Go address and whether mass erase
        /// was accepted. Extended switches the advertised erase command, and RefuseWrites NACKs
        /// every block checksum.
        /// </summary>
        private class FakeStm32
        {
            public readonly List<Tuple<uint, byte[]>> Flash = new List<Tuple<uint, byte[]>>();
            public uint? Jump;
            public bool Erased;
            public bool RefuseWrites;
            public bool Extended;
            /// <summary>
            /// Names the part of a command the next write is expected to be. Every path except wlen
            /// and wdata returns to "cmd", so a NACK also resets the exchange.
            /// </summary>
            private string state = "cmd";
            private byte cmd, length;
            private uint addr;
            private byte[] data;

            private static byte[] Ack(params byte[] rest) => new[] { ACK }.Concat(rest).ToArray();

            /// <summary>
            /// Returns the bytes the line gives back for one write, or null for no reply. Null is
            /// used for the write length and data, because Write Memory is answered only after its
            /// checksum byte.
            /// </summary>
            public byte[] Answer(byte[] w)
            {
                switch (state)
                {
                    case "cmd":
                        if (w.Length == 1 && w[0] == 0x7F) return Ack();
                        if (w.Length != 2 || (w[0] ^ w[1]) != 0xFF) return new[] { NACK };
                        cmd = w[0];
                        switch (cmd)
                        {
                            // Get reply: a count of 11 means 12 bytes follow, the version 0x22
                            // (shown as v2.2) and 11 command codes. The erase code is 0x44 when
                            // Extended and 0x43 otherwise.
                            case 0x00: return Ack(0x0B, 0x22, 0x00, 0x01, 0x02, 0x11, 0x21, 0x31, Extended ? (byte)0x44 : (byte)0x43, 0x63, 0x73, 0x82, 0x92, ACK);
                            // Get ID reply: count 1, so two bytes, 0x04 0x10, which the tests
                            // expect as 0x0410.
                            case 0x02: return Ack(0x01, 0x04, 0x10, ACK);
                            case 0x43: case 0x44: state = "erase"; return Ack();
                            case 0x11: case 0x21: case 0x31: state = "addr"; return Ack();
                        }
                        return new[] { NACK };
                    case "addr":
                        state = "cmd";
                        // The address is four big-endian bytes followed by their XOR. For
                        // 0x08000000 the checksum is 0x08.
                        if (w.Length != 5 || (w[0] ^ w[1] ^ w[2] ^ w[3]) != w[4]) return new[] { NACK };
                        addr = (uint)(w[0] << 24 | w[1] << 16 | w[2] << 8 | w[3]);
                        if (cmd == 0x21) Jump = addr;
                        if (cmd == 0x11) state = "count";
                        if (cmd == 0x31) state = "wlen";
                        return Ack();
                    case "count":
                        state = "cmd";
                        if ((w[0] ^ w[1]) != 0xFF) return new[] { NACK };
                        // The count byte N asks for N+1 bytes. At 0x1FFFF7E0 the chip answers 0x40
                        // 0x00, which the tests expect as 64KB. Any other address gives 1, 2, 3
                        // and so on, so a 12-byte read yields the UID 0x0102…0C.
                        var bytes = addr == 0x1FFFF7E0 ? new byte[] { 0x40, 0x00 } : Enumerable.Range(1, w[0] + 1).Select(i => (byte)i).ToArray();
                        return Ack(bytes.Take(w[0] + 1).ToArray());
                    case "wlen":
                        length = w[0];
                        state = "wdata";
                        return null;
                    case "wdata":
                        data = w;
                        state = "wxor";
                        return null;
                    default:
                        if (state == "erase")
                        {
                            state = "cmd";
                            // Only a mass erase is accepted: 0xFF with its complement 0x00, or in
                            // the extended form 0xFFFF with XOR 0x00.
                            Erased = w.SequenceEqual(Extended ? new byte[] { 0xFF, 0xFF, 0x00 } : new byte[] { 0xFF, 0x00 });
                            return Erased ? Ack() : new[] { NACK };
                        }
                        state = "cmd";
                        // The block checksum is the XOR of the length byte and every data byte.
                        // The length byte is one less than the data size, so 32 bytes go with
                        // length 31.
                        byte xor = data.Aggregate(length, (x, b) => (byte)(x ^ b));
                        if (RefuseWrites || data.Length != length + 1 || w[0] != xor) return new[] { NACK };
                        Flash.Add(Tuple.Create(addr, data));
                        return Ack();
                }
            }
        }

        private static string HexLine(byte type, ushort offset, params byte[] data)
        {
            // An Intel HEX record is count, big-endian offset, type, data and then the two's
            // complement of the byte sum. For example, HexLine(0x01, 0) gives ":00000001FF".
            var bytes = new List<byte> { (byte)data.Length, (byte)(offset >> 8), (byte)offset, type };
            bytes.AddRange(data);
            bytes.Add((byte)(0x100 - bytes.Sum(b => b) & 0xFF));
            return ":" + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        private static Stm32LSPBootLoader Loader(FakeStm32 chip, out FakeSerialLine line)
        {
            var loader = new Stm32LSPBootLoader();
            line = new FakeSerialLine { Answer = chip.Answer, RaiseDataReceived = true };
            // Replies come from chip.Answer. The short timeout keeps each read short.
            line.Attach(Members.Field<SerialPort>(loader, "Serial")).ReadTimeout = 10;  // as SerialPortOpen sets it
            return loader;
        }

        private static string Firmware(byte[] image)
        {
            // The image length is part of the file name, so images of different sizes get separate
            // files.
            string path = Path.Combine(Path.GetTempPath(), "isp" + image.Length + ".hex");
            // Records in order: upper address 0x0800 (base 0x08000000), two data records (the
            // first 16 bytes and then all the rest), start address 0x08000131 and end of file.
            File.WriteAllLines(path, new[]
            {
                HexLine(0x04, 0, 0x08, 0x00),
                HexLine(0x00, 0x0000, image.Take(16).ToArray()),
                HexLine(0x00, 0x0010, image.Skip(16).ToArray()),
                HexLine(0x05, 0, 0x08, 0x00, 0x01, 0x31),
                HexLine(0x01, 0),
            });
            return path;
        }

        [Fact]
        public void HandshakeEraseAndFlashSendTheBootLoaderFrames()
        {
            var chip = new FakeStm32();
            var loader = Loader(chip, out var line);
            byte[] image = Enumerable.Range(0, 32).Select(i => (byte)(0xA0 + i)).ToArray();

            Assert.True(loader.ReadData());
            Assert.Contains("STM Bootloader version: v2.2", loader.MsgText);
            Assert.Contains("STM Device ID: 0x0410", loader.MsgText);
            Assert.Contains("STM Device UID: 0x0102030405060708090A0B0C", loader.MsgText);
            Assert.Contains("STM Flash Size: 64KB", loader.MsgText);

            // Writes made during the handshake are counted here so that the final assertion
            // compares only the erase, flash and Go frames.
            int handshake = line.Writes.Count;
            loader.HexFileName = Firmware(image);
            Assert.True(loader.CmdEraseMemory());
            Assert.True(loader.StmHexLoader());

            Assert.True(chip.Erased);
            var flash = Assert.Single(chip.Flash);
            Assert.Equal(0x08000000u, flash.Item1);
            Assert.Equal(image, flash.Item2);
            Assert.Equal(0x08000131u, chip.Jump);
            // The seed 31 is the length byte for the 32-byte block.
            byte xor = image.Aggregate((byte)31, (x, b) => (byte)(x ^ b));
            // Erase 0x43/0xBC with mass erase, then Write 0x31/0xCE. The two 16-byte records go
            // out as one 32-byte block. Go 0x21/0xDE follows with address checksum
            // 0x08^0x00^0x01^0x31 = 0x38.
            Assert.Equal(new[]
            {
                new byte[] { 0x43, 0xBC }, new byte[] { 0xFF, 0x00 },
                new byte[] { 0x31, 0xCE }, new byte[] { 0x08, 0x00, 0x00, 0x00, 0x08 }, new byte[] { 31 }, image, new[] { xor },
                new byte[] { 0x21, 0xDE }, new byte[] { 0x08, 0x00, 0x01, 0x31, 0x38 },
            }, line.Writes.Skip(handshake));
        }

        [Fact]
        public void ExtendedEraseSendsTheMassEraseCodeWithItsChecksum()
        {
            var chip = new FakeStm32 { Extended = true };
            var loader = Loader(chip, out var line);
            Assert.True(loader.ReadData());

            Assert.True(loader.CmdEraseMemory());

            Assert.True(chip.Erased);
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0x00 }, line.Writes.Last());
        }

        [Fact]
        public void AHexFileWithoutAStartAddressStillWritesItsLastBlock()
        {
            var chip = new FakeStm32();
            var loader = Loader(chip, out var line);
            Assert.True(loader.ReadData());
            byte[] image = Enumerable.Range(0, 16).Select(i => (byte)(0xB0 + i)).ToArray();
            loader.HexFileName = Path.Combine(Path.GetTempPath(), "isp-nostart.hex");
            // With no start-address record, the single block is still sent when the end-of-file
            // record is read.
            File.WriteAllLines(loader.HexFileName, new[] { HexLine(0x04, 0, 0x08, 0x00), HexLine(0x00, 0x0000, image), HexLine(0x01, 0) });

            Assert.True(loader.StmHexLoader());

            var flash = Assert.Single(chip.Flash);
            Assert.Equal(0x08000000u, flash.Item1);
            Assert.Equal(image, flash.Item2);
        }

        [Fact]
        public void ARefusedWriteStopsTheFlashBeforeTheJump()
        {
            var chip = new FakeStm32 { RefuseWrites = true };
            var loader = Loader(chip, out var line);
            Assert.True(loader.ReadData());
            loader.HexFileName = Firmware(new byte[32]);

            // Every block checksum is NACKed, so the loader must fail and never send Go.
            Assert.False(loader.StmHexLoader());

            Assert.Contains("写入出错!", loader.MsgText);
            Assert.Null(chip.Jump);
            Assert.DoesNotContain(line.Writes, w => w.Length == 2 && w[0] == 0x21);
        }

        [Fact]
        public void AReplyWhoseDataArrivesAfterItsAckIsReadWhole()
        {
            var loader = Loader(new FakeStm32(), out var line);
            // Even with SplitAnswers set, the handshake must give the same four lines as in the
            // first test.
            line.SplitAnswers = true;

            Assert.True(loader.ReadData());

            Assert.Contains("STM Bootloader version: v2.2", loader.MsgText);
            Assert.Contains("STM Device ID: 0x0410", loader.MsgText);
            Assert.Contains("STM Device UID: 0x0102030405060708090A0B0C", loader.MsgText);
            Assert.Contains("STM Flash Size: 64KB", loader.MsgText);
        }

        [Fact]
        public void ASilentChipFailsTheHandshake()
        {
            var loader = Loader(new FakeStm32(), out var line);
            // No write gets a reply. Only the single 0x7F sync byte may be sent before the loader
            // gives up.
            line.Answer = w => null;

            Assert.False(loader.ReadData());

            Assert.Equal(new[] { new byte[] { 0x7F } }, line.Writes);
            Assert.Contains("设备无响应!", loader.MsgText);
        }
    }
}
