using System;
using System.Windows.Forms;
using DL_Logger.Class.Project;

namespace DL_Logger
{
    /// <summary>
    /// What an iKAN gateway is sent by the gateway poll: the kind of device it writes to
    /// (WriteDevice) and how many of the project's sensors it takes (WriteDeviceCount).
    /// </summary>
    public partial class frmiKANSetting : Form
    {
        public Project project;
        /// <summary>The gateway's key in the project.</summary>
        public string mac;
        public bool iKANSettingFinish;

        public frmiKANSetting()
        {
            InitializeComponent();
        }

        private void frmiKANSetting_Load(object sender, EventArgs e)
        {
            cbWriteDevice.Text = project.GetiKAN(mac, "WriteDevice");
            int count;
            nudDevices.Value = int.TryParse(project.GetiKAN(mac, "WriteDeviceCount"), out count) ? Math.Max(1, Math.Min(count, 100)) : 1;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            project.SetiKAN(mac, "WriteDevice", cbWriteDevice.Text);
            project.SetiKAN(mac, "WriteDeviceCount", nudDevices.Value.ToString());
            project.Save();
            iKANSettingFinish = true;
        }
    }
}
