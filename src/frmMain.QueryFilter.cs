/*
 * Reacts to a device being picked in the query list by deciding which warning checkboxes apply to
 * it, and empties the query result grid on request. The selection handler takes the device at the
 * selected list-box index from listDevice and tests its Name against device-type resource strings
 * in a fixed order. The first test that matches sets the Enabled state of seven warning checkboxes
 * and unchecks all of them. The handler shares listDevice and the designer controls with the rest
 * of the form, and it expects listDevice to hold the same devices in the same order as the items
 * of lbSelectDevice.
 */
using System;
using System.Windows.Forms;

using System.Net.Sockets;
using MySql.Data.MySqlClient;
using System.Diagnostics.Contracts;
using System.Security.Cryptography;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        #region 查詢
        /// <summary>
        /// Runs each time the selected item of lbSelectDevice changes and maps the selected
        /// device's type to the warnings that can be filtered on. Most tests match by substring
        /// with IndexOf, so the order of the else-if chain decides which type wins when a name
        /// contains more than one resource text. Three types (CGH, C4H10, CH4) are compared for
        /// exact equality instead.
        /// </summary>
        private void lbSelectDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that case falls through and leaves
            // every checkbox as it was. Any other value is used directly as an index into
            // listDevice, so a list that is shorter or in a different order gives the wrong device
            // or an out-of-range index.
            int id = lbSelectDevice.SelectedIndex;
            if (id > -1)
            {
                // String.IndexOf(string) returns -1 when the text is absent, so > -1 means the
                // resource text appears anywhere in the name, not only as the whole name.
                if (listDevice[id].Name.IndexOf(Properties.strResource.Device_AQ) > -1)
                {
                    // Only the CO2 and CO warnings become selectable. Any name containing the
                    // Device_AQ text stops here, so the later AQv8, AQPART and AQFD branches see
                    // only names that do not contain it.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    // Every branch unchecks all seven boxes, the enabled ones included. A warning
                    // chosen for the previous device therefore never stays selected, and a box
                    // that was just disabled cannot stay checked where the user can no longer
                    // clear it.
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_CO2) > -1)
                {
                    // A name with the Device_CO2 text enables only the CO warning, not the CO2
                    // one. This test comes before Device_CO2C and Device_CO, so names containing
                    // the Device_CO2 text never reach those branches.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_AQv8) > -1)
                {
                    // Device_AQv8 adds PM25 to the CO2 and CO pair, while H2S, TVOC and both O2
                    // warnings stay off.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_PM25) > -1)
                {
                    // Device_PM25 devices offer only the PM25 warning.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_PARTICLE) > -1)
                {
                    // Device_PARTICLE enables CO2 and PM25 together, the same pair as the
                    // Device_CO2C branch further down.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_AQPART) > -1)
                {
                    // Device_AQPART offers the widest set in the chain: CO2, CO, PM25 and TVOC,
                    // four of the seven.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = true;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_H2S) > -1)
                {
                    // Device_H2S is the only branch that enables the H2S warning. It is tested
                    // before Device_H2, so a name containing the Device_H2S text is handled here
                    // even if it also contains the Device_H2 text.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = true;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_TVOC) > -1)
                {
                    // Device_TVOC enables TVOC alone, and Device_AQPART is the only other branch
                    // that enables it.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = true;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_CP) > -1)
                {
                    // Device_CP offers the CO and PM25 warnings.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_CO2C) > -1)
                {
                    // Only names that do not contain the Device_CO2 text reach this branch,
                    // because that test runs earlier. It enables CO2 and PM25.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_LNG) > -1)
                {
                    // Device_LNG gets the same three warnings as Device_AQv8: CO2, CO and PM25.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = true;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_CO) > -1)
                {
                    // Device_CO disables every warning. It is tested after Device_CO2, Device_CP
                    // and Device_CO2C, so it only catches names that none of those earlier
                    // substrings matched.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name == Properties.strResource.Device_CGH)
                {
                    // From here, three types use == instead of IndexOf, so the name must equal the
                    // resource text exactly, with ordinal and case-sensitive comparison. A name
                    // that merely contains the text falls through to the later tests or the final
                    // else. All seven warnings are disabled.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name == Properties.strResource.Device_C4H10)
                {
                    // Exact match on Device_C4H10, with all warnings disabled as for CGH.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name == Properties.strResource.Device_CH4)
                {
                    // Exact match on Device_CH4, with all warnings disabled as well.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_AQFD) > -1)
                {
                    // Device_AQFD enables CO2 and CO, the same as the Device_AQ branch, but only
                    // names that do not contain the Device_AQ text reach it.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = true;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_O3) > -1)
                {
                    // Device_O3 is one of two branches that enable both O2 warnings (chkO2Warning
                    // and chkO2LWarning), and every other warning is off.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = true;
                    chkO2LWarning.Enabled = true;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else if (listDevice[id].Name.IndexOf(Properties.strResource.Device_H2) > -1)
                {
                    // Device_H2 enables the same two O2 warnings as Device_O3. Names containing
                    // the Device_H2S text never get here, because that branch comes first.
                    chkCO2Warning.Enabled = false;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = true;
                    chkO2LWarning.Enabled = true;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
                else
                {
                    // A name that matches none of the resource texts gets only the CO2 warning, so
                    // an unrecognised device still offers that one filter.
                    chkCO2Warning.Enabled = true;
                    chkCOWarning.Enabled = false;
                    chkPM25Warning.Enabled = false;
                    chkH2SWarning.Enabled = false;
                    chkTVOCWarning.Enabled = false;
                    chkO2Warning.Enabled = false;
                    chkO2LWarning.Enabled = false;
                    chkCO2Warning.Checked = false;
                    chkCOWarning.Checked = false;
                    chkPM25Warning.Checked = false;
                    chkH2SWarning.Checked = false;
                    chkTVOCWarning.Checked = false;
                    chkO2Warning.Checked = false;
                    chkO2LWarning.Checked = false;
                }
            }
        }
        #endregion
        #region 設定
        private void btTime_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 語言
        private void ToolStripMenuItemLanguage_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 查詢
        /// <summary>
        /// Removes every column from dgvQueryResult, which empties the visible result grid. The
        /// device selection and the warning checkboxes are left as they are.
        /// </summary>
        private void btQueryClear_Click(object sender, EventArgs e)
        {
            dgvQueryResult.Columns.Clear();
        }
        #endregion
    }
}
