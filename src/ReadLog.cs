/*
 * Copies the stored measurement logs of registered data loggers into a local store, a MySQL store,
 * or both. AddDeviceToRead adds one device to eight parallel lists. StartLog reads the project's
 * "MDB" and "MySQL" settings and, if either is "1", runs ReadDataIntoDatabase on a new thread.
 * That method visits the devices in list order, connects over Modbus RTU, Modbus TCP or a text
 * serial protocol, and reads the device's record count. It then makes up to two passes, one per
 * enabled store, each resuming after the last record that store holds, and decodes records into
 * readings and timestamps for the store's matching AddData method. Connections and stores are
 * closed before the next device, and the thread reads the shared lists and fields without locking.
 */
namespace DL_Logger {
    using System;
    using System.Runtime.InteropServices;
    using System.Net.Sockets;
    using System.Threading;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO.Ports;
    using Modbus.Device;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using MySql.Data.MySqlClient;
    using MySql.Data.Types;
    using Microsoft.Win32;
    using System.Data.SqlClient;
    using System.Resources;
    using DL_Logger.Class.Project;

    /// <summary>
    /// Holds the device list, the store settings read from the project, and the serial and timing
    /// state that the reading thread and the two serial helpers share.
    /// </summary>
    internal class ReadLog {
		/// <summary>
		/// Returns the milliseconds since system start as a uint. The serial helpers use it for
		/// their 1 s windows. Because the values are unsigned, t2 - t1 still gives the elapsed time
		/// when the counter wraps around.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern uint GetTickCount();
		/// <summary>
		/// The eight lists are parallel: index n in each describes the same device, and
		/// AddDeviceToRead is the only method shown that adds to them, one entry per list, so they
		/// stay the same length. For TCP devices this entry is a host; for serial devices it is the
		/// port name.
		/// </summary>
		private List<string> listIP;
		/// <summary>
		/// Used both as the record key passed to the stores and, for serial devices, as the source
		/// of the hex unit ID after its first '-'.
		/// </summary>
		private List<string> listMAC;
		/// <summary>
		/// Besides labelling the stores, this name selects how a device is read: exact matches for
		/// two models, substring tests for the rest, and a default layout for names that match
		/// nothing.
		/// </summary>
		private List<string> listName;
		private List<int> listBaudRate;
		private List<Parity> listParity;
		private List<int> listDataBit;
		private List<StopBits> listStopBit;
		/// <summary>
		/// "RTU" and "ASCII" select the serial paths; any other value is treated as Modbus TCP.
		/// </summary>
		private List<string> listProtocol;
        private List<string> log_100T;
		
		/// <summary>
		/// Must be assigned before StartLog. GetSystem supplies both store flags and the MySQL
		/// settings, which are read again for every device.
		/// </summary>
		public Project project;
        /// <summary>
        /// These MySQL connection settings are refreshed from the project for each device just
        /// before that device's MySQL store is built.
        /// </summary>
        string MySQLServer;
        string MySQLUser;
        string MySQLPass;
        string MySQLDBName;
        string MySQLPort;
        /// <summary>
        /// Set by StartLog from the settings. Pass 0 of each device writes only when chkMDB is set,
        /// and pass 1 only when chkMySQL is set. The cleanup steps use the same flags to decide
        /// which store to disconnect.
        /// </summary>
        bool chkMDB;
        bool chkMySQL;

        /// <summary>
        /// This is the current device's serial port. It is reset to null for each device, and
        /// sendCommandToCOM and Read100TLogComm always use whatever port it holds when they are
        /// called.
        /// </summary>
        SerialPort comPort;
        Thread threadStartLog;
        /// <summary>
        /// Tick counts taken when a serial command is sent (t1) and at each poll (t2). Both helpers
        /// share them.
        /// </summary>
        uint t1;
        uint t2;
		
        /// <summary>
        /// Creates the eight empty device lists. The project and store flags stay unset until
        /// assigned and StartLog runs.
        /// </summary>
        public ReadLog() {
            listIP = new List<string>();
            listMAC = new List<string>();
            listName = new List<string>();
            listBaudRate = new List<int>();
            listParity = new List<Parity>();
            listDataBit = new List<int>();
            listStopBit = new List<StopBits>();
            listProtocol = new List<string>();
            
            comPort = null;
			
		}

		/// <summary>
		/// Appends one device to every parallel list in the same order, so all its settings share
		/// one index. Nothing is checked, so a device added twice is visited twice. The baud,
		/// parity, data bit and stop bit values matter only for the serial protocols.
		/// </summary>
		public void AddDeviceToRead(string ip, string mac, string devName, int baud, Parity parity, int databit, StopBits stopbit, string protocol) {
			listIP.Add(ip);
			listMAC.Add(mac);
			listName.Add(devName);
			listBaudRate.Add(baud);
			listParity.Add(parity);
			listDataBit.Add(databit);
			listStopBit.Add(stopbit);
            listProtocol.Add(protocol);
		}
		
		
		
		/// <summary>
		/// Each call starts a new thread and keeps only the latest one in threadStartLog, then
		/// returns at once without waiting.
		/// </summary>
		public void StartLog() {
            if (project.GetSystem("MDB") == "1") chkMDB = true;
            else chkMDB = false;

            if (project.GetSystem("MySQL") == "1") chkMySQL = true;
            else chkMySQL = false;

            // When neither store is enabled, no thread is started and nothing is read.
            if (!chkMDB && !chkMySQL) return;

            // A thread created this way is a foreground thread by default, so the process keeps
            // running until every device has been processed.
            threadStartLog = new Thread(ReadDataIntoDatabase);
            threadStartLog.Start();
		}
		
		
		/// <summary>
		/// Runs on the logging thread. For each device it builds both store objects, opens the
		/// transport, and reads the record count and log interval. It then runs pass 0 (local
		/// store) and pass 1 (MySQL), each finding its own resume point and decoding records into
		/// its store. Cleanup for the device runs whether or not reading failed.
		/// </summary>
		void ReadDataIntoDatabase() {
            // These locals are declared outside the device loop. sec, lognum and baseTime keep
            // their values from one device to the next unless a branch assigns them again.
            double ta, rh, valueA, dp, a, lux, valueB, valueC;
            double sec = 0;
            string c, o, e, s, dtp, strB, strC;
            int lognum = 0;
            // baseTime is used both as the device's log base time and as the running timestamp of
            // the record being decoded.
            DateTime baseTime = new DateTime();
            int y, m, d, h, mi, s1;
            // Record offset from the device's log base time, used only by the two exact-name
            // models. It is reset to 0 at the start of each pass.
            int ModbusRegister = 0;

            for(int n = 0; n < listIP.Count; n ++) {
                // The local store object is created for every device whatever chkMDB is, while the
                // MySQL store receives chkMySQL. Both are keyed by the device's mac string and
                // name.
                DL_Database db = new DL_Database(listMAC[n], listName[n], true);

                MySQLServer = project.GetSystem("MySQLUrl");
                MySQLUser = project.GetSystem("MySQLUser");
                MySQLPass = project.GetSystem("MySQLPass");
                MySQLDBName = project.GetSystem("MySQLDBName");
                MySQLPort = project.GetSystem("MySQLPort");

                DatabaseMySQL db_mysql = new DatabaseMySQL(listMAC[n], listName[n], chkMySQL, MySQLServer, MySQLUser, MySQLPass, MySQLDBName, MySQLPort);
                                               
                // master stays null on the ASCII path, where only the text helpers are used.
                // client is set only on the TCP path.
                ModbusMaster master = null;
				TcpClient client = null;
				comPort = null;
                // TCP devices always use unit ID 1. The serial paths replace it with the value
                // parsed from the mac string.
                byte modbusID = 0x01;

				// The protocol string picks the transport. Each branch must leave master ready for
				// the register reads below, except ASCII, which talks through comPort alone.
				if(listProtocol[n] == "RTU") {
                    
					try {
                        // The unit ID is the hex text after the first '-' in the mac string. For
                        // example, "AB-1F" gives 31. Without a '-', IndexOf returns -1 and the
                        // whole string is parsed. A value above 255 throws, and the catch below
                        // prints it; the port then stays unopened and the reads below fail.
						comPort = new SerialPort();
                        string str16 = listMAC[n].Substring(listMAC[n].IndexOf("-") + "-".Length);
                        modbusID = Convert.ToByte(Convert.ToInt32(str16, 16));
                        
						comPort.PortName = listIP[n];
                        comPort.BaudRate = listBaudRate[n];
                        comPort.Parity = listParity[n];
                        comPort.DataBits = listDataBit[n];
                        comPort.StopBits = listStopBit[n];
                        if (comPort.IsOpen) comPort.Close();
						comPort.Open();
                    } catch (Exception ex) {
						Console.WriteLine("Port Open Failed:" + ex.Message);
					}
					
					// CreateRtu wraps comPort even when Open failed above. With no retries and a
					// 300 ms read timeout, a unit that does not answer costs about one timeout per
					// request before the exception reaches a catch.
					master = ModbusSerialMaster.CreateRtu(comPort);
	                master.Transport.Retries = 0;
	                master.Transport.ReadTimeout = 300;
				} else if(listProtocol[n] == "ASCII") {
					try {
                        // On this path the unit ID is parsed before the port object is created, so
                        // a parse failure leaves comPort null.
                        string str16 = listMAC[n].Substring(listMAC[n].IndexOf("-") + "-".Length);
                        modbusID = Convert.ToByte(Convert.ToInt32(str16, 16));

                        comPort = new SerialPort();
						comPort.PortName = listIP[n];
                        comPort.BaudRate = listBaudRate[n];
                        comPort.Parity = listParity[n];
                        comPort.DataBits = listDataBit[n];
                        comPort.StopBits = listStopBit[n];
                        // Read100TLogComm sleeps before it reads, so the whole log dump must fit
                        // in the driver's receive buffer while it waits. 250000 bytes gives it
                        // room.
                        comPort.ReadBufferSize = 250000;
						if(comPort.IsOpen) comPort.Close();

                        while(!comPort.IsOpen) comPort.Open();
                    } catch (Exception ex) {
						Console.WriteLine("Port Open Failed:" + ex.Message);
					}
                }

                else {
					client = new TcpClient();
		            // Modbus TCP on port 502, with at most 1 s to connect. On timeout or refusal the
		            // client and the stores are closed and the next device is tried.
		            IAsyncResult ar = client.BeginConnect(listIP[n], 502, null, null);
		            ar.AsyncWaitHandle.WaitOne(1000, true);
		            if(!client.Connected) {
		                client.Close();
                        if (chkMDB) db.Disconnect();
                        if (chkMySQL) db_mysql.Disconnect();
                        continue;
		            }
                    // The TCP master gets no retries and a 1500 ms read timeout per request.
                    master = ModbusIpMaster.CreateIp(client);
                    master.Transport.Retries = 0;
                    master.Transport.ReadTimeout = 1500;
		        }
                // Any exception not caught inside this block ends reading for the current device
                // only. Execution falls through to the cleanup steps and then moves on to the next
                // device.
                try {
		        	ushort[] data = new ushort[2];
					// The number of records the device reports. When it stays 0, both passes are
					// skipped and only cleanup runs.
					long totalNum = 0;

                    // For this model the count comes from holding register 65523 and the interval
                    // code from input register 65525. Before either pass, register 65527 is
                    // cleared to 0. The resume step and the block loop later write record offsets
                    // into that same register.
                    if (listName[n] == "CL-81-T500-G3-H5D") {
                        // CL-81-T500 일때의 Log Recording 시작//2019.09.10
                        ushort[] rsetCounterBuffer = new ushort[]{ 0, 0 };
                        data = master.ReadHoldingRegisters(modbusID, 65523, 2);
                        // Only the low word is used, so this model's count ranges from 0 to 65535.
                        totalNum = (uint)(( data[0] ));
                        master.WriteMultipleRegisters(modbusID, 65527, rsetCounterBuffer);
                        ushort[] logInterval = master.ReadInputRegisters(modbusID, 65525, 1);

                      

                        // Only the low byte of the interval register selects the table entry, and
                        // any unlisted code falls back to 10 s. For example, a low byte of 5 gives
                        // sec = 600. Codes 8 and 9 both map to 21600.
                        switch ((ushort)(logInterval[0] & 0x00ff))
                        {
                            case 0: sec = 1 * 10; break;
                            case 1: sec = 1 * 20; break;
                            case 2: sec = 1 * 30; break;
                            case 3: sec = 6 * 10; break;
                            case 4: sec = 30 * 10; break;
                            case 5: sec = 60 * 10; break;
                            case 6: sec = 360 * 10; break;
                            case 7: sec = 720 * 10; break;
                            case 8: sec = 2160 * 10; break;
                            case 9: sec = 2160 * 10; break;
                            case 10: sec = 4320 * 10; break;
                            case 11: sec = 8640 * 10; break;
                            default:
                                sec = 1 * 10;
                                break;
                        }
                    } else if (listName[n] == "DL-101-W-4K-H") {
                        // DL-101-W-4K-H 때의 Log Recording 시작//2019.09.10
                        //
                        // Read Data Count
                        //
                        string _buffer101 = sendCommandToCOM(":" + modbusID.ToString("X2") + "01FF000204%");
                        // A reply shorter than 7 characters, such as the 3-character "?1@"
                        // returned when the port is closed, makes Substring throw. The outer catch
                        // then ends this device.
                        string _string101 = _buffer101.Substring(3, 4);
                        
                        // lognum is kept separately because it sets how long Read100TLogComm waits
                        // for the full log dump.
                        lognum = Convert.ToInt32(_string101, 16);
                        totalNum = Convert.ToInt32(_string101, 16);
                        //
                        // Read Interval
                        //
                        string _bufferInterval101 = sendCommandToCOM(":" + modbusID.ToString("X2") + "0100037A0006%");
                        // The two hex characters at reply position 3 select the interval. For
                        // example, "3C" gives sec = 600, and anything unlisted gives 10.
                        string _intervalStr101 = _bufferInterval101.Substring(3, 2);
                        switch (_intervalStr101) {
                            case "0A": sec = 1 * 10; break;
                            case "0B": sec = 2 * 10; break;
                            case "28": sec = 3 * 10; break;
                            case "D6": sec = 6 * 10; break;
                            case "6E": sec = 30 * 10; break;
                            case "3C": sec = 60 * 10; break;
                            case "64": sec = 180 * 10; break;
                            case "96": sec = 360 * 10; break;
                            case "C8": sec = 720 * 10; break;
                            case "FA": sec = 2160 * 10; break;
                            case "012C": sec = 4320 * 10; break;
                            case "0384": sec = 8640 * 10; break;
                            default:
                                sec = 1 * 10;
                                break;
                        }
                        //
                        // Read Log Timestamp
                        //
                        string _bufferBasetime101 = sendCommandToCOM(":" + modbusID.ToString("X2") + "0100037A0006%");
                        int _y101 = Convert.ToInt32(_bufferBasetime101.Substring(3, 2), 16) + 2000;
                        int _m101 = Convert.ToInt32(_bufferBasetime101.Substring(5, 2), 16);
                        int _d101 = Convert.ToInt32(_bufferBasetime101.Substring(7, 2), 16);
                        int _h101 = Convert.ToInt32(_bufferBasetime101.Substring(9, 2), 16);
                        int _mi101 = Convert.ToInt32(_bufferBasetime101.Substring(11, 2), 16);
                        int _s101 = Convert.ToInt32(_bufferBasetime101.Substring(13, 2), 16);
                        // DateTime throws ArgumentOutOfRangeException when a decoded field is out
                        // of range, for example month 0 or hour 24. The outer catch then ends this
                        // device.
                        baseTime = new DateTime(_y101, _m101, _d101, _h101, _mi101, _s101);
                    } else {
                        // All other models report their count in holding registers 870 and 871 as
                        // a 32-bit value, low word first. This read has its own catch, so on
                        // failure totalNum stays 0 and nothing is read.
                        try {
                            data = master.ReadHoldingRegisters(modbusID, 870, 2);
                            // For example, data = { 0x0010, 0x0002 } gives 0x20010 = 131088
                            // records.
                            totalNum = (uint)(data[1] << 16 | data[0]);
                        } catch (Exception ex) {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    // Only a device that reported at least one record is read.
                    if (totalNum > 0) {
                        DateTime dayBegin = new DateTime();
                        DateTime dayEnd = new DateTime();
                        string newStamp = "";

                        // Each enabled store returns the time of its last stored record for this
                        // device. A disabled store leaves its variable at year 1, and the Year >
                        // 2000 tests below treat that as having nothing to resume from.
                        if (chkMDB) dayBegin = db.GetRecordLast(listMAC[n]);
                        if (chkMySQL) dayEnd = db_mysql.GetRecordLast(listMAC[n]);
                        // The record offset where the block loop of the current pass starts.
                        long index = 0;

                        // Pass 0 serves the local store and pass 1 serves MySQL. When both are
                        // enabled, the device's log is read twice, and each pass resumes from its
                        // own store's last record.
                        for(int i=0; i<2; i++) {
                            // Each pass starts from the first record unless its own store resumes.
                            index = 0;
                            ModbusRegister = 0;
                            // The generic resume: the last stored time of this pass's store is
                            // written as six registers (year, month, day, hour, minute, second)
                            // starting at 898. The 32-bit value read back from 896 and 897, low
                            // word first, becomes the starting offset.
                            if((dayBegin.Year > 2000 || dayEnd.Year > 2000) && (listName[n] != "CL-81-T500-G3-H5D" && listName[n] != "DL-101-W-4K-H")) {
                                ushort[] b = { (ushort)dayBegin.Year, (ushort)dayBegin.Month, (ushort)dayBegin.Day, (ushort)dayBegin.Hour, (ushort)dayBegin.Minute, (ushort)dayBegin.Second };
                                ushort[] c2 = { (ushort)dayEnd.Year, (ushort)dayEnd.Month, (ushort)dayEnd.Day, (ushort)dayEnd.Hour, (ushort)dayEnd.Minute, (ushort)dayEnd.Second };
                                // Checked before any register is written, so a disabled store's
                                // pass never touches the device.
                                if ((i == 0 && !chkMDB) || (i == 1 && !chkMySQL)) continue;

                                if (i == 0 && chkMDB) master.WriteMultipleRegisters(modbusID, 898, b);
                                else if (i == 1 && chkMySQL) master.WriteMultipleRegisters(modbusID, 898, c2);

                                ushort[] dataB = master.ReadHoldingRegisters(modbusID, 896, 2);
                                index = (uint)(dataB[1] << 16 | dataB[0]);
                                // A read-back offset above 600000 is not used, and the pass starts
                                // from record 0 instead.
                                if (index > 600000) index = 0;
                            } else if ((i == 0 ? dayBegin : dayEnd).Year > 2000 && listName[n] == "CL-81-T500-G3-H5D") { // Case: CL-81-T500-G3-H5D..
                                if ((i == 0 && !chkMDB) || (i == 1 && !chkMySQL)) continue;

                                // Each of these three registers packs two fields, high byte first:
                                // years after 2000 and month, day and hour, then minute and
                                // second. For example, 0x0E0F in the second register gives day 14,
                                // hour 15.
                                ushort[] base2 = master.ReadInputRegisters(modbusID, 65529, 6);
                                y = (base2[0] >> 8) + 2000;
                                m = base2[0] & 0x00ff;
                                d = base2[1] >> 8;
                                h = base2[1] & 0x00ff;
                                mi = base2[2] >> 8;
                                s1 = base2[2] & 0x00ff;
                                baseTime = new DateTime(y, m, d, h, mi, s1);
                                TimeSpan ts = (i == 0 ? dayBegin : dayEnd) - baseTime;
                                ushort[] write_81_t500 = new ushort[2];
                                // Number of whole intervals between the device's log base time and
                                // the last record in this pass's store. For example, 3600 s elapsed
                                // at sec = 600 gives 6. Convert.ToInt32 rounds TotalSeconds before
                                // the integer division.
                                ModbusRegister = Convert.ToInt32(ts.TotalSeconds) / Convert.ToInt32(sec);
                                // Only the low 16 bits of the interval count are written. A count
                                // above 65535 is truncated by the ushort cast.
                                write_81_t500[0] = (ushort)ModbusRegister;
                                master.WriteMultipleRegisters(modbusID, 65527, write_81_t500);
                                ushort[] z = master.ReadHoldingRegisters(modbusID, 65527, 2);
                                index = (uint)(z[1] << 16 | z[0]);
                                // A read-back offset above 10000 is not used, and the pass
                                // restarts at record 0.
                                if (index > 10000) index = 0;
                            }
                            else if ((i == 0 ? dayBegin : dayEnd).Year > 2000 && listName[n] == "DL-101-W-4K-H") { // Case: DL-101-W-4K-H..
                                if ((i == 0 && !chkMDB) || (i == 1 && !chkMySQL)) continue;

                                // The base time is fetched again on every resuming pass, using the
                                // same text command as the setup step above.
                                string _bufferBasetime103 = sendCommandToCOM(":" + modbusID.ToString("X2") + "0100037A0006%");
                                y = Convert.ToInt32(_bufferBasetime103.Substring(3, 2), 16) + 2000;
                                m = Convert.ToInt32(_bufferBasetime103.Substring(5, 2), 16);
                                d = Convert.ToInt32(_bufferBasetime103.Substring(7, 2), 16);
                                h = Convert.ToInt32(_bufferBasetime103.Substring(9, 2), 16);
                                mi = Convert.ToInt32(_bufferBasetime103.Substring(11, 2), 16);
                                s1 = Convert.ToInt32(_bufferBasetime103.Substring(13, 2), 16);
                                baseTime = new DateTime(y, m, d, h, mi, s1);
                                if (i == 0 && chkMDB) {
                                    ModbusRegister = Convert.ToInt32((dayBegin - baseTime).TotalSeconds) / Convert.ToInt32(sec);

                                }
                                if (i == 1 && chkMySQL) {
                                    ModbusRegister = Convert.ToInt32((dayEnd - baseTime).TotalSeconds) / Convert.ToInt32(sec);
                                }
                            }
                            // Reached by every pass, including those that did not resume, so a
                            // disabled store's pass is always skipped before any records are read.
                            if ((i == 0 && !chkMDB) || (i == 1 && !chkMySQL)) continue;

                            
                            // The branch order matters, because the substring tests would also
                            // match the longer exact names. Here each block is 17 records of 7
                            // registers, which uses 119 of the 120 registers read.
                            if (listName[n].IndexOf("DL-301") > -1) {
                                for (long j = index; j < totalNum - 17; j += 17) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    // BlockCopy copies the low 4 bytes of the long into the two
                                    // registers, low word first on little-endian Windows. For
                                    // example, j = 70000 (0x11170) gives pointerRegisters = { 0x1170,
                                    // 0x0001 } = { 4464, 1 }.
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    try {
                                        // Writing the block start to 0x0368 selects which records
                                        // the device returns in input registers from 0x1000. Each
                                        // record is lux, the A value, humidity × 100, temperature
                                        // × 100, and three packed time registers.
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 120);

                                        for (int k = 0; k < 17; k++) {
                                            lux = input_register[k * 7] / 1.0;
                                            valueA = input_register[k * 7 + 1] / 1.0;
                                            // Humidity and temperature are stored by the device in
                                            // hundredths. For example, a register value of 5230
                                            // gives rh = 52.3.
                                            rh = (double)input_register[k * 7 + 2] / 100;
                                            ta = (double)input_register[k * 7 + 3] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            // This simple estimate is the dew point that gets
                                            // stored. For example, ta = 25.0 and rh = 60 give 25 -
                                            // 40 / 5 = 17.0.
                                            dp = ta - (100 - rh) / 5;
                                            // The packing is the same as for the base time: years
                                            // after 2000 and month, day and hour, then minute and
                                            // second, high byte first. Invalid fields make
                                            // DateTime throw, and the catch below ends this block
                                            // loop.
                                            y = (input_register[k * 7 + 4] >> 8) + 2000;
                                            m = input_register[k * 7 + 4] & 0x00ff;
                                            d = input_register[k * 7 + 5] >> 8;
                                            h = input_register[k * 7 + 5] & 0x00ff;
                                            mi = input_register[k * 7 + 6] >> 8;
                                            s1 = input_register[k * 7 + 6] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            e = valueA.ToString();
                                            s = lux.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");

                                            // The local store receives a DateTime. The MySQL store
                                            // receives the same time as text in "yyyy-MM-dd
                                            // HH:mm:ss" form, using a 24-hour clock.
                                            if (i == 0 && chkMDB) db.AddData_DL303(listMAC[n], baseTime, s, e, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL303(listMAC[n], newStamp, s, e, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex2) {
                                        // The break leaves only the block loop. The continue that
                                        // follows then moves on to the next pass, so one failing
                                        // block stops the rest of this pass but not the other
                                        // store's pass.
                                        Console.WriteLine("DL-301 log reading error: " + ex2.Message);
                                        break;
                                    }
                                }
                                continue;
                            } else if (listName[n] == "DL-101-W-4K-H") {
                                try {
                                    // lognum sets how long the helper sleeps so that the whole
                                    // dump can arrive before it starts collecting.
                                    string _buffer81t500 = Read100TLogComm(":" + modbusID.ToString("X2") + "015d002c%", lognum);
                                    string d81t500 = _buffer81t500.Remove(0, 1);
                                    // The first reply character is dropped, and the rest is split
                                    // on '%' into one string per record, indexed from 0.
                                    string[] g = d81t500.Split(new char[] { '%' });
                                    // The first timestamp written is one interval past record
                                    // ModbusRegister. With ModbusRegister = 6 and sec = 600, it is
                                    // the base time plus 4200 s. Each later record then adds sec. The
                                    // base time itself stays as read, for the next pass.
                                    DateTime stamp = baseTime.AddSeconds((ModbusRegister+1) * sec);
                                    // Starts at the resume offset (0 when nothing is stored) and
                                    // runs up to the count. A missing or short record string
                                    // throws, and the catch ends the pass.
                                    for (int k = ModbusRegister; k < totalNum; k++) {
                                        // Characters 1–5 and 7–11 of each record string are parsed
                                        // as numbers using the current culture's format.
                                        ta = Convert.ToDouble(g[k].Substring(1, 5));
                                        rh = Convert.ToDouble(g[k].Substring(7, 5));
                                        c = ta.ToString("0.0");
                                        o = rh.ToString("0.0");
                                        if (i == 0 && chkMDB) db.AddData_DL100T485(listMAC[n], o, c, stamp);
                                        if (i == 1 && chkMySQL) {
                                            newStamp = stamp.ToString("yyyy-MM-dd HH:mm:ss");
                                            db_mysql.AddData_DL100T485(listMAC[n], newStamp, o, c);
                                        }
                                        stamp = stamp.AddSeconds(sec);
                                    }
                                } catch (Exception ex3) {
                                    Console.WriteLine("CL-81-T500 series log read error: " + ex3.Message);
                                    break;
                                }
                            } else if (listName[n] == "CL-81-T500-G3-H5D") {
                                // The base time is read again here because baseTime may have been
                                // advanced by an earlier pass.
                                ushort[] base102 = master.ReadInputRegisters(modbusID, 65529, 6);
                                y = (base102[0] >> 8) + 2000;
                                m = base102[0] & 0x00ff;
                                d = base102[1] >> 8;
                                h = base102[1] & 0x00ff;
                                mi = base102[2] >> 8;
                                s1 = base102[2] & 0x00ff;
                                baseTime = new DateTime(y, m, d, h, mi, s1);
                                // For example, with ModbusRegister = 6 and sec = 600, the first
                                // record written is stamped 4200 s after the device's base time.
                                baseTime = baseTime.AddSeconds((ModbusRegister+1) * sec);

                                //
                                // index : 마지막으로 읽은 DB log데이터 Index...
                                //
                                for (long j = index; j < totalNum - 20; j += 20) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    try {
                                        // Each block is 20 records of 4 registers, read as 80
                                        // input registers from 0x010F after the block start is
                                        // written to 65527. Only the first two registers of each
                                        // record are used: temperature × 100, then humidity × 100.
                                        master.WriteMultipleRegisters(modbusID, 65527, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x010F, 80);

                                        for (int k = 0; k < 20; k++) {
                                            rh = (double)input_register[k * 4 + 1] / 100;
                                            ta = (double)input_register[k * 4 + 0] / 100;

                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");

                                            if (i == 0 && chkMDB) db.AddData_DL100T485(listMAC[n], o, c, baseTime);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL100T485(listMAC[n], newStamp, o, c);
                                            }
                                            // baseTime keeps advancing across blocks, so stamps
                                            // stay one interval apart through the whole pass.
                                            baseTime = baseTime.AddSeconds(sec);
                                        }
                                    } catch (Exception ex4) {
                                        Console.WriteLine("DL-101-W-4K-H log reading error: " + ex4.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n] == "DL-103") {
                                for (long j = index; j < totalNum - 20; j += 20) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 120);

                                        for (int k = 0; k < 20; k++) {
                                            lux = input_register[k * 6] / 1.0;
                                            rh = (double)input_register[k * 6 + 1] / 100;
                                            ta = (double)input_register[k * 6 + 2] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 6 + 3] >> 8) + 2000;
                                            m = input_register[k * 6 + 3] & 0x00ff;
                                            d = input_register[k * 6 + 4] >> 8;
                                            h = input_register[k * 6 + 4] & 0x00ff;
                                            mi = input_register[k * 6 + 5] >> 8;
                                            s1 = input_register[k * 6 + 5] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            s = lux.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");

                                            if (i == 0 && chkMDB) db.AddData_DL301(listMAC[n], baseTime, s, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL301(listMAC[n], newStamp, s, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex) {
                                        Console.WriteLine("DL-103 log reading error: " + ex.Message);
                                        break;
                                    }
                                }
                                // Moves on to the next pass directly, the same as the other
                                // branches do when their chain ends.
                                continue;

                            } else if (listName[n].IndexOf("CL-211") > -1) {
                                // Names containing this text use 17 records of 7 registers (B
                                // value, lux, humidity × 100, temperature × 100, time × 3), which
                                // is 119 registers. Each block start and record time is also
                                // printed to the console.
                                for (long j = index; j < totalNum - 17; j += 17) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    Console.WriteLine("CL-211 log index: " + j.ToString());
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 119);

                                        for (int k = 0; k < 17; k++) {
                                            valueB = input_register[k * 7] / 1.0;
                                            lux = input_register[k * 7 + 1] / 1.0;
                                            rh = (double)input_register[k * 7 + 2] / 100;
                                            ta = (double)input_register[k * 7 + 3] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 7 + 4] >> 8) + 2000;
                                            m = input_register[k * 7 + 4] & 0x00ff;
                                            d = input_register[k * 7 + 5] >> 8;
                                            h = input_register[k * 7 + 5] & 0x00ff;
                                            mi = input_register[k * 7 + 6] >> 8;
                                            s1 = input_register[k * 7 + 6] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            s = lux.ToString();
                                            strB = valueB.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");
                                            Console.WriteLine("Log time: " + baseTime.ToString());

                                            if (i == 0 && chkMDB) db.AddData_CL211(listMAC[n], baseTime, s, strB, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_CL211(listMAC[n], newStamp, s, strB, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex5) {
                                        Console.WriteLine("CL-211 log reading error: " + ex5.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n].IndexOf("DL-101") > -1) {
                                // Names containing this text but not the exact name above use 20
                                // records of 5 registers: humidity × 100 first, then temperature ×
                                // 100, then time × 3, which is 100 registers.
                                for (long j = index; j < totalNum - 20; j += 20) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 100);

                                        for (int k = 0; k < 20; k++) {
                                            rh = (double)input_register[k * 5] / 100;
                                            ta = (double)input_register[k * 5 + 1] / 100;
                                            y = (input_register[k * 5 + 2] >> 8) + 2000;
                                            m = input_register[k * 5 + 2] & 0x00ff;
                                            d = input_register[k * 5 + 3] >> 8;
                                            h = input_register[k * 5 + 3] & 0x00ff;
                                            mi = input_register[k * 5 + 4] >> 8;
                                            s1 = input_register[k * 5 + 4] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");

                                            // The two stores use different record methods for this
                                            // layout. MySQL shares AddData_DL100T485 with the
                                            // exact-name models.
                                            if (i == 0 && chkMDB) db.AddData_DL101(listMAC[n], baseTime, o, c);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL100T485(listMAC[n], newStamp, o, c);
                                            }
                                        }
                                    } catch (Exception ex6) {
                                        Console.WriteLine("DL-101 log reading error: " + ex6.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n].IndexOf("CL-212") > -1) {
                                // Names containing this text use 17 records of 7 registers: B
                                // value, A value, humidity × 100, temperature × 100 and time × 3.
                                for (long j = index; j < totalNum - 17; j += 17) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    Console.WriteLine("Log index: " + j.ToString());
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 119);

                                        for (int k = 0; k < 17; k++) {
                                            valueB = input_register[k * 7] / 1.0;
                                            valueA = input_register[k * 7 + 1] / 1.0;
                                            rh = (double)input_register[k * 7 + 2] / 100;
                                            ta = (double)input_register[k * 7 + 3] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 7 + 4] >> 8) + 2000;
                                            m = input_register[k * 7 + 4] & 0x00ff;
                                            d = input_register[k * 7 + 5] >> 8;
                                            h = input_register[k * 7 + 5] & 0x00ff;
                                            mi = input_register[k * 7 + 6] >> 8;
                                            s1 = input_register[k * 7 + 6] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            e = valueA.ToString();
                                            strB = valueB.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");
                                            Console.WriteLine("Log time: " + baseTime.ToString());

                                            if (i == 0 && chkMDB) db.AddData_CL212(listMAC[n], baseTime, e, strB, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_CL212(listMAC[n], newStamp, e, strB, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex7) {
                                        Console.WriteLine("CL-212 log reading error: " + ex7.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n].IndexOf("CL-206") > -1) {
                                // Names containing this text use 17 records of 6 registers (C
                                // value, humidity × 100, temperature × 100, time × 3), which is
                                // 102 registers.
                                for (long j = index; j < totalNum - 17; j += 17) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    Console.WriteLine("Log index: " + j.ToString());
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 102);

                                        for (int k = 0; k < 17; k++) {
                                            valueC = input_register[k * 6] / 1.0;
                                            rh = (double)input_register[k * 6 + 1] / 100;
                                            ta = (double)input_register[k * 6 + 2] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 6 + 3] >> 8) + 2000;
                                            m = input_register[k * 6 + 3] & 0x00ff;
                                            d = input_register[k * 6 + 4] >> 8;
                                            h = input_register[k * 6 + 4] & 0x00ff;
                                            mi = input_register[k * 6 + 5] >> 8;
                                            s1 = input_register[k * 6 + 5] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            strC = valueC.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");
                                            Console.WriteLine("Log time: " + baseTime.ToString());

                                            if (i == 0 && chkMDB) db.AddData_CL206(listMAC[n], baseTime, o, c, strC, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_CL206(listMAC[n], newStamp, strC, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex8) {
                                        Console.WriteLine("CL-206 log reading error: " + ex8.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n].IndexOf("CL-213") > -1) {
                                // Names containing this text use 10 records of 8 registers (B
                                // value, lux, A value, humidity × 100, temperature × 100, time ×
                                // 3), which is 80 registers, and advance 10 records per block.
                                for (long j = index; j < totalNum - 10; j += 10) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    Console.WriteLine("CL-213 log index: " + j.ToString());
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 80);

                                        for (int k = 0; k < 10; k++) {
                                            valueB = input_register[k * 8] / 1.0;
                                            lux = input_register[k * 8 + 1] / 1.0;
                                            valueA = input_register[k * 8 + 2] / 1.0;
                                            rh = (double)input_register[k * 8 + 3] / 100;
                                            ta = (double)input_register[k * 8 + 4] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 8 + 5] >> 8) + 2000;
                                            m = input_register[k * 8 + 5] & 0x00ff;
                                            d = input_register[k * 8 + 6] >> 8;
                                            h = input_register[k * 8 + 6] & 0x00ff;
                                            mi = input_register[k * 8 + 7] >> 8;
                                            s1 = input_register[k * 8 + 7] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            e = valueA.ToString();
                                            s = lux.ToString();
                                            strB = valueB.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");
                                            Console.WriteLine("Log time: " + baseTime.ToString());

                                            if (i == 0 && chkMDB) db.AddData_CL213(listMAC[n], baseTime, e, strB, s, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_CL213(listMAC[n], newStamp, e, strB, s, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex9) {
                                        Console.WriteLine("CL-213 log reading error: " + ex9.Message);
                                        break;
                                    }
                                }
                            } else if (listName[n].IndexOf("DL-303") > -1) {
                                // Names containing this text use 17 records of 7 registers: lux, A
                                // value, humidity × 100, temperature × 100 and time × 3. This is
                                // the same layout as the first substring branch.
                                for (long j = index; j < totalNum - 17; j += 17) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    Console.WriteLine("DL-303 log index: " + j.ToString());
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 119);

                                        for (int k = 0; k < 17; k++) {
                                            lux = input_register[k * 7] / 1.0;
                                            valueA = input_register[k * 7 + 1] / 1.0;
                                            rh = (double)input_register[k * 7 + 2] / 100;
                                            ta = (double)input_register[k * 7 + 3] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 7 + 4] >> 8) + 2000;
                                            m = input_register[k * 7 + 4] & 0x00ff;
                                            d = input_register[k * 7 + 5] >> 8;
                                            h = input_register[k * 7 + 5] & 0x00ff;
                                            mi = input_register[k * 7 + 6] >> 8;
                                            s1 = input_register[k * 7 + 6] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            e = valueA.ToString();
                                            s = lux.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");
                                            Console.WriteLine("Log time: " + baseTime.ToString());

                                            if (i == 0 && chkMDB) db.AddData_DL303(listMAC[n], baseTime, e, s, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL303(listMAC[n], newStamp, e, s, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex10) {
                                        Console.WriteLine("DL-303 log reading error: " + ex10.Message);
                                        break;
                                    }
                                }
                            } else {
                                // Any name that matches no earlier test is read as 20 records of 6
                                // registers: A value, humidity × 100, temperature × 100 and time ×
                                // 3. The two stores are written through AddData and AddData_DL302.
                                for (long j = index; j < totalNum - 20; j += 20) {
                                    ushort[] pointerRegisters = new ushort[2];
                                    long[] recordIndex = new long[] { j };
                                    Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                    try {
                                        master.WriteMultipleRegisters(modbusID, 0x0368, pointerRegisters);
                                        ushort[] input_register = master.ReadInputRegisters(modbusID, 0x1000, 120);

                                        for (int k = 0; k < 20; k++) {
                                            valueA = input_register[k * 6] / 1.0;
                                            rh = (double)input_register[k * 6 + 1] / 100;
                                            ta = (double)input_register[k * 6 + 2] / 100;
                                            a = 17.27 * ta / (237.7 + ta) + Math.Log(Math.E, rh / 100.0);
                                            dp = 237.7 * a / (17.27 - a);
                                            dp = ta - (100 - rh) / 5;
                                            y = (input_register[k * 6 + 3] >> 8) + 2000;
                                            m = input_register[k * 6 + 3] & 0x00ff;
                                            d = input_register[k * 6 + 4] >> 8;
                                            h = input_register[k * 6 + 4] & 0x00ff;
                                            mi = input_register[k * 6 + 5] >> 8;
                                            s1 = input_register[k * 6 + 5] & 0x00ff;
                                            baseTime = new DateTime(y, m, d, h, mi, s1);
                                            e = valueA.ToString();
                                            o = rh.ToString("0.0");
                                            c = ta.ToString("0.0");
                                            dtp = dp.ToString("0.0");

                                            if (i == 0 && chkMDB) db.AddData(listMAC[n], baseTime, e, o, c, dtp);
                                            if (i == 1 && chkMySQL) {
                                                newStamp = baseTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                db_mysql.AddData_DL302(listMAC[n], newStamp, e, o, c, dtp);
                                            }
                                        }
                                    } catch (Exception ex11) {
                                        Console.WriteLine("Log reading error: " + ex11.Message);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                } catch(Exception ex) {
                    // Only the message is printed. Execution then continues with this device's
                    // cleanup, so the next device is still visited.
                    Console.WriteLine("Read Modbus Error : " + ex.Message);
				}
                // master is null on the ASCII path, which is why disposal is skipped there. On the
                // TCP path master is always set when this line is reached, because a failed
                // connect has already moved on to the next device.
                if (listProtocol[n] != "ASCII") ((ModbusDevice)master).Dispose();
				// client is non-null only on the TCP path.
				if (client != null) client.Close();
				// Closing and disposing the port frees it, so the same port name can be opened
				// again for a later device or run.
				if(comPort != null) {
					comPort.Close();
					comPort.Dispose();
				}
                // Only the stores that were enabled are disconnected, matching the flags used by
                // the failed-connect branch above.
                if (chkMDB) db.Disconnect();
                if (chkMySQL) db_mysql.Disconnect();
            }
        }

		/// <summary>
		/// Sends one text command and collects the reply on comPort, first waiting lognum × 17 ms
		/// so a long dump can build up in the receive buffer. It returns the collected text, which
		/// may be empty, or "?1@" when the port is not open.
		/// </summary>
		string Read100TLogComm(string buffer, int lognum) {
            bool testFlag;
            string returnValue = "";
            if (comPort.IsOpen) {
                if (comPort.BytesToRead > 0) {
                    // Input left over from earlier traffic is discarded, so the reply starts with
                    // this command's answer.
                    comPort.ReadExisting();
                }

                testFlag = false;
                // t1 is taken before the sleep, so once the sleep exceeds 1000 ms the loop reads
                // only once. For example, lognum = 288 sleeps 4896 ms and then returns whatever is
                // buffered at that moment.
                t1 = GetTickCount();
                // WriteLine adds the port's NewLine, which is "\n" by default, after the "\r", so
                // the frame ends with "\r\n".
                comPort.WriteLine(buffer + "\r");
                System.Threading.Thread.Sleep(lognum * 17);
                // Polls without sleeping until more than 1000 ms have passed since t1, appending
                // each chunk that arrives.
                while (!testFlag) {
                    if (comPort.BytesToRead > 0) {
                        returnValue += comPort.ReadExisting();
                    }
                    t2 = GetTickCount();
                    if (t2 - t1 > 1000) {
                        testFlag = true;
                    }
                }
                return returnValue;
            }
            // The same 3-character marker is returned by both helpers when the port is closed.
            // Callers that take fixed substrings from the reply throw on it.
            return "?1@";
        }

        /// <summary>
        /// Sends one text command and gathers everything that arrives within about one second. It
        /// always waits the full window even when the reply is complete, so each command costs at
        /// least 1 s.
        /// </summary>
        string sendCommandToCOM(string buffer) {
            bool testFlag;
            string returnValue = "";
            if (comPort.IsOpen) {
                if (comPort.BytesToRead > 0) {
                    comPort.ReadExisting();
                }

                testFlag = false;
                t1 = GetTickCount();
                // The command is sent as ":" + two hex ID digits + command + "%" + "\r", followed
                // by the port's NewLine.
                comPort.WriteLine(buffer + "\r");
                while (!testFlag) {
                    if (comPort.BytesToRead > 0) {
                        returnValue += comPort.ReadExisting();
                    }
                    t2 = GetTickCount();
                    if (t2 - t1 > 1000) {
                        testFlag = true;
                    }
                }
                // The reply is returned exactly as received. When nothing arrived it is empty, and
                // callers that take fixed substrings then throw.
                return returnValue;
            }
            return "?1@";
        }
	}
}
