// Stand-in for the sensors and gateways the program talks to: a console program that simulates
// the devices of a settings file (devices.txt: model;MAC;alias;address;unit a line). It answers
// the search and configuration datagrams of stubs/native/usearch.c, serves Modbus TCP on one port
// for every network device (told apart by the local address a connection reaches, 127.0.0.x
// here) and, on a pseudo-terminal that socat makes, Modbus RTU and the text commands of the COM
// search for the serial devices. A device's log grows by a record every Interval seconds of its
// own clock, with readings that vary over time, in the register map and the record layouts the
// program reads (frmMain.ReadDataIntoDatabase.cs, frmReadLog.cs); a gateway keeps what is written to it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceSim
{
    class Device
    {
        public const int Interval = 10;

        /// <summary>Model name, readings before humidity and temperature, values after the time (frmMain.ReadDataIntoDatabase.cs).</summary>
        static readonly string[][] Layouts =
        {
            new[] { "DL-1023", "pm25,CO,CO2", "8" },
            new[] { "DL-1020", "pm25", "8" },
            new[] { "DL-1033", "pm25,CO2", "8" },
            new[] { "DL-1038", "pm25,CO,CO2,TVOC", "8" },
            new[] { "DL-210", "pm25", "0" },
            new[] { "DL-211", "pm25,CO", "0" },
            new[] { "DL-208", "", "0" },
            new[] { "DL-212", "pm25,CO2", "0" },
            new[] { "DL-206", "H2S", "0" },
            new[] { "DL-213", "pm25,CO,CO2", "0" },
            new[] { "DL-301", "CO2,CO", "0" },
            new[] { "DL-100", "O2", "0" },
            new[] { "", "CO2", "0" },
        };

        public string Model, Mac, Alias, Address, Mask = "255.255.255.0", Gateway = "0.0.0.0";
        public byte Unit;
        public DateTime Start = DateTime.Now.AddSeconds(-100 * Interval);
        public readonly ushort[] Holding = new ushort[65536];
        public readonly bool[] Coils = new bool[65536];
        readonly string[] fields;
        readonly int size;

        public Device(string line)
        {
            string[] p = line.Split(';');
            Model = p[0];
            Mac = p[1];
            Alias = p[2];
            Address = p[3];
            Unit = byte.Parse(p[4]);
            string[] layout = Array.Find(Layouts, l => Model.IndexOf(l[0]) > -1);
            fields = layout[1] == "" ? new string[0] : layout[1].Split(',');
            size = DL301 ? 4 : fields.Length + 5 + int.Parse(layout[2]);
        }

        bool DL301 { get { return Model == "DL301"; } }

        public bool Serial { get { return Address == "serial"; } }

        public int Count { get { return Math.Max(0, (int)((DateTime.Now - Start).TotalSeconds / Interval)); } }

        static ushort[] Packed(DateTime t)
        {
            return new[] { (ushort)((t.Year - 2000) << 8 | t.Month), (ushort)(t.Day << 8 | t.Hour), (ushort)(t.Minute << 8 | t.Second) };
        }

        /// <summary>Register k of record i: the readings vary with the record's time.</summary>
        ushort Record(int i, int k)
        {
            DateTime time = Start.AddSeconds(i * Interval);
            double wave = Math.Sin(time.TimeOfDay.TotalSeconds * 2 * Math.PI / 3600);
            if (DL301)
                return k == 0 ? (ushort)(2300 + 300 * wave) : k == 1 ? (ushort)(5000 + 1000 * wave) : (ushort)0;
            if (k < fields.Length)
            {
                switch (fields[k])
                {
                    case "CO2": return (ushort)(600 + 200 * wave);
                    case "CO": return (ushort)(5 + 3 * wave);
                    case "pm25": return (ushort)(25 + 10 * wave);
                    case "H2S": return (ushort)(2 + wave);
                    case "TVOC": return (ushort)(3 + 2 * wave);
                    default: return (ushort)(2090 + 20 * wave);  // O2 in hundredths
                }
            }
            k -= fields.Length;
            if (k == 0) return (ushort)(5000 + 1000 * wave);  // humidity in hundredths
            if (k == 1) return (ushort)(2300 + 300 * wave);  // temperature in hundredths
            if (k < 5) return Packed(time)[k - 2];
            return (ushort)(100 + (i + k) % 50);
        }

        ushort Input(int a)
        {
            if (DL301 && a == 0xFFF5) return 0;  // interval code 0: 10 s
            if (DL301 && a >= 0xFFF9 && a < 0xFFFC) return Packed(Start)[a - 0xFFF9];
            int window = DL301 ? 0x010F : 4096, pointer = DL301 ? Holding[0xFFF7] | Holding[0xFFF8] << 16 : Holding[872] | Holding[873] << 16;
            if (a < window || a >= window + 2000) return Holding[a];
            int i = pointer + (a - window) / size;
            return i < Count ? Record(i, (a - window) % size) : (ushort)0;
        }

        ushort Read(int a)
        {
            if (a == 870 || (DL301 && a == 0xFFF3)) return (ushort)Count;
            if (a == 871) return (ushort)(Count >> 16);
            return Holding[a];
        }

        void Write(int a, ushort value)
        {
            Holding[a] = value;
            if (a == 875 && value == 0)
                Start = DateTime.Now;  // clear the log
            if (a == 903)
            {
                // the date block 898-903 asks for the first record after that time, at 896-897
                int first = Count;
                try
                {
                    DateTime d = new DateTime(Holding[898], Holding[899], Holding[900], Holding[901], Holding[902], Holding[903]);
                    first = Math.Min(Count, Math.Max(0, (int)Math.Floor((d - Start).TotalSeconds / Interval) + 1));
                }
                catch (ArgumentException)
                {
                }
                Holding[896] = (ushort)first;
                Holding[897] = (ushort)(first >> 16);
            }
        }

        /// <summary>Answers a Modbus request PDU with the reply PDU.</summary>
        public byte[] Handle(byte[] pdu)
        {
            lock (this)
            {
                int fn = pdu[0], a = pdu.Length >= 5 ? pdu[1] << 8 | pdu[2] : 0, n = pdu.Length >= 5 ? pdu[3] << 8 | pdu[4] : 0;
                if (pdu.Length < 5 || (fn != 1 && fn != 3 && fn != 4 && fn != 5 && fn != 6 && fn != 16))
                    return new byte[] { (byte)(fn | 0x80), 1 };
                if (fn == 1 || fn == 3 || fn == 4)
                {
                    // A quantity outside 1 to 125 answers with exception code 2 here for every
                    // read, while the Modbus specification uses code 3 for a bad quantity and lets
                    // function 1 read up to 2000 coils.
                    if (n < 1 || n > 125 || a + n > 65536) return new byte[] { (byte)(fn | 0x80), 2 };
                    if (fn == 1)
                    {
                        byte[] bits = new byte[2 + (n + 7) / 8];
                        bits[0] = 1;
                        bits[1] = (byte)(bits.Length - 2);
                        for (int i = 0; i < n; i++)
                            if (Coils[a + i]) bits[2 + i / 8] |= (byte)(1 << i % 8);
                        return bits;
                    }
                    byte[] r = new byte[2 + 2 * n];
                    r[0] = (byte)fn;
                    r[1] = (byte)(2 * n);
                    for (int i = 0; i < n; i++)
                    {
                        ushort v = fn == 3 ? Read(a + i) : Input(a + i);
                        r[2 + 2 * i] = (byte)(v >> 8);
                        r[3 + 2 * i] = (byte)v;
                    }
                    return r;
                }
                if (fn == 5)
                {
                    // Any value other than 0xFF00 switches the coil off here, while the Modbus
                    // specification accepts only 0xFF00 or 0x0000 and answers any other value with
                    // exception code 3.
                    Coils[a] = n == 0xFF00;
                    if (DL301 && a == 257 && Coils[a]) Start = DateTime.Now;  // clear the log
                }
                else if (fn == 6)
                    Write(a, (ushort)n);
                else
                    for (int i = 0; i < n && 6 + 2 * i + 1 < pdu.Length; i++)
                        Write(a + i, (ushort)(pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]));
                return pdu.Take(5).ToArray();
            }
        }
    }

    static class Program
    {
        static List<Device> devices = new List<Device>();

        static void Main(string[] args)
        {
            int modbusPort = 502, searchPort = 57188;
            string serial = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--modbus-port") modbusPort = int.Parse(args[++i]);
                else if (args[i] == "--search-port") searchPort = int.Parse(args[++i]);
                else if (args[i] == "--serial") serial = args[++i];
                else if (File.Exists(args[i]))
                    devices.AddRange(File.ReadAllLines(args[i]).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => new Device(l.Trim())));
                else devices.Add(new Device(args[i]));
            }
            if (devices.Count == 0)
                devices.AddRange(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt")).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => new Device(l.Trim())));
            foreach (Device d in devices)
                Console.WriteLine("{0} {1} {2} at {3}, unit {4}", d.Model, d.Mac, d.Alias, d.Address, d.Unit);

            TcpListener listener = new TcpListener(IPAddress.Any, modbusPort);
            listener.Start();
            new Thread(() => Search(searchPort)) { IsBackground = true }.Start();
            if (serial != null)
                new Thread(() => SerialLine(serial)) { IsBackground = true }.Start();
            Console.WriteLine("Modbus TCP on port {0}, search on port {1}", modbusPort, searchPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => ModbusTcp(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>The search (any command) and ConfigModule datagrams of usearch.c.</summary>
        static void Search(int port)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, port));
            while (true)
            {
                IPEndPoint from = null;
                string text = Encoding.ASCII.GetString(udp.Receive(ref from));
                if (text.StartsWith("CONFIG;"))
                {
                    Dictionary<string, string> f = text.Split(';').Skip(1).Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => x.Length > 1 ? x[1] : "");
                    foreach (Device d in devices.Where(x => x.Mac == f["mac"]))
                    {
                        d.Address = f["ip"];
                        d.Mask = f["mask"];
                        d.Gateway = f["gate"];
                        d.Alias = f["alias"];
                        Console.WriteLine("{0} configured: {1}", d.Mac, text);
                    }
                    continue;
                }
                foreach (Device d in devices.Where(x => !x.Serial))
                {
                    byte[] reply = Encoding.ASCII.GetBytes(string.Format("MODULE;name={0};alias={1};ip={2};mask={3};gate={4};mac={5};dhcp=0;ver=1.0",
                        d.Model, d.Alias, d.Address, d.Mask, d.Gateway, d.Mac));
                    udp.Send(reply, reply.Length, from);
                }
            }
        }

        static void ModbusTcp(TcpClient client)
        {
            using (client)
            {
                NetworkStream s = client.GetStream();
                string local = ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString();
                try
                {
                    while (true)
                    {
                        byte[] head = ReadExactly(s, 7);
                        byte[] pdu = ReadExactly(s, (head[4] << 8 | head[5]) - 1);
                        Device d = devices.FirstOrDefault(x => x.Address == local && x.Unit == head[6]) ?? devices.FirstOrDefault(x => x.Address == local);
                        byte[] reply = d != null ? d.Handle(pdu) : new byte[] { (byte)(pdu[0] | 0x80), 0x0B };
                        byte[] frame = new byte[7 + reply.Length];
                        Array.Copy(head, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = head[6];
                        reply.CopyTo(frame, 7);
                        s.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            byte[] b = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = s.Read(b, done, count - done);
                if (n <= 0) throw new IOException("closed");
                done += n;
            }
            return b;
        }

        static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// Makes a pseudo-terminal pair with socat, one end linked at link (where the program's
        /// SerialPort finds it), and answers on the other: text commands ending in "\r", else
        /// Modbus RTU frames, recognised by their CRC.
        /// </summary>
        static void SerialLine(string link)
        {
            string own = Path.Combine(Path.GetTempPath(), "devicesim-" + Process.GetCurrentProcess().Id);
            Process socat = Process.Start("socat", "pty,raw,echo=0,mode=666,link=" + link + " pty,raw,echo=0,link=" + own);
            AppDomain.CurrentDomain.ProcessExit += delegate { socat.Kill(); };
            Console.CancelKeyPress += delegate { socat.Kill(); };
            while (!File.Exists(own)) Thread.Sleep(100);
            Console.WriteLine("Serial devices on {0}", link);
            // one stream a direction: a FileStream that both reads and writes a terminal sends its
            // read-ahead back out with the next write
            using (FileStream line = new FileStream(own, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream answer = new FileStream(own, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                List<byte> buffer = new List<byte>();
                byte[] one = new byte[256];
                DateTime last = DateTime.MinValue;
                while (true)
                {
                    int n = line.Read(one, 0, one.Length);
                    // a pause in the line ends a frame, as in Modbus RTU: an unfinished request
                    // before it is dropped
                    if (DateTime.Now - last > TimeSpan.FromMilliseconds(50)) buffer.Clear();
                    last = DateTime.Now;
                    for (int i = 0; i < n; i++)
                    {
                        buffer.Add(one[i]);
                        byte[] reply = SerialRequest(buffer);
                        if (reply == null) continue;
                        buffer.Clear();
                        if (reply.Length > 0)
                        {
                            answer.Write(reply, 0, reply.Length);
                            answer.Flush();
                        }
                    }
                    if (buffer.Count > 512) buffer.Clear();
                }
            }
        }

        /// <summary>The reply to a complete request in buffer (empty: none is due), or null while incomplete.</summary>
        static byte[] SerialRequest(List<byte> buffer)
        {
            if (buffer[0] == '\r' || buffer[0] == '\n')
                return new byte[0];
            if (buffer[0] >= 'A' && buffer[0] <= 'Z')
            {
                if (buffer[buffer.Count - 1] != '\r') return null;
                string cmd = Encoding.ASCII.GetString(buffer.ToArray()).Trim();
                if (cmd.Length < 4) return new byte[0];
                string addr = cmd.Substring(3);
                Device d = devices.FirstOrDefault(x => x.Serial && x.Unit.ToString("X") == addr);
                if (d == null) return new byte[0];
                switch (cmd.Substring(0, 3))
                {
                    case "QUN": return Encoding.ASCII.GetBytes("!" + addr + "99\r" + d.Model + "\r");
                    case "QOT": return Encoding.ASCII.GetBytes("!" + addr + "OH,1\r");
                    case "QON": return Encoding.ASCII.GetBytes("!" + addr + "ON," + d.Mac + "\r");
                }
                return new byte[0];
            }
            byte[] frame = buffer.ToArray();
            if (frame.Length < 4 || Crc(frame, frame.Length - 2) != (frame[frame.Length - 2] | frame[frame.Length - 1] << 8))
                return null;
            Device dev = devices.FirstOrDefault(x => x.Serial && x.Unit == frame[0]);
            if (dev == null || frame.Length < 8) return new byte[0];
            byte[] pdu = dev.Handle(frame.Skip(1).Take(frame.Length - 3).ToArray());
            byte[] reply = new byte[pdu.Length + 3];
            reply[0] = frame[0];
            pdu.CopyTo(reply, 1);
            ushort crc = Crc(reply, reply.Length - 2);
            reply[reply.Length - 2] = (byte)crc;
            reply[reply.Length - 1] = (byte)(crc >> 8);
            return reply;
        }
    }
}
