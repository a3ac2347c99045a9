/*
 * Copies the record logs held in a set of measuring devices into a local MDB store, a MySQL store
 * or both, and lets the user read or clear one device's record count. Callers queue devices
 * through AddDeviceToRead, which fills parallel lists indexed by device. Load builds the device
 * combo from these lists and restores the two store checkboxes from project settings, and
 * FormClosing saves them back. Start launches ReadDataIntoDatabase on a worker thread. For each
 * device it connects over serial RTU, serial ASCII text commands or Modbus TCP, reads a record
 * count, and finds a resume point from each store's newest record. It then reads records in
 * fixed-size register blocks, or in one reply for the text protocol, with a layout chosen by the
 * device name. Progress and caption updates go through helpers that marshal to the UI thread,
 * while the serial port field and bLogging are shared between the worker and the two button
 * handlers, which refuse to run during a run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DL_Logger.Class.Project;

namespace DL_Logger
{
	/// <summary>
	/// Meant to be shown with a frmMain owner and with project assigned. Load casts Owner and reads
	/// project settings, so both must be set before the form loads.
	/// </summary>
	public class frmReadLog : Form
	{
		#region Variables
		/// <summary>
		/// Failed open attempts for the current device's serial port. It is reset to 0 for each
		/// device, and the open loops stop at 9. A value of 9 after a loop means every attempt
		/// failed and the device is skipped.
		/// </summary>
		private int ErrorCount_openCOM = 0;

		/// <summary>
		/// First of nine parallel lists with one entry per queued device. Index j in every list
		/// describes the same device, so the lists must only grow together through AddDeviceToRead.
		/// For serial protocols this list holds the port name; for any other protocol it holds the
		/// host passed to the TCP connect.
		/// </summary>
		List<string> listIP = new List<string>();
		/// <summary>
		/// Record key for both stores. For serial devices it is also the source of the device
		/// address, because the text after a marker is parsed as hex.
		/// </summary>
		List<string> listMAC = new List<string>();
		/// <summary>
		/// Selects the record layout. The read loop compares it to fixed names, some by exact match
		/// and some by substring.
		/// </summary>
		List<string> listName = new List<string>();
		List<Parity> listParity = new List<Parity>();
		List<int> listBaudRate = new List<int>();
		List<int> listDataBit = new List<int>();
		List<StopBits> listStopBit = new List<StopBits>();
		/// <summary>
		/// Compared to two lookup values, marked RTU and ASCII in the read code. Any other value
		/// means Modbus TCP.
		/// </summary>
		List<string> listProtocol = new List<string>();
		/// <summary>
		/// Display text shown in the device combo and used as the prefix of error messages.
		/// AddDeviceToRead builds it from the name and alias.
		/// </summary>
		List<string> listAlias = new List<string>();

		/// <summary>
		/// Replaced with an empty list at the start of each run.
		/// </summary>
		List<string> log_100T = new List<string>();//用来存放要读取的日志

		private IContainer components = null;

		public Label labDeviceCount;
		public Label labDataCount;
		public Button btStart;
		private CheckBox chbMDB;
		private CheckBox chbMySQL;
		private ComboBox cbDevices;
		private Label labRecords;
		public Button btClear;
		public Button btRecords;
		public GroupBox gbReadLogs;
		public GroupBox gbLogs;
		public Label labR;

		/// <summary>
		/// Copied from the checkboxes in StartLog so the worker thread tests plain fields instead
		/// of touching controls. Pass 0 of the read loop serves this store and pass 1 serves the
		/// MySQL store.
		/// </summary>
		private bool Update_MDB;//update local mdb
		private bool Update_MySQL;//update cloud mysql

		/// <summary>
		/// Settings store for the checkbox states, the serial read timeout and the MySQL connection
		/// values. It must be assigned before the form loads.
		/// </summary>
		public Project project;

		// mysql argument
		private string MySQLServer;
		private string MySQLUser;
		private string MySQLPass;
		private string MySQLDBName;
		private string MySQLPort;

		/// <summary>
		/// Time text of the latest error. It is reset per device and passed to the main form with
		/// each error entry.
		/// </summary>
		private string time_errorlog;

		/// <summary>
		/// The single serial port in use. The worker thread and the two button handlers share it:
		/// each replaces it with a new port and closes it when done.
		/// </summary>
		SerialPort comPort = null;

		/// <summary>
		/// Owning main form, set in Load. It receives error entries, writes the text log and
		/// carries the ReadLogIsGoing flag.
		/// </summary>
		frmMain fm;

		/// <summary>
		/// Worker created for each run by StartLog. btStart_Click aborts it when pressed during a
		/// run.
		/// </summary>
		private Thread threadStartLog;

		/// <summary>
		/// True from the moment Start is pressed until the run ends, is aborted, or StartLog finds
		/// no store chosen. The button handlers read it to refuse port use during a run.
		/// </summary>
		private bool bLogging = false;

		/// <summary>
		/// Tick counts that bracket the reply window of the serial command helpers. They are uint
		/// so that t2 - t1 still gives elapsed milliseconds after GetTickCount wraps: 10 -
		/// 4294967290 in uint arithmetic is 16.
		/// </summary>
		private uint t1;
		private uint t2;

		/// <summary>
		/// Backing field for the idle Start caption. An empty string means the text has not been
		/// looked up yet, so setting it to empty makes the next get fetch the lookup text again.
		/// </summary>
		private string _btStart = "";
		/// <summary>
		/// Lazily fetched caption used whenever the button returns to idle: at Load, when StartLog
		/// finds no store chosen, after an abort and at the end of a run.
		/// </summary>
		public string btStartText
		{
			get 
			{
				if (_btStart == "")
					_btStart = StringResources.StringLookup.ol99ukmDA(42056);
				return _btStart;
			}
			set { _btStart = value; }
		}

		private string _btStartAbort = "";
		/// <summary>
		/// Caption shown while a run is going. btStart_Click sets it when it starts one.
		/// </summary>
		public string btStartAbortText
		{
			get 
			{
				if (_btStartAbort == "")
					_btStartAbort = StringResources.StringLookup.ol99ukmDA(42064);
				return _btStartAbort;
			}
			set { _btStartAbort = value; }
		}

		private string _chbMDB = "";
		/// <summary>
		/// Caption for the local store checkbox, applied in Load with the same lazy lookup.
		/// </summary>
		public string chbMDBText
		{
			get 
			{
				if (_chbMDB == "")
					_chbMDB = StringResources.StringLookup.ol99ukmDA(42072);
				return _chbMDB;
			}
			set { _chbMDB = value; }
		}

		private string _chbMySQL = "";
		/// <summary>
		/// Caption for the MySQL checkbox, applied in Load with the same lazy lookup.
		/// </summary>
		public string chbMySQLText
		{
			get 
			{
				if (_chbMySQL == "")
					_chbMySQL = StringResources.StringLookup.ol99ukmDA(16688);
				return _chbMySQL;
			}
			set { _chbMySQL = value; }
		}

		private string _labDeviceCountText = "";
		/// <summary>
		/// Prefix for the device progress label. SetDeviceCount appends the position and the total.
		/// </summary>
		public string labDeviceCountText
		{
			get 
			{
				if (_labDeviceCountText == "")
					_labDeviceCountText = StringResources.StringLookup.ol99ukmDA(42088);
				return _labDeviceCountText;
			}
			set { _labDeviceCountText = value; }
		}

		private string _labDataCountText = "";
		/// <summary>
		/// Prefix for the record progress label. The SetDataCount helpers append the index and a
		/// total, which most of them round.
		/// </summary>
		public string labDataCountText
		{
			get 
			{
				if (_labDataCountText == "")
					_labDataCountText = StringResources.StringLookup.ol99ukmDA(42098);
				return _labDataCountText;
			}
			set { _labDataCountText = value; }
		}
		#endregion

		/// <summary>
		/// Builds the controls only. The device lists stay empty until AddDeviceToRead is called.
		/// </summary>
		public frmReadLog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Queues one device by appending one entry to each parallel list. Calls must come before
		/// Load, which copies the list into the device combo once. A later call still reaches the
		/// read run but not the combo. Duplicate devices are kept and read twice.
		/// </summary>
		public void AddDeviceToRead(string ip, string mac, string devName, int baud, Parity parity, int databit, StopBits stopbit, string protocol, string Alias)
		{
			listIP.Add(ip);
			listMAC.Add(mac);
			listName.Add(devName);
			listBaudRate.Add(baud);
			listParity.Add(parity);
			listDataBit.Add(databit);
			listStopBit.Add(stopbit);
			listProtocol.Add(protocol);
			// The display entry puts the device name first, then the alias wrapped between two
			// lookup strings.
			listAlias.Add(devName + StringResources.StringLookup.ol99ukmDA(29062) + Alias + StringResources.StringLookup.ol99ukmDA(7970));
		}

		/// <summary>
		/// Owner must be a frmMain or the cast throws. Load applies the lazily fetched captions,
		/// restores both store checkboxes from project settings and fills the device combo.
		/// </summary>
		private void frmReadLog_Load(object sender, EventArgs e)
		{
			fm = (frmMain)Owner;

			btStart.Text = btStartText;
			labDataCount.Text = labDataCountText;
			labDeviceCount.Text = labDeviceCountText;
			chbMDB.Text = chbMDBText;
			chbMySQL.Text = chbMySQLText;
			// A checkbox is ticked only when its setting equals one specific lookup value. Any
			// other stored value, or none, leaves it clear. FormClosing writes back that value or
			// a second one.
			if (project.GetSystem(StringResources.StringLookup.ol99ukmDA(42112)) == StringResources.StringLookup.ol99ukmDA(22460))
				chbMDB.Checked = true;
			else
				chbMDB.Checked = false;
			if (project.GetSystem(StringResources.StringLookup.ol99ukmDA(42144)) == StringResources.StringLookup.ol99ukmDA(22460))
				chbMySQL.Checked = true;
			else
				chbMySQL.Checked = false;

			// Entries are added in list order, so a combo index equals the list index. The button
			// handlers rely on this when they index the lists with SelectedIndex.
			for (int i = 0; i < listIP.Count; i++)
			{
				cbDevices.Items.Add(listAlias[i]);
			}
			// With no devices there is no selection, so every control that would index the lists
			// with it is disabled, and so is Start.
			if (cbDevices.Items.Count > 0)
				cbDevices.SelectedIndex = 0;
			else
			{
				cbDevices.Enabled = false;
				btRecords.Enabled = false;
				btClear.Enabled = false;
				btStart.Enabled = false;
			}
			labRecords.Text = "";
		}

		/// <summary>
		/// Stores both checkbox states in the project settings and saves them, so the next Load
		/// restores them. This runs on every close, including a close during a run.
		/// </summary>
		private void frmReadLog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (chbMDB.Checked)
				project.SetSystem(StringResources.StringLookup.ol99ukmDA(42112), StringResources.StringLookup.ol99ukmDA(22460));//mdb
			else
				project.SetSystem(StringResources.StringLookup.ol99ukmDA(42112), StringResources.StringLookup.ol99ukmDA(22472));
			if (chbMySQL.Checked)
				project.SetSystem(StringResources.StringLookup.ol99ukmDA(42144), StringResources.StringLookup.ol99ukmDA(22460));//MySQL
			else
				project.SetSystem(StringResources.StringLookup.ol99ukmDA(42144), StringResources.StringLookup.ol99ukmDA(22472));
			project.Save();
		}

		/// <summary>
		/// Starts a run. btStart_Click has already set bLogging and the abort caption, so when
		/// neither store is ticked this method undoes both and returns without starting a thread.
		/// </summary>
		public void StartLog()
		{
			// The flags are fixed for the whole run. Changing the checkboxes while it runs has no
			// effect until the next Start.
			if (chbMDB.Checked)
				Update_MDB = true;
			else
				Update_MDB = false;
			if (chbMySQL.Checked)
				Update_MySQL = true;
			else
				Update_MySQL = false;
			if (!Update_MDB && !Update_MySQL)
			{
				bLogging = false;
				btStart.Text = btStartText;
				return;
			}

			// The worker is created with default thread settings, so it is a foreground thread. It
			// keeps the process alive until it finishes or is aborted.
			threadStartLog = new Thread(ReadDataIntoDatabase);
			threadStartLog.Start();
		}

		/// <summary>
		/// Worker body. For each queued device in order it shows progress, opens the device's
		/// stores and connects by serial RTU, serial ASCII or Modbus TCP. It then reads the record
		/// count and sample interval, and for each chosen store runs a pass that finds a resume
		/// point from that store's newest record and copies records. Connection failures skip the
		/// device, and read failures draw on a retry budget per device. Each device's resources are
		/// released before the next one, and the end of the run resets the flags and the caption.
		/// </summary>
		private void ReadDataIntoDatabase()
		{
			double temperature, relative_humidity, dew_point;
			// Seconds between records, taken from the device's sample interval code. It turns a
			// time gap into a record offset and steps rebuilt timestamps.
			double interval = 0;
			double pm;
			string sTemperature, sRelative_Humidity, sDew_Point;
			string receive;
			string reply = "";
			string sPM;
			string sGas, sCO;
			string sExtra;
			// Record count reported by the text protocol. It is passed to Read100TLogComm to size
			// that method's wait.
			int totalLog = 0;
			int logOffset = 0;
			// Counts failed attempts at the header read. Attempts run while it is below 5, and the
			// fifth failure logs the error and stops the loop.
			int retry_connectModbus = 0;//用于设置从机设备接收无应答时，重新发送命令的递归計數器
			// Reset only once per device, so retries used in one block or pass are gone for the
			// rest. Once four have been used, the next failure anywhere logs an error and ends the
			// current pass.
			int retry_readLogOK = 0;//用于设置读取日志时，读取错误的正常次数
			// Set when the current pass must stop: at the end of the pass body, when the start
			// point is past the last full block, or when the retry budget runs out.
			bool leave;
			// Holds either the device clock or the timestamp of the record being stored. The
			// branches reuse it for both.
			DateTime RTC = default(DateTime);
			int year, month, day, hour, min, sec;
			// Tells the main form that a log read is running. It is cleared at the end of the run
			// and by the abort path of the Start button.
			fm.ReadLogIsGoing = true;
			log_100T = new List<string>();
			// One iteration per queued device. A device that cannot be connected is skipped with
			// continue after its stores are closed.
			for (int j = 0; j < listIP.Count; j++)
			{
				// Counters and the error time start fresh for each device.
				retry_readLogOK = 0;
				leave = false;
				retry_connectModbus = 0;
				time_errorlog = "";
				//清空计数器的值
				ErrorCount_openCOM = 0;
				// Progress shows the device's 1-based position, and the record counter returns to
				// 0.
				SetDeviceCount(j);
				SetDataCount(0, 0);
				#region Database
				// Local store for this device, opened with the MDB flag. It is closed at the end
				// of the iteration or on the skip paths.
				DL_Database db = new DL_Database(listMAC[j], listName[j], Update_MDB);

				// The MySQL connection settings are re-read from the project for every device
				// rather than once per run.
				MySQLServer = project.GetSystem(StringResources.StringLookup.ol99ukmDA(38588));
				MySQLUser	= project.GetSystem(StringResources.StringLookup.ol99ukmDA(38614));
				MySQLPass	= project.GetSystem(StringResources.StringLookup.ol99ukmDA(38636));
				MySQLDBName = project.GetSystem(StringResources.StringLookup.ol99ukmDA(38658));
				MySQLPort	= project.GetSystem(StringResources.StringLookup.ol99ukmDA(38688));

				// The MySQL store gets the same MAC and name plus the connection values. It is
				// only used when its flag is set.
				DatabaseMySQL dbMySQL = new DatabaseMySQL(listMAC[j], listName[j], Update_MySQL, MySQLServer, MySQLUser, MySQLPass, MySQLDBName, MySQLPort);
				#endregion

				#region Modbus
				// Stays null for the ASCII protocol, which is driven by text commands through
				// comPort instead of a Modbus master.
				Modbus.Device.ModbusMaster buswire = null;
				TcpClient tcpClient = null;
				comPort = null;
				// Device address for serial links, parsed from listMAC. TCP devices keep the
				// default of 1 as their unit id.
				byte deviceAddress = 1;
				if (listProtocol[j] == StringResources.StringLookup.ol99ukmDA(28926))//RTU
				{
					// Up to nine open attempts, numbered 0 to 8, one second apart. Any exception
					// inside counts as a failed attempt, including a bad address or a bad timeout
					// setting.
					while (ErrorCount_openCOM < 9)
					{
						try
						{
							//convert address to dec from hex
							string ad = listMAC[j].Substring(listMAC[j].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
							// The text after the first occurrence of a marker in listMAC is parsed
							// as hex, so a suffix of 1F gives address 31. A value above FF
							// overflows Convert.ToByte and throws, which fails every attempt.
							deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

							comPort = new SerialPort();
							comPort.PortName = listIP[j];
							comPort.BaudRate = listBaudRate[j];
							comPort.Parity = listParity[j];
							comPort.DataBits = listDataBit[j];
							comPort.StopBits = listStopBit[j];
							// The read timeout comes from a project setting parsed as an integer
							// number of milliseconds. A non-numeric setting throws and counts as a
							// failed attempt.
							comPort.ReadTimeout = int.Parse(project.GetSystem(StringResources.StringLookup.ol99ukmDA(24946)));
							if (comPort.IsOpen == true)
								comPort.Close();
							// Open throws when the port cannot be opened, so this loop ends either
							// with the port open or in the catch below.
							while (comPort.IsOpen == false)
								comPort.Open();
							break;
						}
						catch (Exception ex)
						{
							Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42180) + ex.Message);
							// The error is reported only on the ninth failure, so one device's
							// open failure yields one error entry and one line in the main form's
							// text log.
							if (ErrorCount_openCOM == 8)
							{
								time_errorlog = DateTime.Now.ToString();
								fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38710) + listIP[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    								 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38718)), time_errorlog);	//Serial error
								fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38710) + listIP[j] + StringResources.StringLookup.ol99ukmDA(38758)
    								 + time_errorlog);	//Serial connect error
							}
							// The counter is raised after the check, so after the ninth failure it
							// reaches 9. That ends the loop and triggers the skip below.
							ErrorCount_openCOM++;
							Thread.Sleep(1000);
						}
					}
					// A device whose port never opened is skipped before any Modbus object is
					// created, its stores closed.
					if (ErrorCount_openCOM == 9) { if (Update_MDB) db.Disconnect(); if (Update_MySQL) dbMySQL.Disconnect(); continue; }
					// Transport retries are off and replies are awaited 300 ms, so a failed
					// request throws at once. The loops below pace their own retries with
					// one-second sleeps.
					buswire = Modbus.Device.ModbusSerialMaster.CreateRtu(comPort);
					buswire.Transport.Retries = 0;  //don't have to do retries
					buswire.Transport.ReadTimeout = 300;
				}
				else if (listProtocol[j] == StringResources.StringLookup.ol99ukmDA(38818))//ASCII
				{
					// Same nine-attempt open loop as RTU, but no Modbus master is created. This
					// protocol's commands go through sendCommandToCOM and Read100TLogComm.
					while (ErrorCount_openCOM < 9)
					{
						try
						{
							//convert address to dec from hex
							string ad = listMAC[j].Substring(listMAC[j].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
							deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

							comPort = new SerialPort();
							comPort.PortName = listIP[j];
							comPort.BaudRate = listBaudRate[j];
							comPort.Parity = listParity[j];
							comPort.DataBits = listDataBit[j];
							comPort.StopBits = listStopBit[j];
							comPort.ReadTimeout = int.Parse(project.GetSystem(StringResources.StringLookup.ol99ukmDA(24946)));
							// A large receive buffer, so a whole log reply can queue up while
							// Read100TLogComm sleeps before reading.
							comPort.ReadBufferSize = 250000;
							Thread.Sleep(100);
							if (comPort.IsOpen) comPort.Close();
							comPort.Open();
							// Drops bytes already waiting on the port, so the first reply is not
							// mixed with older data.
							comPort.DiscardInBuffer();
							break;
						}
						catch (Exception ex)
						{
							Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42200) + ex.Message);
							if (ErrorCount_openCOM == 8)
							{
								time_errorlog = DateTime.Now.ToString();
								fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38710) + listIP[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    								 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38718)), time_errorlog);	//Serial error
								fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38710) + listIP[j] + StringResources.StringLookup.ol99ukmDA(38758)
    								 + time_errorlog);	//Serial connect error
							}
							ErrorCount_openCOM++;
							Thread.Sleep(1000);
						}
					}
					// Same skip as for RTU: both stores are closed and there is no master to
					// dispose.
					if (ErrorCount_openCOM == 9) { if (Update_MDB) db.Disconnect(); if (Update_MySQL) dbMySQL.Disconnect(); continue; }
				}
				else
				{
					// Any other protocol connects over TCP to port 502, the Modbus TCP port, and
					// waits at most 5 s for the asynchronous connect.
					tcpClient = new TcpClient();
					IAsyncResult result = tcpClient.BeginConnect(listIP[j], 502, null, null);
					// WaitOne returns on completion or after 5 s. Success is judged by Connected
					// below, not by the result of the wait.
					result.AsyncWaitHandle.WaitOne(5000, true);
					// A connection still pending after the wait, or refused, is closed, and the
					// device is skipped after the error is logged and its stores closed.
					if (!tcpClient.Connected)
					{
						tcpClient.Close();
						if (Update_MDB) db.Disconnect();
						if (Update_MySQL) dbMySQL.Disconnect();
						time_errorlog = DateTime.Now.ToString();
						fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    							 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38830)), time_errorlog);	//Ethernet connect error
						fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(42232)
    							 + time_errorlog);	//Ethernet connect error
						continue;
					}
					// Replies over TCP are awaited up to 5 s, with no transport retries.
					buswire = Modbus.Device.ModbusIpMaster.CreateIp(tcpClient);
					buswire.Transport.Retries = 0;  //don't have to do retries
					buswire.Transport.ReadTimeout = 5000;
				}
				#endregion

				#region read log
				// Everything below runs inside one try. An exception not handled by an inner retry
				// loop, such as a failed resume write, ends this device's read. It is written only
				// to the console, and the cleanup after it still runs.
				if (ErrorCount_openCOM >= 9) { }
				else
				try
				{
					ushort numRegisters = 2;
					ushort[] holding_register = new ushort[numRegisters];
					// Number of records the device reports. It stays 0 when the header read fails
					// before the count is read, which skips reading.
					long numLog = 0;	//紀錄筆數
					// Header read for the first exact-name device. The count comes from the low
					// word of holding register 65523, the read offset at 65527 is set to zero, and
					// the interval code comes from input register 65525.
					if (listName[j] == StringResources.StringLookup.ol99ukmDA(1934))
					{
						while (retry_connectModbus < 5)
						{
							try
							{
								ushort[] holdingLogOffset = new ushort[2];

								holding_register = buswire.ReadHoldingRegisters(deviceAddress, 65523, 2);
								numLog = (uint)holding_register[0];
								// Writing two zero words resets the device's read offset to 0
								// before any resume is computed.
								buswire.WriteMultipleRegisters(deviceAddress, 65527, holdingLogOffset);

								ushort[] control = buswire.ReadInputRegisters(deviceAddress, 65525, 1);
								// Only the low byte selects the interval: a register value of
								// 0x0103 gives code 3 and 60 s. Codes 8 and 9 both give 21600 s,
								// and an unknown code gives 10 s.
								switch (control[0] & 0x00FF)//lower byte is sample_interval
								{
									case 0x00:
										interval = 10;//10 sec
										break;
									case 0x01:
										interval = 20;
										break;
									case 0x02:
										interval = 30;
										break;
									case 0x03:
										interval = 60;//1 min
										break;
									case 0x04:
										interval = 300;//5 min
										break;
									case 0x05:
										interval = 600;//10 min
										break;
									case 0x06:
										interval = 3600;//1 hour
										break;
									case 0x07:
										interval = 7200;//2 hour
										break;
									case 0x08:
										interval = 21600;//6 hour
										break;
									case 0x09:
										interval = 21600;//6 hour
										break;
									case 0x0A:
										interval = 43200;//12 hour
										break;
									case 0x0B:
										interval = 86400;//24 hour
										break;
									default://default 10 sec
										interval = 10;
										break;
								}
								// Leaves the retry loop after a complete header read.
								break;
							}
							catch (Exception e)
							{
								Console.WriteLine(e.Message);
								// On the fifth failure the error is logged, and the loop ends with
								// whatever values were read before the failing call.
								if (retry_connectModbus == 4)
								{
									time_errorlog = DateTime.Now.ToString();
									fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    									 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38910)), time_errorlog);	//point value occur error
									fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38940)
    									 + time_errorlog);	//point value occur error
									break;
								}
								else
								{
									retry_connectModbus++;
									Thread.Sleep(1000);
								}
							}
						}
					}
					else if (listName[j] == StringResources.StringLookup.ol99ukmDA(2210))
					{
						// Text-protocol header: three commands return the record count, the
						// interval code and the device clock. Replies are parsed at fixed
						// character positions from index 3, so a short reply makes Substring throw
						// and counts as a failed attempt.
						while (retry_connectModbus < 5)
						{
							try
							{
								reply = sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39008) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39014));
								// Four hex digits from index 3 give the count, so 0064 gives 100.
								string sLogCounter = reply.Substring(3, 4);
								totalLog = Convert.ToInt32(sLogCounter, 16);//從機總陣列數量
								numLog = Convert.ToInt32(sLogCounter, 16);

								// Two characters from index 3 of the second reply are compared
								// against fixed codes. This table has a 1800 s entry the register
								// table lacks, and an unknown code gives 10 s.
								string controlData = sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39020) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39026)).Substring(3, 2);
								//lower byte is sample_interval
								if (controlData == StringResources.StringLookup.ol99ukmDA(28988))
									interval = 10;//10 sec
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39032))
									interval = 20;
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39040))
									interval = 30;
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39048))
									interval = 60;//1 min
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39056))
									interval = 300;//5 min
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39064))
									interval = 600;//10 min
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39072))
									interval = 1800;//30 min
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39080))
									interval = 3600;//1 hour
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39088))
									interval = 7200;//2 hour
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39096))
									interval = 21600;//6 hour
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39104))
									interval = 43200;//12 hour
								else if (controlData == StringResources.StringLookup.ol99ukmDA(39112))
									interval = 86400;//24 hour
								else//default 10 sec
									interval = 10;
								// The clock reply packs year, month, day, hour, minute and second
								// as two hex digits each, starting at index 3. The year is an
								// offset from 2000, so 18 gives 2024.
								string RTCData = sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39008) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39026));

								year = Convert.ToInt32(RTCData.Substring(3, 2), 16) + 2000;
								month = Convert.ToInt32(RTCData.Substring(5, 2), 16);
								day = Convert.ToInt32(RTCData.Substring(7, 2), 16);
								hour = Convert.ToInt32(RTCData.Substring(9, 2), 16);
								min = Convert.ToInt32(RTCData.Substring(11, 2), 16);
								sec = Convert.ToInt32(RTCData.Substring(13, 2), 16);

								// An impossible date, such as month 0, makes the DateTime
								// constructor throw, which counts as a failed header attempt.
								RTC = new DateTime(year, month, day, hour, min, sec);

								break;
							}
							catch (Exception e)
							{
								Console.WriteLine(e.Message);
								if (retry_connectModbus == 4)
								{
									time_errorlog = DateTime.Now.ToString();
									fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    									 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38910)), time_errorlog);	//point value occur error
									fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38940)
    									 + time_errorlog);	//point value occur error
									break;
								}
								else
								{
									retry_connectModbus++;
									Thread.Sleep(1000);
								}
							}
						}
					}
					else
					{
						// Every other device keeps its count in holding registers 870 and 871 as
						// one 32-bit value, low word first.
						while (retry_connectModbus < 5)
						{
							try
							{
								holding_register = buswire.ReadHoldingRegisters(deviceAddress, 870, 2);
								// Example: the words [0x0010, 0x0001] give 0x00010010, which is
								// 65552 records.
								numLog = (((uint)holding_register[1] << 16) | (uint)holding_register[0]);
								break;
							}
							catch (Exception)
							{
								if (retry_connectModbus == 4)
								{
									time_errorlog = DateTime.Now.ToString();
									fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412)
    									 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(38910)), time_errorlog);	//point value occur error
									fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(38940)
    									 + time_errorlog);	//point value occur error
									break;
								}
								else
								{
									retry_connectModbus++;
									Thread.Sleep(1000);
								}
							}
						}
					}
					Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42280) + j + StringResources.StringLookup.ol99ukmDA(42298) + numLog);
					// Reading starts only when the device reported at least one record.
					if (numLog > 0)
					{
						#region check log date
						// Newest record time in each chosen store. An unused store keeps
						// default(DateTime), year 1, which the tests for a year after 2000 treat
						// as no stored records.
						DateTime mdb_record_lastdate = default(DateTime);
						DateTime mySQL_record_lastdate = default(DateTime);
						string datetimeformat = "";
						if (Update_MDB)
							mdb_record_lastdate = db.GetRecordLast(listMAC[j]);
						if (Update_MySQL)
							mySQL_record_lastdate = dbMySQL.GetRecordLast(listMAC[j]);

						// Record index where block reading starts; 0 means the first record.
						long starttime = 0;
						string doSomething = StringResources.StringLookup.ol99ukmDA(42344);
						Console.WriteLine(doSomething + mdb_record_lastdate.Year);
						// Pass 0 fills the local store and pass 1 the MySQL store. Each pass reads
						// the device from its own starting point, so with both stores ticked the
						// device log is read twice.
						for (int i = 0; i < 2; i++)
						{
							leave = false;
							// Each pass starts from the first record unless its own store resumes.
							logOffset = 0;
							starttime = 0;
							// leave is set at the end of the body and by every early exit, so the
							// body runs once per pass. continue lets a branch end the pass before
							// reaching the end.
							while (!leave)
							{
								if (leave)
									break;
								else
								{
									// A pass for an unticked store ends at once.
									if ((i == 0 && Update_MDB == false) || (i == 1 && Update_MySQL == false))
										break;
									//resume the record date of last log
									if ((mdb_record_lastdate.Year > 2000 || mySQL_record_lastdate.Year > 2000) && (listName[j] != StringResources.StringLookup.ol99ukmDA(1934) && listName[j] != StringResources.StringLookup.ol99ukmDA(2210)))
									{
										// Resume is tried when either store's newest date is after
										// 2000 and the device is neither of the two specially
										// handled names. The current pass's store date is written
										// as six words (year, month, day, hour, minute, second) to
										// registers 898 to 903. The device answers with a record
										// offset in 896 and 897.
										ushort[] holdingRTCOffset = new ushort[6] { (ushort)mdb_record_lastdate.Year, (ushort)mdb_record_lastdate.Month, (ushort)mdb_record_lastdate.Day, (ushort)mdb_record_lastdate.Hour, (ushort)mdb_record_lastdate.Minute, (ushort)mdb_record_lastdate.Second };
										ushort[] holdingRTCOffset2 = new ushort[6] { (ushort)mySQL_record_lastdate.Year, (ushort)mySQL_record_lastdate.Month, (ushort)mySQL_record_lastdate.Day, (ushort)mySQL_record_lastdate.Hour, (ushort)mySQL_record_lastdate.Minute, (ushort)mySQL_record_lastdate.Second };
										if (i == 0 && Update_MDB) buswire.WriteMultipleRegisters(deviceAddress, 898, holdingRTCOffset);//reg 898-903,==>set RTC
										if (i == 1 && Update_MySQL) buswire.WriteMultipleRegisters(deviceAddress, 898, holdingRTCOffset2);//reg 898-903,==>set RTC
										ushort[] holding_RTCOffset = buswire.ReadHoldingRegisters(deviceAddress, 896, 2);//reg offset
										// The offset is 32-bit, low word first. Any value above
										// 600000 is treated as 0, so reading restarts from the
										// first record.
										starttime = (uint)((holding_RTCOffset[1] << 16) | (uint)holding_RTCOffset[0]);
										if (starttime > 600000) starttime = 0;
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42364) + starttime);
									}
									else if ((mdb_record_lastdate.Year > 2000 || mySQL_record_lastdate.Year > 2000) && listName[j] == StringResources.StringLookup.ol99ukmDA(1934))
									{
										if ((i == 0 && Update_MDB == false) || (i == 1 && Update_MySQL == false))
											continue;
										// For the first exact-name device the offset is computed
										// here. The device clock is read from input registers at
										// 65529, and each of the first three words packs two
										// bytes: 0x1803 gives year 2024 and month 3.
										ushort[] holding_RTCOffset = buswire.ReadInputRegisters(deviceAddress, 65529, 6);
										year = (holding_RTCOffset[0] >> 8) + 2000;
										month = holding_RTCOffset[0] & 0xFF;
										day = holding_RTCOffset[1] >> 8;
										hour = holding_RTCOffset[1] & 0xFF;
										min = holding_RTCOffset[2] >> 8;
										sec = holding_RTCOffset[2] & 0xFF;

										RTC = new DateTime(year, month, day, hour, min, sec);

										TimeSpan ts;
										ushort[] holding_RTCOffset2 = new ushort[2];

										if (i == 0 && Update_MDB) {
											// The gap between the store's newest record and the
											// device clock, in whole seconds, divided by the
											// interval gives the offset. A gap of 600 s at 60 s
											// per record gives 10.
											ts = (mdb_record_lastdate - RTC);

											logOffset = (Convert.ToInt32(ts.TotalSeconds) / Convert.ToInt32(interval));
										}
										if (i == 1 && Update_MySQL) {
											ts = (mySQL_record_lastdate - RTC); 

											logOffset = (Convert.ToInt32(ts.TotalSeconds) / Convert.ToInt32(interval));
										}

										// Only the low word carries the offset, and the cast keeps
										// just its low 16 bits.
										holding_RTCOffset2[0] = (ushort)logOffset;

										buswire.WriteMultipleRegisters(deviceAddress, 65527, holding_RTCOffset2);

										// The offset is read back from the device, and a value
										// above 10000 is treated as 0.
										ushort[] holding_RTCOffset3 = buswire.ReadHoldingRegisters(deviceAddress, 65527, 2);
										starttime = (uint)((holding_RTCOffset3[1] << 16) | (uint)holding_RTCOffset3[0]);
										if (starttime > 10000) starttime = 0;
									}
									else if ((mdb_record_lastdate.Year > 2000 || mySQL_record_lastdate.Year > 2000) && listName[j] == StringResources.StringLookup.ol99ukmDA(2210))
									{
										if ((i == 0 && Update_MDB == false) || (i == 1 && Update_MySQL == false))
											continue;
										
										// The text-protocol device is resumed the same way from
										// its clock. The offset stays in logOffset and starttime
										// stays 0, because its read branch starts decoding at
										// logOffset.
										string RTCData = sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39008) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39026));

										year = Convert.ToInt32(RTCData.Substring(3, 2), 16) + 2000;
										month = Convert.ToInt32(RTCData.Substring(5, 2), 16);
										day = Convert.ToInt32(RTCData.Substring(7, 2), 16);
										hour = Convert.ToInt32(RTCData.Substring(9, 2), 16);
										min = Convert.ToInt32(RTCData.Substring(11, 2), 16);
										sec = Convert.ToInt32(RTCData.Substring(13, 2), 16);

										RTC = new DateTime(year, month, day, hour, min, sec);

										if (i == 0 && Update_MDB) {
											logOffset = (Convert.ToInt32((mdb_record_lastdate - RTC).TotalSeconds) / Convert.ToInt32(interval));
										}
										if (i == 1 && Update_MySQL) {
											logOffset = (Convert.ToInt32((mySQL_record_lastdate - RTC).TotalSeconds) / Convert.ToInt32(interval));
										}
									}
								}

								//get range of log data
								if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(946)) > -1)
								{
									// Branches are tried in order, some by substring and some by
									// exact name, so a name matching two keys uses the earlier
									// branch. This branch reads blocks of 17 records, and the pass
									// ends when the start is past the last full block. With 100
									// records and start 0, blocks begin at 0, 17, 34, 51 and 68;
									// 85 is not below 83, so the loop stops there.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										// BlockCopy takes the low 4 bytes of the long. On a
										// little-endian machine that puts the low word first, so
										// record 70000 (0x00011170) is sent as [0x1170, 0x0001].
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42392) + log);
										// Retries the same block after a one-second pause until it
										// succeeds or the device's retry budget runs out.
										while (true)
										{
											try
											{
												// The block offset goes to register 872. Then 119
												// input registers from 4096 are read, holding 17
												// records of 7 words each.
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 119);
												for (int oo = 0; oo < 17; oo++)
												{
													// Record layout: two whole-number readings, humidity
													// in hundredths, temperature, then three date words.
													sCO = (input_register[oo * 7] / 1.0).ToString();//CO
													sGas = (input_register[oo * 7 + 1] / 1.0).ToString();
													relative_humidity = input_register[oo * 7 + 2] / 100.0;//Humi

													// Raw values of 32767 and above are read as negative
													// hundredths. For example, a raw 65436 gives -(65536
													// - 65436) / 100 = -1.00 °C, and a raw 2534 gives
													// 25.34 °C.
													if (input_register[oo * 7 + 3] >= 32767)
														temperature = -((65536 - input_register[oo * 7 + 3]) / 100.0);
													else
														temperature = (input_register[oo * 7 + 3] / 100.0);

													// The stored dew point is the last assignment:
													// temperature minus (100 - humidity) / 5. So 25 °C
													// at 60 % gives 17 °C.
													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													// Each date word packs two bytes, high then low:
													// year offset from 2000 with month, day with hour,
													// minute with second. An impossible date throws and
													// costs the block a retry.
													year = (input_register[oo * 7 + 4] >> 8) + 2000;
													month = input_register[oo * 7 + 4] & 0xFF;
													day = input_register[oo * 7 + 5] >> 8;
													hour = input_register[oo * 7 + 5] & 0xFF;
													min = input_register[oo * 7 + 6] >> 8;
													sec = input_register[oo * 7 + 6] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													// Humidity, temperature and dew point are formatted
													// with one shared format string.
													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													// Only this branch turns commas into dots for the
													// local store, so a culture with a decimal comma
													// still yields dot-separated text there.
													if (i == 0 && Update_MDB)
														db.AddData_DL303(listMAC[j], RTC, sCO, sGas, sRelative_Humidity.Replace(',', '.'), sTemperature.Replace(',', '.'), sDew_Point.Replace(',', '.'));

													if (i == 1 && Update_MySQL)
													{
														// MySQL gets the timestamp as text in a fixed
														// pattern, while the local store takes the DateTime
														// itself.
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL303(listMAC[j], datetimeformat, sCO, sGas, sRelative_Humidity, sTemperature, sDew_Point);
													}
													#endregion
												}

												// Shows the block's first record index against the
												// total rounded down to whole blocks of 17.
												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												// While fewer than four retries have been used, wait
												// and try the block again. The counter is not reset
												// after a success.
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													// Ends the pass: the block loop checks leave at its
													// top, and the pass loop stops on it.
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j] == StringResources.StringLookup.ol99ukmDA(2210))
								{
									// Text protocol: the whole log arrives in one reply. Nothing
									// is read when the start offset has already reached the count.
									if (logOffset >= numLog)
									{
										leave = true;
										continue;
									}

									while (true)
									{
										try
										{
											SetDataCountDL100(logOffset, numLog);

											// The command fetches every record at once. totalLog
											// sets how long Read100TLogComm waits before reading.
											receive = Read100TLogComm(StringResources.StringLookup.ol99ukmDA(60) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39246), totalLog);//查詢日誌
											// The first character is dropped and the rest is split
											// on '%', so element oo is record oo.
											string receive1 = receive.Remove(0, 1);
											string[] rrs = receive1.Split('%');

											// These records carry no timestamp. Times are rebuilt
											// from the device clock read earlier, moved forward by
											// (logOffset + 1) intervals, and then by one interval
											// per record; the clock reading itself stays as read.
											DateTime stamp = RTC.AddSeconds((logOffset + 1) * interval);
											// Decoding starts at logOffset, skipping records the
											// store already has. Temperature comes from characters
											// 1 to 5 and humidity from 7 to 11 of each element,
											// parsed in the current culture.
											for (int oo = logOffset; oo < numLog; oo++)
											{
												temperature = Convert.ToDouble(rrs[oo].Substring(1, 5));
												relative_humidity = Convert.ToDouble(rrs[oo].Substring(7, 5));

												sTemperature = temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004));
												sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));

												#region Insert Value to DataBase
												if (i == 0 && Update_MDB)
													db.AddData_DL100T485(listMAC[j], sRelative_Humidity, sTemperature, stamp);

												if (i == 1 && Update_MySQL)
												{
													datetimeformat = stamp.ToString(StringResources.StringLookup.ol99ukmDA(39120));
													dbMySQL.AddData_DL100T485(listMAC[j], datetimeformat, sRelative_Humidity, sTemperature);
												}
												#endregion

												// A retry goes on after the records saved so far.
												logOffset = oo + 1;
												stamp = stamp.AddSeconds(interval);

												// Shows the records done against the unrounded
												// count.
												SetDataCountDL100(oo, numLog);
											}
											break;
										}
										catch (Exception)
										{
											if (retry_readLogOK < 4)
											{
												retry_readLogOK++;
												Thread.Sleep(1000);
											}
											else
											{
												time_errorlog = DateTime.Now.ToString();
												fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412)
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
												fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
												leave = true;
												break;
											}
										}
									}
								}
								else if (listName[j] == StringResources.StringLookup.ol99ukmDA(1934))
								{
									// First exact-name device: blocks of 20 records, and the pass
									// ends when the start is past the last full block.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									// Its records carry no time, so the device clock is read and
									// moved forward by (logOffset + 1) intervals. With an offset
									// of 10 and 60 s that is 660 s past the clock, then one more
									// interval per record.
									ushort[] holding_RTCOffset = buswire.ReadInputRegisters(deviceAddress, 65529, 6);
									year = (holding_RTCOffset[0] >> 8) + 2000;
									month = holding_RTCOffset[0] & 0xFF;
									day = holding_RTCOffset[1] >> 8;
									hour = holding_RTCOffset[1] & 0xFF;
									min = holding_RTCOffset[2] >> 8;
									sec = holding_RTCOffset[2] & 0xFF;

									RTC = new DateTime(year, month, day, hour, min, sec);
									
									RTC = RTC.AddSeconds((logOffset + 1) * interval);
									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												// Here the block offset goes to 65527, not 872. Then
												// 80 input registers from 271 hold 20 records of 4
												// words, of which temperature and humidity, the
												// first two, are used.
												buswire.WriteMultipleRegisters(deviceAddress, 65527, holdingLogOffset);

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 271, 80);
												for (int oo = 0; oo < 20; oo++)
												{
													relative_humidity = input_register[oo * 4 + 1] / 100.0;//Humi

													if (input_register[oo * 4] >= 32767)
														temperature = -((65536 - input_register[oo * 4]) / 100.0);
													else
														temperature = (input_register[oo * 4] / 100.0);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004));

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_DL100T485(listMAC[j], sRelative_Humidity, sTemperature, RTC);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL100T485(listMAC[j], datetimeformat, sRelative_Humidity, sTemperature);
													}
													#endregion

													// Each stored record moves the rebuilt time one
													// interval on, and the shift carries over into the
													// next block.
													RTC = RTC.AddSeconds(interval);
												}
												SetDataCount(log, numLog);
												break;
											}
											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j] == StringResources.StringLookup.ol99ukmDA(1336))
								{
									// Exact-name register device: blocks of 20 records of 6 words.
									// Each record is a whole-number reading, humidity, temperature
									// and three date words.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 120);
												for (int oo = 0; oo < 20; oo++)
												{
													sCO = (input_register[oo * 6] / 1.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													if (i == 0 && Update_MDB)
														db.AddData_DL301(listMAC[j], RTC, sCO, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL301(listMAC[j], datetimeformat, sCO, sRelative_Humidity, sTemperature, sDew_Point);
													}
												}

												SetDataCount(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(1666)) > -1)
								{
									// Substring match: blocks of 20 records of 5 words. Humidity
									// comes first and temperature second, then three date words.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872
												// 100 registers = 20 records × 5. This layout has no
												// CO or dew-point field.
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 100);
												for (int oo = 0; oo < 20; oo++)
												{
													relative_humidity = input_register[oo * 5] / 100.0;//Humi

													if (input_register[oo * 5 + 1] >= 32767)
														temperature = -((65536 - input_register[oo * 5 + 1]) / 100.0);
													else
														temperature = (input_register[oo * 5 + 1] / 100.0);

													year = (input_register[oo * 5 + 2] >> 8) + 2000;
													month = input_register[oo * 5 + 2] & 0xFF;
													day = input_register[oo * 5 + 3] >> 8;
													hour = input_register[oo * 5 + 3] & 0xFF;
													min = input_register[oo * 5 + 4] >> 8;
													sec = input_register[oo * 5 + 4] & 0xFF;
													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													if (i == 0 && Update_MDB)
														db.AddData_DL101(listMAC[j], RTC, sRelative_Humidity, sTemperature);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														// The MySQL side reuses the two-value insert method
														// of the text-protocol device.
														dbMySQL.AddData_DL100T485(listMAC[j], datetimeformat, sRelative_Humidity, sTemperature);
													}
												}

												// This progress helper marshals through SetDataCount
												// and rounds the total to multiples of 20, matching
												// the block size.
												SetDataCountDL101(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(2600)) > -1)
								{
									// Blocks of 17 records of 6 words: a particle reading,
									// humidity, temperature and three date words.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39796) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												// Reads 102 registers (17 rows of 6) and steps by
												// 17, storing all 17 rows.
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 102);
												for (int oo = 0; oo < 17; oo++)
												{
													pm = (input_register[oo * 6] / 1.0);
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_CL210(listMAC[j], RTC, sPM, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL210(listMAC[j], datetimeformat, sPM, sRelative_Humidity, sTemperature, sDew_Point);
													}
													#endregion
												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(2936)) > -1)
								{
									// Blocks of 17 records of 7 words: a particle reading, a
									// second whole-number reading, humidity, temperature and three
									// date words.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39796) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 119);
												for (int oo = 0; oo < 17; oo++)
												{
													pm = (input_register[oo * 7] / 1.0);
													sCO = (input_register[oo * 7 + 1] / 1.0).ToString();
													relative_humidity = input_register[oo * 7 + 2] / 100.0;//Humi

													if (input_register[oo * 7 + 3] >= 32767)
														temperature = -((65536 - input_register[oo * 7 + 3]) / 100.0);
													else
														temperature = (input_register[oo * 7 + 3] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 7 + 4] >> 8) + 2000;
													month = input_register[oo * 7 + 4] & 0xFF;
													day = input_register[oo * 7 + 5] >> 8;
													hour = input_register[oo * 7 + 5] & 0xFF;
													min = input_register[oo * 7 + 6] >> 8;
													sec = input_register[oo * 7 + 6] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_CL211(listMAC[j], RTC, sCO, sPM, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL211(listMAC[j], datetimeformat, sCO, sPM, sRelative_Humidity, sTemperature, sDew_Point);
													}
													#endregion
												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(3298)) > -1)
								{
									// Same 17-by-7 block shape as the previous branch, with the
									// second word stored as the gas reading instead.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39886) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 119);
												for (int oo = 0; oo < 17; oo++)
												{
													pm = (input_register[oo * 7] / 1.0);
													sGas = (input_register[oo * 7 + 1] / 1.0).ToString();
													relative_humidity = input_register[oo * 7 + 2] / 100.0;//Humi

													if (input_register[oo * 7 + 3] >= 32767)
														temperature = -((65536 - input_register[oo * 7 + 3]) / 100.0);
													else
														temperature = (input_register[oo * 7 + 3] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 7 + 4] >> 8) + 2000;
													month = input_register[oo * 7 + 4] & 0xFF;
													day = input_register[oo * 7 + 5] >> 8;
													hour = input_register[oo * 7 + 5] & 0xFF;
													min = input_register[oo * 7 + 6] >> 8;
													sec = input_register[oo * 7 + 6] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_CL212(listMAC[j], RTC, sGas, sPM, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL212(listMAC[j], datetimeformat, sGas, sPM, sRelative_Humidity, sTemperature, sDew_Point);
													}
													#endregion
												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(3662)) > -1)
								{
									// Blocks of 10 records of 8 words, 80 registers: a particle
									// reading, two whole-number readings, humidity, temperature
									// and three date words.
									if (starttime > (numLog - 10))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 10; log = log + 10)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(40026) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 80);
												for (int oo = 0; oo < 10; oo++)
												{
													pm = (input_register[oo * 8] / 1.0);
													sCO = (input_register[oo * 8 + 1] / 1.0).ToString();
													sGas = (input_register[oo * 8 + 2] / 1.0).ToString();
													relative_humidity = input_register[oo * 8 + 3] / 100.0;//Humi

													if (input_register[oo * 8 + 4] >= 32767)
														temperature = -((65536 - input_register[oo * 8 + 4]) / 100.0);
													else
														temperature = (input_register[oo * 8 + 4] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 8 + 5] >> 8) + 2000;
													month = input_register[oo * 8 + 5] & 0xFF;
													day = input_register[oo * 8 + 6] >> 8;
													hour = input_register[oo * 8 + 6] & 0xFF;
													min = input_register[oo * 8 + 7] >> 8;
													sec = input_register[oo * 8 + 7] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_CL213(listMAC[j], RTC, sGas, sPM, sCO, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL213(listMAC[j], datetimeformat, sGas, sPM, sCO, sRelative_Humidity, sTemperature, sDew_Point);
													}
													#endregion
												}

												// This helper rounds the total to multiples of 15,
												// not 10, so with 100 records the label shows 90.
												SetDataCount_CL213(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}

								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(2252)) > -1)
								{
									// Same 17-by-7 layout as the first substring branch, but
									// values go to the local store without the comma-to-dot
									// replacement.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(40114) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 119);
												for (int oo = 0; oo < 17; oo++)
												{
													sCO = (input_register[oo * 7] / 1.0).ToString();
													sGas = (input_register[oo * 7 + 1] / 1.0).ToString();
													relative_humidity = input_register[oo * 7 + 2] / 100.0;//Humi

													if (input_register[oo * 7 + 3] >= 32767)
														temperature = -((65536 - input_register[oo * 7 + 3]) / 100.0);
													else
														temperature = (input_register[oo * 7 + 3] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 7 + 4] >> 8) + 2000;
													month = input_register[oo * 7 + 4] & 0xFF;
													day = input_register[oo * 7 + 5] >> 8;
													hour = input_register[oo * 7 + 5] & 0xFF;
													min = input_register[oo * 7 + 6] >> 8;
													sec = input_register[oo * 7 + 6] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);


													if (i == 0 && Update_MDB)
														db.AddData_DL303(listMAC[j], RTC, sCO, sGas, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL303(listMAC[j], datetimeformat, sCO, sGas, sRelative_Humidity, sTemperature, sDew_Point);
													}

												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(2236)) > -1)
								{
									// Blocks of 17 records of 6 words: a whole-number reading,
									// humidity, temperature and three date words.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42432) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 102);
												for (int oo = 0; oo < 17; oo++)
												{
													sCO = (input_register[oo * 6] / 1.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													// The two stores take the same values in different
													// argument orders. The local store gets humidity,
													// temperature, reading and dew point; MySQL gets
													// reading, humidity, temperature and dew point.
													if (i == 0 && Update_MDB)
														db.AddData_CL201(listMAC[j], RTC, sRelative_Humidity, sTemperature, sCO, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL201(listMAC[j], datetimeformat, sCO, sRelative_Humidity, sTemperature, sDew_Point);
													}
												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(2268)) > -1)
								{
									// Same 17-by-6 layout as the previous branch, with the first
									// word stored as an extra reading.
									if (starttime > (numLog - 17))
									{
										leave = true;
										continue;
									}
									for (long log = starttime; log < numLog - 17; log = log + 17)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42472) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 102);
												for (int oo = 0; oo < 17; oo++)
												{
													sExtra = (input_register[oo * 6] / 1.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													// As in the previous branch, the local store and
													// MySQL take the extra reading at different argument
													// positions.
													if (i == 0 && Update_MDB)
														db.AddData_CL206(listMAC[j], RTC, sRelative_Humidity, sTemperature, sExtra, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_CL206(listMAC[j], datetimeformat, sExtra, sRelative_Humidity, sTemperature, sDew_Point);
													}
												}

												SetDataCount_DL303(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(5668)) > -1)
								{
									// Blocks of 7 records of 16 words. Each record is a particle
									// reading, two whole-number readings, humidity, temperature,
									// three date words, then eight more particle words stored as
									// they are.
									if (starttime > (numLog - 7))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 7; log = log + 7)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39306) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												// 112 registers = 7 records × 16 words.
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 112);
												for (int oo = 0; oo < 7; oo++)
												{
													pm = (input_register[oo * 16] / 1.0);
													sCO = (input_register[oo * 16 + 1] / 1.0).ToString();
													sGas = (input_register[oo * 16 + 2] / 1.0).ToString();
													relative_humidity = input_register[oo * 16 + 3] / 100.0;//Humi

													if (input_register[oo * 16 + 4] >= 32767)
														temperature = -((65536 - input_register[oo * 16 + 4]) / 100.0);
													else
														temperature = (input_register[oo * 16 + 4] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 16 + 5] >> 8) + 2000;
													month = input_register[oo * 16 + 5] & 0xFF;
													day = input_register[oo * 16 + 6] >> 8;
													hour = input_register[oo * 16 + 6] & 0xFF;
													min = input_register[oo * 16 + 7] >> 8;
													sec = input_register[oo * 16 + 7] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													double pm1 = (input_register[oo * 16 + 8] / 1.0);
													double pm10 = (input_register[oo * 16 + 9] / 1.0);
													double pc03 = (input_register[oo * 16 + 10] / 1.0);
													double pc05 = (input_register[oo * 16 + 11] / 1.0);
													double pc1 = (input_register[oo * 16 + 12] / 1.0);
													double pc25 = (input_register[oo * 16 + 13] / 1.0);
													double pc5 = (input_register[oo * 16 + 14] / 1.0);
													double pc75 = (input_register[oo * 16 + 15] / 1.0);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39348) + RTC);

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_DL1023(listMAC[j], RTC, sGas, sPM, sCO, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1023(listMAC[j], datetimeformat, sGas, sPM, sCO, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());
													}
													#endregion
												}

												// Shows the total rounded down to multiples of 7.
												SetDataCount_DL1023(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(4380)) > -1)	
								{
									// 7 records of 14 words, 98 registers per block: a particle
									// reading, humidity, temperature, three date words and eight
									// particle words.
									if (starttime > (numLog - 7))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 7; log = log + 7)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39424) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 98);
												for (int oo = 0; oo < 7; oo++)
												{
													pm = (input_register[oo * 14] / 1.0);
													relative_humidity = input_register[oo * 14 + 1] / 100.0;//Humi

													if (input_register[oo * 14 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 14 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 14 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 14 + 3] >> 8) + 2000;
													month = input_register[oo * 14 + 3] & 0xFF;
													day = input_register[oo * 14 + 4] >> 8;
													hour = input_register[oo * 14 + 4] & 0xFF;
													min = input_register[oo * 14 + 5] >> 8;
													sec = input_register[oo * 14 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													double pm1 = (input_register[oo * 14 + 6] / 1.0);
													double pm10 = (input_register[oo * 14 + 7] / 1.0);
													double pc03 = (input_register[oo * 14 + 8] / 1.0);
													double pc05 = (input_register[oo * 14 + 9] / 1.0);
													double pc1 = (input_register[oo * 14 + 10] / 1.0);
													double pc25 = (input_register[oo * 14 + 11] / 1.0);
													double pc5 = (input_register[oo * 14 + 12] / 1.0);
													double pc75 = (input_register[oo * 14 + 13] / 1.0);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_DL1020(listMAC[j], RTC, sPM, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1020(listMAC[j], datetimeformat, sPM, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());
													}
													#endregion
												}

												SetDataCount_DL1023(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(5010)) > -1)	
								{
									// 7 records of 15 words, 105 registers: a particle reading, a
									// gas reading, humidity, temperature, three date words and
									// eight particle words.
									if (starttime > (numLog - 7))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 7; log = log + 7)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39518) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 105);
												for (int oo = 0; oo < 7; oo++)
												{
													pm = (input_register[oo * 15] / 1.0);
													sGas = (input_register[oo * 15 + 1] / 1.0).ToString();
													relative_humidity = input_register[oo * 15 + 2] / 100.0;//Humi

													if (input_register[oo * 15 + 3] >= 32767)
														temperature = -((65536 - input_register[oo * 15 + 3]) / 100.0);
													else
														temperature = (input_register[oo * 15 + 3] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 15 + 4] >> 8) + 2000;
													month = input_register[oo * 15 + 4] & 0xFF;
													day = input_register[oo * 15 + 5] >> 8;
													hour = input_register[oo * 15 + 5] & 0xFF;
													min = input_register[oo * 15 + 6] >> 8;
													sec = input_register[oo * 15 + 6] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													double pm1 = (input_register[oo * 15 + 7] / 1.0);
													double pm10 = (input_register[oo * 15 + 8] / 1.0);
													double pc03 = (input_register[oo * 15 + 9] / 1.0);
													double pc05 = (input_register[oo * 15 + 10] / 1.0);
													double pc1 = (input_register[oo * 15 + 11] / 1.0);
													double pc25 = (input_register[oo * 15 + 12] / 1.0);
													double pc5 = (input_register[oo * 15 + 13] / 1.0);
													double pc75 = (input_register[oo * 15 + 14] / 1.0);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_DL1022(listMAC[j], RTC, sGas, sPM, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1022(listMAC[j], datetimeformat, sGas, sPM, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());
													}
													#endregion
												}

												SetDataCount_DL1023(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(6352)) > -1)
								{
									// 7 records of 17 words, 119 registers: a particle reading,
									// three whole-number readings, humidity, temperature, three
									// date words and eight particle words.
									if (starttime > (numLog - 7))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 7; log = log + 7)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										Console.WriteLine(StringResources.StringLookup.ol99ukmDA(39612) + log);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872

												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 119);
												for (int oo = 0; oo < 7; oo++)
												{
													pm = (input_register[oo * 17] / 1.0);
													sCO = (input_register[oo * 17 + 1] / 1.0).ToString();
													sGas = (input_register[oo * 17 + 2] / 1.0).ToString();
													sExtra = (input_register[oo * 17 + 3] / 1.0).ToString();
													relative_humidity = input_register[oo * 17 + 4] / 100.0;//Humi

													if (input_register[oo * 17 + 5] >= 32767)
														temperature = -((65536 - input_register[oo * 17 + 5]) / 100.0);
													else
														temperature = (input_register[oo * 17 + 5] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 17 + 6] >> 8) + 2000;
													month = input_register[oo * 17 + 6] & 0xFF;
													day = input_register[oo * 17 + 7] >> 8;
													hour = input_register[oo * 17 + 7] & 0xFF;
													min = input_register[oo * 17 + 8] >> 8;
													sec = input_register[oo * 17 + 8] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													double pm1 = (input_register[oo * 17 + 9] / 1.0);
													double pm10 = (input_register[oo * 17 + 10] / 1.0);
													double pc03 = (input_register[oo * 17 + 11] / 1.0);
													double pc05 = (input_register[oo * 17 + 12] / 1.0);
													double pc1 = (input_register[oo * 17 + 13] / 1.0);
													double pc25 = (input_register[oo * 17 + 14] / 1.0);
													double pc5 = (input_register[oo * 17 + 15] / 1.0);
													double pc75 = (input_register[oo * 17 + 16] / 1.0);

													sPM = pm.ToString();

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													#region Insert Value to DataBase
													if (i == 0 && Update_MDB)
														db.AddData_DL1038(listMAC[j], RTC, sGas, sPM, sCO, sExtra, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1038(listMAC[j], datetimeformat, sGas, sPM, sCO, sExtra, sRelative_Humidity, sTemperature, sDew_Point, pm1.ToString(), pm10.ToString(), pc03.ToString(), pc05.ToString(), pc1.ToString(), pc25.ToString(), pc5.ToString(), pc75.ToString());
													}
													#endregion
												}

												SetDataCount_DL1038(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(7070)) > -1)
								{
									// Blocks of 20 records of 6 words. The first word is in
									// hundredths here, so a raw 1234 is stored as 12.34.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 120);
												for (int oo = 0; oo < 20; oo++)
												{
													sGas = (input_register[oo * 6] / 100.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													if (i == 0 && Update_MDB)
														db.AddData_DL1050(listMAC[j], RTC, sGas, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1050(listMAC[j], datetimeformat, sGas, sRelative_Humidity, sTemperature, sDew_Point);
													}
												}

												SetDataCount(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else if (listName[j].IndexOf(StringResources.StringLookup.ol99ukmDA(4054)) > -1)
								{
									// Same layout, scaling and insert methods as the previous
									// branch.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872
												ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 120);
												for (int oo = 0; oo < 20; oo++)
												{
													sGas = (input_register[oo * 6] / 100.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													if (i == 0 && Update_MDB)
														db.AddData_DL1050(listMAC[j], RTC, sGas, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL1050(listMAC[j], datetimeformat, sGas, sRelative_Humidity, sTemperature, sDew_Point);
													}
												}

												SetDataCount(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    												 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    												 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}
								else
								{
									// Any other name: blocks of 20 records of 6 words, with a
									// whole-number first reading.
									if (starttime > (numLog - 20))
									{
										leave = true;
										continue;
									}

									// One read of the block at offset 0 happens before the loop.
									// It sits outside the retry loop, so a failure here goes to
									// the outer catch and ends this device's reading.
									ushort[] cells = new ushort[2];
									buswire.WriteMultipleRegisters(deviceAddress, 872, cells);
									ushort[] input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 120);

									// These date fields are decoded again for each record inside
									// the loop.
									year = (input_register[3] >> 8) + 2000;
									month = input_register[3] & 0xFF;
									day = input_register[4] >> 8;
									hour = input_register[4] & 0xFF;
									min = input_register[5] >> 8;
									sec = input_register[5] & 0xFF;

									for (long log = starttime; log < numLog - 20; log = log + 20)
									{
										if (leave) break;
										ushort[] holdingLogOffset = new ushort[2];
										long[] convert = { log };
										Buffer.BlockCopy(convert, 0, holdingLogOffset, 0, 4);
										while (true)
										{
											try
											{
												buswire.WriteMultipleRegisters(deviceAddress, 872, holdingLogOffset);//reg 872
												input_register = buswire.ReadInputRegisters(deviceAddress, 4096, 120);
												for (int oo = 0; oo < 20; oo++)
												{
													sGas = (input_register[oo * 6] / 1.0).ToString();
													relative_humidity = input_register[oo * 6 + 1] / 100.0;//Humi

													if (input_register[oo * 6 + 2] >= 32767)
														temperature = -((65536 - input_register[oo * 6 + 2]) / 100.0);
													else
														temperature = (input_register[oo * 6 + 2] / 100.0);

													dew_point = 17.27 * temperature / (237.7 + temperature) + Math.Log(Math.E, relative_humidity / 100.0);
													dew_point = 237.7 * dew_point / (17.27 - dew_point);
													dew_point = temperature - ((100.0 - relative_humidity) / 5);

													year = (input_register[oo * 6 + 3] >> 8) + 2000;
													month = input_register[oo * 6 + 3] & 0xFF;
													day = input_register[oo * 6 + 4] >> 8;
													hour = input_register[oo * 6 + 4] & 0xFF;
													min = input_register[oo * 6 + 5] >> 8;
													sec = input_register[oo * 6 + 5] & 0xFF;

													RTC = new DateTime(year, month, day, hour, min, sec);

													sRelative_Humidity = relative_humidity.ToString(StringResources.StringLookup.ol99ukmDA(27004));
													sTemperature = (temperature.ToString(StringResources.StringLookup.ol99ukmDA(27004)));
													sDew_Point = (dew_point.ToString(StringResources.StringLookup.ol99ukmDA(27004)));

													#region Insert Value to DataBase
													// The local store uses its generic insert, and MySQL
													// uses its own named method.
													if (i == 0 && Update_MDB)
														db.AddData(listMAC[j], RTC, sGas, sRelative_Humidity, sTemperature, sDew_Point);

													if (i == 1 && Update_MySQL)
													{
														datetimeformat = RTC.ToString(StringResources.StringLookup.ol99ukmDA(39120));
														dbMySQL.AddData_DL302(listMAC[j], datetimeformat, sGas, sRelative_Humidity, sTemperature, sDew_Point);
													} 
													#endregion
												}

												SetDataCount(log, numLog);

												break;
											}

											catch (Exception)
											{
												if (retry_readLogOK < 4)
												{
													retry_readLogOK++;
													Thread.Sleep(1000);
												}
												else
												{
													time_errorlog = DateTime.Now.ToString();
													fm.ErrorLog_Add(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(29412) 
    													 + Language.GetValue(StringResources.StringLookup.ol99ukmDA(26906), StringResources.StringLookup.ol99ukmDA(39162)), time_errorlog);	//read logs occur error
													fm.log.WriteLine(listAlias[j] + StringResources.StringLookup.ol99ukmDA(29062) + listName[j] + StringResources.StringLookup.ol99ukmDA(39190)
    													 + time_errorlog);	//read logs occur error
													leave = true;
													break;
												}
											}
										}
									}
								}

								// Ends the pass after one run of the body.
								leave = true;
							}
							// Brief pause between passes.
							Thread.Sleep(1);
						}
						#endregion
					}
				}
				catch (Exception ex)
				{
					// Any exception that escaped the inner loops lands here. It is only written to
					// the console, and the cleanup below still runs for this device.
					Console.WriteLine(StringResources.StringLookup.ol99ukmDA(40258) + ex.Message);
					Console.WriteLine(listIP[j] + StringResources.StringLookup.ol99ukmDA(29352) + listName[j]);
				}
				#endregion

				// The master is disposed for every protocol except ASCII, where none exists. The
				// TCP client and serial port are then closed, so the next device or a button
				// handler can open them again.
				if (listProtocol[j] != StringResources.StringLookup.ol99ukmDA(38818)) buswire.Dispose();
				if (tcpClient != null) tcpClient.Close();
				if (comPort != null)
				{
					comPort.Close();
					comPort.Dispose();

				}
				// Each store is closed only if it was used.
				if (Update_MDB)
					db.Disconnect();
				if (Update_MySQL)
					dbMySQL.Disconnect();
			}
			// Resets the run flag and restores the caption through SetBtText, which marshals to
			// the UI thread.
			bLogging = false;
			SetBtText(btStartText);
			fm.ReadLogIsGoing = false;
		}

		#region Send command on serial port
		/// <summary>
		/// Sends one text command and returns everything received within the window. Pending input
		/// is drained, the command goes out through WriteLine, and the method sleeps lognum × 17 ms
		/// before collecting. The window closes 1000 ms after sending, counted from before the
		/// sleep. With 20 records it sleeps 340 ms and then polls for about 660 ms more; with 500
		/// records it sleeps 8500 ms and takes one pass of what is waiting. A closed port returns a
		/// fixed lookup string instead.
		/// </summary>
		private string Read100TLogComm(string buffer,int lognum)
		{
		    bool Response = false;          // Response Data From Slave

			string Rxd = "";

			if (comPort.IsOpen)
			{
				// Leftover bytes are read and discarded so they are not taken as part of this
				// reply.
				if (comPort.BytesToRead > 0)
				{
					comPort.ReadExisting();
				}

				Response = false;          // Flag For Response Not Received Reset

				t1 = GetTickCount();

				// WriteLine appends the port's NewLine after the lookup terminator.
				comPort.WriteLine(buffer + StringResources.StringLookup.ol99ukmDA(29094));

				Thread.Sleep(lognum * 17);

				// Polls without sleeping, so the calling thread stays busy for the whole window.
				while (!Response)
				{
					if (comPort.BytesToRead > 0)
					{
						Rxd += comPort.ReadExisting();
					}

					t2 = GetTickCount();

					if (t2 - t1 > 1000)
					{
						Response = true;           // Set Response True So While Loop Will Exit
					}

				}
				return Rxd;
			}
			else
				return StringResources.StringLookup.ol99ukmDA(29100);
		}

		
		//通过串口发送数据
		private string sendCommandToCOM(string buffer)
		{
			// Same exchange as Read100TLogComm without the sleep before reading: drain, send, then
			// collect until 1000 ms after sending. With the port open each command takes at least
			// about one second whatever the reply length. A reply slower than the window is cut
			// off, and the callers' fixed-position parsing then throws and uses a retry.
			bool Response = false;          // Response Data From Slave

			string Rxd = "";

			if (comPort.IsOpen)
			{
				if (comPort.BytesToRead > 0)
				{
					comPort.ReadExisting();
				}

				Response = false;          // Flag For Response Not Received Reset

				t1 = GetTickCount();

				comPort.WriteLine(buffer + StringResources.StringLookup.ol99ukmDA(29094));

				while (!Response)
				{
					if (comPort.BytesToRead > 0)
					{
						Rxd += comPort.ReadExisting();
					}

					t2 = GetTickCount();

					if (t2 - t1 > 1000)
					{
						Response = true;           // Set Response True So While Loop Will Exit
					}

				}
				return Rxd;
			}
			else
				return StringResources.StringLookup.ol99ukmDA(29100);
		}

		/// <summary>
		/// Milliseconds since the system started, as a 32-bit count that wraps about every 49.7
		/// days.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetTickCount")]
		private static extern uint GetTickCount();
		#endregion

		#region Button Event
		/// <summary>
		/// Toggles the run. When idle, it marks the run started, shows the abort caption and calls
		/// StartLog. During a run, it aborts the worker thread, closes the shared port and restores
		/// the idle state.
		/// </summary>
		private void btStart_Click(object sender, EventArgs e)
		{
			if (!bLogging)
			{
				bLogging = true;
				btStart.Text = btStartAbortText;
				StartLog();
			}
			else
			{
				bLogging = false;
				threadStartLog.Abort();
				if (comPort != null)
					comPort.Close();
				fm.ReadLogIsGoing = false;
				btStart.Text = btStartText;
			}
		}
		#endregion
		
		#region Functions for Cross-Thread issue
		/// <summary>
		/// Shows the 1-based device position against the queue size, so index 0 of 3 shows 1 and 3.
		/// Called from the worker, it re-invokes itself on the UI thread when needed.
		/// </summary>
		public void SetDeviceCount(int index)
		{
			if (labDeviceCount.InvokeRequired)
			{
				labDeviceCount.Invoke(new Action<int>(SetDeviceCount), new object[] { index });
			}
			else
				labDeviceCount.Text = labDeviceCountText + (index + 1).ToString() + StringResources.StringLookup.ol99ukmDA(42512) + listIP.Count.ToString();
		}

		/// <summary>
		/// Rounds the total down to whole 20-record blocks before display, so 105 becomes 100.
		/// Re-invokes itself on the UI thread when called from the worker.
		/// </summary>
		public void SetDataCount(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount), new object[] { index, count });
			}
			else
			{
				count = count / 20 * 20;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		}
		/// <summary>
		/// Shows the count unrounded, since the text protocol is decoded record by record.
		/// </summary>
		public void SetDataCountDL100(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCountDL100), new object[] { index, count });
			}
			else
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
		}

		/// <summary>
		/// On a worker thread it marshals through SetDataCount rather than itself. On the UI thread
		/// it rounds to multiples of 20 in the same way, so the result is the same either way.
		/// </summary>
		public void SetDataCountDL101(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount), new object[] { index, count });
			}
			else
			{
				count = count / 20 * 20;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		}

		/// <summary>
		/// Rounds to multiples of 17, so 100 becomes 85.
		/// </summary>
		public void SetDataCount_DL303(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount_DL303), new object[] { index, count });
			}
			else
			{
				count = count / 17 * 17;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		}
		/// <summary>
		/// Rounds to multiples of 7, so 100 becomes 98.
		/// </summary>
		public void SetDataCount_DL1023(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount_DL1023), new object[] { index, count });
			}
			else
			{
				count = count / 7 * 7;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		}

		/// <summary>
		/// Same rounding to multiples of 7, for the 17-word layout.
		/// </summary>
		public void SetDataCount_DL1038(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount_DL1038), new object[] { index, count });
			}
			else
			{
				count = count / 7 * 7;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		}
		/// <summary>
		/// Rounds to multiples of 15, so 100 becomes 90.
		/// </summary>
		public void SetDataCount_CL213(long index, long count)
		{
			if (labDataCount.InvokeRequired)
			{
				labDataCount.Invoke(new Action<long, long>(SetDataCount_CL213), new object[] { index, count });
			}
			else
			{
				count = count / 15 * 15;
				labDataCount.Text = labDataCountText + index.ToString() + StringResources.StringLookup.ol99ukmDA(42512) + count.ToString();
			}
		} 
		#endregion

		/// <summary>
		/// Clears the shown record count so it never belongs to a device selected earlier.
		/// </summary>
		private void cbDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			labRecords.Text = "";
		}

		/// <summary>
		/// Reads the record count of the selected device on the UI thread, so the form does not
		/// respond while it connects and reads. It opens the link the way the worker does, with
		/// shorter TCP waits, and reads the count from the same registers or text command. It then
		/// shows the count and releases everything.
		/// </summary>
		private void btRecords_Click(object sender, EventArgs e)
		{
			// The log run owns the shared port until it ends.
			if (bLogging) return;
			// Valid whenever the button is enabled, since Load disables the button for an empty
			// list and selects the first entry otherwise.
			int sel = cbDevices.SelectedIndex;

			string receive="";

			int numLog = 0;
			

			Modbus.Device.ModbusMaster buswire = null;
			TcpClient tcpClient = null;
			// Replaces the shared port field; the check above ensures no run is using it.
			comPort = null;
			byte deviceAddress = 1;
			// RTU makes one open attempt and keeps the port's default read timeout.
			if (listProtocol[sel] == StringResources.StringLookup.ol99ukmDA(28926))
			{
				try
				{
					comPort = new SerialPort();
					//convert address to dec from hex
					string ad = listMAC[sel].Substring(listMAC[sel].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
					deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

					comPort.PortName = listIP[sel];
					comPort.BaudRate = listBaudRate[sel];
					comPort.Parity = listParity[sel];
					comPort.DataBits = listDataBit[sel];
					comPort.StopBits = listStopBit[sel];
					if (comPort.IsOpen == true)
						comPort.Close();
					while (comPort.IsOpen == false)
						comPort.Open();
				}
				catch (Exception ex)
				{
					Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42180) + ex.Message);
				}
				// The master is created even if opening the port failed. Its requests then throw
				// and are reported below, leaving the label unchanged.
				buswire = Modbus.Device.ModbusSerialMaster.CreateRtu(comPort);
				buswire.Transport.Retries = 0;  //don't have to do retries
				buswire.Transport.ReadTimeout = 300;
			}
			else if (listProtocol[sel] == StringResources.StringLookup.ol99ukmDA(38818))
			{
				// ASCII only opens the port and buswire stays null. The text-protocol count
				// command below uses the port directly.
				try
				{
					//convert address to dec from hex
					string ad = listMAC[sel].Substring(listMAC[sel].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
					deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

					comPort = new SerialPort();
					comPort.PortName = listIP[sel];
					comPort.BaudRate = listBaudRate[sel];
					comPort.Parity = listParity[sel];
					comPort.DataBits = listDataBit[sel];
					comPort.StopBits = listStopBit[sel];
					comPort.ReadTimeout = 300;
					comPort.ReadBufferSize = 250000;
					Thread.Sleep(100);
					if (comPort.IsOpen) comPort.Close();
					comPort.Open();
					comPort.DiscardInBuffer();
				}
				catch (Exception ex)
				{
					Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42200) + ex.Message);
				}
			}
			else
			{
				// TCP waits 1 s for the connect and returns silently on failure, leaving the label
				// unchanged.
				tcpClient = new TcpClient();
				IAsyncResult result = tcpClient.BeginConnect(listIP[sel], 502, null, null);
				result.AsyncWaitHandle.WaitOne(1000, true);
				if (!tcpClient.Connected)
				{
					tcpClient.Close();
					return;
				}
				buswire = Modbus.Device.ModbusIpMaster.CreateIp(tcpClient);
				buswire.Transport.Retries = 0;  //don't have to do retries
				// Replies are awaited up to 1.5 s.
				buswire.Transport.ReadTimeout = 1500;
			}

			try
			{
				ushort[] holding_register = new ushort[2];

				// Count to display, read from the same registers as the worker's header read.
				long tempvalue = 0x00000000;
				if (listName[sel] == StringResources.StringLookup.ol99ukmDA(1934))
				{
					// Low word only, as in the worker.
					holding_register = buswire.ReadHoldingRegisters(deviceAddress, 65523, 2);
					tempvalue = holding_register[0];
				}
				else if (listName[sel] == StringResources.StringLookup.ol99ukmDA(2210))
				{
					// Four hex digits from index 3 of the reply, as in the worker.
					receive = sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39008) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(39014));
					string sLogCounter = receive.Substring(3, 4);
					numLog = Convert.ToInt32(sLogCounter, 16);
					tempvalue = Convert.ToInt32(sLogCounter, 16);
				}
				else
				{
					holding_register = buswire.ReadHoldingRegisters(deviceAddress, 870, 2);
					// 32-bit count, low word first.
					tempvalue = (((uint)holding_register[1] << 16) | (uint)holding_register[0]);
				}
				labRecords.Text = tempvalue.ToString();
			}
			catch (Exception ex)
			{
				// A failed read leaves the label as it was and says why.
				MessageBox.Show(ex.Message);
			}
			// Releases everything just as the worker does at the end of each device.
			if(listProtocol[sel] != StringResources.StringLookup.ol99ukmDA(38818)) buswire.Dispose();
			if (tcpClient != null) tcpClient.Close();
			if (comPort != null)
			{
				comPort.Close();
				comPort.Dispose();
			}
		}

		/// <summary>
		/// After a yes in a confirmation box, connects to the selected device the same way
		/// btRecords_Click does. It then sends the request for that device's kind: a coil write, a
		/// text command, or writes to register 875. Runs on the UI thread.
		/// </summary>
		private void btClear_Click(object sender, EventArgs e)
		{
			// The log run owns the shared port until it ends.
			if (bLogging) return;
			if (DialogResult.Yes == MessageBox.Show(StringResources.StringLookup.ol99ukmDA(42518), "", MessageBoxButtons.YesNo))
			{
				int sel = cbDevices.SelectedIndex;
				Modbus.Device.ModbusMaster buswire = null;
				TcpClient tcpClient = null;
				comPort = null;
				byte deviceAddress = 1;
				if (listProtocol[sel] == StringResources.StringLookup.ol99ukmDA(28926))
				{
					try
					{
						comPort = new SerialPort();
						//convert address to dec from hex
						string ad = listMAC[sel].Substring(listMAC[sel].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
						deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

						comPort.PortName = listIP[sel];
						comPort.BaudRate = listBaudRate[sel];
						comPort.Parity = listParity[sel];
						comPort.DataBits = listDataBit[sel];
						comPort.StopBits = listStopBit[sel];
						if (comPort.IsOpen == true)
							comPort.Close();
						while (comPort.IsOpen == false)
							comPort.Open();
					}
					catch (Exception ex)
					{
						Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42180) + ex.Message);
					}
					buswire = Modbus.Device.ModbusSerialMaster.CreateRtu(comPort);
					buswire.Transport.Retries = 0;  //don't have to do retries
					buswire.Transport.ReadTimeout = 300;
				}
				else if (listProtocol[sel] == StringResources.StringLookup.ol99ukmDA(38818))
				{
					try
					{
						//convert address to dec from hex
						string ad = listMAC[sel].Substring(listMAC[sel].IndexOf(StringResources.StringLookup.ol99ukmDA(25314)) + StringResources.StringLookup.ol99ukmDA(25314).Length);
						deviceAddress = Convert.ToByte(Convert.ToInt32(ad, 16));

						comPort = new SerialPort();
						comPort.PortName = listIP[sel];
						comPort.BaudRate = listBaudRate[sel];
						comPort.Parity = listParity[sel];
						comPort.DataBits = listDataBit[sel];
						comPort.StopBits = listStopBit[sel];
						comPort.ReadTimeout = 300;
						comPort.ReadBufferSize = 250000;
						Thread.Sleep(100);
						if (comPort.IsOpen) comPort.Close();
						comPort.Open();
						comPort.DiscardInBuffer();
					}
					catch (Exception ex)
					{
						Console.WriteLine(StringResources.StringLookup.ol99ukmDA(42200) + ex.Message);
					}
				}
				else
				{
					tcpClient = new TcpClient();
					IAsyncResult result = tcpClient.BeginConnect(listIP[sel], 502, null, null);
					result.AsyncWaitHandle.WaitOne(1000, true);
					if (!tcpClient.Connected)
					{
						tcpClient.Close();
						return;
					}
					buswire = Modbus.Device.ModbusIpMaster.CreateIp(tcpClient);
					buswire.Transport.Retries = 0;  //don't have to do retries
					buswire.Transport.ReadTimeout = 1500;
				}
				try
				{
					if (listName[sel] == StringResources.StringLookup.ol99ukmDA(1934))
					{
						// Sets coil 257 on, for the first exact-name device.
						buswire.WriteSingleCoil(deviceAddress, 257, true);
					}
					else if (listName[sel] == StringResources.StringLookup.ol99ukmDA(2210))
					{
						// The text-protocol device gets a single command, and its reply is
						// ignored.
						sendCommandToCOM(StringResources.StringLookup.ol99ukmDA(39008) + deviceAddress.ToString(StringResources.StringLookup.ol99ukmDA(28988)) + StringResources.StringLookup.ol99ukmDA(42532));
					}
					else
					{
						ushort[] control = new ushort[2];
						// Register 875 is read, written as 0 and then written back with its
						// original value. It ends where it started, after passing through 0.
						control = buswire.ReadHoldingRegisters(deviceAddress, 875, 1);
						buswire.WriteSingleRegister(deviceAddress, 875, 0);
						buswire.WriteSingleRegister(deviceAddress, 875, control[0]);
						control = null;
					}
				}
				catch (Exception ex)
				{
					// A clear that fails says why.
					MessageBox.Show(ex.Message);
				}
				if (listProtocol[sel] != StringResources.StringLookup.ol99ukmDA(38818)) buswire.Dispose();
				if (tcpClient != null) tcpClient.Close();
				if (comPort != null)
				{
					comPort.Close();
					comPort.Dispose();
				}
			}
		}

		/// <summary>
		/// Sets the Start caption from any thread, re-invoking on the UI thread when called from
		/// the worker.
		/// </summary>
		public void SetBtText(string s)
		{
			if (btStart.InvokeRequired)
			{
				btStart.Invoke(new Action<string>(this.SetBtText), new object[] { s });
			}
			else
				btStart.Text = s;
		}

		/// <summary>
		/// Standard form disposal of the designer component container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires the click, selection, load and closing
		/// handlers. Load later replaces the captions set here for the Start button, both
		/// checkboxes and both progress labels.
		/// </summary>
		private void InitializeComponent()
		{
			this.labDeviceCount = new System.Windows.Forms.Label();
			this.labDataCount = new System.Windows.Forms.Label();
			this.btStart = new System.Windows.Forms.Button();
			this.chbMDB = new System.Windows.Forms.CheckBox();
			this.chbMySQL = new System.Windows.Forms.CheckBox();
			this.gbReadLogs = new System.Windows.Forms.GroupBox();
			this.gbLogs = new System.Windows.Forms.GroupBox();
			this.cbDevices = new System.Windows.Forms.ComboBox();
			this.btRecords = new System.Windows.Forms.Button();
			this.btClear = new System.Windows.Forms.Button();
			this.labRecords = new System.Windows.Forms.Label();
			this.labR = new System.Windows.Forms.Label();
			this.gbReadLogs.SuspendLayout();
			this.gbLogs.SuspendLayout();
			this.SuspendLayout();
			// 
			// labDeviceCount
			// 
			this.labDeviceCount.AutoSize = true;
			this.labDeviceCount.Location = new System.Drawing.Point(18, 41);
			this.labDeviceCount.Name = StringResources.StringLookup.ol99ukmDA(42538);
			this.labDeviceCount.Size = new System.Drawing.Size(56, 16);
			this.labDeviceCount.TabIndex = 0;
			this.labDeviceCount.Text = StringResources.StringLookup.ol99ukmDA(42570);
			// 
			// labDataCount
			// 
			this.labDataCount.AutoSize = true;
			this.labDataCount.Location = new System.Drawing.Point(18, 65);
			this.labDataCount.Name = StringResources.StringLookup.ol99ukmDA(42580);
			this.labDataCount.Size = new System.Drawing.Size(88, 16);
			this.labDataCount.TabIndex = 1;
			this.labDataCount.Text = StringResources.StringLookup.ol99ukmDA(42098);
			// 
			// btStart
			// 
			this.btStart.Location = new System.Drawing.Point(473, 41);
			this.btStart.Name = StringResources.StringLookup.ol99ukmDA(42608);
			this.btStart.Size = new System.Drawing.Size(71, 40);
			this.btStart.TabIndex = 2;
			this.btStart.Text = StringResources.StringLookup.ol99ukmDA(42056);
			this.btStart.UseVisualStyleBackColor = true;
			this.btStart.Click += new System.EventHandler(this.btStart_Click);
			// 
			// chbMDB
			// 
			this.chbMDB.AutoSize = true;
			this.chbMDB.Location = new System.Drawing.Point(283, 37);
			this.chbMDB.Name = StringResources.StringLookup.ol99ukmDA(42626);
			this.chbMDB.Size = new System.Drawing.Size(107, 20);
			this.chbMDB.TabIndex = 3;
			this.chbMDB.Text = StringResources.StringLookup.ol99ukmDA(42642);
			this.chbMDB.UseVisualStyleBackColor = true;
			// 
			// chbMySQL
			// 
			this.chbMySQL.AutoSize = true;
			this.chbMySQL.Location = new System.Drawing.Point(283, 65);
			this.chbMySQL.Name = StringResources.StringLookup.ol99ukmDA(42656);
			this.chbMySQL.Size = new System.Drawing.Size(76, 20);
			this.chbMySQL.TabIndex = 4;
			this.chbMySQL.Text = StringResources.StringLookup.ol99ukmDA(16688);
			this.chbMySQL.UseVisualStyleBackColor = true;
			// 
			// gbReadLogs
			// 
			this.gbReadLogs.Controls.Add(this.btStart);
			this.gbReadLogs.Controls.Add(this.chbMySQL);
			this.gbReadLogs.Controls.Add(this.labDataCount);
			this.gbReadLogs.Controls.Add(this.labDeviceCount);
			this.gbReadLogs.Controls.Add(this.chbMDB);
			this.gbReadLogs.Location = new System.Drawing.Point(12, 148);
			this.gbReadLogs.Name = StringResources.StringLookup.ol99ukmDA(42676);
			this.gbReadLogs.Size = new System.Drawing.Size(567, 106);
			this.gbReadLogs.TabIndex = 6;
			this.gbReadLogs.TabStop = false;
			this.gbReadLogs.Text = StringResources.StringLookup.ol99ukmDA(42700);
			// 
			// gbLogs
			// 
			this.gbLogs.Controls.Add(this.labR);
			this.gbLogs.Controls.Add(this.labRecords);
			this.gbLogs.Controls.Add(this.btClear);
			this.gbLogs.Controls.Add(this.btRecords);
			this.gbLogs.Controls.Add(this.cbDevices);
			this.gbLogs.Location = new System.Drawing.Point(12, 12);
			this.gbLogs.Name = StringResources.StringLookup.ol99ukmDA(42714);
			this.gbLogs.Size = new System.Drawing.Size(567, 130);
			this.gbLogs.TabIndex = 7;
			this.gbLogs.TabStop = false;
			this.gbLogs.Text = StringResources.StringLookup.ol99ukmDA(42730);
			// 
			// cbDevices
			// 
			this.cbDevices.FormattingEnabled = true;
			this.cbDevices.Location = new System.Drawing.Point(21, 43);
			this.cbDevices.Name = StringResources.StringLookup.ol99ukmDA(42746);
			this.cbDevices.Size = new System.Drawing.Size(304, 24);
			this.cbDevices.TabIndex = 0;
			this.cbDevices.SelectedIndexChanged += new System.EventHandler(this.cbDevices_SelectedIndexChanged);
			// 
			// btRecords
			// 
			this.btRecords.Location = new System.Drawing.Point(21, 77);
			this.btRecords.Name = StringResources.StringLookup.ol99ukmDA(42768);
			this.btRecords.Size = new System.Drawing.Size(61, 29);
			this.btRecords.TabIndex = 1;
			this.btRecords.Text = StringResources.StringLookup.ol99ukmDA(42790);
			this.btRecords.UseVisualStyleBackColor = true;
			this.btRecords.Click += new System.EventHandler(this.btRecords_Click);
			// 
			// btClear
			// 
			this.btClear.Location = new System.Drawing.Point(473, 74);
			this.btClear.Name = StringResources.StringLookup.ol99ukmDA(42798);
			this.btClear.Size = new System.Drawing.Size(71, 34);
			this.btClear.TabIndex = 2;
			this.btClear.Text = StringResources.StringLookup.ol99ukmDA(35662);
			this.btClear.UseVisualStyleBackColor = true;
			this.btClear.Click += new System.EventHandler(this.btClear_Click);
			// 
			// labRecords
			// 
			this.labRecords.AutoSize = true;
			this.labRecords.Location = new System.Drawing.Point(194, 83);
			this.labRecords.Name = StringResources.StringLookup.ol99ukmDA(42816);
			this.labRecords.Size = new System.Drawing.Size(46, 16);
			this.labRecords.TabIndex = 3;
			this.labRecords.Text = StringResources.StringLookup.ol99ukmDA(40476);
			// 
			// labR
			// 
			this.labR.AutoSize = true;
			this.labR.Location = new System.Drawing.Point(100, 83);
			this.labR.Name = StringResources.StringLookup.ol99ukmDA(42840);
			this.labR.Size = new System.Drawing.Size(88, 16);
			this.labR.TabIndex = 4;
			this.labR.Text = StringResources.StringLookup.ol99ukmDA(42852);
			// 
			// frmReadLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(597, 266);
			this.Controls.Add(this.gbLogs);
			this.Controls.Add(this.gbReadLogs);
			this.Font = new System.Drawing.Font(StringResources.StringLookup.ol99ukmDA(22522), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringResources.StringLookup.ol99ukmDA(42866);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringResources.StringLookup.ol99ukmDA(42890);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReadLog_FormClosing);
			this.Load += new System.EventHandler(this.frmReadLog_Load);
			this.gbReadLogs.ResumeLayout(false);
			this.gbReadLogs.PerformLayout();
			this.gbLogs.ResumeLayout(false);
			this.gbLogs.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
