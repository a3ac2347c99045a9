/*
 * Runs a query for the logger selected in lbSelectDevice against that logger's own Access-format
 * database file and shows the matching rows in dgvQueryResult. btQuery_Click checks that a device
 * is selected and that its file exists, then opens a Jet OLE DB connection. It builds one SELECT
 * from the date and time pickers and the ticked warning boxes, fills a DataSet and binds its first
 * table to the grid. It then renames the column headers by matching the device's Name against a
 * chain of markers, using Language.GetValue when sLngPath is set and fixed or StringLookup text
 * otherwise. It reads the shared form fields listDevice, sLngPath, cuinfo and the Limit_
 * thresholds, and writes nothing back to the database.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using StringResources;
using App;

namespace DL_Logger
{
    public partial class frmMain : System.Windows.Forms.Form
    {
		/// <summary>
		/// Each click rebuilds the grid from a fresh query, so the rows of an earlier query are
		/// replaced rather than merged.
		/// </summary>
		private void btQuery_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and the same index is used to read
			// listDevice, so the list box items and listDevice must stay in the same order.
			int index = lbSelectDevice.SelectedIndex;
			if(index < 0)
			{
				string res = "";
				// When sLngPath is non-empty the prompt comes from the language table, otherwise
				// the fixed English text is shown; the cursor has not been changed yet, so this
				// return needs no restore.
				if (sLngPath != "") res = Language.GetValue("文件473338", "640");
				else res = "Please select logger first, and the data filed by the logger will be inquired.";
				MessageBox.Show(res, "System Information");
				return;
			}
			// From here on every exit must set Cursors.Default again; the return below does it
			// itself and the finally block covers the rest.
			this.Cursor = Cursors.WaitCursor;
			System.Data.OleDb.OleDbConnection myConnection;
			int iFormat;
			string sStartTime, sEndTime;
			// bHaveValue records whether any warning comparison has been added to sCondition; it
			// later chooses between the two SQL shapes.
			bool bHaveValue = false;
			string sSQLQuery, sCondition, sDBFile;
			iFormat = 0;
			sCondition = "";
			// The device Key names both the database file and the table inside it; for example,
			// Key "7" gives the file AppHelper.Path + "\Database\7.DLMDB" and, further down, the
			// table [DATA7].
			sDBFile = AppHelper.Path + "\\Database\\" + listDevice[index].Key+".DLMDB";
			// A device that has never logged has no file, so the user gets a message here instead
			// of an exception from Open.
			if(File.Exists(sDBFile) == false)
			{
				MessageBox.Show("This device has not logged data yet.","System Information");
				this.Cursor = Cursors.Default;
				return;
			}
			myConnection = new System.Data.OleDb.OleDbConnection();
			// The .DLMDB file is opened through the Jet 4.0 OLE DB provider, which reads
			// Access-format databases; that provider is 32-bit only, so Open succeeds only in a
			// 32-bit process.
			myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + sDBFile;
			myConnection.Open();
			// The try begins after Open, so the finally block, which closes the connection, runs
			// only once the connection is open.
			try
			{
			// Each bound joins a date picker's date as "yyyy-MM-dd", a space and a time picker's
			// time as "HH:mm:ss", formatted with cuinfo, so it is always 19 characters; the date
			// part of the time pickers and the time part of the date pickers are ignored.
			sStartTime = dtpStartDate.Value.ToString("yyyy-MM-dd",cuinfo) + " " + dtpStartTime.Value.ToString("HH:mm:ss", cuinfo);
			sEndTime = dtpEndDate.Value.ToString("yyyy-MM-dd", cuinfo) + " " + dtpEndTime.Value.ToString("HH:mm:ss", cuinfo);
            // Each ticked warning box adds one comparison of a DATA column against its Limit_
            // field; the bracketed column names must match the table's field names exactly as
            // written.
            if(chkTempWarning.Checked == true)
			{
				iFormat++;
				bHaveValue = true;
                // This first check assigns sCondition instead of appending to it, so it must stay
                // ahead of the others, or any text appended before it would be lost; the threshold
                // enters the SQL text through ToString(), followed by the text from
                // StringLookup.GetString(29412).
                sCondition = " [温度] > " + Limit_TH.ToString() + StringLookup.GetString(29412);
            }
			// Later checks append to sCondition, so the comparisons appear in the order of these
			// if blocks, not in the order the boxes were ticked.
			if(chkCO2Warning.Checked == true)
			{
				iFormat++;
				// Both arms append the same comparison; they differ only in what follows the
				// limit, a single space when this is the first condition and the
				// StringLookup.GetString(29412) text otherwise.
				if (bHaveValue == true) sCondition = sCondition + " [二氧化碳CO2] > " + Limit_CO2H.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [二氧化碳CO2] > " + Limit_CO2H.ToString() +" ";
                bHaveValue = true;
            }
			if(chkCOWarning.Checked == true)
			{
				iFormat++;
				if (bHaveValue == true) sCondition = sCondition + " [一氧化碳Co] > " + Limit_COH.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [一氧化碳Co] > " + Limit_COH.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			if(chkPM25Warning.Checked == true)
			{
				if (bHaveValue == true) sCondition = sCondition + " [PM25] > " + Limit_PM25H.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [PM25] > " + Limit_PM25H.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			if(chkH2SWarning.Checked == true)
			{
				if (bHaveValue == true) sCondition = sCondition + " [硫化氢H2S] > " + Limit_H2SH.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [硫化氢H2S] > " + Limit_H2SH.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			if(chkTVOCWarning.Checked == true)
			{
				if (bHaveValue == true) sCondition = sCondition + " [总挥发性有机物TVOC] > " + Limit_TVOCH.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [总挥发性有机物TVOC] > " + Limit_TVOCH.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			if(chkO2Warning.Checked == true)
			{
				if (bHaveValue == true) sCondition = sCondition + " [氧气O2] > " + Limit_O2H.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [氧气O2] > " + Limit_O2H.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			// This is the only check that uses "<": it selects rows whose [氧气O2] value is below
			// Limit_O2min, while the check above compares the same column with Limit_O2H, and
			// ticking both adds both comparisons.
			if(chkO2LWarning.Checked == true)
			{
				if (bHaveValue == true) sCondition = sCondition + " [氧气O2] < " + Limit_O2min.ToString() + StringLookup.GetString(29412);
				else sCondition = sCondition + " [氧气O2] < " + Limit_O2min.ToString() + StringLookup.GetString(29412);
                bHaveValue = true;
            }
			// With any box ticked, the comparisons are wrapped in parentheses and ANDed with the
			// time range; with none ticked, only the time range filters. BETWEEN includes both
			// bounds, and rows come back sorted by [Time]; for example, Key "7" with no boxes
			// gives select * from [DATA7] where [Time] between '<start>' and '<end>' order by
			// [Time].
			if (bHaveValue == true)
				sSQLQuery = "select * from [DATA" + listDevice[index].Key + "] where (" + sCondition + ") and [Time] between '" + sStartTime + "' and '" + sEndTime + "' order by [Time]";
			else sSQLQuery = "select * from [DATA" + listDevice[index].Key + "] where [Time] between '" + sStartTime + "' and '" + sEndTime + "' order by [Time]";
			// The adapter runs the SQL text exactly as built, and the key, the times and the
			// limits are all part of that text.
			var dataAdapter = new System.Data.OleDb.OleDbDataAdapter(sSQLQuery, myConnection);
			var commandBuilder = new System.Data.OleDb.OleDbCommandBuilder(dataAdapter);
			var ds = new System.Data.DataSet();
			// Fill creates ds.Tables[0] from the result schema even when no row matches, so the
			// grid still gets columns and the header code below still has columns to rename.
			dataAdapter.Fill(ds);
			// Clearing first removes the columns of a previous query, so only the columns
			// generated from the new table remain.
			dgvQueryResult.Columns.Clear();
			dgvQueryResult.ReadOnly = true;
			// ReadOnly is set before binding, so the rows shown cannot be edited in the grid.
			dgvQueryResult.DataSource = ds.Tables[0];
			// Column 0 is hidden and column 1 receives the timestamp format at the end, so the
			// headers below start at index 1. Each Columns[n] needs the table to have at least n+1
			// columns, or the indexer throws.
			dgvQueryResult.Columns[0].Visible = false;
			// When sLngPath is non-empty, headers come from Language.GetValue with the first
			// argument "文件203337" and an item key; otherwise they come from fixed text and
			// StringLookup. A device name that matches no branch keeps the database field names as
			// headers.
			if(sLngPath != "")
			{
				// The branches are tested in order and the first match wins, so a name containing
				// several markers gets the earlier layout. Most tests are substring matches
				// through IndexOf, and a few require the whole name to be equal. Each branch
				// assumes the device table holds its fields in exactly the order the headers are
				// assigned.
				if(listDevice[index].Name.IndexOf("八合一") > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name == "六合一")
				{
					// Only a name equal to "六合一" reaches this branch; a longer name that contains
					// it falls through to the later tests.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name.IndexOf("五合一") > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(5668)) > -1)
				{
					// Long branches like this one also rename the columns after the shared group,
					// taking those headers straight from StringLookup without Language.GetValue,
					// so the language table does not change them.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[7].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
					// The run of ids from 29988 to 30214 is shared by every long branch and only
					// shifts with the number of leading fields: it starts at column 8 here, 6 for
					// marker 4380, 7 for 5010 and 9 for 6352.
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[15].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(4380)) > -1)
				{
					// This branch has fewer leading fields than the 5668 branch, so the same
					// trailing id run begins at column 6 and the table needs at least 14 columns.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(5010)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(6352)) > -1)
				{
					// This is the widest layout, reaching column 16, so the device table must have
					// at least 17 columns.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(30256));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[7].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[8].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[15].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[16].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(3298)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(2936)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(3662)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[7].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name == StringLookup.GetString(30288))
				{
					// This branch matches only on exact equality of the whole name.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name == StringLookup.GetString(30308))
				{
					// This branch and the next give two different exact names the same
					// three-header layout, touching only columns 1 to 3.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
				}
				else if (listDevice[index].Name == StringLookup.GetString(30328))
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(7070)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(30348));
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(4054)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(30348));
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
				}
			}
			else
			{
				// This block does not test the same markers in the same order as the one above
				// (for example, 2600 and 2252 appear only here and 30288 only above), so a device
				// can get a different layout depending on sLngPath, and an edit to one block does
				// not carry over to the other.
				if (listDevice[index].Name.IndexOf("八合一") > -1)
				{
					// In this block the header of column 1 is fixed text; column 1 is also the one
					// that gets the timestamp format after the chain.
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[4].HeaderText = "CO2";
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name == "六合一")
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf("五合一") > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(2600)) > -1)
				{
					// Marker 2600 is tested only in this block, so when sLngPath is non-empty a
					// device with this marker falls through to any later match or keeps the
					// database field names.
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(30434);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(3298)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(30434);
					dgvQueryResult.Columns[4].HeaderText = "CO2";
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(2936)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(30434);
					dgvQueryResult.Columns[4].HeaderText = "CO2";
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(3662)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(30434);
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[5].HeaderText = "CO2";
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(2252)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[4].HeaderText = "CO2";
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name == StringLookup.GetString(30308))
				{
					// This branch and the next use exact equality and set the same three headers.
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
				}
				else if (listDevice[index].Name == StringLookup.GetString(30328))
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(7070)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(23024);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(4054)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(23024);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(4380)) > -1)
				{
					// Here the 4380, 5010 and 5668 branches come after the shorter ones, while in
					// the block above 5668 is tested before them, so for names that contain
					// several markers the winning branch can differ between the two blocks.
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = StringLookup.GetString(30448);
					dgvQueryResult.Columns[3].HeaderText = "CO2";
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(30388);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(5010)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(30448);
					dgvQueryResult.Columns[4].HeaderText = "CO2";
					dgvQueryResult.Columns[5].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(30388);
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(5668)) > -1)
				{
					dgvQueryResult.Columns[1].HeaderText = "时间 Time";
					dgvQueryResult.Columns[2].HeaderText = "PM2.5";
					dgvQueryResult.Columns[3].HeaderText = StringLookup.GetString(30448);
					dgvQueryResult.Columns[4].HeaderText = StringLookup.GetString(22884);
					dgvQueryResult.Columns[5].HeaderText = "CO2";
					dgvQueryResult.Columns[6].HeaderText = StringLookup.GetString(22900);
					dgvQueryResult.Columns[7].HeaderText = StringLookup.GetString(30388);
					dgvQueryResult.Columns[8].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[15].HeaderText = StringLookup.GetString(30214);
				}
				else if (listDevice[index].Name.IndexOf(StringLookup.GetString(6352)) > -1)
				{
					// Although this block runs when sLngPath is empty, this branch still takes its
					// headers from Language.GetValue.
					dgvQueryResult.Columns[1].HeaderText = Language.GetValue("文件203337", "871");
					dgvQueryResult.Columns[2].HeaderText = Language.GetValue("文件203337", "888");
					dgvQueryResult.Columns[3].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23906));
					dgvQueryResult.Columns[4].HeaderText = Language.GetValue("文件203337", "903");
					dgvQueryResult.Columns[5].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(30256));
					dgvQueryResult.Columns[6].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23794));
					dgvQueryResult.Columns[7].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23834));
					dgvQueryResult.Columns[8].HeaderText = Language.GetValue("文件203337", StringLookup.GetString(23866));
					dgvQueryResult.Columns[9].HeaderText = StringLookup.GetString(29988);
					dgvQueryResult.Columns[10].HeaderText = StringLookup.GetString(29998);
					dgvQueryResult.Columns[11].HeaderText = StringLookup.GetString(30010);
					dgvQueryResult.Columns[12].HeaderText = StringLookup.GetString(30054);
					dgvQueryResult.Columns[13].HeaderText = StringLookup.GetString(30094);
					dgvQueryResult.Columns[14].HeaderText = StringLookup.GetString(30134);
					dgvQueryResult.Columns[15].HeaderText = StringLookup.GetString(30174);
					dgvQueryResult.Columns[16].HeaderText = StringLookup.GetString(30214);
				}
			}
			
			// This runs after every branch, including when none matched. The format applies only
			// if column 1 holds DateTime values, which are then shown to the millisecond as 23
			// characters, so two readings within the same second still display differently.
			dgvQueryResult.Columns[1].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss.fff";
			}
			finally
			{
				// The file is released and the cursor restored also when the query or the headers
				// fail. The early returns above restore the cursor themselves.
				myConnection.Close();
				this.Cursor = Cursors.Default;
			}
		}
	}
}
