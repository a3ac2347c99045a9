/*
 * Borderless, always-on-top wait window announcing the COM port and baud rate search.
 */
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmSearchCOMInit : Form
    {
        public frmSearchCOMInit()
        {
            InitializeComponent();
        }
    }
}
