using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DL_Logger
{
    /// <summary>
    /// Writes an integer, as one holding register to the address entered, on an iKAN gateway over Modbus TCP.
    /// </summary>
    public partial class frmiKANInt : Form
    {
        string ip;

        public frmiKANInt()
        {
            InitializeComponent();
        }

        public void AddiKANINT(string ip, string mac, string name, int baud, Parity parity, int databit, StopBits stopbit)
        {
            this.ip = ip;
            Text = name + " " + ip;
        }

        private void btWriteINT_Click(object sender, EventArgs e)
        {
            try
            {
                ushort address = ushort.Parse(txtAddress.Text);
                ushort value = unchecked((ushort)int.Parse(txtValue.Text));
                frmTime.WriteModbusTcp(ip, master => master.WriteSingleRegister(1, address, value));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
