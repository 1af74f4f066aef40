/*
 * These xUnit tests check four DallanoPacket outputs against fixed expected values: the version
 * text, the RS-485 frame bytes, the Ethernet frame bytes and the date-time payload text. The frame
 * tests copy only the returned length before comparing.
 */
using System;
using System.Globalization;
using System.Text;
using JALTAVO;
using Xunit;

public class DallanoPacketTests
{
    [Fact]
    public void DeviceVersionNamesKnownAndUnknownTypes()
    {
        DallanoPacket packet = new DallanoPacket();

        // The unknown type 99 gets the same text layout as type 1, with only the name changed.
        Assert.Equal("类型：(1)LED控制卡\r\n硬件版本3\r\n软件主版本1\r\n软件次版本2\r\n", packet.get_device_version(1, 2, 1, 3));
        Assert.Equal("类型：(99)未知设备\r\n硬件版本3\r\n软件主版本1\r\n软件次版本2\r\n", packet.get_device_version(1, 2, 99, 3));
    }

    [Fact]
    public void Rs485FrameHasLengthAndChecksum()
    {
        byte[] dst = new byte[16];

        int len = new DallanoPacket().packet_rs485(ref dst, 0x01, 0x02, 0x10, new byte[] { 0xAA, 0x55 }, 2);

        // checksum: 02^00^07^01^10^AA^55 = EB (the 0xFE cancels out)
        Assert.Equal(new byte[] { 0xFE, 0x02, 0x00, 0x07, 0x01, 0x10, 0xAA, 0x55, 0xEB }, Sub(dst, len));
    }

    [Fact]
    public void EthFrameHasBothLengthsAndTail()
    {
        byte[] dst = new byte[32];

        int len = new DallanoPacket().packet_eth(ref dst, new byte[] { 1, 2, 3, 4 }, 0x20, new byte[] { 0xAA, 0x55 }, 2);

        // The expected frame is 21 bytes, the same as the 0x15 at offset 4, and the payload length
        // 2 appears as 02 00 00 00 just before the payload.
        Assert.Equal(new byte[] { 0xFE, 0x5C, 0x4B, 0x89, 0x15, 0x00, 0x00, 0x00, 0x20, 1, 2, 3, 4,
            0x02, 0x00, 0x00, 0x00, 0xAA, 0x55, 0xFF, 0xFF }, Sub(dst, len));
    }

    [Fact]
    public void DateTimePayloadIsNowWithDayOfWeek()
    {
        string text = Encoding.ASCII.GetString(new DallanoPacket().get_date_time());

        Assert.Equal(16, text.Length);
        // The 16 characters are yyyyMMdd, two weekday characters, then HHmmss, so cutting out
        // characters 8 and 9 leaves a parseable timestamp.
        DateTime dt = DateTime.ParseExact(text.Substring(0, 8) + text.Substring(10), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        // DateTime.Now is read after the payload is built, so the test allows a one-minute
        // difference.
        Assert.True(Math.Abs((DateTime.Now - dt).TotalMinutes) < 1);
        // The weekday is zero-padded (int)DayOfWeek, so Sunday gives "00".
        Assert.Equal("0" + (int)dt.DayOfWeek, text.Substring(8, 2));
    }

    static byte[] Sub(byte[] src, int len)
    {
        // Only the first len bytes are kept, so unused zeros in the larger buffer do not break the
        // comparison.
        byte[] dst = new byte[len];
        Array.Copy(src, dst, len);
        return dst;
    }
}
