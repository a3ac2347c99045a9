/*
 * Edits the logger's system settings: the database flags, the sample period, paired high and alarm
 * limits for CO2, temperature, CO, PM, H2S, TVOC and O2, and the plot, poll and timeout values,
 * all kept under Project's GetSystem and SetSystem keys. Load reads each key and shows a fixed
 * default when it comes back empty. OK checks every entry, writes all keys and calls project.Save.
 * The bExit flag, the FormClosing handler and a 500 ms timer keep the dialog open when a check
 * fails, and system_finish tells the caller whether a save happened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DL_Logger.Class.Project;




namespace DL_Logger
{
    public partial class frmSystem : Form
    {
		/// <summary>
		/// Must be assigned by the caller before the form loads, because Load and OK use it with no
		/// null check.
		/// </summary>
		public Project project;
        /// <summary>
        /// Read by FormClosing: while false, every close attempt is cancelled. It starts true so
        /// Cancel and the close box work at once.
        /// </summary>
        bool bExit;
        /// <summary>
        /// Becomes true only after btOK_Click has written every key and called project.Save. Cancel
        /// and the timer set it back to false, so after the dialog returns the caller can read it
        /// to learn whether new settings were stored.
        /// </summary>
        public bool system_finish;
        public frmSystem()
        {
            InitializeComponent();
            bExit = true;
            system_finish = false;
        }

        /// <summary>
        /// Every key follows the same pattern: an empty string from GetSystem is replaced by a
        /// default, so an empty TEVT_SYSTEM_TH shows "27" in txtTH. Defaults are only shown here
        /// and are stored only if OK later succeeds.
        /// </summary>
        private void frmSystem_Load(object sender, EventArgs e)
        {
            // Sets how long closing stays blocked after a failed OK; see timer1_Tick.
            timer1.Interval = 500;
            string ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_UseDatabase);
            // Database use defaults to on, while the MDB and MySQL flags below default to off.
            // Only the exact text "True" checks a box.
            if (ss == "") ss = "True";
            if (ss == "True") chkDatabase.Checked = true;
            else chkDatabase.Checked = false;
            // This repeats chkDatabase_CheckedChanged. Setting Checked to false on a box that is
            // still unchecked raises no CheckedChanged event, so without this block MDB and MySQL
            // would stay enabled in that case.
            if (chkDatabase.Checked)
            {
                chkMDB.Enabled = true;
                chkMySQL.Enabled = true;
            }
            else
            {
                chkMDB.Enabled = false;
                chkMySQL.Enabled = false;
            }
            ss = project.GetSystem(DB.TEVT_SYSTEM_UseMdb);
            if (ss == "") ss = "False";
            if (ss == "True") chkMDB.Checked = true; else chkMDB.Checked = false;
            ss = project.GetSystem(DB.TEVT_SYSTEM_UseMySQL);
            if (ss == "") ss = "False";
            if (ss == "True") chkMySQL.Checked = true; else chkMySQL.Checked = false;
            ss = project.GetSystem(DB.TEVT_SYSTEM_DataTime);
            if (ss == "") ss = "1";
            // The default "1" is one of the entries listed in cmbTime.
            cmbTime.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_TH);
            if (ss == "") ss = "27";
            txtTH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_CO2H);
            if (ss == "") ss = "600";
            txtCO2H.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_THH);
            if (ss == "") ss = "80";
            txtTHH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_CO2HH);
            if (ss == "") ss = "5000";
            txtCO2HH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_COH);
            if (ss == "") ss = "35";
            txtCOH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_COHH);
            if (ss == "") ss = "200";
            txtCOHH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_PMH);
            if (ss == "") ss = "60";
            txtPMH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_PMHH);
            if (ss == "") ss = "200";
            txtPMHH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_H2SH);
            if (ss == "") ss = "25";
            txtH2SH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_H2SHH);
            if (ss == "") ss = "50";
            txtH2SHH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_TVOCH);
            if (ss == "") ss = "0.5";
            txtTVOCH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_TVOCHH);
            if (ss == "") ss = "10";
            txtTVOCHH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_O2H);
            if (ss == "") ss = "25";
            txtO2H.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_O2HH);
            if (ss == "") ss = "30";
            txtO2HH.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_O2L);
            if (ss == "") ss = "19";
            txtO2L.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_O2LL);
            if (ss == "") ss = "15";
            txtO2LL.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_PlotTime);
            // The plot time is in minutes, while poll delay and timeout below are in milliseconds,
            // as the unit labels on the form show.
            if (ss == "")
                ss = "10";
            tbPlotTime.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_PollTime);
            if (ss == "")
                ss = "100";
            txtPollDelay.Text = ss;
            ss = project.GetSystem(DB.TEVT_SYSTEM_TimeOut);
            if (ss == "")
                ss = "1000";
            txtTimeout.Text = ss;
			
        }
        /// <summary>
        /// bExit goes false first. Because btOK carries DialogResult.OK, the dialog tries to close
        /// after this handler, and any early return below leaves bExit false, so FormClosing
        /// cancels that close and the error message stays with an open dialog. Checks run in order,
        /// and the first failure shows its localized message and stops.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            bool bOK = false;
            bExit = false;
            double H1, H2, val;

            bOK = double.TryParse(txtCO2H.Text, out val);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","co2_invalidate");
                MessageBox.Show(s);
                return;
            }
            double val1;

            bOK = double.TryParse(txtCO2HH.Text, out val1);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","co2_ha_invalidate");
                MessageBox.Show(s);
                return;
            }
            // An alarm limit below its high limit is rejected, but equal values pass. CO2 High 600
            // with Alarm 500 stops here, while 600 with 600 goes on. The same rule applies to each
            // later pair.
            if (val1 < val)
            {
				string s = Language.GetValue("frmSystem.err","co2_lessthan_co2h");
                MessageBox.Show(s);
                return ;
            }
            bOK = double.TryParse(txtTH.Text, out H1);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","high_temp_invalidate");
                MessageBox.Show(s);
                return;                
            }
            bOK = double.TryParse(txtTHH.Text, out H2);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","high_temp_a_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H2 < H1)
            {
				string s = Language.GetValue("frmSystem.err","high_temp_a_less_than_high_temp");
                MessageBox.Show(s);
                return;
            }
            double H3, H4;
            bOK = double.TryParse(txtCOH.Text, out H3);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","CO_H_invalidate");
                MessageBox.Show(s);
                return;
            }
            bOK = double.TryParse(txtCOHH.Text, out H4);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","CO_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H4 < H3)
            {
				string s = Language.GetValue("frmSystem.err","CO_HH_less_than_co_HI");
                MessageBox.Show(s);
                return;
            }
            double H5, H6;
            bOK = double.TryParse(txtPMH.Text, out H5);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","PM_H_invalidate");
                MessageBox.Show(s);
                return ;
            }
            bOK = double.TryParse(txtPMHH.Text, out H6);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","PM_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H6 < H5)
            {
				string s = Language.GetValue("frmSystem.err","PM_HH_less_than_high_PM");
                MessageBox.Show(s);
                return;
            }
            double H7, H8;
            bOK = double.TryParse(txtH2SH.Text, out H7);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","H2S_H_invalidate");
                MessageBox.Show(s);
                return;
            }
            bOK = double.TryParse(txtH2SHH.Text, out H8);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","H2S_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H8 < H7)
            {
				string s = Language.GetValue("frmSystem.err","H2S_HH_less_than_high_H2S");
                MessageBox.Show(s);
                return;
            }

            double H9, H10;
            bOK = double.TryParse(txtTVOCH.Text, out H9);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","TVOC_H_invalidate");
                MessageBox.Show(s);
                return;
            }
            bOK = double.TryParse(txtTVOCHH.Text, out H10);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","TVOC_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H10 < H9)
            {
				string s = Language.GetValue("frmSystem.err","TVOC_HH_less_than_high_TVOC");
                MessageBox.Show(s);
                return;
            }
            double H11, H12;
            bOK = double.TryParse(txtO2H.Text, out H11);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","O2_H_invalidate");
                MessageBox.Show(s);
                return;
            }
            bOK = double.TryParse(txtO2HH.Text, out H12);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","OZ_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            if (H12 < H11)
            {
				string s = Language.GetValue("frmSystem.err","O2_HH_less_than_high_O2");
                MessageBox.Show(s);
                return;
            }

            double H13, H14;
            bOK = double.TryParse(txtO2L.Text, out H13);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","O2_H_invalidate");
                MessageBox.Show(s);
                return;
            }
            bOK = double.TryParse(txtO2LL.Text, out H14);
            if (!bOK)
            {
				string s = Language.GetValue("frmSystem.err","OZ_HH_invalidate");
                MessageBox.Show(s);
                return;
            }
            // O2 is checked in both directions. The low alarm must not exceed the low limit: Low
            // 19 with Low Alarm 20 is rejected. The low limit must not exceed the high limit: Low
            // 26 with High 25 is rejected.
            if (H14 > H13)
            {
				string s = Language.GetValue("frmSystem.err","O2_LL_less_than_high_low_O2");
                MessageBox.Show(s);
                return;
            }
            if (H13 > H11)
            {
				string s = Language.GetValue("frmSystem.err","hign_high_o2_more_than_low_o2");
                MessageBox.Show(s);
                return;
            }
            // Plot time, poll delay and timeout must be positive whole numbers. int.TryParse
            // rejects "1.5", and the <= 0 test rejects "0" and "-5".
            int nPlotTime;
            bOK = int.TryParse(tbPlotTime.Text, out nPlotTime);
            if (!bOK || nPlotTime <= 0)
            {
				string s = Language.GetValue("frmSystem.err","plottime_invalidate");
                MessageBox.Show(s);
                return;
            }
            int nPollTime;
            bOK = int.TryParse(txtPollDelay.Text, out nPollTime);
            if (!bOK || nPollTime <= 0)
            {
				string s = Language.GetValue("frmSystem.err","polltime_invalidate");
                MessageBox.Show(s);
                return;
            }
            int nTimeout; 
            bOK = int.TryParse(txtTimeout.Text, out nTimeout);
            if (!bOK || nTimeout <= 0)
            {
				string s = Language.GetValue("frmSystem.err","timeout_invalidate");
                MessageBox.Show(s);
                return;
            }
            // This point is reached only when every check has passed. Nothing is written earlier,
            // so a failed check leaves the stored settings unchanged.
            if (chkDatabase.Checked)
                project.SetSystem(DB.TEVT_SYSTEM_UseDatabase, "True");
            else
                project.SetSystem(DB.TEVT_SYSTEM_UseDatabase, "False");
            // The MDB and MySQL flags are saved as they stand even when chkDatabase is off and
            // they are disabled.
            if (chkMDB.Checked)
                project.SetSystem(DB.TEVT_SYSTEM_UseMdb, "True");
            else
                project.SetSystem(DB.TEVT_SYSTEM_UseMdb, "False");
            if (chkMySQL.Checked)
                project.SetSystem(DB.TEVT_SYSTEM_UseMySQL, "True");
            else
                project.SetSystem(DB.TEVT_SYSTEM_UseMySQL, "False");
            // Values are stored as the text typed, not as the parsed numbers. cmbTime is not
            // checked, since its DropDownList style limits it to the listed entries or the loaded
            // text.
            project.SetSystem(DB.TEVT_SYSTEM_DataTime, cmbTime.Text);
            project.SetSystem(DB.TEVT_SYSTEM_TH, txtTH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_CO2H, txtCO2H.Text);
            project.SetSystem(DB.TEVT_SYSTEM_THH, txtTHH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_CO2HH, txtCO2HH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_COH, txtCOH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_COHH, txtCOHH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_PMH, txtPMH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_PMHH, txtPMHH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_H2SH, txtH2SH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_H2SHH, txtH2SHH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_TVOCH, txtTVOCH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_TVOCHH, txtTVOCHH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_O2H, txtO2H.Text);
            project.SetSystem(DB.TEVT_SYSTEM_O2HH, txtO2HH.Text);
            project.SetSystem(DB.TEVT_SYSTEM_O2L, txtO2L.Text);
            project.SetSystem(DB.TEVT_SYSTEM_O2LL, txtO2LL.Text);
            project.SetSystem(DB.TEVT_SYSTEM_PlotTime, tbPlotTime.Text);
            project.SetSystem(DB.TEVT_SYSTEM_PollTime, txtPollDelay.Text);
            project.SetSystem(DB.TEVT_SYSTEM_TimeOut, txtTimeout.Text);
            // The Save call comes after every SetSystem call, so one save covers the whole set of
            // changes.
            project.Save();
            // Restoring bExit lets the close started by DialogResult.OK go through.
            system_finish = true;
            bExit = true;
        }

        /// <summary>
        /// Every close attempt passes through here, including those from OK, Cancel and the close
        /// box. While bExit is false the close is cancelled and the timer is started, and the timer
        /// allows closing again one interval later.
        /// </summary>
        private void frmSystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bExit == false)
            {
                e.Cancel = true;
                timer1.Enabled = true;
            }
        }

        private void cmbTime_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


       
        /// <summary>
        /// Runs once per blocked close, because it disables itself. It restores bExit so Cancel or
        /// the close box works about 500 ms after a failed OK, and it clears system_finish because
        /// nothing was saved.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bExit = true;
            timer1.Enabled = false;
            system_finish = false;
        }
        /// <summary>
        /// Unchecking only disables the MDB and MySQL boxes; their Checked values are kept and
        /// still saved by OK.
        /// </summary>
        private void chkDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDatabase.Checked)
            {
                chkMDB.Enabled = true;
                chkMySQL.Enabled = true;
            }
            else
            {
                chkMDB.Enabled = false;
                chkMySQL.Enabled = false;
            }
        }
        
        /// <summary>
        /// Only clears the flag. The close itself comes from btCancel's DialogResult.Cancel and
        /// passes through FormClosing like any other close.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            system_finish = false;
        }
        private void lbH2SHH_Click(object sender, EventArgs e)
        {

        }

    }
}
