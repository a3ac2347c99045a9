/*
 * Collects the settings for a new logger device in a two-tab dialog, one tab for an Ethernet
 * device and one for a serial device. Load fills the type and serial-setting drop-downs with fixed
 * choices and defaults. Moving to the serial tab lists the COM ports present at that moment, and
 * moving away empties the list. OK checks only the fields on the selected tab, then sets
 * DialogResult to OK so the caller can read the public controls. A failed check keeps the dialog
 * open.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmSearchAddNewDev : Form
    {
        public frmSearchAddNewDev()
        {
            InitializeComponent();
        }

        private void frmSearchAddNewDev_Load(object sender, EventArgs e)
        {
            cbBType.Items.Add("DL-310");
            cbBType.Items.Add("DL-310P");
            cbBType.Items.Add("DL-313c");
            cbBType.Items.Add("DL-313circ");
            cbBType.Items.Add("DL-313circ-4core");
            cbBType.Items.Add("DL-313circ-Rx1Tx3");
            cbBType.Items.Add("DL-420");
            cbBType.Items.Add("DL-424");
            cbBType.Items.Add("DL-428");
            cbBType.Items.Add("DL-430");
            cbBType.Items.Add("DL-700pd");
            cbBType.Items.Add("DL-310Exio");
            cbBType.Items.Add("DL-313-4core-Tx");
            cbBType.Items.Add("DL-313-4core-RxTx");
            cbBType.Items.Add("DL-CipE208-Rx");
            cbBType.Items.Add("DL-CipE208-Tx");
            cbBType.Items.Add("DL-CipE208-RxTx");
            cbBType.Items.Add("DL-313-4core-Rx");
            cbBType.Items.Add("DL-CipE208");
            // Index 1 selects the second entry, DL-310P, rather than the first.
            cbBType.SelectedIndex = 1;
            cbBTypeCOM.Items.Add("DL-303");
            cbBTypeCOM.Items.Add("DL-306");
            cbBTypeCOM.Items.Add("DL-310");
            cbBTypeCOM.Items.Add("DL-310P");
            cbBTypeCOM.Items.Add("DL-313c");
            cbBTypeCOM.Items.Add("DL-313circ");
            cbBTypeCOM.Items.Add("DL-313circ-4core");
            cbBTypeCOM.Items.Add("DL-313circ-Rx1Tx3");
            cbBTypeCOM.Items.Add("DL-420");
            cbBTypeCOM.Items.Add("DL-424");
            cbBTypeCOM.Items.Add("DL-428");
            cbBTypeCOM.Items.Add("DL-430");
            cbBTypeCOM.Items.Add("DL-700pd");
            cbBTypeCOM.Items.Add("DL-3A3-8k-24-AAA");
            cbBTypeCOM.Items.Add("DL-12VSR-1Ch");
            cbBTypeCOM.Items.Add("DL-12VSR-4Ch");
            cbBTypeCOM.Items.Add("DL-TVOCSensor");
            cbBTypeCOM.Items.Add("DL-CipE104");
            cbBTypeCOM.SelectedIndex = 0;

            // Baud rates, data bits and stop bits are added as ints, not strings, so SelectedItem
            // gives back a boxed int. The list order makes index 0 the fastest rate, 115200.
            cbBBaudRate.Items.Add(115200);
            cbBBaudRate.Items.Add(57600);
            cbBBaudRate.Items.Add(38400);
            cbBBaudRate.Items.Add(19200);
            cbBBaudRate.Items.Add(9600);
            cbBBaudRate.Items.Add(4800);
            cbBBaudRate.Items.Add(2400);
            cbBBaudRate.Items.Add(1200);
            cbBBaudRate.SelectedIndex = 0;

            cbBDataBit.Items.Add(8);
            cbBDataBit.Items.Add(7);
            cbBDataBit.Items.Add(6);
            cbBDataBit.Items.Add(5);
            cbBDataBit.Items.Add(4);
            cbBDataBit.SelectedIndex = 0;

            cbProtocol.Items.Add("ASCII Modbus");
            cbProtocol.Items.Add("RTU Modbus");
            cbProtocol.SelectedIndex = 0;

            cbBParity.Items.Add("NoParity");
            cbBParity.Items.Add("Even");
            cbBParity.Items.Add("Mark");
            cbBParity.Items.Add("Odd");
            cbBParity.Items.Add("Space");
            cbBParity.SelectedIndex = 0;

            cbBStopBit.Items.Add(1);
            cbBStopBit.Items.Add(2);
            cbBStopBit.SelectedIndex = 0;
        }

        /// <summary>
        /// The MAC boxes have MaxLength 2, so reaching length 2 means the octet is complete and
        /// focus moves to the next box. txtMAC6 has no handler because it is the last box.
        /// </summary>
        private void txtMAC1_TextChanged(object sender, EventArgs e)
        {
            if (txtMAC1.Text.Length == 2)
            {
                txtMAC2.Focus();
            }
        }

        private void txtMAC2_TextChanged(object sender, EventArgs e)
        {
            if (txtMAC2.Text.Length == 2)
            {
                txtMAC3.Focus();
            }
        }

        private void txtMAC3_TextChanged(object sender, EventArgs e)
        {
            if (txtMAC3.Text.Length == 2)
            {
                txtMAC4.Focus();
            }
        }

        private void txtMAC4_TextChanged(object sender, EventArgs e)
        {
            if (txtMAC4.Text.Length == 2)
            {
                txtMAC5.Focus();
            }
        }

        private void txtMAC5_TextChanged(object sender, EventArgs e)
        {
            if (txtMAC5.Text.Length == 2)
            {
                txtMAC6.Focus();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the Serial tab. The port list is read only on this switch, so a port
            // plugged in later appears only after leaving the tab and coming back.
            if (tabControl1.SelectedIndex == 1)
            {
                List<string> listCom = new List<string>(SerialPort.GetPortNames());

                // Sort by the number that ends the name: COM3 on Windows, /dev/ttyUSB0 under Mono
                Func<string, int> number = name => Convert.ToInt32(name.Remove(0, name.TrimEnd("0123456789".ToCharArray()).Length));
                // The sort is numeric rather than by string, so COM3 comes before COM10. A plain
                // string sort would put COM10 first.
                listCom.Sort((name1, name2) => number(name1) - number(name2));

                // Set for combobox
                cbBCOM.Items.AddRange(listCom.ToArray());

                // The port list can be empty on a machine with no serial ports, so the selection
                // is set only when at least one item exists.
                if (cbBCOM.Items.Count > 0)
                    cbBCOM.SelectedIndex = 0;
            }
            else
            {
                // Clearing here matters because every switch to the serial tab calls AddRange.
                // Without the clear, the same ports would be added again on each visit.
                cbBCOM.Items.Clear();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the selected tab is checked, and the fields on the other tab are ignored. Each
            // check stops at the first missing value, so the user sees one message at a time.
            if (tabControl1.SelectedIndex == 0)
            {
                if (txtIP.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the IP address.");
                    return;
                }

                if (txtMask.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the subnet address.");
                    return;
                }

                if (txtGateway.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the gateway address.");
                    return;
                }

                // Every octet box must hold exactly two characters, which is the MaxLength limit.
                // Only the length is tested, so a non-hex character like "ZZ" passes.
                if (txtMAC1.Text.Length < 2 || txtMAC2.Text.Length < 2 || txtMAC3.Text.Length < 2 || txtMAC4.Text.Length < 2 || txtMAC5.Text.Length < 2 || txtMAC6.Text.Length < 2)
                {
                    MessageBox.Show("Please enter the MAC address.");
                    return;
                }

                if (txtAlias.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the alias.");
                    return;
                }

                // This box is disabled in the designer and starts with the text "1", so this check
                // passes unless code elsewhere empties it.
                if (txtSlaveID_TCP.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the device ID.");
                    return;
                }

                if (txtTCPPort.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the base port.");
                    return;
                }

                // When DialogResult is set on a form shown with ShowDialog, the form closes and
                // the caller gets OK. On the early returns above it stays unset, so the dialog
                // remains open.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The null test is needed because cbBCOM is the only list that may have no
                // selection, when no ports were found. The combos checked below all get a
                // selection in Load.
                if (cbBCOM.SelectedItem == null || cbBCOM.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select COM port number.");
                    return;
                }

                if (cbBBaudRate.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select Baud Rate.");
                    return;
                }

                if (cbBDataBit.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select Data Bit.");
                    return;
                }

                if (cbBParity.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select Parity.");
                    return;
                }

                if (cbBStopBit.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select Stop Bit.");
                    return;
                }

                if (txtSlaveID.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the device ID.");
                    return;
                }

                if (cbProtocol.SelectedItem.ToString().Length == 0)
                {
                    MessageBox.Show("Please select Protocol.");
                    return;
                }

                this.DialogResult = DialogResult.OK;
            }
        }

        private void cbBType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
