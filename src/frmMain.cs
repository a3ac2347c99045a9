/*
 * Declares the state of the main window of a data logger that polls devices over Modbus, both
 * through TCP (`ModbusIpMaster` on a `TcpClient`) and through serial lines (`ModbusSerialMaster`,
 * `SerialPort`). The fields fall into groups: device and serial-setting lists, MySQL connection
 * strings, alarm limits, running minimum and maximum values per quantity, worker threads, and the
 * Windows Forms controls and Iocomp plots of the window. Background threads and UI timers share
 * these fields, so any method that runs on a worker thread has to reach the controls through the
 * form's `Invoke` rather than touching them directly.
 */
using Modbus.Device;

using DL_Logger.Class.Device;
using DL_Logger.Class.Project;
using Iocomp.Instrumentation.Plotting.ThemeSupport;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;


namespace DL_Logger
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts as false, the default for a `bool` field, until some method sets it.
        /// </summary>
        private bool bExit;

        /* Device manage */

        Class.Project.Project project = new Class.Project.Project();
        /// <summary>
        /// Created together with the form, so it is an empty list rather than null before any
        /// device is added.
        /// </summary>
        private List<DeviceProperty> listDevice = new List<DeviceProperty>();
        private List<DeviceiKANProperty> listiKAN = new List<DeviceiKANProperty>();
        private List<string> listGroup = new List<string>();
        private List<string> listIP = new List<string>();
        private List<string> listMAC = new List<string>();
        private List<string> listName = new List<string>();
        /// <summary>
        /// Unlike the lists above, this one is never initialised here, so it stays null until
        /// assigned and any `Count` or `Add` before that throws `NullReferenceException`.
        /// </summary>
        private List<string> iKanMAC;
        /// <summary>
        /// Element types match the `SerialPort` settings they hold: `int` for `BaudRate` and
        /// `DataBits`, the `Parity` and `StopBits` enums for the others.
        /// </summary>
        private List<int> listBaudRate = new List<int>();
        private List<Parity> listParity = new List<Parity>();
        private List<int> listDataBit = new List<int>();
        private List<StopBits> listStopBit = new List<StopBits>();
        private List<string> listProtocol = new List<string>();
        private List<string> listAlias = new List<string>();
        /// <summary>
        /// Also left null until some method assigns it.
        /// </summary>
        private List<string> log_100T;
        /// <summary>
        /// Both values are `uint`, the return type of `GetTickCount`, so they can hold tick
        /// readings without a cast.
        /// </summary>
        private uint comportt1;
        private uint comportt2;
        private int cmdTimeout;
        /// <summary>
        /// An `int` counter that starts at 0.
        /// </summary>
        private int ErrorCount_openCOM;
        /* Read from SD Card */

        private bool bReadLog;
        /// <summary>
        /// Public and null until assigned, unlike `project` above, which is created together with
        /// the form.
        /// </summary>
        public Project projectRL;

        /* Write to MDB */

        private bool bAutoUpMDB;
        
        /* Write to MySQL*/
        private string MySQLServer;
        /// <summary>
        /// Each connection setting is a separate string, including the port in `MySQLPort`, so the
        /// strings must be parsed or concatenated before use; all are null until set.
        /// </summary>
        private string MySQLUser;
        private string MySQLPass;
        private string MySQLDBName;
        private string MySQLPort;
        private bool logToMdb;
        private bool chkMySQL;
        
        /// <summary>
        /// Flags for MDB and MySQL output, all false until set.
        /// </summary>
        private bool bAutoUpMySQL;
        /* Start data Logging */
        
        private int iStartLogTime;

        /*Connection error*/
        private string time_errorlog;

        /* Limit value */

        private double Limit_TH;
        /// <summary>
        /// Each measured quantity has a pair of limits, one ending in `H` and one in `HH`. O2 also
        /// has a `min`/`minm` pair, so it can be bounded from below as well. Every limit is a
        /// `double` that is 0.0 until loaded.
        /// </summary>
        private double Limit_CO2H;
        private double Limit_THH;
        private double Limit_CO2HH;
        private double Limit_COH;
        private double Limit_COHH;
        private double Limit_PM25H;
        private double Limit_PM25HH;
        private double Limit_H2SH;
        private double Limit_H2SHH;
        private double Limit_TVOCH;
        private double Limit_TVOCHH;
        private double Limit_O2H;
        private double Limit_O2HH;
        private double Limit_O2min;
        private double Limit_O2minm;
        /* Thread */

        private System.Threading.Thread threadStartLog;
        /// <summary>
        /// Thread fields are null until a `Thread` is constructed and started. `Join` or `IsAlive`
        /// on one before that throws `NullReferenceException`.
        /// </summary>
        private Thread threadScan;
        private Thread threadScaniKAN;

        private bool bLoaded;

        /// <summary>
        /// Ten colours, so indexes 0 to 9 are the only valid ones. Code that cycles colours per
        /// trace must wrap the index, for example 12 % 10 = 2, which picks `Color.Blue`.
        /// </summary>
        private Color[] MyColor = { Color.Black, Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Magenta, Color.Teal, Color.Olive };

        /// <summary>
        /// Created together with the form, so it is never null inside instance methods.
        /// </summary>
        private DatabaseWarning dbw = new DatabaseWarning();
        /// <summary>
        /// Running extremes per quantity, declared as `max`/`min` pairs. Each one is 0.0 until
        /// assigned.
        /// </summary>
        double maxCO2;
        double minCO2;
        double maxCO;
        double minCO;
        double maxT;
        double minT;
        double maxH;
        double minH;
        double maxPM25;
        double minPM25;
        double maxH2S;
        double minH2S;
        double minTVOC;
        double maxTVOC;
        double maxO2;
        double minO2;

        /// <summary>
        /// The count and its limit are `int` fields that start at 0; the flag starts false.
        /// </summary>
        private bool iKAN_Device_Write;
        private int iKAN_Device_Count;
        private int iKAN_Device_Countlimit;
        /// <summary>
        /// The per-quantity arrays for the iKAN devices are null until allocated, so their length
        /// must be set before any index is written.
        /// </summary>
        int[] iKAN_Device_CO;
        int[] iKAN_Device_CO2;
        int[] iKAN_Device_Tem;
        int[] iKAN_Device_PM25;

        int[] iKAN_Device_Hum;
        int[] iKAN_Device_Dew;
        /* Culture Info */
        private CultureInfo cuinfo;

        /// <summary>
        /// The explicit `false` here is the same as the default for a `bool` field.
        /// </summary>
        private bool _ReadLogIsGoing = false;

        /* Language */

        string sLngPath;

        // search word in word list: the port name that the keys of serial devices carry, COMn on
        // Windows and /dev/tty... under Mono on Linux.
        string searchStr = System.Environment.OSVersion.Platform == System.PlatformID.Unix ? "/dev/tty" : "COM";
        // log file to save the log of data
        public StreamWriter log;
        /* Windows Time*/

        frmTime timeForm = new frmTime();

        /* ReadLog*/

        frmReadLog readLogForm = new frmReadLog();

        /// <summary>
        /// Two separate client/master pairs keep the main device connection apart from the iKAN
        /// connection. A `ModbusIpMaster` built on a `TcpClient` communicates over that client's
        /// connection, so each master is usable only while its own client stays connected.
        /// </summary>
        private System.Net.Sockets.TcpClient tcpClient;
        private System.Net.Sockets.TcpClient tcpClient_iKAN;
        private ModbusIpMaster master;

        private ModbusIpMaster master_iKAN;

        /// <summary>
        /// Imports the Win32 `GetTickCount`, which returns the milliseconds since system start as a
        /// 32-bit `uint` and wraps after about 49.7 days. Unchecked `uint` subtraction still gives
        /// the right elapsed time across one wrap. For example, with t1 = 4294967000 and t2 = 200,
        /// t2 - t1 = 496 ms.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint GetTickCount();

        /// <summary>
        /// The same native function is bound a second time under another managed name through
        /// `EntryPoint`, so each name returns the same tick count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetTickCount")]
        private static extern uint GetTickCountRL();

        /* Device properties */
        private int iWaitforRetry;
        /// <summary>
        /// Timing and polling settings held as `int` values, all 0 until loaded.
        /// </summary>
        private int iDelayBetweenPoll;
        private int PlotTimeBase;
        private int PollDelay;
        private int TimeOut;
        /// <summary>
        /// The serial Modbus master used alongside the TCP masters above; it is null until created.
        /// </summary>
        private ModbusSerialMaster masterRtu;
        /// <summary>
        /// An `int` that starts at 0 and is meant for comparison with a later hour value.
        /// </summary>
        private int hour_old;

        /// <summary>
        /// Fields from here on are Windows Forms controls and components. Any code that reads or
        /// changes them from `threadScan`, `threadScaniKAN` or `threadStartLog` must marshal the
        /// call onto the UI thread.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// These two menu items are public, unlike most controls here, so code outside this class
        /// can reach them.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem tsmiMain;
        public System.Windows.Forms.ToolStripMenuItem tsmiExit;

        /// <summary>
        /// The toolbar is public; its buttons below are private.
        /// </summary>
        public System.Windows.Forms.ToolStrip tsLayoutComponent;

        private System.Windows.Forms.ToolStripButton tsb_ListAll;
        private System.Windows.Forms.ToolStripButton tsb_Alarm;
        private System.Windows.Forms.ToolStripButton tsb_Qusery;
        private System.Windows.Forms.ToolStripButton tsb_Group;
        private System.Windows.Forms.ToolStripSplitButton tsbSetting;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSystem; 
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDevice; 
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAbout;
        private System.Windows.Forms.Panel panel_DeviceStatus;
        /// <summary>
        /// Each panel carries its own grid, one per view: device status, devices in the project,
        /// devices in a group, warnings, query results and the error log.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDeviceStatus;
        private System.Windows.Forms.Panel panel_DeviceEdit;
        private System.Windows.Forms.DataGridView dgvDeviceInProject;
        private System.Windows.Forms.Panel paneldDeviceButtons;
        private System.Windows.Forms.Button btDeviceModify;
        private System.Windows.Forms.Button btDeviceDelete;
        private System.Windows.Forms.Button btDeviceSearchNew;
        private System.Windows.Forms.Panel panel_GroupView;
        private System.Windows.Forms.ListBox lbGroup;
        private System.Windows.Forms.DataGridView dgvDeviceInGroup;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGroup;
        private System.Windows.Forms.Panel panel_Warning;
        private System.Windows.Forms.DataGridView dgvWarning;
        /// <summary>
        /// `System.Windows.Forms.Timer` raises `Tick` on the UI thread, so its handlers may touch
        /// controls directly. A long handler, however, freezes the window for as long as it runs.
        /// </summary>
        private System.Windows.Forms.Timer timerLogger;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemnReadLogNow;
        private System.Windows.Forms.Panel panel_Query;
        private System.Windows.Forms.DataGridView dgvQueryResult;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label labEndTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label labStart;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.ListBox lbSelectDevice;
        private System.Windows.Forms.Button btQuery;
        private System.Windows.Forms.CheckBox chkCO2Warning;
        private System.Windows.Forms.Button btExportQuery;
        private System.Windows.Forms.Panel panelQueryUI;
        
        private System.Windows.Forms.ToolStripButton tsb_DeviceEdit;
        private System.Windows.Forms.Panel panel_Plot;
        /// <summary>
        /// Iocomp `Plot` controls, one per measured quantity. Each is named alongside a matching
        /// radio button and warning check box declared further down.
        /// </summary>
        private Iocomp.Instrumentation.Plotting.Plot plot_co2;
        private Iocomp.Instrumentation.Plotting.PlotToolBarStandard plotToolBarStandard;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton1;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton2;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton3;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton4;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton5;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton6;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton7;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton8;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton9;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton10;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton11;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton12;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton13;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton19;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton20;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton21;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// The trend list has five columns: MAC, a check box, nickname, value and colour.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvTrendList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTrendMac;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColTrendChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTrendNickN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTrendValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTrendColor;
        private System.Windows.Forms.Panel panel_Plot_left;
        private System.Windows.Forms.ToolStripButton tsb_Tread;
        private System.Windows.Forms.Panel panel_plot_right;
        private Iocomp.Instrumentation.Plotting.Plot plot_H;
        private Iocomp.Instrumentation.Plotting.Plot plot_T;
        private System.Windows.Forms.Panel panel_plot_left_top;
        private System.Windows.Forms.RadioButton rbPlotH;
        private System.Windows.Forms.RadioButton rbPlotT;
        private System.Windows.Forms.RadioButton rbPlotCO2;
        /// <summary>
        /// Also a UI-thread timer, separate from `timerLogger`, so the two can run at different
        /// intervals.
        /// </summary>
        private System.Windows.Forms.Timer timerTrend;

        private System.Windows.Forms.CheckBox chkTempWarning;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLanguage;
        private System.Windows.Forms.RadioButton rbPlotCO;
        private Iocomp.Instrumentation.Plotting.Plot plot_co;
        private System.Windows.Forms.CheckBox chkCOWarning;
        /// <summary>
        /// Public buttons, reachable from outside the class like `tsmiMain` and `tsmiExit`.
        /// </summary>
        public System.Windows.Forms.Button btExportTrend;
        public System.Windows.Forms.Button btQueryClear;

        /// <summary>
        /// Serial port for device traffic. On Windows a COM port can be open in only one
        /// `SerialPort` object at a time, so this port and `comPortReadLog` cannot both hold the
        /// same port open.
        /// </summary>
        private System.IO.Ports.SerialPort comPort;
        private System.Windows.Forms.Button btSearchCOMDevice;
        private Iocomp.Instrumentation.Plotting.Plot plot_pm25;
        private System.Windows.Forms.RadioButton rbPlotPM25;
        private System.Windows.Forms.CheckBox chkPM25Warning;
        private System.Windows.Forms.Button btnDeviceAddNewIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditNickname;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcEditGroup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMySQL;
        private System.Windows.Forms.ToolStripButton tsb_iKAN;
        private System.Windows.Forms.Panel panel_iKAN;
        /// <summary>
        /// The iKAN grid mixes text columns with button columns. Clicks on the button cells arrive
        /// through the grid's `CellContentClick` event, not through separate `Button` controls.
        /// </summary>
        private System.Windows.Forms.DataGridView ikanGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgviKAN_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgviKAN_Connect;
        private System.Windows.Forms.DataGridViewButtonColumn dgviKAN_Device;
        private System.Windows.Forms.DataGridViewButtonColumn dgviKAN_Float;
        private System.Windows.Forms.DataGridViewButtonColumn dgviKAN_Int;
        private System.Windows.Forms.DataGridViewButtonColumn dgviKAN_Coil;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgviKAN_Text;
        private System.Windows.Forms.DataGridViewButtonColumn dgviKAN_Click;
        private System.Windows.Forms.RadioButton rbPlotH2S;
        private System.Windows.Forms.CheckBox chkH2SWarning;
        private Iocomp.Instrumentation.Plotting.Plot plot_H2S;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemTime;
        private System.Windows.Forms.RadioButton rbPlotTVOC;
        private Iocomp.Instrumentation.Plotting.Plot plot_TVOC;
        private System.Windows.Forms.CheckBox chkTVOCWarning;
        private Iocomp.Instrumentation.Plotting.Plot plot_O2;
        private System.Windows.Forms.RadioButton rbPlotO2;
        private System.Windows.Forms.CheckBox chkO2Warning;
        private System.Windows.Forms.CheckBox chkO2LWarning;
        /// <summary>
        /// Warning grid columns, one per quantity plus identification and alarm text.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningNickName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningCO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningCO;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningPM;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningH2S;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningTVOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningT;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningH;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningDewPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWarningAlarm;
        private System.Windows.Forms.ToolStripButton tsbErrorLog;
        private System.Windows.Forms.Panel panel_Error_Log;
        /// <summary>
        /// Public grid, unlike the other grids, so code outside the class can write error rows into
        /// it.
        /// </summary>
        public System.Windows.Forms.DataGridView dgvErrorLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcErrorLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcErrorTime;
        /// <summary>
        /// Columns of the device status grid: identification, status, one column per quantity, and
        /// particle-size columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllNickname;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllCO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllCO;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPM25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllH2S;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllTVOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllH;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllDewPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPM1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPM10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC03;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC05;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcAllPC75;
        /// <summary>
        /// The devices-in-group grid repeats the same set of quantity columns as the status grid,
        /// so adding a quantity means adding a column to both.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupAlias;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupCO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupCO;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPM25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupH2S;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupTVOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupO2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupT;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupH;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupDewPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupDes;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPM1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPM10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC03;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC05;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDeviceInGroupPC75;

        /// <summary>
        /// `uint` tick values of the same type as `GetTickCount` results, so their difference
        /// follows the wrap rule described at its import.
        /// </summary>
        private uint t1;
        private uint t2;

        /// <summary>
        /// A second `SerialPort`, separate from `comPort`, which starts null until assigned.
        /// </summary>
        private SerialPort comPortReadLog;
    }
}
