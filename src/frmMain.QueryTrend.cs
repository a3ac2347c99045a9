/*
 * Builds a trend-chart dialog from the rows in the query result grid and shows it for the device
 * picked in the list box. The click handler first checks that the grid has columns and that a
 * device is selected. It then creates the trend form, translates it when a language path is set,
 * and titles it with the device alias and the two date pickers. The grid's column count picks a
 * column layout, and a match on the device name picks which reading cell feeds which plot; each
 * row adds one point per plot, with cell 1 as the time axis. The same branch sets which plot
 * selector buttons are enabled and checked, and a conversion error disposes the form and shows the
 * message instead of the chart.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data;
using MySql.Data;
using System.Linq;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
	public partial class frmMain : System.Windows.Forms.Form
	{

		/// <summary>
		/// 趋势图
		/// </summary>
		private void btExportTrend_Click(object sender, System.EventArgs e)
		{
			// Returns without any message while the grid has no columns. A grid that has columns
			// but zero rows passes this check, and the form then opens with empty plots.
			if (! (dgvQueryResult.Columns.Count > 0))
			{
				return;
			}
			
			// The list box position is used directly as an index into listDevice, so both must
			// list devices in the same order. SelectedIndex is -1 when nothing is selected, which
			// takes the warning path.
			int index = lbSelectDevice.SelectedIndex;
			if (index < 0)
			{
				string sStr = "";
				// A non-empty sLngPath means a language file is in use, so the warning comes from
				// Language.GetValue under the key "Label_warn_selectDevice"; otherwise the
				// built-in English sentence is shown.
				if (sLngPath != "")
				{
					sStr = Language.GetValue(StringResources.StringLookup.GetString(26906), "Label_warn_selectDevice");
				}
				else
				{
					sStr = "Please select corresponding devices which will be trend analysed!";
				}
				// The handler ends after the warning, and no trend form is created on this path.
				MessageBox.Show(sStr, "Tip");
			}
			else
			{
				// The wait cursor is put back to the default on both exits below: in the catch
				// block before the error message, and before the dialog is shown.
				this.Cursor = Cursors.WaitCursor;
				frmQueryTrend frmQueryTrend = new frmQueryTrend();
				if (sLngPath != "")
				{
					// Change_QueryTrendLanguage hands back the form to use, so its result replaces
					// the local reference.
					frmQueryTrend = Change_QueryTrendLanguage(sLngPath, frmQueryTrend);
				}
				// The title is the alias followed by both picker values formatted as
				// yyyyMMddHHmmss, which gives 14 digits each, from the four-digit year down to
				// seconds, joined by a hyphen. The current picker values are used.
				frmQueryTrend.Text = listDevice[index].Alias + " " + this.dtpStartDate.Value.ToString("yyyyMMddHHmmss") + "-" + this.dtpEndDate.Value.ToString("yyyyMMddHHmmss");
				try
				{
				// The column count selects the layout. In every branch, cell 1 of each row is the
				// X value and is converted to a DateTime, cell 0 is never plotted, and readings
				// start at cell 2. With 7 columns, cells 2 to 5 are plotted and cell 6 is not.
				if (dgvQueryResult.Columns.Count == 7)
				{
					// Device names are matched with String.IndexOf, which is case-sensitive, so a
					// name spelled in lower case would not take this branch.
					if (listDevice[index].Name.IndexOf("CO2") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// Each row adds one point to the first trace of each plot, all at the
							// row's cell 1 time. Here cell 2 goes to plot_co2, cell 3 to
							// plot_PM25, cell 4 to plot_H and cell 5 to plot_T.
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
						}

						// Enabled marks the selectors whose plots received points in this branch,
						// and CO gets no data here. If these radio buttons share one container,
						// checking PM2.5 right after T leaves PM2.5 as the selected one, because
						// WinForms clears the others in a group.
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("CO.") > -1)
					{
						// A name only reaches this test if it contains no "CO2". The dot makes
						// "CO." a different substring from "CO2". The cell map matches the CO2
						// branch except that cell 2 goes to plot_co.
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("Udara") > -1)
					{
						// Uses the same cell map and selector state as the first CO2 branch: cell
						// 2 to plot_co2, 3 to plot_PM25, 4 to plot_H, 5 to plot_T.
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
						}
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else
					{
						// This branch handles 7-column names that match none of the tests above.
						// Cell 3 feeds plot_co instead of plot_PM25, so the PM2.5 selector is
						// disabled and CO is enabled.
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						// PM2.5 is disabled but its Checked state is left as the form set it.
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
				}
				else if (dgvQueryResult.Columns.Count == 9)
				{
					// With 9 columns, only names containing "QM" are plotted. Any other name
					// leaves every plot empty and the selectors as the form created them.
					if (listDevice[index].Name.IndexOf("QM") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// The cell map is 2 to plot_co2, 3 to plot_PM25, 4 to plot_co, 5 to
							// plot_TVOC, 6 to plot_H and 7 to plot_T. Cell 8, the last column, is
							// not plotted.
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_TVOC.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[6].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[7].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						// TVOC is enabled because plot_TVOC gets data here. Its Checked state is
						// not set in this branch.
						frmQueryTrend.rbPlotTVOC.Enabled = true;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
				}
				else if (dgvQueryResult.Columns.Count == 8)
				{
					// With 8 columns, both name tests use the same cell map: 2 to plot_co2, 3 to
					// plot_PM25, 4 to plot_co, 5 to plot_H and 6 to plot_T, with cell 7 unplotted.
					// "CO2.CH4" is tested first, so a name containing both patterns takes this
					// branch.
					if (listDevice[index].Name.IndexOf("CO2.CH4") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[6].Value));
						}
						// The selector state is the same for both 8-column patterns. CO, CO2, T
						// and PM2.5 are enabled, while H2S, TVOC and O2 are disabled and
						// unchecked.
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("CO2_CO") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// This is the same mapping as the "CO2.CH4" branch. It only runs for
							// names containing "CO2_CO" but not "CO2.CH4".
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[6].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
				}
				else if (dgvQueryResult.Columns.Count == 6)
				{
					// With 6 columns, readings sit in cells 2 to 4. This test maps cell 2 to
					// plot_H2S, cell 3 to plot_H and cell 4 to plot_T.
					if (listDevice[index].Name.IndexOf("CO-H2S") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_H2S.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
						}
						// Only T and H2S are enabled, matching the two reading plots filled above
						// besides humidity.
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH2S.Enabled = true;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					// In this chain the first match wins, in the order "PM2.5", "CO2", exact "CO",
					// "Debu", "O2", then the looked-up string. The order matters: "CO2" contains
					// "O2", so the CO2 test must stay ahead of the O2 test or CO2 devices would be
					// drawn on plot_O2.
					if (listDevice[index].Name.IndexOf("PM2.5") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// The cell map is 2 to plot_PM25, 3 to plot_H and 4 to plot_T.
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("CO2") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// The cell map is 2 to plot_co2, 3 to plot_H and 4 to plot_T.
							frmQueryTrend.plot_co2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						// CO2 is checked after T. If they share a radio group, CO2 ends up
						// selected.
						frmQueryTrend.rbPlotCO2.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name == "CO")
					{
						// This test uses exact equality rather than a substring, so names such as
						// "CO-H2S" or "CO2_CO" never match it. The cell map is 2 to plot_co, 3 to
						// plot_H and 4 to plot_T.
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_co.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = true;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						// CO is checked after T, the same pattern as in the CO2 branch.
						frmQueryTrend.rbPlotCO.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("Debu") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// This branch reads cells 3 to 5 and leaves cell 2 unplotted: 3 goes
							// to plot_PM25, 4 to plot_H and 5 to plot_T.
							frmQueryTrend.plot_PM25.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[5].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotPM25.Enabled = true;
						frmQueryTrend.rbPlotPM25.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					else if (listDevice[index].Name.IndexOf("O2") > -1)
					{
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							// The cell map is 2 to plot_O2, 3 to plot_H and 4 to plot_T. Adding
							// the points in T, H, O2 order has no effect, because each plot keeps
							// its own trace.
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_O2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						// The humidity selector is enabled explicitly here. The 7, 8 and 9 column
						// branches leave it as the form set it.
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						// O2 is enabled, but its Checked state is left as the form set it.
						frmQueryTrend.rbPlotO2.Enabled = true;
					}
					else if (listDevice[index].Name.IndexOf(StringResources.StringLookup.GetString(4054)) > -1)
					{
						// This branch is reached when the name contains the string returned by
						// StringResources.StringLookup.GetString(4054). Its plots and selectors
						// match the O2 branch exactly.
						for (int k = 0; k < dgvQueryResult.Rows.Count; k++)
						{
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[4].Value));
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[3].Value));
							frmQueryTrend.plot_O2.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[k].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[k].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = true;
					}
				}
				else if (dgvQueryResult.Columns.Count == 4)
				{
					// With 4 columns, four exact names are accepted. Each uses the same map, with
					// cell 2 to plot_T and cell 3 to plot_H. The tests are separate ifs, but since
					// each is an equality check at most one runs; any other name plots nothing.
					if (listDevice[index].Name == "TH01")
					{
						for (int m = 0; m < dgvQueryResult.Rows.Count; m++)
						{
							// plot_H is fed before plot_T, but cell 3 holds the value for plot_H
							// and cell 2 the value for plot_T.
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}

					// This branch is identical to the TH01 branch in mapping and selector state.
					if (listDevice[index].Name == "TH04")
					{
						for (int m = 0; m < dgvQueryResult.Rows.Count; m++)
						{
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					// This branch is identical to the TH01 branch in mapping and selector state.
					if (listDevice[index].Name == "NH03")
					{
						for (int m = 0; m < dgvQueryResult.Rows.Count; m++)
						{
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
					// This branch is identical to the TH01 branch in mapping and selector state.
					if (listDevice[index].Name == "NH80")
					{
						for (int m = 0; m < dgvQueryResult.Rows.Count; m++)
						{
							frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[3].Value));
							frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[2].Value));
						}
						frmQueryTrend.rbPlotCO.Enabled = false;
						frmQueryTrend.rbPlotCO2.Enabled = false;
						frmQueryTrend.rbPlotPM25.Enabled = false;
						frmQueryTrend.rbPlotH.Enabled = true;
						frmQueryTrend.rbPlotT.Enabled = true;
						frmQueryTrend.rbPlotT.Checked = true;
						frmQueryTrend.rbPlotH2S.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Enabled = false;
						frmQueryTrend.rbPlotTVOC.Checked = false;
						frmQueryTrend.rbPlotO2.Enabled = false;
						frmQueryTrend.rbPlotO2.Checked = false;
					}
				}
				else
				{
					// Any other column count is treated as a temperature/humidity layout, with
					// temperature in cell 2 and humidity in cell 3. If the result has fewer than 4
					// columns, reading cell 3 throws and the error is shown.
					for (int m = 0; m < dgvQueryResult.Rows.Count; m++)
					{
						frmQueryTrend.plot_H.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[3].Value));
						frmQueryTrend.plot_T.Channels.Trace[0].AddXY(Convert.ToDateTime(dgvQueryResult.Rows[m].Cells[1].Value), Convert.ToDouble(dgvQueryResult.Rows[m].Cells[2].Value));
					}
					// The selector state matches the 4-column branches, so only H and T can be
					// chosen.
					frmQueryTrend.rbPlotCO.Enabled = false;
					frmQueryTrend.rbPlotCO2.Enabled = false;
					frmQueryTrend.rbPlotPM25.Enabled = false;
					frmQueryTrend.rbPlotH.Enabled = true;
					frmQueryTrend.rbPlotT.Enabled = true;
					frmQueryTrend.rbPlotT.Checked = true;
					frmQueryTrend.rbPlotH2S.Enabled = false;
					frmQueryTrend.rbPlotTVOC.Enabled = false;
					frmQueryTrend.rbPlotTVOC.Checked = false;
					frmQueryTrend.rbPlotO2.Enabled = false;
					frmQueryTrend.rbPlotO2.Checked = false;
				}
				}
				catch (Exception ex)
				{
					// A result cell that is empty or not a number cannot be plotted.
					this.Cursor = Cursors.Default;
					// The form has not been shown yet, so it is disposed here. The return then
					// skips ShowDialog, and no partly filled chart appears.
					frmQueryTrend.Dispose();
					MessageBox.Show(ex.Message);
					return;
				}
				this.Cursor = Cursors.Default;
				// ShowDialog blocks until the trend window closes. A form shown modally is not
				// disposed when it closes, so the Dispose call that follows releases it.
				frmQueryTrend.ShowDialog();
				frmQueryTrend.Dispose();
			}
		}
	}
}
