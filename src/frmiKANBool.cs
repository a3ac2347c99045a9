using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DL_Logger
{
    /// <summary>
    /// Writes a bool, as a coil to the address entered, on an iKAN gateway over Modbus TCP.
    /// </summary>
    public partial class frmiKANBool : Form
    {
        string ip;

        public frmiKANBool()
        {
            InitializeComponent();
        }

        public void AddiKANBool(string ip, string mac, string name, int baud, Parity parity, int databit, StopBits stopbit)
        {
            this.ip = ip;
            Text = name + " " + ip;
        }

        private void btWrite_Click(object sender, EventArgs e)
        {
            try
            {
                ushort address = ushort.Parse(txtAddress.Text);
                bool value = chbValue.Checked;
                frmTime.WriteModbusTcp(ip, master => master.WriteSingleCoil(1, address, value));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
