/*
 * Handles events for the main form's data grids. Two grids show each cell's value text as its
 * tooltip. Column width changes on several grids are stored in the project layout and saved at
 * once. The warning and error log grids are kept to a fixed row count, with new rows added at the
 * top. Width handlers act only once bLoaded is true, so widths set while the form is still loading
 * are not stored.
 */
using System;
using Iocomp.Instrumentation.Plot;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        #region DevicesInProject, DeviceOnLine, DevicesInGroup, BatteryStatus, TestEvent Report Designer

        /// <summary>
        /// Runs for each cell being formatted and copies the cell's value text into its tooltip, so
        /// text cut off by a narrow column can still be read on hover. A null value leaves the
        /// tooltip as it was.
        /// </summary>
        private void dgvDeviceStatus_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any exception here is swallowed, so a failed lookup only skips the tooltip and never
            // interrupts grid painting.
            try
            {
                DataGridViewCell cell = dgvDeviceStatus.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (dgvDeviceStatus.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    cell.ToolTipText = dgvDeviceStatus.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does the same as the device status handler, but for the device-in-group grid: any
        /// non-null cell value becomes its tooltip, and errors are ignored.
        /// </summary>
        private void dgvDeviceInGroup_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dgvDeviceInGroup.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (dgvDeviceInGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    cell.ToolTipText = dgvDeviceInGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception)
            {
            }
        }

        private void dgvDeviceStatus_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Without this guard, widths applied during setup would overwrite the stored layout.
            if (bLoaded)
            {
                // The key is the grid's name plus the column index, for example
                // "dgvDeviceStatus_2" with value "120", the key SetGridColumnWidth reads. The
                // project is saved on every width change.
                project.SetLayout("dgvDeviceStatus_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                project.Save();
            }
        }

        private void dgvDeviceInGroup_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (bLoaded)
            {
                // The prefix must match the grid's own name, because the stored key is built from
                // that name plus the column index.
                project.SetLayout("dgvDeviceInGroup_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                project.Save();
            }
        }
        #endregion

        #region Warning Report Designer

        private void dgvWarning_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (bLoaded)
            {
                project.SetLayout("dgvWarning_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                project.Save();
            }
        }

        private void dgvQueryResult_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (bLoaded)
            {
                project.SetLayout("dgvQueryResult_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                project.Save();
            }
        }

        #endregion

        private void dgvDeviceInProject_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (bLoaded)
            {
                project.SetLayout("dgvDeviceInProject_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                project.Save();
            }
        }

        private void dgvTrendList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (bLoaded)
            {
                // Column 1 of the trend list is fixed at 80 pixels. Any resize of it is undone,
                // and its width is never written to the layout.
                if (e.Column.Index == 1)
                {
                    e.Column.Width = 80;
                }
                else
                {
                    project.SetLayout("dgvTrendList_" + e.Column.Index.ToString(), e.Column.Width.ToString());
                    project.Save();
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////
        // $Title: UpdateWarningGridView $
        //
        // $Header: UpdateWarningGridView() $
        //
        // $Description: Update warning message display in grid view $
        //
        /////////////////////////////////////////////////////////////////////////////////
        private void UpdateWarningGridView()
        {
            // At 100 or more rows, the row at index 99 is removed before one empty row is inserted
            // at index 0. For example, 100 rows become 99 and then 100 again, so the newest entry
            // sits at the top.
            if (dgvWarning.Rows.Count >= 100)
                dgvWarning.Rows.RemoveAt(99);
            dgvWarning.Rows.Insert(0, 1);
        }

        /////////////////////////////////////////////////////////////////////////////////
        // $Title: UpdateErrorLogGridView $
        //
        // $Header: UpdateErrorLogGridView() $
        //
        // $Description: Update critical error log in grid view $
        //
        /////////////////////////////////////////////////////////////////////////////////
        private void UpdateErrorLogGridView()
        {
            // Uses the same cap as the warning grid: row 99 is dropped once the count reaches 100,
            // then a row is inserted at the top.
            if (dgvErrorLog.Rows.Count >= 100)
                dgvErrorLog.Rows.RemoveAt(99);
            dgvErrorLog.Rows.Insert(0, 1);
        }
    }
}
