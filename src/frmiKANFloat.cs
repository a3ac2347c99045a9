using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DL_Logger
{
    /// <summary>
    /// Writes a float, as two registers low word first, as WriteFloatToRegisters (frmMain.PolliKAN.cs) writes it to the address entered, on an iKAN gateway over Modbus TCP.
    /// </summary>
    public partial class frmiKANFloat : Form
    {
        string ip;

        public frmiKANFloat()
        {
            InitializeComponent();
        }

        public void AddiKANFloat(string ip, string mac, string name, int baud, Parity parity, int databit, StopBits stopbit)
        {
            this.ip = ip;
            Text = name + " " + ip;
        }

        private void btWriteFloat_Click(object sender, EventArgs e)
        {
            try
            {
                ushort address = ushort.Parse(txtAddress.Text);
                float value = (float)Math.Round(double.Parse(txtValue.Text), (int)nudDec.Value);
                uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
                frmTime.WriteModbusTcp(ip, master => master.WriteMultipleRegisters(1, address, new ushort[] { (ushort)bits, (ushort)(bits >> 16) }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
