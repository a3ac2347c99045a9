using System;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DL_Logger.Class.Device;
using Modbus.Device;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Record layouts of the models that keep their log in the registers at 870 (count),
        /// 872 (read pointer) and 4096 (record window), as frmMain.ReadDataIntoDatabase.cs reads them: the model
        /// name, the readings before humidity and temperature, and whether eight more values follow
        /// the record's three time registers. A name that fits none is read as CO2, humidity,
        /// temperature, time.
        /// </summary>
        static readonly string[][] PollLayouts =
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

        /// <summary>
        /// Polls every device of listDevice in turn, as PolliKAN does the gateways: reads its newest
        /// stored record over its link (Modbus TCP at IP:TCPPort, or RTU on its serial port, left
        /// alone while a log read holds the ports), shows the readings in the status and group
        /// grids, raises warnings against the limits, and counts errors, backing off with Ticks.
        /// </summary>
        void Poll()
        {
            while (true)
            {
                if (listDevice.Count == 0)
                    Thread.Sleep(5000);
                for (int i = 0; i < listDevice.Count; i++)
                {
                    Thread.Sleep(PollDelay);
                    DeviceProperty dev;
                    try
                    {
                        dev = listDevice[i];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        break;  // the list was reloaded meanwhile
                    }
                    if (dev.Ticks > 0)
                    {
                        dev.Ticks--;
                        continue;
                    }
                    bool serial = dev.MAC.IndexOf(searchStr) > -1;
                    if (serial && ReadLogIsGoing)
                        continue;
                    try
                    {
                        PollDevice(dev, serial);
                        dev.ErrorCount = 0;
                    }
                    catch (Exception ex) when (!(ex is ThreadAbortException))
                    {
                        dev.ErrorCount++;
                        string status = Language.GetValue("Status", "Connection Timeout");
                        if (dev.ErrorCount == 5)
                        {
                            dev.ErrorCount = 0;
                            status = Language.GetValue("Status", "Device Timeout");
                            dev.Ticks = iWaitforRetry;
                        }
                        ShowStatus(dev, status, Color.Red);
                        time_errorlog = DateTime.Now.ToString();
                        ErrorLog_Add(dev.Alias + " " + dev.Name + " " + dev.IP + " " + status + ": " + ex.Message, time_errorlog);
                        log.WriteLine(dev.Alias + " " + dev.Name + " " + dev.IP + " " + "Time Record: " + time_errorlog);
                    }
                    finally
                    {
                        if (master != null) master.Dispose();
                        if (masterRtu != null) masterRtu.Dispose();
                        if (tcpClient != null) tcpClient.Close();
                        if (comPort != null) comPort.Close();
                        master = null;
                        masterRtu = null;
                        tcpClient = null;
                        comPort = null;
                    }
                }
            }
        }

        /// <summary>Reads the device's newest record and shows it; throws when the link fails.</summary>
        void PollDevice(DeviceProperty dev, bool serial)
        {
            ModbusMaster m;
            if (serial)
            {
                comPort = new SerialPort(dev.COMPort, dev.Baudrate, dev.theParity, dev.Databit, dev.StopBit);
                comPort.Open();
                m = masterRtu = ModbusSerialMaster.CreateRtu(comPort);
            }
            else
            {
                tcpClient = new TcpClient();
                IAsyncResult result = tcpClient.BeginConnect(dev.IP, dev.TCPPort, null, null);
                if (!result.AsyncWaitHandle.WaitOne(TimeOut, true))
                    throw new TimeoutException(Language.GetValue("Status", "Connection Timeout"));
                tcpClient.EndConnect(result);
                m = master = ModbusIpMaster.CreateIp(tcpClient);
            }
            m.Transport.Retries = 0;
            m.Transport.ReadTimeout = TimeOut;

            // DL301 keeps its log in the 0xFFxx registers, four registers a record, temperature
            // first (frmMain.ReadDataIntoDatabase.cs); the other models as PollLayouts gives.
            bool dl301 = dev.Name == "DL301";
            string[] layout = Array.Find(PollLayouts, l => dev.Name.IndexOf(l[0]) > -1);
            string[] fields = dl301 || layout[1] == "" ? new string[0] : layout[1].Split(',');
            int size = dl301 ? 4 : fields.Length + 5 + int.Parse(layout[2]);

            ushort[] count = m.ReadHoldingRegisters(dev.SlaveID, (ushort)(dl301 ? 0xFFF3 : 870), 2);
            long records = dl301 ? count[0] : (count[1] << 16 | count[0]);
            string[] extra = new string[8];
            if (records > 0)
            {
                m.WriteMultipleRegisters(dev.SlaveID, (ushort)(dl301 ? 0xFFF7 : 872), new ushort[] { (ushort)(records - 1), (ushort)((records - 1) >> 16) });
                ushort[] r = m.ReadInputRegisters(dev.SlaveID, (ushort)(dl301 ? 0x010F : 4096), (ushort)size);
                int h = dl301 ? 1 : fields.Length;
                for (int k = 0; k < fields.Length; k++)
                    SetReading(dev, fields[k], fields[k] == "O2" ? r[k] / 100.0 : r[k]);
                dev.H = r[h] / 100.0;
                dev.T = Signed(r[dl301 ? 0 : h + 1]);
                for (int k = 0; k < 8 && size == fields.Length + 13; k++)
                    extra[k] = r[fields.Length + 5 + k].ToString();
            }
            ShowReadings(dev, extra);
        }

        /// <summary>Temperature as frmMain.ReadDataIntoDatabase.cs reads it: hundredths, raw values of 32767 and above negative.</summary>
        static double Signed(ushort raw)
        {
            return raw < 32767 ? raw / 100.0 : -((65535 - raw) / 100.0);
        }

        static void SetReading(DeviceProperty dev, string field, double value)
        {
            switch (field)
            {
                case "CO2": dev.CO2 = value; break;
                case "CO": dev.CO = value; break;
                case "pm25": dev.pm25 = value; break;
                case "H2S": dev.H2S = value; break;
                case "TVOC": dev.TVOC = value; break;
                case "O2": dev.O2 = value; break;
            }
        }

        /// <summary>Sets a cell of a device's row; a row the grid no longer has (it was reloaded meanwhile) is left.</summary>
        static void SetCell(DataGridView grid, int row, int cell, object value, Color? color)
        {
            if (row < 0 || row >= grid.Rows.Count)
                return;
            grid.Rows[row].Cells[cell].Value = value;
            if (color != null)
                grid.Rows[row].Cells[cell].Style.BackColor = color.Value;
        }

        void ShowStatus(DeviceProperty dev, string status, Color color)
        {
            dgvDeviceStatus.Invoke((MethodInvoker)delegate
            {
                SetCell(dgvDeviceStatus, dev.StatusRowIndex, 2, status, color);
                SetCell(dgvDeviceInGroup, dev.GroupRowIndex, 2, status, color);
            });
        }

        /// <summary>
        /// Writes the readings to the device's rows (cells 3-11, the eight extra values to 15-22 of
        /// the status grid and 14-21 of the group grid), colours them by alarm state, and on an
        /// alarm with a changed reading adds a row to the alarm grid and the warnings database.
        /// </summary>
        void ShowReadings(DeviceProperty dev, string[] extra)
        {
            double dew = dev.T - (100.0 - dev.H) / 5;
            double[] values = { dev.CO2, dev.CO, dev.pm25, dev.H2S, dev.TVOC, dev.O2, dev.T, dev.H, dev.H > DeviceProperty.NoReading ? dew : DeviceProperty.NoReading };
            DeviceState[] states =
            {
                Classify(dev.CO2, Limit_CO2H, Limit_CO2HH), Classify(dev.CO, Limit_COH, Limit_COHH), Classify(dev.pm25, Limit_PM25H, Limit_PM25HH),
                Classify(dev.H2S, Limit_H2SH, Limit_H2SHH), Classify(dev.TVOC, Limit_TVOCH, Limit_TVOCHH),
                dev.O2 > DeviceProperty.NoReading && dev.O2 < Limit_O2minm ? DeviceState.LowLow : dev.O2 > DeviceProperty.NoReading && dev.O2 < Limit_O2min ? DeviceState.Low : Classify(dev.O2, Limit_O2H, Limit_O2HH),
                Classify(dev.T, Limit_TH, Limit_THH), DeviceState.Normal, DeviceState.Normal,
            };
            string[] texts = new string[values.Length];
            string alarm = "";
            string[] names = { "CO2", "CO", "PM2.5", "H2S", "TVOC", "O2", "T", "H", "" };
            for (int k = 0; k < values.Length; k++)
            {
                texts[k] = values[k] > DeviceProperty.NoReading ? values[k].ToString("0.##") : "";
                if (states[k] != DeviceState.Normal)
                    alarm += names[k] + " " + states[k] + " ";
            }
            bool changed = dev.CO2 != dev.CO2_Old || dev.CO != dev.CO_Old || dev.pm25 != dev.pm25_Old || dev.H2S != dev.H2S_Old
                || dev.TVOC != dev.TVOC_Old || dev.O2 != dev.O2_Old || dev.T != dev.T_Old || dev.H != dev.H_Old;
            dev.CO2_Old = dev.CO2; dev.CO_Old = dev.CO; dev.pm25_Old = dev.pm25; dev.H2S_Old = dev.H2S;
            dev.TVOC_Old = dev.TVOC; dev.O2_Old = dev.O2; dev.T_Old = dev.T; dev.H_Old = dev.H;

            dgvDeviceStatus.Invoke((MethodInvoker)delegate
            {
                for (int k = 0; k < values.Length; k++)
                {
                    Color color = states[k] == DeviceState.Normal ? Color.White : states[k] == DeviceState.High || states[k] == DeviceState.Low ? Color.Yellow : Color.Red;
                    SetCell(dgvDeviceStatus, dev.StatusRowIndex, 3 + k, texts[k], color);
                    SetCell(dgvDeviceInGroup, dev.GroupRowIndex, 3 + k, texts[k], color);
                }
                for (int k = 0; k < 8; k++)
                {
                    SetCell(dgvDeviceStatus, dev.StatusRowIndex, 15 + k, extra[k], null);
                    SetCell(dgvDeviceInGroup, dev.GroupRowIndex, 14 + k, extra[k], null);
                }
            });
            ShowStatus(dev, Language.GetValue("Status", "Connected OK"), Color.White);

            if (alarm != "" && changed)
            {
                DateTime now = DateTime.Now;
                dgvWarning.Invoke((MethodInvoker)delegate
                {
                    UpdateWarningGridView();
                    object[] row = { dev.MAC, dev.Alias, texts[0], texts[1], texts[2], texts[3], texts[4], texts[5], texts[6], texts[7], texts[8], dev.Description, dev.Group, dev.IP, alarm.Trim() };
                    for (int k = 0; k < row.Length; k++)
                        dgvWarning.Rows[0].Cells[k].Value = row[k];
                });
                dbw.AddWarning(dev.MAC, now, texts[0], texts[1], texts[2], texts[3], texts[4], texts[5], texts[6], texts[7], texts[8], alarm.Trim());
            }
        }

        static DeviceState Classify(double value, double high, double highHigh)
        {
            if (value <= DeviceProperty.NoReading) return DeviceState.Normal;
            if (value >= highHigh) return DeviceState.HighHigh;
            return value >= high ? DeviceState.High : DeviceState.Normal;
        }
    }
}
