/*
 * Drives the device forms through their button handlers against simulated devices on the network
 * and a serial line, then checks the results directly. Each test reads registers over Modbus TCP,
 * reads the project file again, or looks at the form's result controls. Helpers.SimDevice gives a
 * device's fields: [0] is the name, [1] the MAC, [2] the alias, [3] the IP and, for the serial
 * device, [4] the slave address. The two search tests write a project file in a fresh temp folder
 * and read it back through a second Project on the same path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using DL_Logger.Class.Device;
using DL_Logger.Class.Project;
using Modbus.Device;
using Xunit;

namespace DL_Logger.Tests
{
    /// <summary>The jobs that talk to devices, against the device stand-in that .ci/run starts.</summary>
    public class DeviceTests
    {
        /// <summary>
        /// Opens a new TCP connection to port 502 and reads from unit 1 on each call, so every
        /// check sees the device's current registers.
        /// </summary>
        static ushort[] Holding(string ip, ushort address, ushort count)
        {
            using (ModbusIpMaster master = ModbusIpMaster.CreateIp(new TcpClient(ip, 502)))
                return master.ReadHoldingRegisters(1, address, count);
        }

        [Fact]
        public void TheNetworkSearchFindsTheDevicesAndAddsThemToTheProject()
        {
            // Project keys are "MAC" plus the MAC with its colons removed, so a MAC of "AA:BB"
            // gives the key "MACAABB".
            string[] logger = Helpers.SimDevice("DL-300-4G"), gateway = Helpers.SimDevice("iKAN-Z");
            Project project = new Project { ProjectFilePath = Path.Combine(Helpers.TempDir(), "DL-300.xml") };
            using (frmSearchDevice frm = new frmSearchDevice { project = project })
            {
                frm.SetDeviceList(new List<DeviceProperty>());
                frm.SetiKANList(new List<DeviceiKANProperty>());
                Helpers.Call(frm, "frmSearchDevice_Shown", frm, EventArgs.Empty);
                CheckedListBox found = Helpers.Field<CheckedListBox>(frm, "DeviceListBox");
                Assert.Contains(logger[3] + " (" + logger[0] + ")", found.CheckedItems.Cast<string>());
                Assert.Contains(gateway[3] + " (" + gateway[0] + ")", found.CheckedItems.Cast<string>());
                Helpers.Call(frm, "btAddDevice_Click", frm, EventArgs.Empty);
            }
            // A second Project on the same path shows what the add handler stored, not what the
            // first object holds in memory.
            Project saved = new Project { ProjectFilePath = project.ProjectFilePath };
            string key = "MAC" + logger[1].Replace(":", "");
            Assert.Contains(key, saved.GetDeviceMAC());
            Assert.Equal(new[] { logger[1], logger[3], logger[2], logger[0] },
                new[] { saved.GetDevice(key, "MAC"), saved.GetDevice(key, "IP"), saved.GetDevice(key, "Alias"), saved.GetDevice(key, "Name") });
            Assert.Equal(gateway[3], saved.GetiKAN("MAC" + gateway[1].Replace(":", ""), "IP"));
        }

        [Fact]
        public void TheComSearchFindsTheSerialDeviceAndAddsItToTheProject()
        {
            string[] line = Helpers.SimDevice("DL-303");
            Project project = new Project { ProjectFilePath = Path.Combine(Helpers.TempDir(), "DL-300.xml") };
            using (frmSearchCOMDevices frm = new frmSearchCOMDevices { project = project })
            {
                frm.SetDeviceList(new List<DeviceProperty>());
                frm.Show();
                Helpers.Field<ComboBox>(frm, "cmbPorts").SelectedItem = "/dev/ttyUSB0";
                // up to 31: the binary probes of slaves 28 and 31 end in a byte that starts no frame
                Helpers.Field<TextBox>(frm, "txtSlaveStart").Text = line[4];
                Helpers.Field<TextBox>(frm, "txtSlaveEnd").Text = "31";
                Helpers.Field<TextBox>(frm, "txtTimeout").Text = "300";
                // Both passes find and add the same device. Assert.Single and the expected
                // Baudrate of "57600" then show that the second add leaves one entry, carrying the
                // later rate.
                for (int search = 0; search < 2; search++)
                {
                    // the second search at a rate typed in, which the list lacks
                    if (search == 1) Helpers.Field<ComboBox>(frm, "cmbBaud").Text = "57600";
                    frm.btnSearch.PerformClick();
                    Assert.Contains(Helpers.Field<CheckedListBox>(frm, "cbCOMDev").Items.Cast<string>(),
                        item => item.Contains(" at Port /dev/ttyUSB0 Slave Address=" + line[4] + " "));
                    frm.btnAddDevice.PerformClick();
                }
            }
            Project saved = new Project { ProjectFilePath = project.ProjectFilePath };
            string key = Assert.Single(saved.GetDeviceMAC());
            // The expected name keeps only the first three characters of the device name, so
            // "DL-303" gives "S H50: YEW DL-".
            Assert.Equal(new[] { "S H50: YEW " + line[0].Substring(0, 3), "/dev/ttyUSB0", line[4], "57600" },
                new[] { saved.GetDevice(key, "Name"), saved.GetDevice(key, "COMPort"), saved.GetDevice(key, "SlaveID"), saved.GetDevice(key, "Baudrate") });
        }

        [Fact]
        public void TheTimeFormWritesTheComputersClockToTheDevice()
        {
            string[] logger = Helpers.SimDevice("DL-300-4G");
            using (frmTime frm = new frmTime { project = new Project() })
            {
                frm.AddDeviceToRead(logger[3], "MAC" + logger[1], logger[0], 0, Parity.None, 0, StopBits.None, "XXX");
                // The same device is added twice and an unreachable one once, yet two results are
                // expected. The duplicate therefore makes no extra line; the first result is OK
                // and the second is not.
                frm.AddDeviceToRead(logger[3], "MAC" + logger[1], logger[0], 0, Parity.None, 0, StopBits.None, "XXX");
                frm.AddDeviceToRead("127.0.0.1", "MACnone", "DL-300-4G", 0, Parity.None, 0, StopBits.None, "XXX");
                frm.Show();
                DateTime before = DateTime.Now;
                Helpers.Field<Button>(frm, "btSet").PerformClick();
                // Registers 898 to 903 hold year, month, day, hour, minute and second. The lower
                // bound allows one second because whole seconds drop the fraction that before
                // still has.
                ushort[] clock = Holding(logger[3], 898, 6);
                DateTime set = new DateTime(clock[0], clock[1], clock[2], clock[3], clock[4], clock[5]);
                Assert.InRange(set, before.AddSeconds(-1), DateTime.Now);
                string[] results = Helpers.Field<ListBox>(frm, "lbResult").Items.Cast<string>().ToArray();
                Assert.Equal(2, results.Length);
                Assert.EndsWith(": OK", results[0]);
                Assert.DoesNotContain(": OK", results[1]);
            }
        }

        [Fact]
        public void TheReadLogFormShowsADevicesRecordCountAndNoneForOneItCannotReach()
        {
            string[] logger = Helpers.SimDevice("DL-300-4G");
            // the device logs on meanwhile
            Func<long> count = () => { ushort[] c = Holding(logger[3], 870, 2); return c[1] << 16 | c[0]; };
            long before = count();
            using (frmReadLog frm = new frmReadLog { project = new Project() })
            {
                frm.AddDeviceToRead(logger[3], "MAC" + logger[1], logger[0], 0, Parity.None, 0, StopBits.None, "XXX", logger[2]);
                // an address of the documentation range, which no host answers
                frm.AddDeviceToRead("192.0.2.1", "MACnone", logger[0], 0, Parity.None, 0, StopBits.None, "XXX", "Nowhere");
                frm.Show();
                Label records = Helpers.Field<Label>(frm, "labRecords");
                Assert.Empty(Helpers.Dialogs(() => Helpers.Call(frm, "btRecords_Click", frm, EventArgs.Empty)));
                Assert.InRange(long.Parse(records.Text), before, count());
                Helpers.Field<ComboBox>(frm, "cbDevices").SelectedIndex = 1;
                Assert.Empty(Helpers.Dialogs(() => Helpers.Call(frm, "btRecords_Click", frm, EventArgs.Empty)));
                // The unreachable device causes no dialog and leaves the record label empty.
                Assert.Equal("", records.Text);
            }
        }

        /// <summary>
        /// Builds a raw Modbus TCP read-coils request. It has transaction 1, protocol 0 and length
        /// 6, then unit 1, function 1, the address and a quantity of 1. The 10-byte reply is the
        /// 7-byte header, the function, the byte count and one data byte, whose bit 0 is the coil.
        /// </summary>
        static bool Coil(string ip, ushort address)
        {
            using (TcpClient client = new TcpClient(ip, 502))
            {
                NetworkStream s = client.GetStream();
                s.Write(new byte[] { 0, 1, 0, 0, 0, 6, 1, 1, (byte)(address >> 8), (byte)address, 0, 1 }, 0, 12);
                byte[] reply = new byte[10];
                for (int done = 0; done < reply.Length; ) done += s.Read(reply, done, reply.Length - done);
                return (reply[9] & 1) == 1;
            }
        }

        [Fact]
        public void AFloatAnIntAndABoolReachTheGatewaysRegisters()
        {
            string ip = Helpers.SimDevice("iKAN-Z")[3];
            using (frmiKANFloat frm = new frmiKANFloat())
            {
                frm.AddiKANFloat(ip, "", "iKAN-Z", 0, Parity.None, 0, StopBits.None);
                Helpers.Field<TextBox>(frm, "txtAddress").Text = "138";
                Helpers.Field<TextBox>(frm, "txtValue").Text = "1.5";
                Helpers.Call(frm, "btWriteFloat_Click", frm, EventArgs.Empty);
            }
            // 1.5 as a single-precision float is 0x3FC00000, so this expects the low word first,
            // then the high word.
            Assert.Equal(new ushort[] { 0x0000, 0x3FC0 }, Holding(ip, 138, 2));
            using (frmiKANInt frm = new frmiKANInt())
            {
                frm.AddiKANINT(ip, "", "iKAN-Z", 0, Parity.None, 0, StopBits.None);
                Helpers.Field<TextBox>(frm, "txtAddress").Text = "150";
                Helpers.Field<TextBox>(frm, "txtValue").Text = "-2";
                Helpers.Call(frm, "btWriteINT_Click", frm, EventArgs.Empty);
            }
            // -2 written as a 16-bit two's-complement register reads back as 65534.
            Assert.Equal(new ushort[] { 65534 }, Holding(ip, 150, 1));
            using (frmiKANBool frm = new frmiKANBool())
            {
                frm.AddiKANBool(ip, "", "iKAN-Z", 0, Parity.None, 0, StopBits.None);
                Helpers.Field<TextBox>(frm, "txtAddress").Text = "12";
                frm.chbValue.Checked = true;
                Helpers.Call(frm, "btWrite_Click", frm, EventArgs.Empty);
            }
            Assert.True(Coil(ip, 12));
        }
    }
}
