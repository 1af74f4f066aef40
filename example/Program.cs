/*
 * Builds a payload from get_date_time, wraps it in either an Ethernet or an RS-485 frame depending
 * on config.eth_or_serial, prints the destination and the frame bytes as hex, then prints a device
 * version string.
 */
using System;
using JALTAVO;
using ModbusConfig;

class Program
{
    static void Main()
    {
        ModbusConnectionConfig config = new ModbusConnectionConfig();
        DallanoPacket packet = new DallanoPacket();
        byte[] payload = packet.get_date_time();
        // The 64-byte buffer is larger than the frame, so only the first len bytes returned by the
        // packer are printed as hex.
        byte[] frame = new byte[64];
        int len;

        if (config.eth_or_serial)
        {
            len = packet.packet_eth(ref frame, new byte[] { 0, 0, 0, 1 }, 0x01, payload, payload.Length);
            Console.WriteLine("to " + config.ip);
        }
        else
        {
            len = packet.packet_rs485(ref frame, 0x00, 0x01, 0x01, payload, payload.Length);
            Console.WriteLine("to " + config.portname + " at " + config.baudrate);
        }
        Console.WriteLine(BitConverter.ToString(frame, 0, len));
        Console.WriteLine(packet.get_device_version(1, 0, 14, 2));
    }
}
