/*
 * Builds outgoing frames for two link types, formats a device version report, and returns the
 * current local time as bytes. The RS-485 frame carries a big-endian length and an XOR check byte,
 * and the Ethernet frame carries little-endian length fields and a two-byte trailer. The methods
 * keep no state between calls, and packet_rs485 is the only one that calls another method here.
 * Callers must supply output buffers that are large enough.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;





namespace JALTAVO
{
    public class DallanoPacket
    {

        /// <summary>
        /// Returns CRLF-separated text: the type code in parentheses, followed by its label, then
        /// the hardware, major and minor versions as decimal numbers; a type with no case, such as
        /// 6 or 20, gets the default label.
        /// </summary>
        public string get_device_version(byte  major,byte minor,byte type,byte hver)
        {
            string  txt="类型：";


            txt +=string.Format("({0:D})",type);




            switch (type)
            {
                case 1:
                    txt += "LED控制卡";
                    break;
                case 2:
                    txt += "modbus协议转换卡";
                    break;
                case 3:
                    txt += "AD模块采集卡";
                    break;
                case 4:
                    txt += "modbus主从一体卡";
                    break;
                case 5:
                    txt += "TTS语音卡";
                    break;

                case 8:
                    txt += "GPS校时卡";
                    break;

                case 10:
                    txt += "OLED时间显示卡";
                    break;
                case 11:
                    txt += "TTS分体语音卡";
                    break;
				case 12:
					txt += "LCD时间显示卡";
					break;
				case 13:
					txt += "NTP校时卡";
					break;
				case 14:
					txt += "增强型Modbus主从一体卡";
					break;
				case 15:
					txt += "增强型AD采集模块";
					break;

                case 31:
                    txt += "温湿度采集模块";
                    break;

                case 32:
                    txt += "粉尘传感器模块";
                    break;
                case 33:
                    txt += "NTP数码管点阵混合控制卡";
                    break;
                case 34:
                    txt += "标准从站协议卡";
                    break;
                case 35:
                    txt += "定制主/从站协议卡";
                    break;
                default:
                    txt += "未知设备";
                    break;
            }

             txt += string.Format("\r\n硬件版本{0:D}\r\n",hver);

             txt+=string.Format("软件主版本{0:D}\r\n",major);
              txt+=string.Format("软件次版本{0:D}\r\n",minor);

            return txt;
        }

        /// <summary>
        /// XORs the first len bytes of src, starting from zero; len 0 returns 0, and a len past the
        /// array's end throws.
        /// </summary>
        public byte check_xor(byte[] src, int len)
        {
            byte xor;
            int i;
            xor = 0;
            for( i=0; i<len; i++ )
            {
                xor = (byte)(xor ^ src[i]);
            }

            return xor;
        }

        /// <summary>
        /// dst must hold at least 7 + payloadlen bytes (header bytes 0 to 5, the payload from 6,
        /// and one check byte), and the method returns that total.
        /// </summary>
        public int packet_rs485(ref byte[] dst, byte src_addr, byte dst_addr, byte cmd, byte[] payload, int payloadlen)
        {
            int i=0;
            

            dst[0] = 0xFE;
            dst[1] = dst_addr;//客户端地址
            dst[4] = src_addr;
            dst[5] = cmd;

             for (i = 0; i < payloadlen; i++)
            {
                dst[6 + i] = payload[i];
            }

            // After the loop, i equals payloadlen, so the length field is 5 + payloadlen, high
            // byte first; for 3 payload bytes, dst[2] is 0 and dst[3] is 8.
            dst[2] = (byte)((((5 + i) >> 8) & 0xFF));
            dst[3]=(byte)((5 + i) & 0xFF);
            // The check covers bytes 0 to 5 + i, including the length just written, so the length
            // must be set first; the result is then XORed once more with the leading 0xFE.
            dst[6+ i]=check_xor(dst, 6+ i);
             dst[6+ i] ^= dst[0];

            return 7 + i;  

        }
		/// <summary>
		/// dst must hold 19 + payloadlen bytes and uid at least 4 bytes; the method returns the
		/// frame length.
		/// </summary>
		public int packet_eth(ref byte[] dst, byte[] uid, byte  cmd, byte[] payload, int payloadlen)
        {
			int i=0;		

            dst[0] = 0xFE;
            dst[1] = 0x5C;
            dst[2] = 0x4B;
            dst[3] = 0x89;
            // Bytes 4 to 7 are zeroed here and filled with the total length once the payload size
            // is known.
            dst[4] = 0x00;   //长度
            dst[5] = 0x00;
            dst[6] = 0x00;
            dst[7] = 0x00;
            dst[8] = cmd;            

            for( i=0; i<4; i++)
            {
                dst[9+i]=uid[i];
            }

            // Payload length is written in four bytes, low byte first.
            dst[13]=(byte)(payloadlen&0xFF);
            dst[14]=(byte)((payloadlen>>8)&0xFF);
            dst[15]=(byte)((payloadlen>>16)&0xFF);
            dst[16]=(byte)((payloadlen>>24)&0xFF);  



            for( i=0; i<payloadlen; i++ )
            {
               dst[17+i]=payload[i];
            }

            // Two 0xFF bytes close the frame; with 2 payload bytes they sit at 19 and 20, and the
            // total written below is 21.
            dst[17+i] = 0xFF;
            dst[18 + i] = 0xFF;

         	dst[4]=(byte)((19+i) & 0xff);
            dst[5]=(byte)(((19+i)>>8) & 0xff);
            dst[6]=(byte)(((19+i)>>16) & 0xff);
            dst[7]=(byte)(((19+i)>>24) & 0xff);

            return 19 + i;

        }

        public  byte[] get_date_time()
        {

            string time;
            
            DateTime dt = System.DateTime.Now;


            // A digit in a custom format string is copied literally, so "0" plus DayOfWeek (Sunday
            // 0 to Saturday 6) becomes a two-digit weekday between date and time, giving 16
            // characters.
            time = dt.ToString("yyyyMMdd0" + Convert.ToString((int)dt.DayOfWeek) + "HHmmss");


             // Every character is an ASCII digit, so each encodes to one byte.
             return Encoding.GetEncoding("gb2312").GetBytes(time);
        }
    }
}
