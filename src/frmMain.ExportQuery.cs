/*
 * Writes the rows of the query result grid to a CSV file the user picks. The grid's column count
 * picks one of ten header and row layouts; column 0 is never written, and column 1 is read as a
 * date and written to the minute. The open-file dialog serves as the save picker, with a suggested
 * name built from the start and end date pickers. A column count outside the handled set still
 * creates the file but writes nothing into it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using App;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
		private void btExportQuery_Click(object sender, EventArgs e)
        {
            // An empty grid stops here, before any folder or file is touched.
            if (dgvQueryResult.RowCount < 1) { MessageBox.Show("仍未有查詢記錄!"); return; }
            string temp = "";
            // The path is joined by plain string concatenation, so AppHelper.Path must end with a
            // separator for the Export folder to land under it; creating the folder up front gives
            // the dialog a real starting directory.
            if (!Directory.Exists(AppHelper.Path + "Log\\Export")) Directory.CreateDirectory(AppHelper.Path + "Log\\Export");
            openFileDialog1.Filter = @"(*.csv)|*.csv";
            openFileDialog1.InitialDirectory = AppHelper.Path + "Log\\Export";
            openFileDialog1.CheckFileExists = false;//おkかどうか確認しないようにする
            // Suggested name follows the pattern start_end.csv, both dates as yyyy-MM-dd, so a
            // one-month query gives a name like first-day_last-day.csv.
            openFileDialog1.FileName = dtpStartDate.Value.ToString("yyyy-MM-dd") + "_" + dtpEndDate.Value.ToString("yyyy-MM-dd") + ".csv";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // StreamWriter opened this way overwrites any existing file and writes UTF-8; the
                // file exists from this point even if no layout below matches.
                TextWriter tw = new StreamWriter(openFileDialog1.FileName);
                
                // Only the column count tells the layouts apart, so a grid that adds or drops a
                // column moves to a different branch or to none.
                if(dgvQueryResult.Columns.Count == 7)
                {
                  // Header mixes fixed text with the live header text of columns 2 and 3, so
                  // renamed grid columns show up in the export.
                  tw.WriteLine("日期,"+ dgvQueryResult.Columns[2].HeaderText + "," + dgvQueryResult.Columns[3].HeaderText + ",狀態,Start,Pulse,End");
                  for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        // Convert.ToDateTime parses strings with the current culture, throws on
                        // text that is not a date, and turns a null cell into DateTime.MinValue;
                        // in the format below, "/" is replaced by the culture's date separator and
                        // seconds are dropped.
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        // Cell values are joined with commas and written without quoting or
                        // escaping; a null value becomes an empty field.
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," + dgvQueryResult.Rows[i].Cells[3].Value + "," + dgvQueryResult.Rows[i].Cells[4].Value + "," + dgvQueryResult.Rows[i].Cells[5].Value + "," + dgvQueryResult.Rows[i].Cells[6].Value;
                        tw.WriteLine(temp);
                    }
                }
                else if (dgvQueryResult.Columns.Count == 9)
                {
                    // Nine-column layout: four leading headers taken from the grid, then the fixed
                    // status and Start/Pulse/End names.
                    tw.WriteLine("日期," + dgvQueryResult.Columns[2].HeaderText + "," + dgvQueryResult.Columns[3].HeaderText + "," + dgvQueryResult.Columns[4].HeaderText + "," + dgvQueryResult.Columns[5].HeaderText + ",狀態,Start,Pulse,End");
                    for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        // Cells 2 through 8 follow the date, seven values per row.
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," + dgvQueryResult.Rows[i].Cells[3].Value + "," + dgvQueryResult.Rows[i].Cells[4].Value + "," + dgvQueryResult.Rows[i].Cells[5].Value + "," + dgvQueryResult.Rows[i].Cells[6].Value + "," + dgvQueryResult.Rows[i].Cells[7].Value + "," + dgvQueryResult.Rows[i].Cells[8].Value;
                        tw.WriteLine(temp);
                    }
                }
                else if (dgvQueryResult.Columns.Count == 8)
                {
                    // Eight-column layout uses a fully fixed header, so renaming grid columns does
                    // not change this export.
                    tw.WriteLine("時間戳,建立時間,名字,設備序號,檔桿位置,交強險,壓嚮,電動閘門");
                    for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    { 
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," + dgvQueryResult.Rows[i].Cells[3].Value + "," + dgvQueryResult.Rows[i].Cells[4].Value + "," + dgvQueryResult.Rows[i].Cells[5].Value + "," + dgvQueryResult.Rows[i].Cells[6].Value + "," + dgvQueryResult.Rows[i].Cells[7].Value;
                        tw.WriteLine(temp);
                    }
                }
                else if(dgvQueryResult.Columns.Count == 4)
                {
                    // Four-column layout: fixed header, and each row carries the date plus cells 2
                    // and 3.
                    tw.WriteLine("日期,设备序号,名字,内容");
                    for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," +dgvQueryResult.Rows[i].Cells[3].Value;
                        tw.WriteLine(temp);
                    }

                }
                else if (dgvQueryResult.Columns.Count == 6)
                {
                    // Six- and five-column layouts share this header text; they differ only in how
                    // many cells each row takes.
                    tw.WriteLine("日期," + dgvQueryResult.Columns[2].HeaderText + ",狀態,Start,Pulse,End");
                    for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," + dgvQueryResult.Rows[i].Cells[3].Value + "," + dgvQueryResult.Rows[i].Cells[4].Value + "," + dgvQueryResult.Rows[i].Cells[5].Value;
                        tw.WriteLine(temp);
                    }

                }
                else if (dgvQueryResult.Columns.Count == 5)
                {
                    tw.WriteLine("日期," + dgvQueryResult.Columns[2].HeaderText + ",狀態,Start,Pulse,End");
                    for (int i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        // Five-column rows stop at cell 4, giving the date plus three values.
                        temp = d.ToString("yyyy/MM/dd HH:mm") + "," + dgvQueryResult.Rows[i].Cells[2].Value + "," + dgvQueryResult.Rows[i].Cells[3].Value + "," + dgvQueryResult.Rows[i].Cells[4].Value;
                        tw.WriteLine(temp);
                    }

                }
                else if (dgvQueryResult.Columns.Count == 14)
                {
                    // From 14 columns up the layout is built in loops: fixed names after the
                    // leading grid headers, then the grid's own headers for the rest.
                    temp = "日期," + dgvQueryResult.Columns[2].HeaderText + ",狀態,Start,Pulse,End";
                    // Starting at 6 skips columns 0 to 5, whose place in the header is taken by
                    // the date, column 2's header and the four fixed names; for 14 columns this
                    // appends eight headers.
                    for (var i = 6; i < dgvQueryResult.Columns.Count; i++)
                    {
                        temp = temp + "," + dgvQueryResult.Columns[i].HeaderText;
                    }

                    tw.WriteLine(temp);
                    for (var i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm");
                        
                        // Every column from 2 to the end is written as-is after the date, so for
                        // 14 columns a row holds the date plus twelve values.
                        for (var j = 2; j < dgvQueryResult.Columns.Count; j++)
                        {
                            temp = temp + "," + dgvQueryResult.Rows[i].Cells[j].Value;
                        }
                        
                        tw.WriteLine(temp);
                    }
                }
                else if (dgvQueryResult.Columns.Count == 15)
                {
                    // Each extra leading grid header moves the start of the header loop up by one:
                    // 7 here, 8 for 16 columns, 9 for 17.
                    temp = "日期," + dgvQueryResult.Columns[2].HeaderText + "," + dgvQueryResult.Columns[3].HeaderText + ",狀態,Start,Pulse,End";
                    for (var i = 7; i < dgvQueryResult.Columns.Count; i++)
                    {
                        temp = temp + "," + dgvQueryResult.Columns[i].HeaderText;
                    }

                    tw.WriteLine(temp);
                    for (var i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm");
                        
                        // Row loops in the 15, 16 and 17 column layouts are the same as the
                        // 14-column one and also start at 2.
                        for (var j = 2; j < dgvQueryResult.Columns.Count; j++)
                        {
                            temp = temp + "," + dgvQueryResult.Rows[i].Cells[j].Value;
                        }
                        
                        tw.WriteLine(temp);
                    }
                }
                else if (dgvQueryResult.Columns.Count == 16)
                {
                    temp = "日期," + dgvQueryResult.Columns[2].HeaderText + "," + dgvQueryResult.Columns[3].HeaderText + "," + dgvQueryResult.Columns[4].HeaderText + ",狀態,Start,Pulse,End";
                    for (var i = 8; i < dgvQueryResult.Columns.Count; i++)
                    {
                        temp = temp + "," + dgvQueryResult.Columns[i].HeaderText;
                    }

                    tw.WriteLine(temp);
                    for (var i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm");
                        
                        for (var j = 2; j < dgvQueryResult.Columns.Count; j++)
                        {
                            temp = temp + "," + dgvQueryResult.Rows[i].Cells[j].Value;
                        }
                        
                        tw.WriteLine(temp);
                    }
                }
                else if (dgvQueryResult.Columns.Count == 17)
                {
                    // Seventeen-column layout: four leading grid headers, the fixed names, then
                    // headers from column 9 on.
                    temp = "日期," + dgvQueryResult.Columns[2].HeaderText + "," + dgvQueryResult.Columns[3].HeaderText + "," + dgvQueryResult.Columns[4].HeaderText + "," + dgvQueryResult.Columns[5].HeaderText + ",狀態,Start,Pulse,End";
                    for (var i = 9; i < dgvQueryResult.Columns.Count; i++)
                    {
                        temp = temp + "," + dgvQueryResult.Columns[i].HeaderText;
                    }

                    tw.WriteLine(temp);
                    for (var i = 0; i < dgvQueryResult.Rows.Count; i++)
                    {
                        DateTime d = Convert.ToDateTime(dgvQueryResult.Rows[i].Cells[1].Value);
                        temp = d.ToString("yyyy/MM/dd HH:mm");
                        
                        for (var j = 2; j < dgvQueryResult.Columns.Count; j++)
                        {
                            temp = temp + "," + dgvQueryResult.Rows[i].Cells[j].Value;
                        }
                        
                        tw.WriteLine(temp);
                    }
                }
                // Close flushes buffered text to disk; it is only reached when every row converted
                // and wrote without throwing.
                tw.Close();
            }
        }

        private void tsLayoutComponent_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
    }
}
