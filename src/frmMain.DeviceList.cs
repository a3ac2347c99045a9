/*
 * Builds the main form's device lists, grids and trend charts from the project's stored settings,
 * and handles the toolbar and menu clicks that switch panels or open dialogs. UpdateSystemSetting
 * reads the system-wide flags, alarm limits, plot time base, poll delay and timeout, using a
 * looked-up default whenever a stored value is empty, and then calls ReadAllDevice. ReadAllDevice
 * relies on PlotTimeBase already being set, because it sizes every trend ring buffer from it. It
 * clears and refills listDevice and listiKAN together with the grids and plot channels, so a
 * regular device's list index matches its row in dgvDeviceStatus and dgvTrendList and its trace
 * index in each plot. The exit menu item disconnects the database and aborts both polling threads
 * before the application exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Iocomp.Classes;
using nModbusPC;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Diagnostics;
using StringResources;
using App;
using DL_Logger.Class.Device;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        // 系統初始資料尋訪
        private void ReadAllDevice()
        {
            // ToOADate gives the current time as fractional days. It is used below to place each
            // plot's X axis so that the axis minimum lies one span before now.
            double oadate = Convert.ToDouble(DateTime.Now.ToOADate());  //取得目前的時間OADate格式;
            listDevice.Clear();
            listiKAN.Clear();
            // This is the number of points each trace's ring buffer keeps. For example, a
            // PlotTimeBase of 24 gives 3600 * 24 = 86400.
            int RecordSecond = 3600 * PlotTimeBase;
            // iDevice is declared outside the loop so that afterwards it holds the number of
            // regular devices added. The iKAN rows in dgvDeviceInProject are offset by that
            // number. It stays 0 when there are no regular devices.
            int iDevice = 0;
            ReadLogIsGoing = false;

            // Every grid is emptied first so that rows added below land at indexes equal to the
            // loop counters.
            dgvDeviceInProject.Rows.Clear();
            ikanGrid.Rows.Clear();
            dgvDeviceStatus.Rows.Clear();
            dgvTrendList.Rows.Clear();

            // The channels are cleared so that the trace added for device n is Channels.Trace[n]
            // in every plot.
            plot_co2.Channels.Clear();
            plot_H.Channels.Clear();
            plot_T.Channels.Clear();
            plot_co.Channels.Clear();
            plot_pm25.Channels.Clear();
            plot_H2S.Channels.Clear();
            plot_TVOC.Channels.Clear();
            plot_O2.Channels.Clear();

            // Setting Min to now minus the current span keeps the width of each axis and moves its
            // window so that it ends at the present time.
            plot_co2.XAxes[0].ScaleRange.Min = oadate - plot_co2.XAxes[0].ScaleRange.Span;
            plot_H.XAxes[0].ScaleRange.Min = oadate - plot_H.XAxes[0].ScaleRange.Span;
            plot_T.XAxes[0].ScaleRange.Min = oadate - plot_T.XAxes[0].ScaleRange.Span;
            plot_co.XAxes[0].ScaleRange.Min = oadate - plot_co.XAxes[0].ScaleRange.Span;
            plot_pm25.XAxes[0].ScaleRange.Min = oadate - plot_pm25.XAxes[0].ScaleRange.Span;
            plot_H2S.XAxes[0].ScaleRange.Min = oadate - plot_H2S.XAxes[0].ScaleRange.Span;
            plot_TVOC.XAxes[0].ScaleRange.Min = oadate - plot_TVOC.XAxes[0].ScaleRange.Span;
            plot_O2.XAxes[0].ScaleRange.Min = oadate - plot_O2.XAxes[0].ScaleRange.Span;

            // Each maximum starts at -9999 and each minimum at 9999. Any reading between those
            // bounds is therefore above the starting maximum and below the starting minimum.
            maxCO2 = -9999;
            maxCO = -9999;
            maxH = -9999;
            maxT = -9999;
            maxPM25 = -9999;
            maxH2S = -9999;
            maxTVOC = -9999;
            maxO2 = -9999;

            minCO2 = 9999;
            minCO = 9999;
            minT = 9999;
            minH = 9999;
            minPM25 = 9999;
            minH2S = 9999;
            minTVOC = 9999;
            minO2 = 9999;

            // Nothing below runs for regular devices when the project reports none. The loop
            // itself is driven by the MAC list's length, not by this count.
            int iGetDeviceNum = project.GetDeviceNum();
            if (iGetDeviceNum > 0)
            {
                iKAN_Device_Countlimit = iGetDeviceNum;
                List<string> ListDeviceMAC = project.GetDeviceMAC();
                if (ListDeviceMAC.Count > 0)
                {
                    for (iDevice = 0; iDevice < ListDeviceMAC.Count; iDevice++)
                    {
                        DeviceProperty addDevice = new DeviceProperty();
                        // The MAC list entry is the key passed to every project.GetDevice call for
                        // this device.
                        addDevice.Key = ListDeviceMAC[iDevice];
                        addDevice.IP = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(26054));  //IP
                        addDevice.Description = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21414));  //Description
                        addDevice.Group = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21400));  //Group
                        // An empty group is stored as the looked-up default name, so no device
                        // carries a blank group.
                        if (addDevice.Group == "") addDevice.Group = StringLookup.ol99ukmDA(22164);  //None
                        addDevice.Name = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(24128));  //Name
                        addDevice.Alias = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21386));  //Alias
                        addDevice.MAC = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21376));  //MAC
                        addDevice.Mask = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(22198));  //Mask
                        addDevice.Gateway = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(25038));  //Gateway

                        string tempStr = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21516));  //Slave ID
                        // An empty slave ID defaults to 1. Any other text must parse as a byte, so
                        // non-numeric text or a value such as 300 throws.
                        addDevice.SlaveID = tempStr == "" ? (byte)1 : byte.Parse(tempStr);

                        string tempStrPort = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(26062));  //TCPPort
                        // An empty port defaults to 502, the standard Modbus TCP port.
                        addDevice.TCPPort = tempStrPort == "" ? 502 : int.Parse(tempStrPort);

                        addDevice.GroupIndex = GetGroupIndex(addDevice.Group);
                        addDevice.GroupRowIndex = -1; //不歸屬於任何一個grp之下
                        // The status row equals the device's position, because one dgvDeviceStatus
                        // row is added per device in this same order.
                        addDevice.StatusRowIndex = iDevice;  //狀態欄在第幾列
                        addDevice.H_Old = -1;
                        addDevice.T_Old = -1;
                        addDevice.CO2_Old = -1;
                        addDevice.CO_Old = -1;
                        addDevice.pm25_Old = -1;
                        addDevice.H2S_Old = -1;
                        addDevice.TVOC_Old = -1;
                        addDevice.O2_Old = -1;

                        // A device whose MAC contains searchStr anywhere, since IndexOf returns -1
                        // only when it is absent, is set up as a serial device. It reads the
                        // serial settings below.
                        if (addDevice.MAC.IndexOf(searchStr) > -1)
                        {
                            addDevice.COMPort = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21440));  //COM Port
                            // For serial devices the IP field is overwritten with the COM port
                            // name, so the grids' IP column shows the port.
                            addDevice.IP = addDevice.COMPort;
                            // Baudrate and data bits are parsed with no empty-value default, so
                            // these project entries have to hold integers.
                            addDevice.Baudrate = int.Parse(project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21452)));  //Baudrate

                            string tempPar = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21464));  //Parity
                            // Parity comes from comparing the stored text with two looked-up
                            // values. The value that matches the default group name maps to None
                            // and the second maps to Odd. Anything else, including empty text,
                            // becomes Even.
                            if (tempPar == StringLookup.ol99ukmDA(22164)) addDevice.theParity = System.IO.Ports.Parity.None;
                            else if (tempPar == StringLookup.ol99ukmDA(22188)) addDevice.theParity = System.IO.Ports.Parity.Odd;
                            else addDevice.theParity = System.IO.Ports.Parity.Even;

                            addDevice.Databit = int.Parse(project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21480)));  //Databit
                            string tempStop = project.GetDevice(ListDeviceMAC[iDevice], StringLookup.ol99ukmDA(21498));  //Stop Bit
                            // Only an exact match with the looked-up value gives one stop bit.
                            // Every other value, including empty text, gives Two.
                            if (tempStop == StringLookup.ol99ukmDA(22300)) addDevice.StopBit = System.IO.Ports.StopBits.One;
                            else addDevice.StopBit = System.IO.Ports.StopBits.Two;
                        }

                        // The device is added to listDevice before its grid rows, so
                        // listDevice[iDevice] and the rows at index iDevice describe the same
                        // device.
                        listDevice.Add(addDevice);

                        // Rows.Add(1) appends a single row. Because the grid was cleared, the new
                        // row's index is iDevice.
                        dgvDeviceInProject.Rows.Add(1);
                        dgvDeviceInProject.Rows[iDevice].Cells[0].Value = addDevice.MAC;
                        dgvDeviceInProject.Rows[iDevice].Cells[1].Value = addDevice.Name;
                        dgvDeviceInProject.Rows[iDevice].Cells[2].Value = addDevice.Alias;
                        dgvDeviceInProject.Rows[iDevice].Cells[3].Value = addDevice.IP;
                        dgvDeviceInProject.Rows[iDevice].Cells[4].Value = addDevice.Description;
                        dgvDeviceInProject.Rows[iDevice].Cells[5].Value = addDevice.Group;

                        dgvDeviceStatus.Rows.Add(1);
                        dgvDeviceStatus.Rows[iDevice].Cells[0].Value = addDevice.MAC;
                        dgvDeviceStatus.Rows[iDevice].Cells[1].Value = addDevice.Alias;
                        // Status cells 2 to 11 are not filled here, only the identifying columns.
                        dgvDeviceStatus.Rows[iDevice].Cells[12].Value = addDevice.Description;
                        dgvDeviceStatus.Rows[iDevice].Cells[13].Value = addDevice.Group;
                        dgvDeviceStatus.Rows[iDevice].Cells[14].Value = addDevice.IP;

                        dgvTrendList.Rows.Add(1);
                        dgvTrendList.Rows[iDevice].Cells[0].Value = addDevice.MAC;
                        // Every device starts with its trend checkbox ticked.
                        dgvTrendList.Rows[iDevice].Cells[1].Value = true;
                        dgvTrendList.Rows[iDevice].Cells[2].Value = addDevice.Alias;
                        // The colour index uses the row count after this device's row is added.
                        // Device 0 therefore gets MyColor[1], device 9 gets MyColor[0], and device
                        // 10 wraps back to MyColor[1]. The same index is used for this swatch and
                        // for the device's trace in all eight plots.
                        dgvTrendList.Rows[iDevice].Cells[4].Style.BackColor = MyColor[dgvTrendList.Rows.Count % 10];

                        //trend plot
                        PlotChannelTrace plotTrace = new PlotChannelTrace();
                        plotTrace.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_co2.Channels.Add(plotTrace);
                        // Trace[iDevice] is the trace just added, because the channels were
                        // cleared earlier and one trace is added per device. Its buffer is sized
                        // to RecordSecond.
                        plot_co2.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_T = new PlotChannelTrace();
                        plotTrace_T.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_T.Channels.Add(plotTrace_T);
                        plot_T.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_H = new PlotChannelTrace();
                        plotTrace_H.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_H.Channels.Add(plotTrace_H);
                        plot_H.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_co = new PlotChannelTrace();
                        plotTrace_co.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_co.Channels.Add(plotTrace_co);
                        plot_co.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_pm25 = new PlotChannelTrace();
                        plotTrace_pm25.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_pm25.Channels.Add(plotTrace_pm25);
                        plot_pm25.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_h2s = new PlotChannelTrace();
                        plotTrace_h2s.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_H2S.Channels.Add(plotTrace_h2s);
                        plot_H2S.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_tvoc = new PlotChannelTrace();
                        plotTrace_tvoc.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_TVOC.Channels.Add(plotTrace_tvoc);
                        plot_TVOC.Channels.Trace[iDevice].RingBufferCount = RecordSecond;

                        PlotChannelTrace plotTrace_o2 = new PlotChannelTrace();
                        plotTrace_o2.Color = MyColor[dgvTrendList.Rows.Count % 10];
                        plot_O2.Channels.Add(plotTrace_o2);
                        plot_O2.Channels.Trace[iDevice].RingBufferCount = RecordSecond;
                    }
                }
            }

            // iKAN Devive ---------------------------------------------------------------
            int iGetiKANNum = project.GetiKANNum();
            // iKAN devices are read with the same field pattern from their own project section and
            // go into listiKAN. They get no trend plots or status rows.
            if (iGetiKANNum > 0)
            {
                List<string> ListiKANMAC = project.GetiKANMAC();
                if (ListiKANMAC.Count > 0)
                {
                    for (int iDevice2 = 0; iDevice2 < ListiKANMAC.Count; iDevice2++)
                    {
                        DeviceiKANProperty addDevice = new DeviceiKANProperty();
                        addDevice.Key = ListiKANMAC[iDevice2];
                        addDevice.IP = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(26054));  //IP
                        addDevice.Description = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(21414));  //Description
                        addDevice.Group = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(21400));  //Group
                        if (addDevice.Group == "") addDevice.Group = StringLookup.ol99ukmDA(22164);  //None
                        addDevice.Name = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(24128));  //Name
                        addDevice.Alias = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(21386));  //Alias
                        addDevice.MAC = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(21376));  //MAC
                        addDevice.Mask = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(22198));  //Mask
                        addDevice.Gateway = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(25038));  //Gateway
                        // The iKAN status row counts from 0 separately from the regular devices,
                        // matching the iKAN's row in ikanGrid.
                        addDevice.StatusRowIndex = iDevice2;  //狀態欄在第幾列
                        string tempiKANIDStr = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(21516));  //Slave ID
                        // The same defaults as for regular devices apply: slave ID 1 and port 502
                        // when empty.
                        addDevice.SlaveID = tempiKANIDStr == "" ? (byte)1 : byte.Parse(tempiKANIDStr);

                        string tempiKANPortStr = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(26062));  //TCPPort
                        addDevice.TCPPort = tempiKANPortStr == "" ? 502 : int.Parse(tempiKANPortStr);
                        addDevice.WriteDevice = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(22434));  //WriteDevice
                        string tempiKANWCStr = project.GetiKAN(ListiKANMAC[iDevice2], StringLookup.ol99ukmDA(22486));  //WriteDeviceCount
                        // An empty write count defaults to 1. Other values must parse as an int.
                        addDevice.WriteDeviceCount = tempiKANWCStr == "" ? 1 : int.Parse(tempiKANWCStr);
                        // The iKAN is added to listiKAN in loop order, so listiKAN[iDevice2]
                        // matches ikanGrid row iDevice2.
                        listiKAN.Add(addDevice);


                        //for iKAN
                        dgvDeviceInProject.Rows.Add(1);
                        // iKAN rows follow the regular devices in the shared grid. For example,
                        // with 3 regular devices the first iKAN goes to row 3 + 0 = 3.
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[0].Value = addDevice.MAC;
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[1].Value = addDevice.Name;
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[2].Value = addDevice.Alias;
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[3].Value = addDevice.IP;
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[4].Value = addDevice.Description;
                        dgvDeviceInProject.Rows[iDevice2 + iDevice].Cells[5].Value = addDevice.Group;

                        ikanGrid.Rows.Add(1);
                        // The grid as a whole is made editable, and then cells 0 to 4 and 7 of
                        // each row are locked. This leaves cells 5 and 6 as the editable ones in
                        // this code.
                        ikanGrid.ReadOnly = false;
                        ikanGrid.Rows[iDevice2].Cells[0].Value = addDevice.Alias;
                        ikanGrid.Rows[iDevice2].Cells[0].ReadOnly = true;  //Alias
                        ikanGrid.Rows[iDevice2].Cells[1].ReadOnly = true;
                        ikanGrid.Rows[iDevice2].Cells[2].ReadOnly = true;
                        ikanGrid.Rows[iDevice2].Cells[3].ReadOnly = true;
                        ikanGrid.Rows[iDevice2].Cells[4].ReadOnly = true;
                        // Cell 7 gets a language-dependent text resolved through Language.GetValue
                        // with two looked-up keys. It is then locked.
                        ikanGrid.Rows[iDevice2].Cells[7].Value = Language.GetValue(StringLookup.ol99ukmDA(23032), StringLookup.ol99ukmDA(26080));
                        ikanGrid.Rows[iDevice2].Cells[7].ReadOnly = true;
                    }
                }
            }
        }
        // 專案內裝置的管理
        private void Refresh_DeviceInProject()
        {
        }

        // 系統設定值
        private void UpdateSystemSetting()
        {
            // Each setting below follows one pattern. Read the stored text, substitute a looked-up
            // default when it is empty, then compare or parse it.
            string tempStr = project.GetSystem(StringLookup.ol99ukmDA(26092));  //AUTO_LOG
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(22460);  //E
            // Only an exact match with the looked-up value enables the flag. Because the default
            // is that same value, a missing auto-log setting means enabled.
            if (tempStr == StringLookup.ol99ukmDA(22460)) bReadLog = true;
            else bReadLog = false;

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(24814));  //AUTOMDB
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(22460);  //E
            // Auto MDB upload uses the same default as auto log, so it is also enabled when the
            // setting is missing.
            if (tempStr == StringLookup.ol99ukmDA(22460)) bAutoUpMDB = true;
            else bAutoUpMDB = false;

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(24844));  //AUTOMYSQL
            // The default here differs from the enabling value tested on the next line, so a
            // missing MySQL setting leaves the upload off.
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(22472);  //D
            if (tempStr == StringLookup.ol99ukmDA(22460)) bAutoUpMySQL = true;
            else bAutoUpMySQL = false;

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26112));  //SCANSECOND
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26140);
            // int.Parse throws on non-numeric stored text. An empty value is safe from this only
            // because the default replaces it before parsing.
            iStartLogTime = int.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26146));  //ALARM_TH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26164);
            // Every alarm limit from here on is the stored text or its default, parsed as a
            // double. Text that double.Parse cannot read throws and stops the remaining settings
            // from loading.
            Limit_TH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26172));  //ALARM_CO2H_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26194);
            Limit_CO2H = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26206));  //ALARM_THH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26226);
            Limit_THH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26234));  //ALARM_CO2HH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26258);
            Limit_CO2HH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26270));  //ALARM_CO_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26290);
            Limit_COH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26298));  //ALARM_COHH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26320);
            Limit_COHH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26328));  //ALARM_PM25_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26348);
            Limit_PM25H = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26356));  //ALARM_PM25HH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26378);
            Limit_PM25HH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26386));  //ALARM_H2S_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(22264);
            Limit_H2SH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26408));  //ALARM_H2SHH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26432);
            Limit_H2SHH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26440));  //ALARM_TVOC_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26044);
            Limit_TVOCH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26464));  //ALARM_TVOCHH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26194);
            Limit_TVOCHH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26490));  //ALARM_O2H_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26510);
            Limit_O2H = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26518));  //ALARM_O2HH_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26540);
            Limit_O2HH = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26548));  //ALARM_O2MIN_LIMIT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26568);
            Limit_O2min = double.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(26576));
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26598);
            // This limit follows the same pattern as the other alarm limits, read from its own
            // system key.
            Limit_O2minm = double.Parse(tempStr);            

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(24878));  //PLOTTIME
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26606);
            // PlotTimeBase must be set before ReadAllDevice runs, because ReadAllDevice multiplies
            // it by 3600 to size the trend buffers.
            PlotTimeBase = int.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(24926));  //POLL
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26026);
            // PollDelay and TimeOut are only stored here. Their empty-value defaults come from the
            // same lookup as the others.
            PollDelay = int.Parse(tempStr);

            tempStr = project.GetSystem(StringLookup.ol99ukmDA(24946));  //TIMEOUT
            if (tempStr == "") tempStr = StringLookup.ol99ukmDA(26194);
            TimeOut = int.Parse(tempStr);
            // The device lists are rebuilt last, so they see the plot time base just loaded.
            ReadAllDevice();                       
        }

        /// <summary>
        /// Shows the device status panel and makes sure regular-device polling is running. The iKAN
        /// polling thread is aborted every time this button is clicked.
        /// </summary>
        private void tsb_ListAll_Click(object sender, EventArgs e)
        {
            panel_DeviceStatus.BringToFront();

            // A Thread that has finished cannot be started again, so a new Thread running Poll is
            // created whenever the old one is no longer alive.
            if (!threadScan.IsAlive) 
            {
                threadScan = new Thread(Poll);
                threadScan.Start();
            }
            threadScaniKAN.Abort();          
        }

        /// <summary>
        /// Brings the trend plot panel to the front.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            panel_Plot.BringToFront();
        }

        /// <summary>
        /// Brings the group view panel to the front.
        /// </summary>
        private void tsb_Group_Click(object sender, EventArgs e)
        {
            panel_GroupView.BringToFront();
            
        }
        /// <summary>
        /// Show together with FormWindowState.Normal brings the form back whether it was hidden or
        /// minimised.
        /// </summary>
        private void tsmiMain_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// The database connection is closed and both polling threads are stopped before
        /// Application.Exit. bExit is set so that any ongoing save or upload can end.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            dbw.Disconnect();     //如果與DB有連線先斷線
            threadScan.Abort();   //結束網路裝置輪詢
            threadScaniKAN.Abort();   //結束iKAN輪詢
            bExit = true;         //如果有執行資料初存或上傳結束前結束該動作 
            Application.Exit();
        }        

        /// <summary>
        /// Brings the alarm panel to the front.
        /// </summary>
        private void tsb_Alarm_Click(object sender, EventArgs e)
        {
            panel_Warning.BringToFront();
        }

        /// <summary>
        /// Prepares the query panel. The device list box is refilled with aliases in listDevice
        /// order, so a selected index in lbSelectDevice is also an index into listDevice.
        /// </summary>
        private void tsb_Qusery_Click(object sender, EventArgs e)
        {
            lbSelectDevice.Items.Clear();
            for (int i = 0; i < listDevice.Count; i++)
                lbSelectDevice.Items.Add(listDevice[i].Alias as object);

            dtpEndDate.Value = DateTime.Now;
            // The date pickers default to the last seven days, ending now.
            dtpStartDate.Value = DateTime.Now.AddDays(-7);
            // The time pickers span a whole day, from 00:00:00 to 23:59:59, on a fixed date. Only
            // their time of day is varied here.
            dtpEndTime.Value = new DateTime(2014, 1, 1, 23, 59, 59);
            dtpStartTime.Value = new DateTime(2014, 1, 1, 0, 0, 0);
            panel_Query.BringToFront();
        }

        /// <summary>
        /// Brings the error log panel to the front.
        /// </summary>
        private void tsbErrorLog_Click(object sender, EventArgs e)
        {
            panel_Error_Log.BringToFront();
        }

        /// <summary>
        /// The clicked menu item's text is the language name. It is placed between two looked-up
        /// path pieces under AppHelper.Path to form the language file path.
        /// </summary>
        private void tsmi_lng_Click(object sender, EventArgs e)
        {
            string sSelLan = ((ToolStripMenuItem)sender).Text;
            Cursor.Current = Cursors.WaitCursor;

            sLngPath = AppHelper.Path + StringLookup.ol99ukmDA(25570) + sSelLan + StringLookup.ol99ukmDA(25606);
            // The language is applied first. The chosen path is then stored as a system setting
            // and saved, so later calls such as the dialog openers below reuse sLngPath.
            Change_Language(sLngPath);

            project.SetSystem(StringLookup.ol99ukmDA(24042), sLngPath);    //SelectLanguage
            project.Save();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the About dialog modally.
        /// </summary>
        private void ToolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            frmAbout frm_about = new frmAbout();
            frm_about.ShowDialog();
        }

        /// <summary>
        /// The MySQL dialog is given the same project object. It is localised only when a language
        /// path has been chosen, and Chang_MySQLLanguage returns the form instance that is then
        /// shown.
        /// </summary>
        private void toolStripMenuItemMySQL_Click(object sender, EventArgs e)
        {
            frmMySQL frmsql = new frmMySQL();
            frmsql.project = project;

            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                frmsql = Chang_MySQLLanguage(sLngPath, frmsql);
                Cursor.Current = Cursors.Default;
            }

            frmsql.ShowDialog();
        }

        /// <summary>
        /// The group editor is given the project and localised the same way as the MySQL dialog.
        /// </summary>
        private void ToolStripMenuItemGroup_Click(object sender, EventArgs e)
        {
            frmGroupEdit frmGrp = new frmGroupEdit();
            frmGrp.project = project;

            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                frmGrp = Chang_GrpLanguage(sLngPath, frmGrp);
                Cursor.Current = Cursors.Default;
            }

            frmGrp.ShowDialog();
            // UpdateAllAndRefresh runs only after the modal editor closes, so it sees whatever
            // group changes were made there.
            UpdateAllAndRefresh();
        }
    }
}
