/*
 * Builds and drives the main logger window: it fills the captions of several child dialogs from a
 * language file, runs the startup sequence, and handles tray hiding, closing and the trend list's
 * select-all checkbox. Startup order matters: the project file path is set before any setting is
 * read, the language is loaded before captions are applied, and column widths and device data are
 * loaded before the polling thread starts. Closing is a two-pass flow guarded by bExit, and the
 * trend list's header checkbox keeps the grid's column 1 and the traces of eight plots in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using Iocomp.Classes;
using System.IO;
using Iocomp.Instrumentation.Plotting;
using App;

namespace DL_Logger
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Sets each radio button and toolbar tooltip from the language file at sLngPath, using
        /// keys of the form "frmQueryTrend.&lt;control&gt;.&lt;property&gt;". It returns the same
        /// form it was given, so a caller can localise and show it in one expression.
        /// </summary>
        private frmQueryTrend Change_QueryTrendLanguage(string sLngPath, frmQueryTrend frm)
        {
            frm.rbPlotCO2.Text = Language.GetValue(sLngPath, "frmQueryTrend.rbPlotCO2.Text");
            frm.rbPlotCO.Text = Language.GetValue(sLngPath, "frmQueryTrend.rbPlotCO.Text");
            frm.rbPlotPM25.Text = Language.GetValue(sLngPath, "frmQueryTrend.rbPlotPM25.Text");
            frm.rbPlotT.Text = Language.GetValue(sLngPath, "frmQueryTrend.rbPlotT.Text");
            frm.rbPlotH.Text = Language.GetValue(sLngPath, "frmQueryTrend.rbPlotH.Text");
            frm.plotToolBarButton4.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton4.ToolTipText");
            frm.plotToolBarButton5.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton5.ToolTipText");
            frm.plotToolBarButton7.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton7.ToolTipText");
            frm.plotToolBarButton8.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton8.ToolTipText");
            frm.plotToolBarButton10.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton10.ToolTipText");
            frm.plotToolBarButton11.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton11.ToolTipText");
            frm.plotToolBarButton12.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton12.ToolTipText");
            frm.plotToolBarButton16.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton16.ToolTipText");
            frm.plotToolBarButton17.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton17.ToolTipText");
            frm.plotToolBarButton19.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton19.ToolTipText");
            frm.plotToolBarButton20.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton20.ToolTipText");
            frm.plotToolBarButton21.ToolTipText = Language.GetValue(sLngPath, "frmQueryTrend.plotToolBarButton21.ToolTipText");
            return frm;
        }

        /// <summary>
        /// The two slave-range labels read keys named label2 and label1, not their own control
        /// names, so the language file must keep those key names.
        /// </summary>
        private frmSearchCOMDevices Change_COMSearchDevLng(string sLngPath, frmSearchCOMDevices frm)
        {
            frm.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.Text");
            frm.lbSlavefrom.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.label2.Text");
            frm.lbSlaveTo.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.label1.Text");
            frm.btnAddDevice.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.Add.Text");
            frm.btnCancel.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.Cancel.Text");
            frm.btnSearch.Text = Language.GetValue(sLngPath, "frmSearchCOMDevices.Search.Text");
            return frm;
        }


        private frmiKANSetting Change_iKANSetting(string sLngPath, frmiKANSetting frm)
        {
            frm.lbDevices.Text = Language.GetValue(sLngPath, "frmiKANSetting.lbDevices.Text");
            frm.lbWrite.Text = Language.GetValue(sLngPath, "frmiKANSetting.lbWrite.Text");
            frm.btOK.Text = Language.GetValue(sLngPath, "frmiKANSetting.btWrite.Text");
            frm.btCancel.Text = Language.GetValue(sLngPath, "frmiKANSetting.btCancel.Text");
            return frm;
        }

        /// <summary>
        /// The Bool, Float and Int write dialogs below reuse the frmiKANSetting keys (label2 for
        /// address, label1 for value, btWrite for the button), so changing one of those entries
        /// changes the caption in all of these dialogs.
        /// </summary>
        private frmiKANBool Change_iKANBool(string sLngPath, frmiKANBool frm)
        {
            frm.lbAddress.Text= Language.GetValue(sLngPath, "frmiKANSetting.label2.Text");
            frm.lbValue.Text = Language.GetValue(sLngPath, "frmiKANSetting.label1.Text");
            frm.btWrite.Text = Language.GetValue(sLngPath, "frmiKANSetting.btWrite.Text");
            frm.chbValue.Text = Language.GetValue(sLngPath, "frmiKANSetting.chbValue.Text");
            return frm;
        }

        private frmiKANFloat Change_iKANFloat(string sLngPath, frmiKANFloat frm)
        {
            frm.btWriteFloat.Text = Language.GetValue(sLngPath, "frmiKANSetting.btWrite.Text");
            frm.lbAddress.Text = Language.GetValue(sLngPath, "frmiKANSetting.label2.Text");
            frm.lbValue.Text = Language.GetValue(sLngPath, "frmiKANSetting.label1.Text");
            frm.lbDec.Text = Language.GetValue(sLngPath, "frmiKANSetting.label3.Text");
            return frm;
        }

        private frmiKANInt Change_iKANInt(string sLngPath, frmiKANInt frm)
        {
            frm.btWriteINT.Text = Language.GetValue(sLngPath, "frmiKANSetting.btWrite.Text");
            frm.lbAddress.Text = Language.GetValue(sLngPath, "frmiKANSetting.label2.Text");
            frm.lbValue.Text = Language.GetValue(sLngPath, "frmiKANSetting.label1.Text");
            return frm;
        }

        /// <summary>
        /// Brings the device status panel in front of the other panels, so it is the first view
        /// shown.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            panel_DeviceStatus.BringToFront();
        }

        public bool ReadLogIsGoing
        {
            get {return _ReadLogIsGoing; }
            set { _ReadLogIsGoing = value; }
        }
        /// <summary>
        /// Overridden without calling the base method, so this override does not pass key presses
        /// on to the form's KeyDown event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            this.Text = @"DL-300 Utility " + AppInfo.AssemblyVersion + @" " + AppInfo.AssemblyBuildDate + @"";
            // The project file path is set first because every project.GetSystem and
            // project.GetLayout call later in the load reads from it.
            project.ProjectFilePath = AppHelper.Path + @"\DL-300.xml";

            if (!Directory.Exists(AppHelper.Path + "//Log")) Directory.CreateDirectory(AppHelper.Path + "//Log");
            // Each start opens a new log file whose name holds the start time to the second, e.g.
            // "EVRALIO Utility_2020-01-31 14-05-09(log).txt".
            log = new StreamWriter(AppHelper.Path + @"//Log//EVRALIO Utility_" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + "(log).txt");

            // The saved language path is used only if that file exists; a missing or moved file
            // falls back to language\default.xml under the application path.
            string sLngPath = project.GetSystem("language");
            if (!File.Exists(sLngPath)) sLngPath = AppHelper.Path + @"\language\default.xml";
            Language.Initial(sLngPath);
            // The chosen path is kept in a field so later language lookups use the same file as
            // startup.
            this.sLngPath = sLngPath;
            Change_Language(this.sLngPath);

            // Column widths are applied before data is loaded, so rows appear in grids that
            // already have their final widths.
            SetGridColumnWidth();
            UpdateAllAndRefresh();

            // Poll runs on its own thread from here on, while the iKAN polling thread is only
            // created, not started, in this method.
            threadScan = new Thread(Poll);
            threadScan.Start();
            
            threadScaniKAN = new Thread(PolliKAN);
 
            this.hour_old = System.DateTime.Now.Hour;
            plot_co2.BringToFront();
            rbPlotCO2.Checked = true;

            // Only the header rectangle's type is used: X is recomputed so the 16-pixel box sits
            // at the right edge of column 1, e.g. a 50-pixel column puts it at X = 34, and Y is
            // fixed at 5.
            Rectangle rect = dgvTrendList.GetCellDisplayRectangle(0, -1, true);
            rect.X = dgvTrendList.Columns[1].Width - 16;
            rect.Y = 5;
            CheckBox cbHeader = new CheckBox();
            cbHeader.Checked = true;
            cbHeader.Name = "cbHeader";
            cbHeader.Size = new Size(16, 16);
            cbHeader.Location = rect.Location;
            cbHeader.CheckedChanged +=
                new EventHandler(cbHeader_CheckedChanged);
            dgvTrendList.Controls.Add(cbHeader);

            // Adds one menu item per *.xml file in the language folder, labelled with the file
            // name. The folder prefix and backslashes are stripped, so a file en.xml gives an item
            // "en.xml" named "tsmi_lng_en.xml".
            if (Directory.Exists(AppHelper.Path + "//language"))
            {
                string[] sFileList = Directory.GetFiles(AppHelper.Path + "//language", "*.xml");
                foreach (string a in sFileList)
                {
                    string b = a.Replace(AppHelper.Path + "//language", "");
                    b = b.Replace("\\", "");
                    ToolStripMenuItem tsmi = new ToolStripMenuItem();
                    tsmi.Name = "tsmi_lng_" + b;
                    tsmi.Size = new Size(220, 22);
                    tsmi.Text = b;
                    tsmi.Click +=
                        new System.EventHandler(this.tsmi_lng_Click);
                    ToolStripMenuItemLanguage.DropDownItems.AddRange(new
                        ToolStripItem[] {
                    tsmi});
                }
            }
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Minimising hides the window entirely; the tray icon's double-click below is the way
            // back.
            if (System.Windows.Forms.FormWindowState.Minimized == WindowState) this.Hide();
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Showing alone would leave the window minimised, so the state is reset to Normal as
            // well.
            this.Show();
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // First pass: the user confirms. Yes disconnects, aborts both threads, sets bExit and
            // calls Application.Exit, which raises FormClosing again; that second pass takes the
            // else branch and only disconnects. No cancels the close and hides the window, so the
            // closing box sends it to the tray.
            if (bExit == false)
            {
                if (DialogResult.Yes == MessageBox.Show("Would you like to shutdown the system ?", "Close", MessageBoxButtons.YesNo))
                {
                    dbw.Disconnect();
                    threadScan.Abort();
                    this.threadScaniKAN.Abort();
                    bExit = true;
                    Application.Exit();
                    log.Close();
                }
                else
                {
                    e.Cancel = true;
                    this.Hide();
                }
            }
            else dbw.Disconnect();
        }

        /// <summary>
        /// Loads each grid's column widths from layout keys of the form
        /// "&lt;grid&gt;_&lt;index&gt;". An empty stored value falls back to a default, and a
        /// non-integer value makes int.Parse throw FormatException. bLoaded is held false for the
        /// whole pass and set true at the end.
        /// </summary>
        private void SetGridColumnWidth()
        {
            this.bLoaded = false;
            string t_s = "100";
            for (int i = 0; i < dgvDeviceStatus.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvDeviceStatus_" + i.ToString());
                if (t_s == "") t_s = "100";
                dgvDeviceStatus.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvDeviceInGroup.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvDeviceInGroup_" + i.ToString());
                if (t_s == "") t_s = "100";
                dgvDeviceInGroup.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvWarning.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvWarning_" + i.ToString());
                if (t_s == "") t_s = "100";
                // The last warning column is always 470 pixels, whatever is stored for it.
                if (i == dgvWarning.ColumnCount - 1) dgvWarning.Columns[i].Width = 470;
                else
                    dgvWarning.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvQueryResult.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvQueryResult_" + i.ToString());
                if (t_s == "") t_s = "100";
                dgvQueryResult.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvDeviceInProject.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvDeviceInProject_" + i.ToString());
                if (t_s == "") t_s = "100";
                dgvDeviceInProject.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvTrendList.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvTrendList_" + i.ToString());
                // Trend list columns default to 20 pixels, but column 1, which holds the
                // visibility checkboxes, is always 50, so the header checkbox position computed in
                // the load handler stays the same.
                if (t_s == "") t_s = "20";
                if (i == 1) t_s = "50";
                dgvTrendList.Columns[i].Width = int.Parse(t_s);
            }
            for (int i = 0; i < dgvErrorLog.ColumnCount; i++)
            {
                t_s = project.GetLayout("dgvDeviceInGroup_" + i.ToString());
                if (t_s == "") t_s = "100";
                dgvErrorLog.Columns[i].Width = int.Parse(t_s);
            }
            this.bLoaded = true;
        }

        /// <summary>
        /// Copies the header box's state to column 1 of every trend row and to the matching trace
        /// in each of the eight plots. Row i drives trace i, so each plot needs at least as many
        /// traces as the grid has rows.
        /// </summary>
        private void cbHeader_CheckedChanged(object sender, EventArgs e)
        {
            panel_Plot_left.Focus();
            // The checkbox is found by its name "cbHeader" among the grid's child controls, so
            // that name must stay unique there.
            bool bChecked = ((CheckBox)dgvTrendList.Controls.Find("cbHeader", true)[0]).Checked;
            foreach (DataGridViewRow row in dgvTrendList.Rows)
            {
                row.Cells[1].Value = bChecked;
            }

            for (int i = 0; i < dgvTrendList.Rows.Count; i++)
            {
                plot_co2.Channels.Trace[i].Visible = bChecked;
                plot_T.Channels.Trace[i].Visible = bChecked;
                plot_H.Channels.Trace[i].Visible = bChecked;
                plot_co.Channels.Trace[i].Visible = bChecked;
                plot_pm25.Channels.Trace[i].Visible = bChecked;
                plot_H2S.Channels.Trace[i].Visible = bChecked;
                plot_TVOC.Channels.Trace[i].Visible = bChecked;
                plot_O2.Channels.Trace[i].Visible = bChecked;
            }

        }

        /// <summary>
        /// Reloads system settings, then groups, then all devices, in that order.
        /// </summary>
        private void UpdateAllAndRefresh()
        {
            UpdateSystemSetting();
            LoadGroups();
            ReadAllDevice();
        }
    }
}
