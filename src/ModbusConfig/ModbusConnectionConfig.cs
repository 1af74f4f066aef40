/*
 * Holds connection settings for either a network address or a serial port, along with text buffers
 * for serial, UDP and four port data. A new object defaults to COM1 at 9600 baud.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;



namespace ModbusConfig
{
    public class ModbusConnectionConfig
    {
        public string ip;
        public string portname;
        public int baudrate;

        public string rs232data;
        public string udpdata;

        public string Port1Data;
        public string Port2Data;
        public string Port3Data;
        public string Port4Data;

		public bool eth_or_serial;


        /// <summary>
        /// Every string starts empty rather than null, and eth_or_serial starts false.
        /// </summary>
        public ModbusConnectionConfig()
        {
            portname = "COM1";
            baudrate = 9600;

            rs232data = "";
            udpdata = "";
            Port1Data = "";
            Port2Data = "";
            Port3Data = "";
            Port4Data = "";

            ip = "192.168.0.44";
			eth_or_serial=false;
        }
    }
}
