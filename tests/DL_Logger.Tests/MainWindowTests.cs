/*
 * Starts the real main window from the program folder, using a project file written there first.
 * It checks start-up, the polling of devices and gateways, alarms, queries, trend toggles, adding
 * a device, and column widths kept across restarts. Each test wipes the project, the warnings
 * database and the Log folder, starts the window, and stops it in a finally block. Stopping
 * empties the device lists so the poll goes idle, aborts both poll threads while the message loop
 * keeps turning, and disposes the window with any dialog answered. Poll results arrive from
 * background threads, so assertions wait with Helpers.Pump rather than reading at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DL_Logger.Class.Device;
using DL_Logger.Class.Project;
using Iocomp.Instrumentation.Plotting;
using Mono.Data.Sqlite;
using Xunit;

namespace DL_Logger.Tests
{
    /// <summary>The main window as the program starts it, from the program's folder.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// frmMain is given no path, so the project and databases are written where the program
        /// runs rather than in a temp folder.
        /// </summary>
        static string ProjectFile { get { return Path.Combine(Helpers.AppDir, "DL-300.xml"); } }

        /// <summary>A fresh program folder holding a project with the given devices.</summary>
        static void FreshFolder(params string[] macs)
        {
            // Devices only; the overload below adds gateways as well.
            FreshFolder(macs, new string[0]);
        }

        static void FreshFolder(string[] macs, string[] gateways)
        {
            // File.Delete does nothing when the file is missing, but Directory.Delete throws on a
            // missing folder, so only the Log folder needs the Exists check.
            File.Delete(ProjectFile);
            File.Delete(Path.Combine(Helpers.AppDir, "galtara_database.mdb"));
            if (Directory.Exists(Path.Combine(Helpers.AppDir, "Log"))) Directory.Delete(Path.Combine(Helpers.AppDir, "Log"), true);
            Project project = new Project { ProjectFilePath = ProjectFile };
            // Only the MAC is set and every other field is blank; tests that poll fill in the live
            // device objects later.
            foreach (string mac in macs)
                project.AddDevice(mac, "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            foreach (string mac in gateways)
                project.AddiKAN(mac, "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            // Saved before Start, which reads this file.
            project.Save();
        }

        static frmMain Start()
        {
            frmMain frm = new frmMain();
            // Showing the form runs its load, which starts the poll thread that the first test
            // checks is alive.
            frm.Show();
            return frm;
        }

        static void Stop(frmMain frm)
        {
            // An empty device list first lets the poll go idle: under Mono a thread aborted
            // inside an Invoke can leave that Invoke waiting for good.
            Helpers.SetField(frm, "listDevice", new List<DeviceProperty>());
            Helpers.SetField(frm, "listiKAN", new List<DeviceiKANProperty>());
            // Three seconds of pumping lets a poll round that still holds the old list finish its
            // Invokes before the abort.
            DateTime idle = DateTime.Now.AddSeconds(3);
            Helpers.Pump(() => DateTime.Now > idle);
            foreach (string thread in new[] { "threadScan", "threadScaniKAN" })
                End(Helpers.Field<Thread>(frm, thread));
            // The log is closed first. Dispose runs inside Dialogs so that any message box it
            // raises is closed rather than blocking the test.
            frm.log.Close();
            Helpers.Dialogs(() => frm.Dispose());
        }

        /// <summary>Ends a poll thread, turning the message loop meanwhile.</summary>
        static void End(Thread t)
        {
            // Abort only requests the end; Pump keeps serving the thread's Invokes until it is
            // gone, and the assert fails after 20 s.
            if (t.IsAlive) t.Abort();
            Assert.True(Helpers.Pump(() => !t.IsAlive));
        }

        /// <summary>Restarts the poll loop fast (no delay, a 1 s timeout) for the devices set up by prepare.</summary>
        static List<DeviceProperty> RepollFast(frmMain frm, Action<List<DeviceProperty>> prepare)
        {
            // The running poll thread is ended first, so the new settings and device edits reach a
            // fresh loop started by List All.
            End(Helpers.Field<Thread>(frm, "threadScan"));
            // With no delay and a 1000 ms timeout, a device that cannot be reached fails in about
            // a second per try.
            Helpers.SetField(frm, "PollDelay", 0);
            Helpers.SetField(frm, "TimeOut", 1000);
            // This is the window's own list object, so the edits made by prepare are the ones the
            // restarted poll uses.
            List<DeviceProperty> devices = Helpers.Field<List<DeviceProperty>>(frm, "listDevice");
            prepare(devices);
            Helpers.Call(frm, "tsb_ListAll_Click", frm, EventArgs.Empty);
            return devices;
        }

        [Fact]
        public void TheWindowStartsOnAFreshFolderAndListsTheProjectsDevices()
        {
            // Two devices give two rows in each grid checked below.
            FreshFolder("00:11:22:33:44:01", "00:11:22:33:44:02");
            frmMain frm = Start();
            try
            {
                Assert.StartsWith("DL-300 Utility ", frm.Text);
                Assert.Equal("List All", Helpers.Field<ToolStripButton>(frm, "tsb_ListAll").Text);
                Assert.Equal("Dew Point", Helpers.Field<DataGridViewColumn>(frm, "dgvcAllDewPoint").HeaderText);
                foreach (string grid in new[] { "dgvDeviceStatus", "dgvDeviceInProject", "dgvTrendList" })
                    Assert.Equal(2, Helpers.Field<DataGridView>(frm, grid).Rows.Count);
                // The warnings database and a single log file must be created at start-up in the
                // folder FreshFolder wiped.
                Assert.True(File.Exists(Path.Combine(Helpers.AppDir, "galtara_database.mdb")));
                Assert.Single(Directory.GetFiles(Path.Combine(Helpers.AppDir, "Log"), "*(log).txt"));
                Assert.True(Helpers.Field<Thread>(frm, "threadScan").IsAlive);
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void PollGivesADeviceItCannotReachItsTimeoutStatusAndErrorCount()
        {
            FreshFolder("00:11:22:33:44:09");
            frmMain frm = Start();
            try
            {
                // Port 1 on the local host has nothing listening, so every poll of this device
                // fails.
                RepollFast(frm, list => { list[0].IP = "127.0.0.1"; list[0].TCPPort = 1; list[0].Alias = "Nowhere"; });
                DataGridView status = Helpers.Field<DataGridView>(frm, "dgvDeviceStatus");
                // Column 2 of the status grid holds the connection state text.
                Assert.True(Helpers.Pump(() => (string)status.Rows[0].Cells[2].Value == "Connection Timeout"));
                // Each failure is logged by the poll thread; the fifth in a row counts as a device timeout.
                DataGridView errors = Helpers.Field<DataGridView>(frm, "dgvErrorLog");
                Assert.True(Helpers.Pump(() => errors.Rows.Cast<DataGridViewRow>().Any(r => ("" + r.Cells[0].Value).StartsWith("Nowhere  127.0.0.1 Device Timeout: "))));
            }
            finally
            {
                Stop(frm);
            }
        }

        /// <summary>
        /// Returns the first stored alarm message for a MAC, or null while there is none, which is
        /// what ExecuteScalar gives for an empty result.
        /// </summary>
        static object StoredAlarm(string mac)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Helpers.AppDir, "galtara_database.mdb")))
            {
                conn.Open();
                return new SqliteCommand("SELECT Msg FROM warnings WHERE MAC = '" + mac + "'", conn).ExecuteScalar();
            }
        }

        [Fact]
        public void PollShowsTheDevicesNewestRecordTrendsItAndRaisesAnAlarmPastTheLimit()
        {
            // The row holds the fields in the order model, MAC, alias, address, unit, so sim[1] is
            // the MAC and sim[3] the address.
            string[] sim = Helpers.SimDevice("DL-300-4G");
            FreshFolder(sim[1]);
            frmMain frm = Start();
            try
            {
                // A high limit of 100 is below any reading in the 400 to 800 range checked below,
                // and the HH limit of 10000 is above it, so the alarm is CO2 High and not the
                // higher level.
                Helpers.SetField(frm, "Limit_CO2H", 100.0);
                Helpers.SetField(frm, "Limit_CO2HH", 10000.0);
                List<DeviceProperty> devices = RepollFast(frm, list => { list[0].IP = sim[3]; list[0].Name = sim[0]; list[0].MAC = sim[1]; });
                DataGridView status = Helpers.Field<DataGridView>(frm, "dgvDeviceStatus");
                Assert.True(Helpers.Pump(() => (string)status.Rows[0].Cells[2].Value == "Connected OK"));
                Assert.InRange(devices[0].CO2, 400, 800);
                Assert.InRange(devices[0].T, 20, 26);
                Assert.InRange(devices[0].H, 40, 60);
                // Column 3 shows CO2 with at most two decimals.
                Assert.Equal(devices[0].CO2.ToString("0.##"), status.Rows[0].Cells[3].Value);

                // The poll thread fills the alarm row, then stores the alarm.
                Assert.True(Helpers.Pump(() => StoredAlarm(sim[1]) != null));
                Assert.Equal("CO2 High", StoredAlarm(sim[1]));
                DataGridView warnings = Helpers.Field<DataGridView>(frm, "dgvWarning");
                // In the alarm grid, column 0 holds the MAC and column 14 the message.
                Assert.Equal(sim[1], warnings.Rows[0].Cells[0].Value);
                Assert.Equal("CO2 High", warnings.Rows[0].Cells[14].Value);

                Plot plot = Helpers.Field<Plot>(frm, "plot_co2");
                // The trend's first point comes from the poll, and its Y value must equal the
                // device's CO2 reading.
                Assert.True(Helpers.Pump(() => plot.Channels.Trace[0].Count > 0));
                Assert.Equal(devices[0].CO2, plot.Channels.Trace[0].DataY(0));
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void AGatewayShowsWhetherItAnswersAndAnAddressItRefusesIsReported()
        {
            string[] sim = Helpers.SimDevice("iKAN-Z");
            // Two gateways: the first is reachable at the listed address, the second is pointed at
            // port 1 on the local host so that it fails.
            FreshFolder(new string[0], new[] { sim[1], "00:11:22:33:44:19" });
            frmMain frm = Start();
            try
            {
                List<DeviceiKANProperty> gateways = Helpers.Field<List<DeviceiKANProperty>>(frm, "listiKAN");
                gateways[0].IP = sim[3];
                gateways[1].IP = "127.0.0.1";
                gateways[1].TCPPort = 1;
                // The gateway poll starts only from its toolbar button, after the addresses have
                // been edited.
                Helpers.Call(frm, "tsb_iKAN_Click", frm, EventArgs.Empty);
                DataGridView grid = Helpers.Field<DataGridView>(frm, "ikanGrid");
                // Column 1 holds each gateway's state, and both states must show before the test
                // goes on.
                Assert.True(Helpers.Pump(() => (string)grid.Rows[0].Cells[1].Value == "Connected OK" && (string)grid.Rows[1].Cells[1].Value == "Connection Timeout"));

                // The new address typed in column 6 is posted to the gateway, which serves no web page here.
                DataGridViewCellEventArgs setIP = new DataGridViewCellEventArgs(7, 0);
                // Clicking column 7 of row 0 before a new address is typed opens no dialog; once
                // column 6 is set, exactly one message is shown.
                Assert.Empty(Helpers.Dialogs(() => Helpers.Call(frm, "dgviKAN_CellContentClick", frm, setIP)));
                grid.Rows[0].Cells[6].Value = "127.0.0.9";
                Assert.Single(Helpers.Dialogs(() => Helpers.Call(frm, "dgviKAN_CellContentClick", frm, setIP)));
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void AQueryListsTheRecordsPastTheCO2LimitAndAnEmptyCellIsNoTrend()
        {
            FreshFolder("00:11:22:33:44:01");
            frmMain frm = Start();
            try
            {
                // The window's own device object is renamed; the name TVOC meter must enable the
                // TVOC check box but not the PM2.5 one.
                DeviceProperty device = Helpers.Field<List<DeviceProperty>>(frm, "listDevice")[0];
                device.Name = "TVOC meter";
                string dir = Path.Combine(Helpers.AppDir, "Database");
                Directory.CreateDirectory(dir);
                // The query reads a file per device in the Database folder, named by the device
                // key with the .DLMDB extension; a file left by an earlier run is deleted first.
                string file = Path.Combine(dir, device.Key + ".DLMDB");
                File.Delete(file);
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
                {
                    conn.Open();
                    // The rows are dated relative to the day of the run, never a fixed day.
                    string day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd ");
                    // Three records with CO2 of 900, 800 and 400. The second record leaves the
                    // fourth column NULL, the empty cell the export meets below.
                    new SqliteCommand("CREATE TABLE [DATA" + device.Key + "] (ID int, Time DATETIME, [温度] float, [湿度] float, [二氧化碳CO2] int);"
                        + "INSERT INTO [DATA" + device.Key + "] VALUES (1, '" + day + "10:00:00', 21.5, 40, 900), (2, '" + day + "11:00:00', 22, NULL, 800),"
                        + " (3, '" + day + "12:00:00', 22.5, 41, 400)", conn).ExecuteNonQuery();
                }
                // With a limit of 600 only the 900 and 800 records pass, and the 400 record is
                // left out.
                Helpers.SetField(frm, "Limit_CO2H", 600.0);
                Helpers.Call(frm, "tsb_Qusery_Click", frm, EventArgs.Empty);
                Helpers.Field<ListBox>(frm, "lbSelectDevice").SelectedIndex = 0;
                Assert.True(Helpers.Field<CheckBox>(frm, "chkTVOCWarning").Enabled);
                Assert.False(Helpers.Field<CheckBox>(frm, "chkPM25Warning").Enabled);
                Helpers.Field<CheckBox>(frm, "chkCO2Warning").Checked = true;
                Helpers.Call(frm, "btQuery_Click", frm, EventArgs.Empty);
                DataGridView result = Helpers.Field<DataGridView>(frm, "dgvQueryResult");
                // Column 4 of the result holds CO2, in time order.
                Assert.Equal(new[] { 900, 800 }, result.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[4].Value)));

                // The export shows one message, and the wait cursor must be back to the default
                // afterwards even with the empty cell.
                Assert.Single(Helpers.Dialogs(() => Helpers.Call(frm, "btExportTrend_Click", frm, EventArgs.Empty)));
                Assert.Equal(Cursors.Default, frm.Cursor);
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void ATrendRowTickHidesAndShowsItsTraceOnEveryPlot()
        {
            FreshFolder("00:11:22:33:44:01");
            frmMain frm = Start();
            try
            {
                // Each of the eight plots has a trace for row 0, so ticking that row must change
                // trace 0 on every one.
                Plot[] plots = new[] { "plot_co2", "plot_T", "plot_H", "plot_co", "plot_pm25", "plot_H2S", "plot_TVOC", "plot_O2" }
                    .Select(name => Helpers.Field<Plot>(frm, name)).ToArray();
                foreach (bool visible in new[] { false, true })
                {
                    // Column 1 is the tick cell; the first click hides the trace and the second
                    // shows it again.
                    Helpers.Call(frm, "dgvTrendList_CellContentClick", frm, new DataGridViewCellEventArgs(1, 0));
                    Assert.All(plots, plot => Assert.Equal(visible, plot.Channels.Trace[0].Visible));
                }
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void ADeviceAddedByItsAddressJoinsTheProjectAndTheDeviceList()
        {
            FreshFolder();
            frmMain frm = Start();
            try
            {
                // Every modal dialog is passed to the callback. Only the add form is filled in;
                // any other dialog is just closed with OK.
                Helpers.Dialogs(() => Helpers.Call(frm, "btnDeviceAddNewIP_Click", frm, EventArgs.Empty), dialog =>
                {
                    frmSearchAddNewDev add = dialog as frmSearchAddNewDev;
                    if (add == null) return;
                    add.txtIP.Text = "127.0.0.3";
                    add.txtMask.Text = "255.255.255.0";
                    add.txtGateway.Text = "127.0.0.1";
                    TextBox[] mac = { add.txtMAC1, add.txtMAC2, add.txtMAC3, add.txtMAC4, add.txtMAC5, add.txtMAC6 };
                    // The six boxes get 00 to 05, which gives the key MAC000102030405.
                    for (int i = 0; i < mac.Length; i++) mac[i].Text = "0" + i;
                    add.txtAlias.Text = "Lab";
                    add.btnOK.PerformClick();
                });
                Project saved = new Project { ProjectFilePath = ProjectFile };
                Assert.Equal(new[] { "MAC000102030405" }, saved.GetDeviceMAC());
                // The model name is never typed into the form; adding by address must fill in
                // DL-310P itself.
                Assert.Equal(new[] { "127.0.0.3", "Lab", "DL-310P" },
                    new[] { saved.GetDevice("MAC000102030405", "IP"), saved.GetDevice("MAC000102030405", "Alias"), saved.GetDevice("MAC000102030405", "Name") });
                Assert.Equal(1, Helpers.Field<DataGridView>(frm, "dgvDeviceInProject").Rows.Count);
            }
            finally
            {
                Stop(frm);
            }
        }

        [Fact]
        public void ColumnWidthsAreSavedAndRestored()
        {
            FreshFolder("00:11:22:33:44:01");
            frmMain frm = Start();
            // The width changes and the window stops; the second Start must read 150 back, so it
            // has to be stored during Stop.
            Helpers.Field<DataGridView>(frm, "dgvDeviceStatus").Columns[3].Width = 150;
            Stop(frm);
            frm = Start();
            try
            {
                Assert.Equal(150, Helpers.Field<DataGridView>(frm, "dgvDeviceStatus").Columns[3].Width);
            }
            finally
            {
                Stop(frm);
            }
        }
    }
}
