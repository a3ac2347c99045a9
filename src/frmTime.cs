using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using Modbus.Device;

namespace DL_Logger
{
    /// <summary>
    /// Sets the clocks of the project's devices to the computer's time. Devices come in through
    /// AddDeviceToRead as they do for the log reader; a protocol of "XXX" marks a network device
    /// (Modbus TCP at its address), any other a serial one (Modbus RTU on the port its address
    /// names).
    /// </summary>
    public partial class frmTime : Form
    {
        public Project project;

        List<string> listIP = new List<string>();
        List<string> listMAC = new List<string>();
        List<string> listName = new List<string>();
        List<int> listBaudRate = new List<int>();
        List<Parity> listParity = new List<Parity>();
        List<int> listDataBit = new List<int>();
        List<StopBits> listStopBit = new List<StopBits>();
        List<string> listProtocol = new List<string>();

        string _lbDeviceCount = "", _lbSysTime = "", _btSet = "";

        /// <summary>The language file's texts; "" keeps the built-in text.</summary>
        public string lbDeviceCountText
        {
            get { return _lbDeviceCount == "" ? "Devices: " : _lbDeviceCount; }
            set { _lbDeviceCount = value; }
        }

        public string lbSysTimeText
        {
            get { return _lbSysTime == "" ? "System Time" : _lbSysTime; }
            set { _lbSysTime = value; }
        }

        public string btSetText
        {
            get { return _btSet == "" ? "Set" : _btSet; }
            set { _btSet = value; }
        }

        public frmTime()
        {
            InitializeComponent();
        }

        /// <summary>Adds a device whose clock the Set button writes; a device already held is kept once.</summary>
        public void AddDeviceToRead(string ip, string mac, string devName, int baud, Parity parity, int databit, StopBits stopbit, string protocol)
        {
            if (listMAC.Contains(mac))
                return;
            listIP.Add(ip);
            listMAC.Add(mac);
            listName.Add(devName);
            listBaudRate.Add(baud);
            listParity.Add(parity);
            listDataBit.Add(databit);
            listStopBit.Add(stopbit);
            listProtocol.Add(protocol);
        }

        private void frmTime_Load(object sender, EventArgs e)
        {
            lbDeviceCount.Text = lbDeviceCountText + listMAC.Count;
            lbSysTime.Text = lbSysTimeText;
            btSet.Text = btSetText;
            timer1_Tick(sender, e);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            labTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void btSet_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            lbResult.Items.Clear();
            for (int i = 0; i < listMAC.Count; i++)
            {
                try
                {
                    SetClock(i, DateTime.Now);
                    lbResult.Items.Add(listName[i] + " " + listIP[i] + ": OK");
                }
                catch (Exception ex)
                {
                    lbResult.Items.Add(listName[i] + " " + listIP[i] + ": " + ex.Message);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The code holds no register of its own for a device's clock. This writes the date block
        /// [Y, M, D, h, m, s] at holding register 898, the block the log readers write to these
        /// devices (frmReadLog.cs, frmMain.ReadDataIntoDatabase.cs), to unit 1 over TCP or, on a serial line, to the
        /// unit the hex digits at the end of the device's key give.
        /// </summary>
        void SetClock(int i, DateTime now)
        {
            ushort[] clock = { (ushort)now.Year, (ushort)now.Month, (ushort)now.Day, (ushort)now.Hour, (ushort)now.Minute, (ushort)now.Second };
            if (listProtocol[i] == "XXX")
            {
                WriteModbusTcp(listIP[i], master => master.WriteMultipleRegisters(1, 898, clock));
            }
            else
            {
                Match unit = Regex.Match(listMAC[i], "[0-9A-Fa-f]{1,2}$");
                using (SerialPort port = new SerialPort(listIP[i], listBaudRate[i], listParity[i], listDataBit[i], listStopBit[i]))
                using (ModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port))
                {
                    port.Open();
                    master.WriteMultipleRegisters(unit.Success ? Convert.ToByte(unit.Value, 16) : (byte)1, 898, clock);
                }
            }
        }

        /// <summary>Connects to Modbus TCP port 502 at ip, waiting at most 3 s, and runs write.</summary>
        internal static void WriteModbusTcp(string ip, Action<ModbusIpMaster> write)
        {
            TcpClient client = new TcpClient();
            IAsyncResult result = client.BeginConnect(ip, 502, null, null);
            if (!result.AsyncWaitHandle.WaitOne(3000, true))
                throw new TimeoutException("Connection Timeout");
            client.EndConnect(result);
            using (ModbusIpMaster master = ModbusIpMaster.CreateIp(client))
                write(master);
        }
    }
}
