/*
 * Scans one serial port for devices across a range of slave addresses and adds the ones the user
 * checks to a project. The Load handler lists the ports that can be opened; Search sets up comPort
 * from the controls, then runs two passes over the address range: one with text commands and one
 * with a binary frame that ends in a CRC. Each reply is turned into a device record keyed by a MAC
 * string and skipped if listDevice already holds that key. New records go into the checklist and
 * into listSearchedDev or listSearchedDevM. Add Device matches each checked line back to a record
 * and calls project.AddDevice, then saves. SetDeviceList and project must be set before Search and
 * Add Device run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using DL_Logger.Class.Device;
using DL_Logger.Class.Project;

namespace DL_Logger
{
    using System;
    public partial class frmSearchCOMDevices : Form
    {
        #region Fields (9) 

        /// <summary>
        /// Receives the checked devices in btnAddDevice_Click; null there throws once any checked
        /// line is processed.
        /// </summary>
        public Project project;

        /// <summary>
        /// Inclusive address range read from the two slave text boxes by each Search.
        /// </summary>
        private int slaveStartSearch;
        private int slaveEndSearch;
        private StreamWriter log;
        /// <summary>
        /// Tick stamps shared by both send methods, so only one command may be in flight at a time.
        /// </summary>
        private uint t1;
        private uint t2;
        /// <summary>
        /// Wait per command in milliseconds, parsed from txtTimeout at each Search before any
        /// command is sent.
        /// </summary>
        private int cmdTimeout;
        /// <summary>
        /// Devices already known to the caller, used only to drop search hits whose MAC is already
        /// present; must be set through SetDeviceList before Search or the MAC loops throw.
        /// </summary>
        private List<DeviceProperty> listDevice;
        /// <summary>
        /// Results of the latest Search, cleared at its start and read by btnAddDevice_Click;
        /// text-pass hits that answer with the error string go to listSearchedDevM, all others
        /// here.
        /// </summary>
        private List<DeviceProperty> listSearchedDev = new List<DeviceProperty>();
        private List<DeviceProperty> listSearchedDevM = new List<DeviceProperty>();

        #endregion Fields 

        #region sendCommandToCOM

        internal void SetDeviceList(List<DeviceProperty> ld)
        {
            listDevice = ld;
        }

        public frmSearchCOMDevices()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Milliseconds since system start as a uint that wraps about every 49.7 days; the unsigned
        /// subtraction t2 - t1 in the send methods still gives the elapsed time across a wrap.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint GetTickCount();

        #endregion

        /// <summary>
        /// Fills cmbPorts with only those system ports that can actually be opened, probing each
        /// one in turn with a single throwaway SerialPort.
        /// </summary>
        private void frmSearchCOMDevices_Load(object sender, EventArgs e)
        {
            // Index 4 of the designer's baud list is "4800", and index 0 of the parity list is
            // "NONE-1", so these are the startup defaults.
            cmbBaud.SelectedIndex = 4;
            cmbParity.SelectedIndex = 0;
            cmbPorts.Items.Clear();
            cbCOMDev.Items.Clear();
            var port = SerialPort.GetPortNames();
            SerialPort tmp = new SerialPort();
            tmp.BaudRate = 9600;  //set default first
            tmp.Parity = Parity.None;
            tmp.DataBits = 8;
            tmp.StopBits = StopBits.One;
            tmp.ReadTimeout = 50;
            tmp.WriteTimeout = 50;
            // A port that is busy or missing throws on Open; the catch logs the message and the
            // loop goes on to the next name, so one bad port does not stop the probe.
            for (int i = 0; i < port.Length; i++)
            {
                try
                {
                    tmp.PortName = port[i];                    
                    Console.WriteLine("Trying Port " + (i).ToString() + " " + port[i]);
                    tmp.Open();
                    if(tmp.IsOpen)
                    {
					    if (!cmbPorts.Items.Contains(port[i]))
	                       cmbPorts.Items.Add(port[i]);

                    }
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
		            // Closing in finally frees each port straight after its probe, so the next
		            // iteration and the later Search can open it again.
		            tmp.Close();
                }
			    
                // Runs on every iteration, so the first listed port is selected as soon as one
                // exists; with no openable port cmbPorts stays empty and unselected.
                if (cmbPorts.Items.Count>0) cmbPorts.SelectedIndex = 0;
            }
    	}

        /// <summary>
        /// Runs the whole scan on the UI thread. Every command waits its full timeout, so with the
        /// defaults (2000 ms, addresses 1 to 247) the two passes take at least 2 × 247 × 2 s, about
        /// 16 minutes, even when nothing answers.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            cbCOMDev.Items.Clear();
            listSearchedDev.Clear();
            listSearchedDevM.Clear();

            // The port settings below can only be changed safely while closed, so any open session
            // is ended first.
            if(comPort.IsOpen)
                comPort.Close();
            // cmbBaud allows typed text; anything that is not an integer makes int.Parse throw
            // before the port is opened.
            comPort.BaudRate = int.Parse(cmbBaud.Text);
            // Maps the four parity entries to framing: 0 None/1 stop, 1 None/2 stops, 2 Odd/1
            // stop, and anything else, including -1 for typed or empty text, Even/1 stop; data
            // bits are 8 in every case.
            if (cmbParity.SelectedIndex==0){
                comPort.Parity=Parity.None;
                comPort.StopBits=StopBits.One;
                comPort.DataBits=8;
            }
            else if (cmbParity.SelectedIndex==1){
                comPort.Parity=Parity.None;
                comPort.StopBits=StopBits.Two;
                comPort.DataBits=8;
            }
            else if (cmbParity.SelectedIndex==2){
                comPort.Parity=Parity.Odd;
                comPort.StopBits=StopBits.One;
                comPort.DataBits=8;
            }
            else{
                comPort.Parity=Parity.Even;
                comPort.StopBits=StopBits.One;
                comPort.DataBits=8;
            }
			
            comPort.ReadTimeout=int.Parse(txtTimeout.Text);
            // With no port listed, SelectedIndex is -1 and this indexer throws.
            comPort.PortName = cmbPorts.Items[cmbPorts.SelectedIndex].ToString();
            slaveStartSearch = int.Parse(txtSlaveStart.Text);
            slaveEndSearch = int.Parse(txtSlaveEnd.Text);

            int slave = 0;

            cmdTimeout = int.Parse(txtTimeout.Text);
            // Opened before the try, so a failure to open skips the finally and leaves nothing to
            // close.
            comPort.Open();
            try
            {
            string resp = "";

            // First pass: one text query per address, then two more for each device that answers.
            for (int slave2 = slaveStartSearch; (slave2 <= slaveEndSearch); slave2++)
            {
                slave = slave2;
                // Address in uppercase hex with no padding, e.g. 26 gives "1A" and 10 gives "A";
                // the same string is used in commands, the expected reply and the MAC.
                string slaveAddr = slave.ToString("X");
                bool devStand = false, devMaster = false;

                // sendCommandToCOM appends another "\r", so slave 26 sends "QUN1A\r\r" and a match
                // needs "!1A99\r" in the reply.
                resp = sendCommandToCOM("QUN" + slaveAddr + "\r");
                string findStringStand = "!" + slaveAddr + "99\r";
                if (resp.IndexOf(findStringStand) > -1)
                {//Stand A Found
                    // The three characters after "99\r" serve as the type code. A reply too short
                    // for this makes Substring throw and ends the whole search.
                    string devName = "S H50: YEW " + resp.Substring(resp.IndexOf("99\r") + 3, 3);
                    string typeCode = resp.Substring(resp.IndexOf("99\r") + 3, 3);
                    resp = sendCommandToCOM("QOT" + slaveAddr + "\r");
                    // If "OH," is absent IndexOf gives -1, so the start becomes 0 and the first
                    // three reply characters are taken.
                    string chNum = resp.Substring(resp.IndexOf("OH,") + 1, 3);
                    resp = sendCommandToCOM("QON" + slaveAddr + "\r");
                    string serial_num = "M" + slaveAddr;
                    // Key for duplicate checks: type code, port name and "M" plus hex address,
                    // e.g. slave 10 on COM3 ends in "COM3MA"; the same device on another port gets
                    // a different key.
                    string MAC = typeCode + comPort.PortName + serial_num;
                    // Linear search of the caller's list; a match means the device is already
                    // configured and is neither listed nor recorded.
                    for (int i = 0; i < listDevice.Count; i++)
                    {
                        if (listDevice[i].MAC == MAC)
                        {
                            devStand = true;

                            break;
                        }
                    }
                    if (!devStand)
                    {
                        // This text is parsed again by btnAddDevice_Click, so its " at Port ", "
                        // Slave Address=" and " Channel=" parts must stay in step with the Alias
                        // format set below.
                        cbCOMDev.Items.Add(devName + " at Port " + comPort.PortName + " Slave Address=" + slave.ToString() + " Channel=" + chNum + ".\u21e7");
                        cbCOMDev.SetItemChecked(cbCOMDev.Items.Count - 1, true);

                        DeviceProperty dev = new DeviceProperty();
                        dev.Name = devName;
                        dev.MAC = MAC;
                        dev.Mask = "255.255.255.255";
                        dev.IP = "255.255.255.255";
                        dev.Gateway = "0.0.0.0";
                        dev.Alias = devName + " Alias " + slave.ToString();
                        dev.COMPort = comPort.PortName;
                        dev.Baudrate = comPort.BaudRate;
                        dev.theParity = comPort.Parity;
                        dev.Databit = comPort.DataBits;
                        dev.StopBit = comPort.StopBits;
                        listSearchedDev.Add(dev);
                        // DoEvents lets the form repaint and show the new line during the long
                        // blocking scan.
                        System.Threading.Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
                else if (resp.IndexOf("CMD ERR CODE=99") > -1)
                {//Falsh A Found
                    // Name from the nine reply characters starting at index 2; a reply shorter
                    // than 11 characters throws here.
                    string devName = "F " + resp.Substring(2, 9);
                    // Without "99\r" in the reply, IndexOf gives -1 and the type code comes from
                    // characters 2 to 4.
                    string typeCode = resp.Substring(resp.IndexOf("99\r") + 3, 3);

                    resp = sendCommandToCOM("QOT" + slaveAddr + "\r");
                    string chNum = resp.Substring(resp.IndexOf("OOT") + 1, 3);

                    resp = sendCommandToCOM("QON" + slaveAddr + "\r");
                    string serial_num = "M" + slaveAddr;
                    string MAC = typeCode + comPort.PortName + serial_num;
                    for (int i = 0; i < listDevice.Count; i++)
                    {
                        if (listDevice[i].MAC == MAC)
                        {
                            devMaster = true;
                            break;
                        }
                    }
                    if (!devMaster)
                    {
                        cbCOMDev.Items.Add(devName + " at Port " + comPort.PortName + " Slave Address=" + slave.ToString() + " Channel=" + chNum + ".\u21e7");
                        cbCOMDev.SetItemChecked(cbCOMDev.Items.Count - 1, true);

                        DeviceProperty dev = new DeviceProperty();
                        dev.Name = devName;
                        dev.MAC = MAC;
                        dev.Mask = "255.255.255.255";
                        dev.IP = "255.255.255.255";
                        dev.Gateway = "0.0.0.0";
                        dev.Alias = devName + " Alias " + slave.ToString();
                        dev.COMPort = comPort.PortName;
                        dev.Baudrate = comPort.BaudRate;
                        dev.theParity = comPort.Parity;
                        dev.Databit = comPort.DataBits;
                        dev.StopBit = comPort.StopBits;
                        // Devices found this way go to listSearchedDevM, not listSearchedDev.
                        listSearchedDevM.Add(dev);

                        System.Threading.Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
            }

            // Second pass over the same range with a binary five-byte frame: address, 0x03, 0x49,
            // then the CRC low byte and high byte.
            for (int slave2 = slaveStartSearch; (slave2 <= slaveEndSearch); slave2++)
            {
                bool foundOnDevList = false;
                slave = slave2;
                string slaveAddr = slave.ToString("X");
                // Convert.ToByte on the decimal address throws for addresses above 255, which ends
                // the scan.
                byte[] MakeModelData = { Convert.ToByte(slave.ToString()), 0x03, 0x49, 0, 0 };
                // The CRC covers only the first three bytes; e.g. a CRC of 0x1234 puts 0x34 in
                // byte 3 and 0x12 in byte 4, low byte first.
                int checkCRC = CalculateCRC(MakeModelData, 3);
                MakeModelData[3] = Convert.ToByte(checkCRC % 256);
                MakeModelData[4] = Convert.ToByte(checkCRC / 256);
                // The reply comes back as hex pairs joined by dashes, e.g. "01-03-…", so all later
                // searches in this pass work on that text, not on raw bytes.
                resp = sendByteCommandToCOM(MakeModelData);
                Console.WriteLine("Trying Slave Addr: " + slave.ToString() + " " + "MakeModel Response: " + resp);
                string serial_num = "M" + slaveAddr;

                if (resp.IndexOf(slaveAddr + "") > -1)
                {
                    string modelName = resp.Substring(resp.IndexOf("") + 6, 5);
                    string typeCode = "";
                    if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else
                    {
                        modelName = "";
                        typeCode = "";
                    }

                    MakeModelData = new byte[] { Convert.ToByte(slave.ToString()), 0x03, Convert.ToByte("", 16), 0, 0 };
                    checkCRC = CalculateCRC(MakeModelData, 3);
                    MakeModelData[3] = Convert.ToByte(checkCRC % 256);
                    MakeModelData[4] = Convert.ToByte(checkCRC / 256);
                    resp = sendByteCommandToCOM(MakeModelData);
                    string firmWareVersion = "";
                    if (resp.IndexOf(slaveAddr + "") > -1)
                    {
                        firmWareVersion = resp.Substring(resp.IndexOf("OH,") + 1, 7);
                        firmWareVersion = firmWareVersion.Replace("255.255.255.255", "");
                        firmWareVersion = firmWareVersion.Trim(new char[] { '0' });
                        firmWareVersion = firmWareVersion.Substring(0, 1) + "" + firmWareVersion.Substring(2);
                    }
                    // Built the same way as in the text pass, so a device found by both passes
                    // gets one key only if the type codes match.
                    string MAC = typeCode + comPort.PortName + serial_num;
                    for (int i = 0; i < listDevice.Count; i++)
                    {
                        if (listDevice[i].MAC == MAC)
                        {
                            foundOnDevList = true;
                            break;
                        }
                    }
                    // foundOnDevList is set once per address and shared by both blocks, so a MAC
                    // match in the first block also keeps the second from adding.
                    if (!foundOnDevList)
                    {
                        cbCOMDev.Items.Add(modelName + " at Port " + comPort.PortName + " Slave Address=" + slave.ToString() + " Channel=" + firmWareVersion + ".\u21e7");
                        cbCOMDev.SetItemChecked(cbCOMDev.Items.Count - 1, true);

                        DeviceProperty dev = new DeviceProperty();
                        dev.Name = modelName;
                        dev.MAC = MAC;
                        dev.Mask = "255.255.255.255";
                        dev.IP = "255.255.255.255";
                        dev.Gateway = "";
                        dev.Alias = modelName + " Alias " + slave.ToString();
                        dev.COMPort = comPort.PortName;
                        dev.Baudrate = comPort.BaudRate;
                        dev.theParity = comPort.Parity;
                        dev.Databit = comPort.DataBits;
                        dev.StopBit = comPort.StopBits;
                        listSearchedDev.Add(dev);

                        System.Threading.Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
                // By this point resp holds the follow-up reply if the first block ran, or the
                // original reply if it did not.
                if (resp.IndexOf(slaveAddr + "") > -1)
                {
                    string modelName = resp.Substring(resp.IndexOf("") + 6, 5);
                    string typeCode = "";
                    if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }
                    else if (modelName.IndexOf("") > -1)
                    {
                        modelName = "";
                        typeCode = "";
                    }

                    MakeModelData = new byte[] { Convert.ToByte(slave.ToString()), 0x03, Convert.ToByte("", 16), 0, 0 };
                    checkCRC = CalculateCRC(MakeModelData, 3);
                    MakeModelData[3] = Convert.ToByte(checkCRC % 256);
                    MakeModelData[4] = Convert.ToByte(checkCRC / 256);
                    resp = sendByteCommandToCOM(MakeModelData);
                    string firmWareVersion = "";
                    if (resp.IndexOf(slaveAddr + "") > -1)
                    {
                        firmWareVersion = resp.Substring(resp.IndexOf("OH,") + 1, 7);
                        firmWareVersion = firmWareVersion.Replace("255.255.255.255", "");
                        if (firmWareVersion.Substring(1, 2) == "49")
                            firmWareVersion = firmWareVersion.Substring(0, 1) + "";
                        else
                            firmWareVersion = firmWareVersion.Substring(0, 1) + "" + firmWareVersion.Substring(1, 2);
                    }
                    string MAC = typeCode + comPort.PortName + serial_num;
                    for (int i = 0; i < listDevice.Count; i++)
                    {
                        if (listDevice[i].MAC == MAC)
                        {
                            foundOnDevList = true;
                            break;
                        }
                    }
                    if (!foundOnDevList)
                    {
                        cbCOMDev.Items.Add(modelName + " at Port " + comPort.PortName + " Slave Address=" + slave.ToString() + " Channel=" + firmWareVersion + ".\u21e7");
                        cbCOMDev.SetItemChecked(cbCOMDev.Items.Count - 1, true);

                        DeviceProperty dev = new DeviceProperty();
                        dev.Name = modelName;
                        dev.MAC = MAC;
                        dev.Mask = "255.255.255.255";
                        dev.IP = "255.255.255.255";
                        dev.Gateway = "";
                        dev.Alias = modelName + " Alias " + slave.ToString();
                        dev.COMPort = comPort.PortName;
                        dev.Baudrate = comPort.BaudRate;
                        dev.theParity = comPort.Parity;
                        dev.Databit = comPort.DataBits;
                        dev.StopBit = comPort.StopBits;
                        listSearchedDev.Add(dev);

                        System.Threading.Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
            }
            // Shows a localized message when nothing new was found and disables selection so the
            // message line cannot be chosen.
            if (cbCOMDev.Items.Count == 0)
            {
                string test = Language.GetValue("frmSearchCOM", "txtNoDevFound");
                cbCOMDev.Items.Add(test);
                cbCOMDev.SelectionMode = SelectionMode.None;
            }

            }
            finally
            {
                // Closed on every path, also when a reply too short for the scan throws.
                comPort.Close();
            }
        }

        /// <summary>
        /// Sends a text command and gathers every character that arrives until cmdTimeout elapses;
        /// it never stops early on a complete reply, so each call takes the full timeout.
        /// </summary>
        private string sendCommandToCOM(string buffer) // Send String Command to COM
        {
            bool timedOutM;
		    string respStr = "";
            if (comPort.IsOpen)
            {
                // Reads and discards anything left from an earlier exchange so it cannot be
                // mistaken for this reply.
                if (comPort.BytesToRead > 0)
                {
                    string readBuffer = comPort.ReadExisting();
                }
		
                timedOutM = false;
                t1 = GetTickCount();
                comPort.Write(buffer + "\r");
                while (!timedOutM)
                {
                    if (comPort.BytesToRead > 0)
                    {
                        respStr += comPort.ReadExisting();
                    }
                    t2 = GetTickCount();
                    // Busy-waits on the tick count instead of sleeping, keeping one core busy for
                    // the whole timeout.
                    if ((t2 - t1) > cmdTimeout)
                        timedOutM = true;
                }
                return respStr;

            }
            else
            {
                // A closed port yields this text instead of a reply; the callers' IndexOf checks
                // then find no match, so the address is treated as silent.
                return "Connection to port is not opened.";
            }
		    
        }

        /// <summary>
        /// Binary counterpart of sendCommandToCOM: same stale-data flush and fixed wait, but the
        /// reply bytes are collected and returned as dash-separated hex.
        /// </summary>
        private string sendByteCommandToCOM(byte[] buffer) //Send Byte Command to COM
        {
            bool timedOutS;
		    string responseStr;
            byte[] responseBuffer2 = new byte[0];
		    if (comPort.IsOpen)
            {
                if (comPort.BytesToRead > 0)
                {
                    string read = comPort.ReadExisting();
                }
                
                timedOutS = false;
                t1 = GetTickCount();
                comPort.Write(buffer, 0, buffer.Length);
                while (!timedOutS)
                {
                    if (comPort.BytesToRead > 0)
                    {
                        int received = comPort.BytesToRead;
                        
                        // The buffer grows by exactly the count just reported and the new bytes
                        // are read into its tail, so earlier chunks keep their order.
                        Array.Resize(ref responseBuffer2, responseBuffer2.Length + received);
                        comPort.Read(responseBuffer2, responseBuffer2.Length - received, received);
                    }
                    t2 = GetTickCount();
                    if ((t2 - t1) > cmdTimeout)
                       timedOutS = true;
                }
                // With no reply the array is empty and the result is "", which matches none of the
                // callers' address checks.
                responseStr = BitConverter.ToString(responseBuffer2, 0, responseBuffer2.Length);
                return responseStr;
            }
            else
            {
                return "Connection to port is not opened.";
            }
        }

        /// <summary>
        /// Reflected CRC-16 with polynomial 0xA001 and start value 0xFFFF over the first len bytes;
        /// each byte is XORed into the low end, then eight shift steps XOR in the polynomial
        /// whenever the dropped bit was 1.
        /// </summary>
        private UInt16 CalculateCRC(Byte[] buffer, Int32 len)
        {
            UInt16 CRC;

            CRC = 0xFFFF;
            for (int i = 0; (i < len); i++)
            {
                CRC ^= buffer[i];
                for (int j = 8; j > 0; j--)
                {
                    if ((CRC & 0x0001) != 0)
                    {
                        CRC >>= 1;
                        CRC ^= 0xA001;
                    }
                    else
                        CRC >>= 1;
                }
            }
            return CRC;
        }

        private void frmSearchCOMDevices_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Turns each checked line back into its device record and adds it to the project; the
        /// button's OK result then closes the dialog.
        /// </summary>
        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            if (cbCOMDev.CheckedItems.Count > 0)
            {
                for (int i = 0; i < cbCOMDev.CheckedItems.Count; i++)
                {
                    // The search listed each device as "<name> at Port <port> Slave Address=<n>
                    // Channel=<c>.", and its alias as "<name> Alias <n>".
                    string selItm = cbCOMDev.CheckedItems[i].ToString();
                    // Drops " Channel=…" so, e.g., "N at Port COM3 Slave Address=5 Channel=…"
                    // becomes "N at Port COM3 Slave Address=5", and slaveStr becomes "5".
                    string listed = selItm.Remove(selItm.IndexOf(" Channel="));
                    string slaveStr = listed.Substring(listed.IndexOf(" Slave Address=") + 15);
                    int j = 0;
                    for (; j < listSearchedDev.Count; j++)
                    {
                        // Rebuilds the list text from the alias: "N Alias 5" becomes "N at Port
                        // COM3 Slave Address=5"; the first equal record is added.
                        if (listSearchedDev[j].Alias.Replace(" Alias ", " at Port " + listSearchedDev[j].COMPort + " Slave Address=") == listed)
                        {
                            project.AddDevice(listSearchedDev[j].MAC, listSearchedDev[j].IP, listSearchedDev[j].Mask, listSearchedDev[j].Gateway, "", "", listSearchedDev[j].Alias, listSearchedDev[j].Name, slaveStr, "", listSearchedDev[j].COMPort, listSearchedDev[j].Baudrate.ToString(), listSearchedDev[j].theParity.ToString(), listSearchedDev[j].Databit.ToString(), listSearchedDev[j].StopBit.ToString());
                            break;
                        }
                    }
                    // The second list is searched as well, so a line matching a record in each
                    // list adds both.
                    int k = 0;
                    for (; k < listSearchedDevM.Count; k++)
                    {
                        if (listSearchedDevM[k].Alias.Replace(" Alias ", " at Port " + listSearchedDevM[k].COMPort + " Slave Address=") == listed)
                        {
                            project.AddDevice(listSearchedDevM[k].MAC, listSearchedDevM[k].IP, listSearchedDevM[k].Mask, listSearchedDevM[k].Gateway, "", "", listSearchedDevM[k].Alias, listSearchedDevM[k].Name, slaveStr, "", listSearchedDevM[k].COMPort, listSearchedDevM[k].Baudrate.ToString(), listSearchedDevM[k].theParity.ToString(), listSearchedDevM[k].Databit.ToString(), listSearchedDevM[k].StopBit.ToString());
                            break;
                        }
                    }
		        }
                // Saved once after all checked lines, and only when at least one line was checked.
                project.Save();
            }
        }
        #region Methods

        /// <summary>
        /// Disposes the designer's container, which holds comPort, so the port is released with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Form Controls (22) 

        public System.Windows.Forms.Button btnAddDevice;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.CheckedListBox cbCOMDev;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.IO.Ports.SerialPort comPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbBaud;
        private System.Windows.Forms.Label lbCOM;
        private System.Windows.Forms.Label lbParity;
        public System.Windows.Forms.Label lbSlavefrom;
        public System.Windows.Forms.Label lbSlaveTo;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.TextBox txtSlaveEnd;
        private System.Windows.Forms.TextBox txtSlaveStart;
        private System.Windows.Forms.TextBox txtTimeout;

        #endregion Form Controls 
    }
}
