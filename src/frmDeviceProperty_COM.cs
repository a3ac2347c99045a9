/*
 * Lets the user edit a serial device that is already in the project. The caller assigns project
 * and fills the properties, MAC among them, since it fixes the key. OK then writes the name,
 * group, description, serial settings and slave id through Project.SetDevice, saves the whole
 * project file and closes.
 */
using System;
using System.Windows.Forms;
using DL_Logger.Class.Project;

namespace DL_Logger
{
    /// <summary>
    /// Properties of a serial device, the serial twin of frmDeviceProperty: OK writes every field
    /// to the project under the device's key and saves it.
    /// </summary>
    public partial class frmDeviceProperty_COM : Form
    {
        /// <summary>
        /// Must be assigned before OK is clicked; the form writes to it and saves it.
        /// </summary>
        public Project project;

        /// <summary>
        /// Stays null until MAC is set; if it is still null at OK, no device matches, every
        /// SetDevice does nothing, and Save still writes the file.
        /// </summary>
        private string mac;

        public string DeviceName { get { return txtName.Text; } set { txtName.Text = value; } }

        /// <summary>Also sets the project key: "MAC" and the text without colons, as frmDeviceProperty builds it.</summary>
        public string MAC
        {
            get { return txtMAC.Text; }
            set
            {
                txtMAC.Text = value;
                mac = "MAC" + txtMAC.Text.Replace(":", "");
            }
        }

        public string COMPort { get { return txtCOM.Text; } set { txtCOM.Text = value; } }
        public string Baudrate { get { return txtBaud.Text; } set { txtBaud.Text = value; } }
        public string Databit { get { return txtDatabit.Text; } set { txtDatabit.Text = value; } }
        public string Parity { get { return txtParity.Text; } set { txtParity.Text = value; } }
        public string Stopbit { get { return txtStopbit.Text; } set { txtStopbit.Text = value; } }
        public string SlaveID { get { return txtSlaveID.Text; } set { txtSlaveID.Text = value; } }
        public string Group { get { return cbBGroup.Text; } set { cbBGroup.Text = value; } }
        public string Description { get { return txtDescription.Text; } set { txtDescription.Text = value; } }

        public frmDeviceProperty_COM()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // SetDevice only changes a device already in the Devices section and never adds one.
            project.SetDevice(mac, "Name", txtName.Text);
            project.SetDevice(mac, "Group", cbBGroup.Text);
            project.SetDevice(mac, "Description", txtDescription.Text);
            project.SetDevice(mac, "COMPort", txtCOM.Text);
            project.SetDevice(mac, "Baudrate", txtBaud.Text);
            project.SetDevice(mac, "Databit", txtDatabit.Text);
            project.SetDevice(mac, "Parity", txtParity.Text);
            project.SetDevice(mac, "StopBit", txtStopbit.Text);
            project.SetDevice(mac, "SlaveID", txtSlaveID.Text);
            // Save writes the entire project, other pending edits included, to its current path.
            project.Save();
            Close();
        }
    }
}
