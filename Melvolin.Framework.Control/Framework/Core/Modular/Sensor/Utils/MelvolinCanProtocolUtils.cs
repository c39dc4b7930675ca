/*
 * Builds byte commands that carry a register write or read to a CAN node over a serial link using
 * an AT prefix. GetFrameId packs an id and two flag bits into a 32-bit value, and both command
 * builders call it with both flags set to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
/// <summary>
/// CAN bus协议
/// </summary>
public class MelvolinCanProtocolUtils
{
/// <summary>
/// 获取FrameId
/// </summary>
/// <param name="id"></param>
/// <param name="frameFormat"></param>
/// <param name="frameType"></param>
/// <returns></returns>
public static int GetFrameId(int id, int frameFormat, int frameType)
{
    // With frameFormat 1 the id is shifted left 3 and bit 2 is set; otherwise it is shifted left
    // 21. frameType 1 adds bit 1. For id 0x50, format 0 gives 0x0A000000 and format 1 gives 0x284,
    // which frameType 1 turns into 0x286.
    int _frameId = frameFormat == 1 ? id << 3 | 4 : id << 21;
    if (frameType == 1)
    {
        _frameId = _frameId | 2;
    }
    return _frameId;
}

/// <summary>
/// 获取指令
/// </summary>
/// <param name="canId"></param>
/// <param name="reg"></param>
/// <param name="value"></param>
/// <returns></returns>
public static Byte[] GetStandWrite(int canId, Byte reg, short value)
{
    List<Byte> list = new List<Byte>();
    // value goes low byte first, so 0x1234 becomes 0x34, 0x12.
    Byte[] cmd = new Byte[] {
	    (Byte)0xFF, (Byte)0xAA, reg,
	    (Byte) (value),
	    (Byte) (value >> 8) };
    // The frame is "AT", the 4-byte frame id in BitConverter (host) byte order, a big-endian
    // 2-byte length (0x00 0x05 here), the 5 command bytes, then CR LF: 15 bytes in all.
    list.AddRange(Encoding.Default.GetBytes("AT"));
    int frameId = MelvolinCanProtocolUtils.GetFrameId(canId, 0, 0);
    list.AddRange(BitConverter.GetBytes(frameId));
    list.AddRange(new Byte[] { (Byte)(cmd.Length >> 8), (Byte)(cmd.Length) });
    list.AddRange(cmd);
    list.AddRange(Encoding.Default.GetBytes("\r\n"));
    return list.ToArray();
}
/// <summary>
/// 获取指令
/// </summary>
/// <param name="canId"></param>
/// <param name="reg"></param>
/// <returns></returns>
public static Byte[] GetStandRead(int canId, Byte reg)
{
    List<Byte> list = new List<Byte>();
    // The read request is the fixed bytes 0xFF 0xAA 0x27, then the register to read, then a zero
    // byte, framed the same way as in GetStandWrite.
    Byte[] cmd = new Byte[] {
	    (Byte)0xFF, (Byte)0xAA, 0x27,
        reg,0x00 };
    list.AddRange(Encoding.Default.GetBytes("AT"));
    int frameId = MelvolinCanProtocolUtils.GetFrameId(canId, 0, 0);
    list.AddRange(BitConverter.GetBytes(frameId));
    list.AddRange(new Byte[] { (Byte)(cmd.Length >> 8), (Byte)(cmd.Length) });
    list.AddRange(cmd);
    list.AddRange(Encoding.Default.GetBytes("\r\n"));
    return list.ToArray();
}

}
}
