/*
 * Copies the stored log records of every configured data logger into up to two stores: a local
 * store (db_client, used when logToMdb is on) and a MySQL server store (db_server, used when
 * chkMySQL is on). For each logger it opens a link chosen by listProtocol: Modbus RTU on a serial
 * port, a plain text protocol on a serial port, or Modbus TCP. It then reads the record count,
 * plus the logging interval and clock for the DL301 and DL-100_485 models. Two passes follow, one
 * per store, each of which can resume where that store left off. Records are then read in
 * fixed-size blocks and decoded with a per-model register layout. Failed steps are retried with
 * one-second pauses and reported through ErrorLog_Add and log.WriteLine, and ReadLogIsGoing is
 * raised while the run lasts.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Modbus.Device;
using System.Data;
using System.Data.SqlClient;

namespace DL_Logger
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region ReadLog
        /// <summary>
        /// Visits the loggers in listIP order and returns nothing; its results go only to the
        /// stores, the error list and the logs. listMAC, listName, listAlias, listProtocol and the
        /// serial setting lists are read at the same index as listIP, so each must hold at least
        /// listIP.Count entries. Each logger's connection, port and store objects are created and
        /// released within the same iteration. Only the counters reset at the top of the loop carry
        /// a logger's state, apart from interval and recordTime, which are declared once for the
        /// whole run.
        /// </summary>
        private void ReadDataIntoDatabase()
        {
            // Scratch values for the decoded readings. Each model branch assigns the ones it uses
            // for every record before the store call, so a branch never hands a store a value left
            // over from a different layout.
            double tempcelsius, relhum, podium, dewpoint, vpsat, valueB, valueA;
            // The logging period in seconds. Only the DL301 and DL-100_485 header reads set it,
            // and only those two models use it: to step timestamps and to turn a time gap into a
            // record count. It is declared once for the whole run, so it keeps its last value from
            // one logger to the next.
            double interval = 0;
            double valueC, valueD, level, tc1, tc2, tc3, tc4, tc5, tc6, tc7, tc8;

            // Text forms of the readings as handed to the store methods. Humidity, temperature and
            // dew point use the "0.0#" format, so 25 becomes "25.0" and 25.346 becomes "25.35".
            // The raw counters and channels use the default ToString.
            string Tcelsius_s, RH_s, podium_s, _dewpoint_s, valueB_s, valueA_s, logResponse;
            // Holds the first DL-100_485 header reply, from which the record count is cut at fixed
            // positions.
            string response = "";
            string valueC_s, valueD_s, level_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA;

            // The record count from the DL-100_485 header, kept so that it can be passed to
            // Read100TLogComm when that model's log is fetched.
            int intContact1 = 0;
            // Failure counter shared by every retrying block loop of one logger. It is reset once
            // per logger, not per block or per pass, so five failures in total, spread over any
            // blocks and both passes, end that logger's reading.
            int j = 0;
            // Attempts at the header read of the current logger. The header branches allow five
            // attempts and log only the fifth failure.
            int headerRetry = 0;
            // Set when a pass finds nothing left to read or when the shared failure limit is hit.
            // The retrying block loops test it before each block. It is reset per logger, not per
            // pass.
            bool readFinished = false;

            // j was set to 0 just above, so the flag is raised before any logger is touched. It is
            // lowered only after the loop over all loggers ends.
            if (j == 0)
                ReadLogIsGoing = true;

            // Shared timestamp. In most branches it holds each decoded record time. For DL301 and
            // DL-100_485 it holds the device clock, from which record times are counted in whole
            // intervals.
            DateTime recordTime = new DateTime();
            int Year, Month, Day, Hour, Min, Sec;
            // The number of records the current store already holds, worked out from a time gap
            // for DL301 and DL-100_485. It is zeroed at the start of each pass, so a pass with no
            // resume counts from record 0.
            int LoopCount = 0;

            // One iteration per logger. Every per-logger counter and flag is reset first, so
            // retries used up on one logger do not shorten those of the next.
            for (int ip_index = 0; ip_index < listIP.Count; ip_index++)
            {
                j = 0;
                readFinished = false;
                headerRetry = 0;
                // ErrorCount_openCOM and time_errorlog are form members rather than locals, so
                // other members of the form can see the latest values after this method has moved
                // on.
                ErrorCount_openCOM = 0;
                time_errorlog = "";
                // The local store for this logger, bound to its MAC entry and model name. It is
                // built even when logToMdb is off, but it is only used and disconnected when that
                // flag is on.
                DL_Database db_client = new DL_Database(listMAC[ip_index], listName[ip_index], true);

                // Server connection settings are fetched from projectRL on every iteration and
                // kept in form members before the server store is built from them.
                MySQLServer = projectRL.GetSystem("MYSQLSERVER");
                MySQLUser = projectRL.GetSystem("MYSQLUSER");
                MySQLPass = projectRL.GetSystem("MYSQLPASS");
                MySQLDBName = projectRL.GetSystem("MYSQLDBNAME");
                MySQLPort = projectRL.GetSystem("MYSQLPORT");
                // The server store for the same logger. chkMySQL is passed in as well, and every
                // later use of db_server is guarded by the same flag.
                DatabaseMySQL db_server = new DatabaseMySQL(listMAC[ip_index], listName[ip_index], chkMySQL, MySQLServer, MySQLUser, MySQLPass, MySQLDBName, MySQLPort);

                // Stays null for the plain COM protocol, which never creates a Modbus master. The
                // RTU and TCP branches replace it before any read.
                ModbusMaster ModbusCOM = null;
                TcpClient tcpClient = null;
                // comPortReadLog is a form member that is cleared for each logger, so the cleanup
                // at the end closes only a port made for this logger. TCP loggers leave it null.
                comPortReadLog = null;
                // The unit address sent with every Modbus request. Serial loggers replace it with
                // the hex suffix of their MAC entry, while TCP loggers keep 1.
                byte slaveID = 1;


                // listProtocol picks the link. "modbusRTU" and "COM" open a serial port named by
                // the listIP entry. Any other value is treated as Modbus TCP to the address in
                // listIP.
                if (listProtocol[ip_index] == "modbusRTU")
                {
                    // Opening the port is retried until the counter reaches 9, and the ninth
                    // failure is logged; the read section below runs only while the counter stays
                    // under 9.
                    while (ErrorCount_openCOM < 9)
                    {
                        try
                        {
                            comPortReadLog = new SerialPort();
                            // The slave address is the text after the first underscore of the MAC
                            // entry, read as hex: an entry ending in "_1A" gives "1A", which is
                            // 26. With no underscore, IndexOf returns -1, so the whole entry is
                            // parsed. A value above 255 makes Convert.ToByte throw, and that is
                            // caught and counted as an open failure.
                            string comSpan = listMAC[ip_index].Substring(listMAC[ip_index].IndexOf("_") + "_".Length);
                            slaveID = Convert.ToByte(Convert.ToInt32(comSpan, 16));
                            // Port name, speed, parity, data bits and stop bits all come from the
                            // lists at the same index, so those lists must stay aligned with
                            // listIP.
                            comPortReadLog.PortName = listIP[ip_index];
                            comPortReadLog.BaudRate = listBaudRate[ip_index];
                            comPortReadLog.Parity = listParity[ip_index];
                            comPortReadLog.DataBits = listDataBit[ip_index];
                            comPortReadLog.StopBits = listStopBit[ip_index];
                            // The port's read timeout comes from the DataCollectionCOMTimeOut
                            // system setting. Text that int.Parse cannot read throws and is
                            // handled like a failed open.
                            comPortReadLog.ReadTimeout = int.Parse(project.GetSystem("DataCollectionCOMTimeOut"));
                            if (comPortReadLog.IsOpen) comPortReadLog.Close();
                            while (!comPortReadLog.IsOpen) comPortReadLog.Open();
                            // break leaves the retry loop with the port open, so
                            // ErrorCount_openCOM stays below 9 and the read section below runs.
                            break;
                        }
                        catch (Exception e)
                        {
                            if (ErrorCount_openCOM == 8)
                            {
                                time_errorlog = DateTime.Now.ToString();
                                // The message joins the alias, model name and port name with the
                                // localized CommunicationOpenFail text. The same timestamp string
                                // goes to both the error list and the text log, so the two entries
                                // can be matched.
                                ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + listIP[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "CommunicationOpenFail"), time_errorlog);
                                log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + listIP[ip_index] + " " + "Time Record: " + time_errorlog);
                            }
                            ErrorCount_openCOM++;
                            // Waits one second after each failed attempt, so a port that never
                            // opens costs about nine seconds of waiting before this logger is
                            // given up.
                            Thread.Sleep(1000);
                        }
                    }
                    // The RTU master wraps the port object made in the loop. It is built even when
                    // the loop stopped at the limit; in that case the ErrorCount_openCOM check
                    // below keeps it from being used, and the cleanup disposes it.
                    ModbusCOM = ModbusSerialMaster.CreateRtu(comPortReadLog);
                    // With Retries at 0 the library does not repeat a failed request; repeating is
                    // done by this method's own loops with their one-second pauses. The 300 ms
                    // read timeout here is far shorter than the 5 s used for TCP.
                    ModbusCOM.Transport.Retries = 0;
                    ModbusCOM.Transport.ReadTimeout = 300;
                }
                else if (listProtocol[ip_index] == "COM")
                {
                    // The same nine-attempt open as the RTU branch, but with no pause between
                    // attempts, so a port that cannot open fails nine times in quick succession.
                    while (ErrorCount_openCOM < 9)
                    {
                        try
                        {
                            // Here the slave address is parsed before the port object is made, so
                            // a bad MAC suffix throws before a new SerialPort is assigned on that
                            // attempt.
                            string comSpan = listMAC[ip_index].Substring(listMAC[ip_index].IndexOf("_") + "_".Length);
                            slaveID = Convert.ToByte(Convert.ToInt32(comSpan, 16));
                            comPortReadLog = new SerialPort();
                            comPortReadLog.PortName = listIP[ip_index];
                            comPortReadLog.BaudRate = listBaudRate[ip_index];
                            comPortReadLog.Parity = listParity[ip_index];
                            comPortReadLog.DataBits = listDataBit[ip_index];
                            comPortReadLog.StopBits = listStopBit[ip_index];
                            // The receive buffer is raised to 250000 bytes for this text protocol.
                            // No Modbus master is created, so this port is the only link for the
                            // logger.
                            comPortReadLog.ReadBufferSize = 250000;
                            if (comPortReadLog.IsOpen) comPortReadLog.Close();
                            while (!comPortReadLog.IsOpen) comPortReadLog.Open();
                            break;
                        }
                        catch (Exception e)
                        {
                            if (ErrorCount_openCOM == 8)
                            {
                                time_errorlog = DateTime.Now.ToString();
                                ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + listIP[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "CommunicationOpenFail"), time_errorlog);
                                log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + listIP[ip_index] + " " + "Time Record: " + time_errorlog);
                            }
                            ErrorCount_openCOM++;

                        }
                    }
                }
                else
                {
                    // Modbus TCP uses port 502, the well-known Modbus TCP port. BeginConnect
                    // starts the connect without blocking, so the wait below can bound how long it
                    // takes.
                    tcpClient = new TcpClient();
                    var result = tcpClient.BeginConnect(listIP[ip_index], 502, null, null);
                    // The connect is given one second; if it has not connected by then, or was
                    // refused, this logger is logged as failed and skipped with continue.
                    result.AsyncWaitHandle.WaitOne(1000, true);
                    if (!tcpClient.Connected)
                    {
                        tcpClient.Close();
                        if (logToMdb) db_client.Disconnect();
                        if (chkMySQL) db_server.Disconnect();
                        time_errorlog = DateTime.Now.ToString();
                        // This failure uses the localized ConnectionFail text, and its message
                        // leaves out the address that the serial open failure includes.
                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "ConnectionFail"), time_errorlog);
                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                        // Skipping with continue here leaves nothing else to dispose, because only
                        // the TCP client and the stores were opened for this logger.
                        continue;
                    }
                    // The IP master takes over the connected TcpClient. The client itself is still
                    // closed separately in the cleanup at the end of the iteration.
                    ModbusCOM = ModbusIpMaster.CreateIp(tcpClient);
                    ModbusCOM.Transport.Retries = 0;
                    // Retries is 0 here as well, so each failed TCP request surfaces at once to
                    // the retry loops of this method.
                    ModbusCOM.Transport.ReadTimeout = 5000; //timeout 5 sec.
                }

                // Reading runs only when the serial open did not use up its attempts. TCP loggers
                // reach here with the counter still 0, since a failed TCP connect has already left
                // through continue.
                if (ErrorCount_openCOM < 9)
                {
                    // Any exception not handled inside, including one from a device read that has
                    // no retry of its own, lands in the catch at the end, which only writes to the
                    // console. The cleanup after this block still runs in that case.
                    try
                    {
                        ushort[] input2 = new ushort[2];
                        // The number of records the device reports. It stays 0 if the header read
                        // never gets that far, and then the check below skips all reading for this
                        // logger.
                        long Server_recordCount = 0;

                        //取得Server上最後一筆資料的記錄筆數
                        if (listName[ip_index] == "DL301")
                        {
                            // Up to five attempts, one second apart. headerRetry is reset per
                            // logger, so it counts only this header read.
                            while (headerRetry < 5)
                            {
                                try
                                {
                                    // input3 is a fresh two-element array, so both registers
                                    // written at 0xFFF7 below are set to 0.
                                    ushort[] input3 = new ushort[2];
                                    input2 = ModbusCOM.ReadHoldingRegisters(slaveID, 0xFFF3, 2);
                                    // Only the first of the two registers read at 0xFFF3 becomes
                                    // the count, so a DL301 count is at most 65535. The second
                                    // register is read but not used.
                                    Server_recordCount = input2[0];
                                    //寫入要讀取的第一筆資料
                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0xFFF7, input3);
                                    //讀取記錄間隔時間
                                    ushort[] input4 = ModbusCOM.ReadInputRegisters(slaveID, 0xFFF5, 1);

                                    //取得秒數基數
                                    switch (input4[0] & 0x00FF)
                                    {
                                        // Only the low byte of the register at 0xFFF5 selects the
                                        // interval; the high byte is masked off. For example,
                                        // 0x0104 masks to 4 and gives 300 seconds. Any code above
                                        // 0x0B falls back to 10 seconds.
                                        case 0x0000: interval = 10; break; //10 second
                                        case 0x0001: interval = 20; break; //20 second
                                        case 0x0002: interval = 30; break; //30 second
                                        case 0x0003: interval = 60; break; //1 Min.
                                        case 0x0004: interval = 5 * 60; break; // 5 Mins.
                                        case 0x0005: interval = 10 * 60; break; // 10 Mins.
                                        case 0x0006: interval = 60 * 60; break; // 1 hour
                                        case 0x0007: interval = 2 * 60 * 60; break; // 2 hours
                                        case 0x0008: interval = 6 * 60 * 60; break; // 6 hours
                                        case 0x0009: interval = 6 * 60 * 60; break; // 6 hours
                                        case 0x000A: interval = 12 * 60 * 60; break; // 12 hours
                                        case 0x000B: interval = 24 * 60 * 60; break; // 24 hours
                                        default: interval = 10; break; //10 second
                                    }
                                    // Leaves the retry loop only after all three steps succeeded.
                                    // A throw from any of them repeats all three on the next
                                    // attempt, including the count read.
                                    break;
                                }
                                catch (Exception e)
                                {
                                    // On the fifth failure the loss is logged and the loop ends.
                                    // Server_recordCount keeps whatever the last attempt stored,
                                    // which is nonzero if the count read succeeded and a later
                                    // step then failed.
                                    if (headerRetry == 4)
                                    {
                                        time_errorlog = DateTime.Now.ToString();
                                        // The same localized Lost_RS485_Connection text is used
                                        // for every lost-read message in this method, whatever
                                        // protocol the logger uses.
                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                        break;
                                    }
                                    headerRetry++;
                                    Thread.Sleep(1000);
                                }
                            }
                        }
                        else if (listName[ip_index] == "DL-100_485")
                        {
                            // This model is read with text commands through sendCommandToCOMRL.
                            // Each reply is cut at fixed positions, so a shorter reply makes
                            // Substring throw, and that counts as a failed attempt.
                            while (headerRetry < 5)
                            {
                                try
                                {
                                    response = sendCommandToCOMRL(StringResources.StringLookup.GetString(39008) + slaveID.ToString("00") + StringResources.StringLookup.GetString(39014));
                                    // The four hex characters from offset 3 are the record count:
                                    // "01F4" gives 500. The same number is kept in intContact1 for
                                    // the later log fetch.
                                    string strTemp1 = response.Substring(3, 4);
                                    intContact1 = Convert.ToInt32(strTemp1, 16);
                                    Server_recordCount = Convert.ToInt32(strTemp1, 16);

                                    // Two characters from offset 3 of a second reply select the
                                    // interval, matched as text. "0A" gives 12 hours, and a
                                    // lower-case "0a" or any unknown code falls back to 10
                                    // seconds.
                                    string unit = sendCommandToCOMRL(StringResources.StringLookup.GetString(39020) + slaveID.ToString("00") + StringResources.StringLookup.GetString(39026)).Substring(3, 2);
                                    switch (unit)
                                    {
                                        case "00": interval = 10; break;
                                        case "01": interval = 20; break;
                                        case "02": interval = 30; break;
                                        case "03": interval = 1 * 60; break;
                                        case "04": interval = 5 * 60; break;
                                        case "05": interval = 10 * 60; break;
                                        case "06": interval = 30 * 60; break;
                                        case "07": interval = 60 * 60; break;
                                        case "08": interval = 2 * 60 * 60; break;
                                        case "09": interval = 6 * 60 * 60; break;
                                        case "0A": interval = 12 * 60 * 60; break;
                                        case "0B": interval = 24 * 60 * 60; break;
                                        default: interval = 10; break;
                                    }

                                    // The clock reply holds six two-character hex fields from
                                    // offset 3: years since 2000, month, day, hour, minute and
                                    // second. A minute field "1E" gives 30. The result is the
                                    // reference time used when neither store has a last time.
                                    string clockReply = sendCommandToCOMRL(StringResources.StringLookup.GetString(39008) + slaveID.ToString("00") + StringResources.StringLookup.GetString(39026));
                                    Year = Convert.ToInt32(clockReply.Substring(3, 2), 16) + 2000;
                                    Month = Convert.ToInt32(clockReply.Substring(5, 2), 16);
                                    Day = Convert.ToInt32(clockReply.Substring(7, 2), 16);
                                    Hour = Convert.ToInt32(clockReply.Substring(9, 2), 16);
                                    Min = Convert.ToInt32(clockReply.Substring(11, 2), 16);
                                    Sec = Convert.ToInt32(clockReply.Substring(13, 2), 16);
                                    // The DateTime constructor throws on an impossible field such
                                    // as month 0, which also counts as a failed header attempt.
                                    recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                    break;
                                }
                                catch (Exception e6)
                                {
                                    if (headerRetry == 4)
                                    {
                                        time_errorlog = DateTime.Now.ToString();
                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                        break;
                                    }
                                    headerRetry++;
                                    Thread.Sleep(1000);
                                }
                            }
                        }
                        else
                        {
                            // Other models give the count as a 32-bit value over two registers at
                            // 0x0366, low word first. Registers [0x86A0, 0x0001] give 0x186A0,
                            // which is 100000.
                            while (headerRetry < 5)
                            {
                                try
                                {
                                    input2 = ModbusCOM.ReadHoldingRegisters(slaveID, 0x0366, 2);
                                    Server_recordCount = (UInt32)((input2[1] << 16) | input2[0]);
                                    break;
                                }
                                catch (Exception e)
                                {
                                    // The fifth failure logs the loss and leaves
                                    // Server_recordCount at 0, so this logger is skipped.
                                    if (headerRetry == 4)
                                    {
                                        time_errorlog = DateTime.Now.ToString();
                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                        break;
                                    }
                                    headerRetry++;
                                    Thread.Sleep(1000);
                                }
                            }
                        }


                        // Nothing is read when the device reports no records or when the header
                        // read never produced a count.
                        if (Server_recordCount > 0)
                        {
                            //取得DB端記錄筆數
                            DateTime lastRecordTime = new DateTime();
                            DateTime lastRecordTime_MySQL = new DateTime();
                            string dateTimeLog = "";
                            // A store that is off keeps DateTime's default time, year 1. That
                            // fails every "Year > 2000" test below, so that store's pass starts
                            // from record 0.
                            if (logToMdb) lastRecordTime = db_client.GetRecordLast(listMAC[ip_index]);
                            if (chkMySQL) lastRecordTime_MySQL = db_server.GetRecordLast(listMAC[ip_index]);

                            // The index of the first device record to read in the current pass.
                            // Records before it are treated as already stored.
                            long sqlCount = 0;

                            // Pass 0 fills the local store and pass 1 the server store, each from
                            // its own start index. When both stores are on, the same device
                            // records can be read twice, once per pass.
                            for (int ii = 0; ii < 2; ii++)
                            {
                                // Each pass starts from the first record unless its own store resumes.
                                sqlCount = 0;
                                LoopCount = 0;
                                // The resume for the block-read models. It is taken when either
                                // store has a real last time, and never for DL301 or DL-100_485,
                                // which use the time-based resumes below.
                                if ((lastRecordTime.Year > 2000 || lastRecordTime_MySQL.Year > 2000) && (listName[ip_index] != "DL301" && listName[ip_index] != "DL-100_485"))
                                {
                                    // Each store's last record time is sent as six registers:
                                    // year, month, day, hour, minute and second. The year is sent
                                    // in full, not as an offset from 2000.
                                    ushort[] sqlData = { (ushort)lastRecordTime.Year, (ushort)lastRecordTime.Month, (ushort)lastRecordTime.Day, (ushort)lastRecordTime.Hour, (ushort)lastRecordTime.Minute, (ushort)lastRecordTime.Second };
                                    ushort[] sqlData_MySQL = { (ushort)lastRecordTime_MySQL.Year, (ushort)lastRecordTime_MySQL.Month, (ushort)lastRecordTime_MySQL.Day, (ushort)lastRecordTime_MySQL.Hour, (ushort)lastRecordTime_MySQL.Minute, (ushort)lastRecordTime_MySQL.Second };

                                    try
                                    {
                                        // continue inside the try skips the whole pass for a store
                                        // that is off, without touching the device.
                                        if ((ii == 0 && !logToMdb) || (ii == 1 && !chkMySQL)) continue;
                                        if (ii == 0 && logToMdb) ModbusCOM.WriteMultipleRegisters(slaveID, 0x0382, sqlData);
                                        else if (ii == 1 && chkMySQL) ModbusCOM.WriteMultipleRegisters(slaveID, 0x0382, sqlData_MySQL);
                                        // The device answers at 0x0380 with the record index that
                                        // matches the time just written, low word first, in the
                                        // same layout as the count at 0x0366.
                                        ushort[] input1 = ModbusCOM.ReadHoldingRegisters(slaveID, 0x0380, 2);
                                        sqlCount = (UInt32)((input1[1] << 16) | input1[0]);
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure here leaves the pass loop itself, so neither
                                        // this pass nor any later pass reads records for this
                                        // logger.
                                        break;
                                    }
                                    // An index above 600000 is taken as no match, and the pass
                                    // starts from record 0.
                                    if (sqlCount > 600000) sqlCount = 0;
                                }
                                else if ((ii == 0 ? lastRecordTime : lastRecordTime_MySQL).Year > 2000 && listName[ip_index] == "DL301")
                                {
                                    if ((ii == 0 && !logToMdb) || (ii == 1 && !chkMySQL)) continue;
                                    // Six registers are read at 0xFFF9, but only the first three
                                    // are decoded. Each packs two byte fields, high byte first, so
                                    // a third register of 0x1E2D gives minute 30 and second 45.
                                    ushort[] input2_Read = ModbusCOM.ReadInputRegisters(slaveID, 0xFFF9, 6);
                                    Year = (input2_Read[0] >> 8) + 2000;
                                    Month = input2_Read[0] & 0x00FF;
                                    Day = input2_Read[1] >> 8;
                                    Hour = input2_Read[1] & 0x00FF;
                                    Min = input2_Read[2] >> 8;
                                    Sec = input2_Read[2] & 0x00FF;
                                    recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                    TimeSpan span_databack = (ii == 0 ? lastRecordTime : lastRecordTime_MySQL) - recordTime;
                                    ushort[] input5 = new ushort[2];
                                    // Example: a store one hour ahead of the device clock with a
                                    // 60-second interval gives 3600 / 60 = 60. Convert.ToInt32
                                    // rounds the seconds first, and the division is integer, so a
                                    // partial interval is dropped.
                                    LoopCount = Convert.ToInt32(span_databack.TotalSeconds) / Convert.ToInt32(interval);
                                    input5[0] = (ushort)LoopCount;
                                    // The count is written to 0xFFF7, the register the header
                                    // cleared, and read back as sqlCount. Only its low 16 bits are
                                    // sent, since the cast to ushort keeps just those.
                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0xFFF7, input5);
                                    ushort[] input7 = ModbusCOM.ReadHoldingRegisters(slaveID, 0xFFF7, 2);
                                    sqlCount = (UInt32)((input7[1] << 16) | input7[0]);
                                    // A read-back above 10000 is taken as invalid, and this pass
                                    // starts from record 0.
                                    if (sqlCount > 10000) sqlCount = 0;
                                }
                                else if ((ii == 0 ? lastRecordTime : lastRecordTime_MySQL).Year > 2000 && listName[ip_index] == "DL-100_485")
                                {
                                    if ((ii == 0 && !logToMdb) || (ii == 1 && !chkMySQL)) continue;
                                    string last_time = sendCommandToCOMRL(StringResources.StringLookup.GetString(39008) + slaveID.ToString("00") + StringResources.StringLookup.GetString(39026));

                                    Year = Convert.ToInt32(last_time.Substring(3, 2), 16) + 2000;
                                    Month = Convert.ToInt32(last_time.Substring(5, 2), 16);
                                    Day = Convert.ToInt32(last_time.Substring(7, 2), 16);
                                    Hour = Convert.ToInt32(last_time.Substring(9, 2), 16);
                                    Min = Convert.ToInt32(last_time.Substring(11, 2), 16);
                                    Sec = Convert.ToInt32(last_time.Substring(13, 2), 16);
                                    recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                    // Only the pass whose store is on sets LoopCount, using that
                                    // store's own last time. For example, an 1800-second gap at a
                                    // 600-second interval gives 1800 / 600 = 3.
                                    if (ii == 0 && logToMdb)
                                    {
                                        TimeSpan span_databack = lastRecordTime - recordTime;
                                        LoopCount = Convert.ToInt32(span_databack.TotalSeconds) / Convert.ToInt32(interval);
                                    }
                                    if (ii == 1 && chkMySQL)
                                    {
                                        TimeSpan span_databack = lastRecordTime_MySQL - recordTime;
                                        LoopCount = Convert.ToInt32(span_databack.TotalSeconds) / Convert.ToInt32(interval);
                                    }
                                }

                                // Also reached by passes that skipped every resume branch. A store
                                // that is off does no reading at all in its pass.
                                if ((ii == 0 && !logToMdb) || (ii == 1 && !chkMySQL)) continue;

                                // The model tests below are tried in order, and several match by
                                // substring, so the order decides which layout applies. The
                                // DL-100_485 test comes before the broader "DL-100" test further
                                // down.
                                if (listName[ip_index].IndexOf(StringResources.StringLookup.GetString(946)) > -1)
                                {
                                    // When the device holds fewer than 17 records, the limit
                                    // Server_recordCount - 17 is negative. Since sqlCount is never
                                    // negative, this branch is then always taken and nothing is
                                    // read.
                                    if (sqlCount > Server_recordCount - 17)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        // Blocks of 17 start at sqlCount and continue while i
                                        // stays below Server_recordCount - 17. With 100 records
                                        // and a start of 0, i runs 0, 17, 34, 51, 68, so records 0
                                        // to 84 are read in this call.
                                        for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            // Copies the low 4 bytes of the 64-bit index into two
                                            // registers. On little-endian hardware, index 70000
                                            // (0x11170) becomes pointerRegisters[0] = 0x1170 (4464) and
                                            // pointerRegisters[1] = 1.
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);

                                            //判斷資料讀取是否成功，是否要顯示time out錯誤
                                            while (true)
                                            {
                                                try
                                                {
                                                    // Writing the index to 0x0368 selects the block. The
                                                    // read at 0x1000 then returns 119 registers, 17
                                                    // records of 7 registers each, within the
                                                    // 125-register limit of a single Modbus read.
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 119);

                                                    for (int ii1 = 0; ii1 < 17; ii1++)
                                                    {
                                                        // Record layout, 7 registers: two raw counters,
                                                        // humidity in hundredths, signed temperature in
                                                        // hundredths, then three registers of packed time.
                                                        valueB = input7[ii1 * 7 + 0] / 1.0;
                                                        podium = input7[ii1 * 7 + 1] / 1.0;
                                                        relhum = input7[ii1 * 7 + 2] / 100.0;
                                                        // Temperature is a 16-bit two's-complement value in
                                                        // hundredths of a degree. A raw 2534 gives 25.34,
                                                        // and 65000 gives -(536 / 100) = -5.36.
                                                        if (input7[ii1 * 7 + 3] < 32767)
                                                            tempcelsius = input7[ii1 * 7 + 3] / 100.0;
                                                        else
                                                            tempcelsius = -((65536 - input7[ii1 * 7 + 3]) / 100.0);

                                                        vpsat = (17.27 * tempcelsius) / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = (237.7 * vpsat) / (17.27 - vpsat);
                                                        // The stored dew point is the value of this last
                                                        // line, temperature minus (100 - humidity) / 5,
                                                        // which replaces the value from the two lines above.
                                                        // For example, 25.00 °C at 60.00 % gives 25 - 40 / 5
                                                        // = 17.0.
                                                        dewpoint = tempcelsius - ((100.0 - relhum) / 5);

                                                        // Time is packed two bytes per register, high byte
                                                        // first: years since 2000 and month, then day and
                                                        // hour, then minute and second.
                                                        Year = (input7[ii1 * 7 + 4] >> 8) + 2000;
                                                        Month = input7[ii1 * 7 + 4] & 0x00FF;
                                                        Day = input7[ii1 * 7 + 5] >> 8;
                                                        Hour = input7[ii1 * 7 + 5] & 0x00FF;
                                                        Min = input7[ii1 * 7 + 6] >> 8;
                                                        Sec = input7[ii1 * 7 + 6] & 0x00FF;
                                                        // An impossible packed field makes the DateTime
                                                        // constructor throw. The catch below then retries
                                                        // the whole block, so records of that block already
                                                        // handed to the store are handed over again.
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        podium_s = podium.ToString();
                                                        valueB_s = valueB.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");

                                                        // Pass 0 gives the local store the DateTime itself.
                                                        // Pass 1 gives the server a "yyyy-MM-dd HH:mm:ss"
                                                        // string. Both go through the DL303 inserts.
                                                        if (ii == 0 && logToMdb) db_client.AddData_DL303(listMAC[ip_index], recordTime, valueB_s, podium_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL303(listMAC[ip_index], dateTimeLog, valueB_s, podium_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    // Leaves the retry loop only after all 17 records of
                                                    // the block have been handed to the store.
                                                    break;
                                                }
                                                catch (Exception e)
                                                {
                                                    // After the fifth failure the loss is logged once,
                                                    // and readFinished stops the remaining blocks of this
                                                    // pass and the next.
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (listName[ip_index] == "DL-100_485")
                                {
                                    // When the store already holds at least as many records as the
                                    // device reports, this pass has nothing to read.
                                    if (LoopCount >= Server_recordCount)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                        while (true)
                                        {
                                            try
                                            {
                                                // The whole log is fetched in one call, with the
                                                // header count intContact1 passed along. The first
                                                // character is dropped and the rest is split on '%',
                                                // so records[k] is the k-th record.
                                                logResponse = Read100TLogComm(StringResources.StringLookup.GetString(60) + slaveID.ToString("00") + StringResources.StringLookup.GetString(39246), intContact1);
                                                string logBody = logResponse.Remove(0, 1);
                                                string[] records = logBody.Split(new char[] { '%' });
                                                // The records carry no timestamps of their own;
                                                // times are made from the reference time plus whole
                                                // intervals. The first saved record is placed
                                                // (LoopCount + 1) intervals after the reference,
                                                // which itself stays as read.
                                                DateTime stamp = recordTime.AddSeconds((LoopCount + 1) * interval);
                                                // Starts at LoopCount so that records already in the
                                                // store, or saved by an earlier try, are skipped.
                                                for (int ii1 = LoopCount; ii1 < Server_recordCount; ii1++)
                                                {
                                                    tempcelsius = Convert.ToDouble(records[ii1].Substring(1, 5));
                                                    relhum = Convert.ToDouble(records[ii1].Substring(7, 5));
                                                    Tcelsius_s = tempcelsius.ToString("0.0#");
                                                    RH_s = relhum.ToString("0.0#");
                                                    if (ii == 0 && logToMdb) db_client.AddData_DL100T485(listMAC[ip_index], RH_s, Tcelsius_s, stamp);
                                                    if (ii == 1 && chkMySQL)
                                                    {
                                                        dateTimeLog = stamp.ToString("yyyy-MM-dd HH:mm:ss");
                                                        db_server.AddData_DL100T485(listMAC[ip_index], dateTimeLog, RH_s, Tcelsius_s);
                                                    }
                                                    // LoopCount and stamp advance together, one interval
                                                    // per saved record. With LoopCount 3 and a
                                                    // 600-second interval, records 3, 4 and 5 are
                                                    // stamped 40, 50 and 60 minutes after the reference.
                                                    LoopCount = ii1 + 1;
                                                    stamp = stamp.AddSeconds(interval);
                                                }
                                                // Reached once every reported record is saved;
                                                // LoopCount then equals Server_recordCount.
                                                break;
                                            }
                                            catch (Exception e)
                                            {
                                                // On the fifth failure across the logger, the loss
                                                // is logged and readFinished is set. The remaining
                                                // records of this pass are then not saved.
                                                if (j >= 4)
                                                {
                                                    time_errorlog = DateTime.Now.ToString();
                                                    ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                    log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                    readFinished = true;
                                                    break;
                                                }
                                                j++;
                                                Thread.Sleep(1000);
                                            }
                                        }
                                }
                                else if (listName[ip_index] == "DL301")
                                {
                                    // DL301 reads 20 records per block. When fewer than 20 lie
                                    // beyond the start index, there is nothing to read in this
                                    // pass.
                                    if (sqlCount > Server_recordCount - 20)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        // This clock read sits outside any retry loop. A failure
                                        // here goes to the outer catch and ends reading for this
                                        // logger, for both passes.
                                        ushort[] timeRegs = ModbusCOM.ReadInputRegisters(slaveID, 0xFFF9, 6);
                                        Year = (timeRegs[0] >> 8) + 2000;
                                        Month = timeRegs[0] & 0x00FF;
                                        Day = timeRegs[1] >> 8;
                                        Hour = timeRegs[1] & 0x00FF;
                                        Min = timeRegs[2] >> 8;
                                        Sec = timeRegs[2] & 0x00FF;
                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                        // The clock is moved forward by LoopCount + 1 intervals:
                                        // with LoopCount 60 and a 60-second interval, the first
                                        // record read is stamped 61 minutes after the clock. With
                                        // no resume, LoopCount is 0 and the first record is
                                        // stamped one interval after it.
                                        recordTime = recordTime.AddSeconds((LoopCount + 1.0) * interval);
                                        // Blocks of 20: with 100 records and a start of 0, i runs
                                        // 0, 20, 40, 60, so records 0 to 79 are read in this call.
                                        for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            while (true)
                                            {
                                                try
                                                {
                                                    // For this model the block index goes to 0xFFF7.
                                                    // Then 80 registers are read at 0x010F: 20 records
                                                    // of 4 registers, of which only the first two are
                                                    // used, temperature then humidity.
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0xFFF7, pointerRegisters);
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x010F, 80);
                                                    for (int ii1 = 0; ii1 < 20; ii1++)
                                                    {
                                                        relhum = input7[ii1 * 4 + 1] / 100.0;
                                                        // The same two's-complement rule as elsewhere but
                                                        // with temperature first: a raw 64536 gives -(1000 /
                                                        // 100) = -10.00.
                                                        if (input7[ii1 * 4 + 0] < 32767) tempcelsius = input7[ii1 * 4 + 0] / 100.0;
                                                        else tempcelsius = -((65536 - input7[ii1 * 4 + 0]) / 100.0);
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        // DL301 records carry no time of their own. Each is
                                                        // stamped with recordTime, which then steps one
                                                        // interval. Both stores use the DL100T485 inserts.
                                                        if (ii == 0 && logToMdb) db_client.AddData_DL100T485(listMAC[ip_index], RH_s, Tcelsius_s, recordTime);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL100T485(listMAC[ip_index], dateTimeLog, RH_s, Tcelsius_s);
                                                        }
                                                        recordTime = recordTime.AddSeconds(interval);
                                                    }
                                                    break;
                                                }
                                                catch (Exception e)
                                                {
                                                    // A failure after part of the block has been stamped
                                                    // retries the block with recordTime already advanced
                                                    // for those records.
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (listName[ip_index] == StringResources.StringLookup.GetString(1336))
                                {
                                    // There is no early readFinished check here: when the start
                                    // index is past the limit, the loop simply runs zero times.
                                    for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);

                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 120 registers are read: 20 records of 6 registers
                                            // each.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 120);
                                            for (int ii1 = 0; ii1 < 20; ii1++)
                                            {
                                                // Layout: one raw counter, humidity, signed
                                                // temperature, then three packed time registers.
                                                // Rows are stored through the DL301 inserts.
                                                valueB = input7[ii1 * 6 + 0] / 1.0;
                                                relhum = input7[ii1 * 6 + 1] / 100.0;
                                                if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                Day = input7[ii1 * 6 + 4] >> 8;
                                                Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                Min = input7[ii1 * 6 + 5] >> 8;
                                                Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                // Each record here carries its own time, so a retry
                                                // or a second pass stores the same timestamps again
                                                // rather than computed ones.
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                valueB_s = valueB.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                if (ii == 0 && logToMdb) db_client.AddData_DL301(listMAC[ip_index], recordTime, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL301(listMAC[ip_index], dateTimeLog, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine(StringResources.StringLookup.GetString(39256) + ee.Message);
                                            // break leaves only the block loop; the next pass, if
                                            // its store is on, starts reading from its own start
                                            // index.
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-1023") > -1)
                                {
                                    // Blocks of 7: with 50 records and a start of 0, i runs 0, 7,
                                    // ..., 42, so records 0 to 48 are read in this call.
                                    for (long i = sqlCount; i < Server_recordCount - 7; i = i + 7)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        // Progress goes to the console only, showing the block's
                                        // start index.
                                        Console.WriteLine(StringResources.StringLookup.GetString(39306) + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 112 registers are read, 7 records of 16 registers
                                            // each. That is three raw counters, humidity,
                                            // temperature, three time registers and eight raw
                                            // channel values.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 112);
                                            for (int ii1 = 0; ii1 < 7; ii1++)
                                            {
                                                valueA = input7[ii1 * 16 + 0] / 1.0;
                                                valueB = input7[ii1 * 16 + 1] / 1.0;
                                                podium = input7[ii1 * 16 + 2] / 1.0;
                                                relhum = input7[ii1 * 16 + 3] / 100.0;
                                                // A raw 1000 gives 10.00; 65436 gives -(100 / 100) =
                                                // -1.00.
                                                if (input7[ii1 * 16 + 4] < 32767) tempcelsius = input7[ii1 * 16 + 4] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 16 + 4]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                // As in the other branches, the stored dew point is
                                                // temperature minus (100 - humidity) / 5: 20.00 °C
                                                // at 80.00 % gives 16.0.
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 16 + 5] >> 8) + 2000;
                                                Month = input7[ii1 * 16 + 5] & 0x00FF;
                                                Day = input7[ii1 * 16 + 6] >> 8;
                                                Hour = input7[ii1 * 16 + 6] & 0x00FF;
                                                Min = input7[ii1 * 16 + 7] >> 8;
                                                Sec = input7[ii1 * 16 + 7] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                                // The eight channel registers are stored as plain
                                                // unscaled numbers, unlike humidity and temperature,
                                                // which are divided by 100.
                                                tc1 = input7[ii1 * 16 + 8] / 1.0;
                                                tc2 = input7[ii1 * 16 + 9] / 1.0;
                                                tc3 = input7[ii1 * 16 + 10] / 1.0;
                                                tc4 = input7[ii1 * 16 + 11] / 1.0;
                                                tc5 = input7[ii1 * 16 + 12] / 1.0;
                                                tc6 = input7[ii1 * 16 + 13] / 1.0;
                                                tc7 = input7[ii1 * 16 + 14] / 1.0;
                                                tc8 = input7[ii1 * 16 + 15] / 1.0;

                                                valueA_s = valueA.ToString();
                                                podium_s = podium.ToString();
                                                valueB_s = valueB.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                TC1_DATA = tc1.ToString();
                                                TC2_DATA = tc2.ToString();
                                                TC3_DATA = tc3.ToString();
                                                TC4_DATA = tc4.ToString();
                                                TC5_DATA = tc5.ToString();
                                                TC6_DATA = tc6.ToString();
                                                TC7_DATA = tc7.ToString();
                                                TC8_DATA = tc8.ToString();
                                                // All eight channel texts follow the three counters
                                                // and the climate values in one store call per
                                                // record.
                                                if (ii == 0 && logToMdb) db_client.AddData_DL1023(listMAC[ip_index], recordTime, podium_s, valueA_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL1023(listMAC[ip_index], dateTimeLog, podium_s, valueA_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine(StringResources.StringLookup.GetString(39372) + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-1020") > -1)
                                {
                                    // The same 7-record blocks as DL-1023, but with a shorter
                                    // record.
                                    for (long i = sqlCount; i < Server_recordCount - 7; i = i + 7)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine(StringResources.StringLookup.GetString(39424) + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 98 registers are read, 7 records of 14 registers:
                                            // one counter, humidity, temperature, three time
                                            // registers and eight channels.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 98);
                                            for (int ii1 = 0; ii1 < 7; ii1++)
                                            {
                                                valueA = input7[ii1 * 14 + 0] / 1.0;
                                                relhum = input7[ii1 * 14 + 1] / 100.0;
                                                if (input7[ii1 * 14 + 2] < 32767) tempcelsius = input7[ii1 * 14 + 2] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 14 + 2]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                // The time registers start at offset 3 in this
                                                // layout. A third time register of 0x3B00 gives
                                                // minute 59 and second 0.
                                                Year = (input7[ii1 * 14 + 3] >> 8) + 2000;
                                                Month = input7[ii1 * 14 + 3] & 0x00FF;
                                                Day = input7[ii1 * 14 + 4] >> 8;
                                                Hour = input7[ii1 * 14 + 4] & 0x00FF;
                                                Min = input7[ii1 * 14 + 5] >> 8;
                                                Sec = input7[ii1 * 14 + 5] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                                tc1 = input7[ii1 * 14 + 6] / 1.0;
                                                tc2 = input7[ii1 * 14 + 7] / 1.0;
                                                tc3 = input7[ii1 * 14 + 8] / 1.0;
                                                tc4 = input7[ii1 * 14 + 9] / 1.0;
                                                tc5 = input7[ii1 * 14 + 10] / 1.0;
                                                tc6 = input7[ii1 * 14 + 11] / 1.0;
                                                tc7 = input7[ii1 * 14 + 12] / 1.0;
                                                tc8 = input7[ii1 * 14 + 13] / 1.0;

                                                valueA_s = valueA.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                TC1_DATA = tc1.ToString();
                                                TC2_DATA = tc2.ToString();
                                                TC3_DATA = tc3.ToString();
                                                TC4_DATA = tc4.ToString();
                                                TC5_DATA = tc5.ToString();
                                                TC6_DATA = tc6.ToString();
                                                TC7_DATA = tc7.ToString();
                                                TC8_DATA = tc8.ToString();
                                                // This model stores one counter less than DL-1023,
                                                // through its own DL1020 inserts.
                                                if (ii == 0 && logToMdb) db_client.AddData_DL1020(listMAC[ip_index], recordTime, valueA_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL1020(listMAC[ip_index], dateTimeLog, valueA_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read DL-1020 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-1033") > -1)
                                {
                                    // The same 7-record blocks as the two branches above.
                                    for (long i = sqlCount; i < Server_recordCount - 7; i = i + 7)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine(StringResources.StringLookup.GetString(39518) + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 105 registers are read, 7 records of 15 registers:
                                            // two counters, humidity, temperature, three time
                                            // registers and eight channels.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 105);
                                            for (int ii1 = 0; ii1 < 7; ii1++)
                                            {
                                                valueA = input7[ii1 * 15 + 0] / 1.0;
                                                podium = input7[ii1 * 15 + 1] / 1.0;
                                                relhum = input7[ii1 * 15 + 2] / 100.0;
                                                if (input7[ii1 * 15 + 3] < 32767) tempcelsius = input7[ii1 * 15 + 3] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 15 + 3]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 15 + 4] >> 8) + 2000;
                                                Month = input7[ii1 * 15 + 4] & 0x00FF;
                                                Day = input7[ii1 * 15 + 5] >> 8;
                                                Hour = input7[ii1 * 15 + 5] & 0x00FF;
                                                Min = input7[ii1 * 15 + 6] >> 8;
                                                Sec = input7[ii1 * 15 + 6] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                                tc1 = input7[ii1 * 15 + 7] / 1.0;
                                                tc2 = input7[ii1 * 15 + 8] / 1.0;
                                                tc3 = input7[ii1 * 15 + 9] / 1.0;
                                                tc4 = input7[ii1 * 15 + 10] / 1.0;
                                                tc5 = input7[ii1 * 15 + 11] / 1.0;
                                                tc6 = input7[ii1 * 15 + 12] / 1.0;
                                                tc7 = input7[ii1 * 15 + 13] / 1.0;
                                                tc8 = input7[ii1 * 15 + 14] / 1.0;

                                                valueA_s = valueA.ToString();
                                                podium_s = podium.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                TC1_DATA = tc1.ToString();
                                                TC2_DATA = tc2.ToString();
                                                TC3_DATA = tc3.ToString();
                                                TC4_DATA = tc4.ToString();
                                                TC5_DATA = tc5.ToString();
                                                TC6_DATA = tc6.ToString();
                                                TC7_DATA = tc7.ToString();
                                                TC8_DATA = tc8.ToString();
                                                // Rows of this model are stored through the DL1022
                                                // insert methods of both stores.
                                                if (ii == 0 && logToMdb) db_client.AddData_DL1022(listMAC[ip_index], recordTime, podium_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL1022(listMAC[ip_index], dateTimeLog, podium_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read DL-1033 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-1038") > -1)
                                {
                                    // The same 7-record blocks as the branches above.
                                    for (long i = sqlCount; i < Server_recordCount - 7; i = i + 7)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine(StringResources.StringLookup.GetString(39612) + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 119 registers are read, 7 records of 17 registers:
                                            // four raw counters ahead of humidity and temperature,
                                            // then time and eight channels.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 119);
                                            for (int ii1 = 0; ii1 < 7; ii1++)
                                            {
                                                valueA = input7[ii1 * 17 + 0] / 1.0;
                                                valueB = input7[ii1 * 17 + 1] / 1.0;
                                                podium = input7[ii1 * 17 + 2] / 1.0;
                                                valueD = input7[ii1 * 17 + 3] / 1.0;
                                                relhum = input7[ii1 * 17 + 4] / 100.0;
                                                // Temperature sits at offset 5 in this layout. A raw
                                                // 3000 gives 30.00.
                                                if (input7[ii1 * 17 + 5] < 32767) tempcelsius = input7[ii1 * 17 + 5] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 17 + 5]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 17 + 6] >> 8) + 2000;
                                                Month = input7[ii1 * 17 + 6] & 0x00FF;
                                                Day = input7[ii1 * 17 + 7] >> 8;
                                                Hour = input7[ii1 * 17 + 7] & 0x00FF;
                                                Min = input7[ii1 * 17 + 8] >> 8;
                                                Sec = input7[ii1 * 17 + 8] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);
                                                tc1 = input7[ii1 * 17 + 9] / 1.0;
                                                tc2 = input7[ii1 * 17 + 10] / 1.0;
                                                tc3 = input7[ii1 * 17 + 11] / 1.0;
                                                tc4 = input7[ii1 * 17 + 12] / 1.0;
                                                tc5 = input7[ii1 * 17 + 13] / 1.0;
                                                tc6 = input7[ii1 * 17 + 14] / 1.0;
                                                tc7 = input7[ii1 * 17 + 15] / 1.0;
                                                tc8 = input7[ii1 * 17 + 16] / 1.0;

                                                valueA_s = valueA.ToString();
                                                podium_s = podium.ToString();
                                                valueB_s = valueB.ToString();
                                                valueD_s = valueD.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                TC1_DATA = tc1.ToString();
                                                TC2_DATA = tc2.ToString();
                                                TC3_DATA = tc3.ToString();
                                                TC4_DATA = tc4.ToString();
                                                TC5_DATA = tc5.ToString();
                                                TC6_DATA = tc6.ToString();
                                                TC7_DATA = tc7.ToString();
                                                TC8_DATA = tc8.ToString();
                                                // This is the only layout here that stores valueD,
                                                // passed after valueB in both insert calls.
                                                if (ii == 0 && logToMdb) db_client.AddData_DL1038(listMAC[ip_index], recordTime, podium_s, valueA_s, valueB_s, valueD_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL1038(listMAC[ip_index], dateTimeLog, podium_s, valueA_s, valueB_s, valueD_s, RH_s, Tcelsius_s, _dewpoint_s, TC1_DATA, TC2_DATA, TC3_DATA, TC4_DATA, TC5_DATA, TC6_DATA, TC7_DATA, TC8_DATA);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read DL-1038 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-210") > -1)
                                {
                                    // Blocks of 17, as in the first model branch.
                                    for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine("sqlEvent: " + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 102 registers are read, 17 records of 6 registers:
                                            // one counter, humidity, temperature and three time
                                            // registers.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 102);
                                            for (int ii1 = 0; ii1 < 17; ii1++)
                                            {
                                                valueA = input7[ii1 * 6 + 0] / 1.0;
                                                relhum = input7[ii1 * 6 + 1] / 100.0;
                                                if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                // 30.00 °C at 50.00 % gives 30 - 50 / 5 = 20.0.
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                Day = input7[ii1 * 6 + 4] >> 8;
                                                Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                Min = input7[ii1 * 6 + 5] >> 8;
                                                Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                valueA_s = valueA.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                // Rows are stored through the CL210 inserts.
                                                if (ii == 0 && logToMdb) db_client.AddData_CL210(listMAC[ip_index], recordTime, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_CL210(listMAC[ip_index], dateTimeLog, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read CL-210 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }

                                }
                                else if (listName[ip_index].IndexOf("DL-211") > -1)
                                {
                                    // Blocks of 17, each record 7 registers long.
                                    for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine("sqlEvent: " + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 119 registers are read, 17 records of 7 registers:
                                            // two counters, humidity, temperature and three time
                                            // registers.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 119);
                                            for (int ii1 = 0; ii1 < 17; ii1++)
                                            {
                                                valueA = input7[ii1 * 7 + 0] / 1.0;
                                                valueB = input7[ii1 * 7 + 1] / 1.0;
                                                relhum = input7[ii1 * 7 + 2] / 100.0;
                                                if (input7[ii1 * 7 + 3] < 32767) tempcelsius = input7[ii1 * 7 + 3] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 7 + 3]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 7 + 4] >> 8) + 2000;
                                                Month = input7[ii1 * 7 + 4] & 0x00FF;
                                                Day = input7[ii1 * 7 + 5] >> 8;
                                                Hour = input7[ii1 * 7 + 5] & 0x00FF;
                                                Min = input7[ii1 * 7 + 6] >> 8;
                                                Sec = input7[ii1 * 7 + 6] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                valueB_s = valueB.ToString();
                                                valueA_s = valueA.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                // Rows are stored through the CL211 inserts, with
                                                // valueB passed ahead of valueA.
                                                if (ii == 0 && logToMdb) db_client.AddData_CL211(listMAC[ip_index], recordTime, valueB_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_CL211(listMAC[ip_index], dateTimeLog, valueB_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read CL-210 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-208") > -1)
                                {
                                    // Blocks of 20 records of 5 registers.
                                    for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 100 registers are read: humidity, temperature and
                                            // three time registers per record. This layout has no
                                            // counter, and no dew point is made.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 100);
                                            for (int ii1 = 0; ii1 < 20; ii1++)
                                            {
                                                relhum = input7[ii1 * 5 + 0] / 100.0;
                                                if (input7[ii1 * 5 + 1] < 32767) tempcelsius = input7[ii1 * 5 + 1] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 5 + 1]) / 100.0);
                                                Year = (input7[ii1 * 5 + 2] >> 8) + 2000;
                                                Month = input7[ii1 * 5 + 2] & 0x00FF;
                                                Day = input7[ii1 * 5 + 3] >> 8;
                                                Hour = input7[ii1 * 5 + 3] & 0x00FF;
                                                Min = input7[ii1 * 5 + 4] >> 8;
                                                Sec = input7[ii1 * 5 + 4] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                // Local rows use AddData_DL101, while server rows
                                                // use AddData_DL100T485, the same server insert the
                                                // DL301 and DL-100_485 paths use.
                                                if (ii == 0 && logToMdb) db_client.AddData_DL101(listMAC[ip_index], recordTime, RH_s, Tcelsius_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_DL100T485(listMAC[ip_index], dateTimeLog, RH_s, Tcelsius_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read DL-208 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-212") > -1)
                                {
                                    // Blocks of 17 records of 7 registers.
                                    for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine("sqlEvent: " + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 119 registers are read: two counters, humidity,
                                            // temperature and three time registers per record.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 119);
                                            for (int ii1 = 0; ii1 < 17; ii1++)
                                            {
                                                valueA = input7[ii1 * 7 + 0] / 1.0;
                                                podium = input7[ii1 * 7 + 1] / 1.0;
                                                relhum = input7[ii1 * 7 + 2] / 100.0;
                                                if (input7[ii1 * 7 + 3] < 32767) tempcelsius = input7[ii1 * 7 + 3] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 7 + 3]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 7 + 4] >> 8) + 2000;
                                                Month = input7[ii1 * 7 + 4] & 0x00FF;
                                                Day = input7[ii1 * 7 + 5] >> 8;
                                                Hour = input7[ii1 * 7 + 5] & 0x00FF;
                                                Min = input7[ii1 * 7 + 6] >> 8;
                                                Sec = input7[ii1 * 7 + 6] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                podium_s = podium.ToString();
                                                valueA_s = valueA.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                // Rows are stored through the CL212 inserts.
                                                if (ii == 0 && logToMdb) db_client.AddData_CL212(listMAC[ip_index], recordTime, podium_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_CL212(listMAC[ip_index], dateTimeLog, podium_s, valueA_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read CL-212 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-206") > -1)
                                {
                                    // Blocks of 17 records of 6 registers.
                                    for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                    {
                                        ushort[] pointerRegisters = new ushort[2];
                                        long[] recordIndex = new long[2];
                                        recordIndex[0] = i;
                                        Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                        Console.WriteLine("sqlEvent: " + i.ToString());
                                        try
                                        {
                                            ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                            // 102 registers are read: one counter, humidity,
                                            // temperature and three time registers per record.
                                            ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 102);
                                            for (int ii1 = 0; ii1 < 17; ii1++)
                                            {
                                                valueC = input7[ii1 * 6 + 0] / 1.0;
                                                relhum = input7[ii1 * 6 + 1] / 100.0;
                                                if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                Day = input7[ii1 * 6 + 4] >> 8;
                                                Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                Min = input7[ii1 * 6 + 5] >> 8;
                                                Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                valueC_s = valueC.ToString();
                                                RH_s = relhum.ToString("0.0#");
                                                Tcelsius_s = tempcelsius.ToString("0.0#");
                                                _dewpoint_s = dewpoint.ToString("0.0#");
                                                Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                // The local call takes the counter after humidity
                                                // and temperature, while the server call takes it
                                                // first, as each insert's parameter list sets.
                                                if (ii == 0 && logToMdb) db_client.AddData_CL206(listMAC[ip_index], recordTime, RH_s, Tcelsius_s, valueC_s, _dewpoint_s);
                                                if (ii == 1 && chkMySQL)
                                                {
                                                    dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                    db_server.AddData_CL206(listMAC[ip_index], dateTimeLog, valueC_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Console.WriteLine("Read DL-206 error, error msg:" + ee.Message);
                                            break;
                                        }
                                    }

                                }
                                else if (listName[ip_index].IndexOf("DL-213") > -1)
                                {
                                    // DL-213 reads 10 records per block. When fewer than 10 lie
                                    // beyond the start index, there is nothing to read.
                                    if (sqlCount > Server_recordCount - 10)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        // With 35 records and a start of 5, i runs 5 and 15, so
                                        // records 5 to 24 are read in this call.
                                        for (long i = sqlCount; i < Server_recordCount - 10; i = i + 10)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            Console.WriteLine("sqlEvent: " + i.ToString());
                                            while (true)
                                            {
                                                try
                                                {
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    // 80 registers are read, 10 records of 8 registers:
                                                    // three counters, humidity, temperature and three
                                                    // time registers.
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 80);
                                                    for (int ii1 = 0; ii1 < 10; ii1++)
                                                    {
                                                        valueA = input7[ii1 * 8 + 0] / 1.0;
                                                        valueB = input7[ii1 * 8 + 1] / 1.0;
                                                        podium = input7[ii1 * 8 + 2] / 1.0;
                                                        relhum = input7[ii1 * 8 + 3] / 100.0;
                                                        if (input7[ii1 * 8 + 4] < 32767) tempcelsius = input7[ii1 * 8 + 4] / 100.0;
                                                        else tempcelsius = -((65536 - input7[ii1 * 8 + 4]) / 100.0);
                                                        vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                        // 10.00 °C at 90.00 % gives 10 - 10 / 5 = 8.0.
                                                        dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                        Year = (input7[ii1 * 8 + 5] >> 8) + 2000;
                                                        Month = input7[ii1 * 8 + 5] & 0x00FF;
                                                        Day = input7[ii1 * 8 + 6] >> 8;
                                                        Hour = input7[ii1 * 8 + 6] & 0x00FF;
                                                        Min = input7[ii1 * 8 + 7] >> 8;
                                                        Sec = input7[ii1 * 8 + 7] & 0x00FF;
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        podium_s = podium.ToString();
                                                        valueB_s = valueB.ToString();
                                                        valueA_s = valueA.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");
                                                        Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());
                                                        if (ii == 0 && logToMdb) db_client.AddData_CL213(listMAC[ip_index], recordTime, podium_s, valueA_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_CL213(listMAC[ip_index], dateTimeLog, podium_s, valueA_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    break;
                                                }
                                                catch (Exception ee)
                                                {
                                                    // Each failure is printed to the console before the
                                                    // shared failure count is checked.
                                                    Console.WriteLine("Read CL-213 error, error msg:" + ee.Message);
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-301") > -1)
                                {
                                    // The same 17-record blocks and 7-register layout as the first
                                    // model branch. It is reached only by names containing
                                    // "DL-301" that the earlier tests did not take.
                                    if (sqlCount > Server_recordCount - 17)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        for (long i = sqlCount; i < Server_recordCount - 17; i = i + 17)
                                        {
                                            if (readFinished) break;
                                            //判斷資料讀取是否成功，是否要顯示time out錯誤
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            Console.WriteLine("sqlEvent: " + i.ToString());
                                            while (true)
                                            {
                                                try
                                                {
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    // 119 registers, 17 records of 7 registers, with the
                                                    // same offsets as the first model branch.
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 119);

                                                    for (int ii1 = 0; ii1 < 17; ii1++)
                                                    {
                                                        valueB = input7[ii1 * 7 + 0] / 1.0;
                                                        podium = input7[ii1 * 7 + 1] / 1.0;
                                                        relhum = input7[ii1 * 7 + 2] / 100.0;
                                                        if (input7[ii1 * 7 + 3] < 32767)
                                                            tempcelsius = input7[ii1 * 7 + 3] / 100.0;
                                                        else
                                                            tempcelsius = -((65536 - input7[ii1 * 7 + 3]) / 100.0);

                                                        vpsat = (17.27 * tempcelsius) / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = (237.7 * vpsat) / (17.27 - vpsat);
                                                        dewpoint = tempcelsius - ((100.0 - relhum) / 5);

                                                        Year = (input7[ii1 * 7 + 4] >> 8) + 2000;
                                                        Month = input7[ii1 * 7 + 4] & 0x00FF;
                                                        Day = input7[ii1 * 7 + 5] >> 8;
                                                        Hour = input7[ii1 * 7 + 5] & 0x00FF;
                                                        Min = input7[ii1 * 7 + 6] >> 8;
                                                        Sec = input7[ii1 * 7 + 6] & 0x00FF;
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        podium_s = podium.ToString();
                                                        valueB_s = valueB.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");
                                                        Console.WriteLine(StringResources.StringLookup.GetString(39348) + recordTime.ToString());

                                                        // Rows go through the DL303 inserts, with the
                                                        // counters passed in the order shown.
                                                        if (ii == 0 && logToMdb) db_client.AddData_DL303(listMAC[ip_index], recordTime, podium_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL303(listMAC[ip_index], dateTimeLog, podium_s, valueB_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    break;
                                                }
                                                catch (Exception ee)
                                                {
                                                    // The console message is printed on every failure;
                                                    // only the fifth failure for this logger reaches the
                                                    // error list.
                                                    Console.WriteLine("Read DL-301 error, error msg:" + ee.Message);
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf("DL-100") > -1)
                                {
                                    // Twenty records per block. When fewer than 20 lie beyond the
                                    // start index, there is nothing to read.
                                    if (sqlCount > Server_recordCount - 20)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            while (true)
                                            {
                                                try
                                                {
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    // 120 registers, 20 records of 6 registers. The
                                                    // first register is a level in hundredths, unlike
                                                    // the raw counters of the other layouts.
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 120);

                                                    for (int ii1 = 0; ii1 < 20; ii1++)
                                                    {
                                                        // A raw level of 1234 gives 12.34. It is stored with
                                                        // the default ToString, not the "0.0#" format.
                                                        level = input7[ii1 * 6 + 0] / 100.0;
                                                        relhum = input7[ii1 * 6 + 1] / 100.0;
                                                        if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                        else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                        vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                        dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                        Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                        Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                        Day = input7[ii1 * 6 + 4] >> 8;
                                                        Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                        Min = input7[ii1 * 6 + 5] >> 8;
                                                        Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        level_s = level.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");

                                                        // Rows are stored through the DL1050 inserts of both
                                                        // stores.
                                                        if (ii == 0 && logToMdb) db_client.AddData_DL1050(listMAC[ip_index], recordTime, level_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL1050(listMAC[ip_index], dateTimeLog, level_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    break;
                                                }
                                                catch (Exception ee)
                                                {
                                                    Console.WriteLine("Read CL-100 error, error msg:" + ee.Message);
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (listName[ip_index].IndexOf(StringResources.StringLookup.GetString(4054)) > -1)
                                {
                                    // The same block size, layout and inserts as the DL-100 branch
                                    // above, chosen by another name test.
                                    if (sqlCount > Server_recordCount - 20)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            while (true)
                                            {
                                                try
                                                {
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    // 120 registers, 20 records of 6 registers, decoded
                                                    // exactly as in the DL-100 branch.
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 120);

                                                    for (int ii1 = 0; ii1 < 20; ii1++)
                                                    {
                                                        level = input7[ii1 * 6 + 0] / 100.0;
                                                        relhum = input7[ii1 * 6 + 1] / 100.0;
                                                        if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                        else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                        vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                        dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                        Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                        Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                        Day = input7[ii1 * 6 + 4] >> 8;
                                                        Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                        Min = input7[ii1 * 6 + 5] >> 8;
                                                        Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        level_s = level.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");

                                                        if (ii == 0 && logToMdb) db_client.AddData_DL1050(listMAC[ip_index], recordTime, level_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL1050(listMAC[ip_index], dateTimeLog, level_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    break;
                                                }
                                                catch (Exception ee)
                                                {
                                                    // Each failure is printed to the console before the
                                                    // shared failure count is checked.
                                                    Console.WriteLine(StringResources.StringLookup.GetString(39256) + ee.Message);
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any model not matched above is read with this layout: a raw
                                    // counter, humidity, temperature and three time registers, 20
                                    // records per block.
                                    if (sqlCount > Server_recordCount - 20)
                                    {
                                        readFinished = true;
                                    }
                                    else
                                    {
                                        for (long i = sqlCount; i < Server_recordCount - 20; i = i + 20)
                                        {
                                            if (readFinished) break;
                                            ushort[] pointerRegisters = new ushort[2];
                                            long[] recordIndex = new long[2];
                                            recordIndex[0] = i;
                                            Buffer.BlockCopy(recordIndex, 0, pointerRegisters, 0, 4);
                                            while (true)
                                            {
                                                try
                                                {
                                                    ModbusCOM.WriteMultipleRegisters(slaveID, 0x0368, pointerRegisters);
                                                    // 120 registers, 20 records of 6 registers.
                                                    ushort[] input7 = ModbusCOM.ReadInputRegisters(slaveID, 0x1000, 120);
                                                    for (int ii1 = 0; ii1 < 20; ii1++)
                                                    {
                                                        podium = input7[ii1 * 6 + 0] / 1.0;
                                                        relhum = input7[ii1 * 6 + 1] / 100.0;
                                                        if (input7[ii1 * 6 + 2] < 32767) tempcelsius = input7[ii1 * 6 + 2] / 100.0;
                                                        else tempcelsius = -((65536 - input7[ii1 * 6 + 2]) / 100.0);
                                                        vpsat = 17.27 * tempcelsius / (237.7 + tempcelsius) + Math.Log(Math.E, relhum / 100);
                                                        dewpoint = 237.7 * vpsat / (17.27 - vpsat);
                                                        dewpoint = tempcelsius - ((100 - relhum) / 5);
                                                        Year = (input7[ii1 * 6 + 3] >> 8) + 2000;
                                                        Month = input7[ii1 * 6 + 3] & 0x00FF;
                                                        Day = input7[ii1 * 6 + 4] >> 8;
                                                        Hour = input7[ii1 * 6 + 4] & 0x00FF;
                                                        Min = input7[ii1 * 6 + 5] >> 8;
                                                        Sec = input7[ii1 * 6 + 5] & 0x00FF;
                                                        recordTime = new DateTime(Year, Month, Day, Hour, Min, Sec);

                                                        podium_s = podium.ToString();
                                                        RH_s = relhum.ToString("0.0#");
                                                        Tcelsius_s = tempcelsius.ToString("0.0#");
                                                        _dewpoint_s = dewpoint.ToString("0.0#");

                                                        // Locally the plain AddData is used; on the server,
                                                        // AddData_DL302.
                                                        if (ii == 0 && logToMdb) db_client.AddData(listMAC[ip_index], recordTime, podium_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        if (ii == 1 && chkMySQL)
                                                        {
                                                            dateTimeLog = recordTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                            db_server.AddData_DL302(listMAC[ip_index], dateTimeLog, podium_s, RH_s, Tcelsius_s, _dewpoint_s);
                                                        }
                                                    }
                                                    break;
                                                }
                                                catch (Exception ee)
                                                {
                                                    if (j >= 4)
                                                    {
                                                        time_errorlog = DateTime.Now.ToString();
                                                        ErrorLog_Add(listAlias[ip_index] + " " + listName[ip_index] + " " + Language.GetValue(StringResources.StringLookup.GetString(26906), "Lost_RS485_Connection"), time_errorlog);
                                                        log.WriteLine(listAlias[ip_index] + " " + listName[ip_index] + " " + "Time Record: " + time_errorlog);
                                                        readFinished = true;
                                                        break;
                                                    }
                                                    j++;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        // Only the console sees this error; nothing is added to the error list,
                        // and the cleanup after this block still runs.
                        Console.WriteLine("Read log error, error msg:" + ee.Message);
                    }
                }

                    // Cleanup runs also when the serial port never opened. Only the plain serial
                    // protocol has no Modbus master, so all other protocols dispose it.
                    if (listProtocol[ip_index] != "COM") ModbusCOM.Dispose();
                    // tcpClient is non-null only for TCP loggers that connected, since a failed
                    // connect already closed its client and left through continue.
                    if (tcpClient != null) tcpClient.Close();
                    // For both serial protocols the port object exists even if every open attempt
                    // failed, so it is closed and disposed here.
                    if (comPortReadLog != null)
                    {
                        comPortReadLog.Close();
                        comPortReadLog.Dispose();
                    }
                    // Store connections are released last, after the device links, and only for
                    // stores that are on.
                    if (logToMdb) db_client.Disconnect();
                    if (chkMySQL) db_server.Disconnect();
            }

            // Cleared once every logger in listIP has been visited.
            ReadLogIsGoing = false;
        }
        #endregion

    }
}
