/*
 * Fills the about dialog's caption and labels from AppInfo when it is constructed, replacing the
 * text the designer assigned; the load and click handlers are empty.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which sets the caption and label text that
            // these lines overwrite.
            this.Text = String.Format("關於 {0}", AppInfo.AssemblyTitle);
            this.labProduct.Text = "產品名稱：" + AppInfo.AssemblyProduct;
            this.labVersion.Text = "產品版本：" + AppInfo.AssemblyVersion;
            this.labCopyright.Text = AppInfo.AssemblyCopyright;
            this.labDeveloper.Text = "產品開發：昱康科技股份有限公司";
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {

        }

        private void okButton_Click(object sender, EventArgs e)
        {

        }
    }
}
