/*
 * Shows and drives the iKAN device panel and the live trend plots of the main form. The iKAN grid
 * opens a settings dialog or a float, int or bool view for a connected device, or posts a new IP
 * address typed into the grid to the device over HTTP. A timer tick adds each device's current
 * readings to eight plots and widens each plot's Y axis when a new minimum or maximum arrives.
 * Device i is matched by index across listDevice, dgvDeviceStatus, dgvTrendList and Trace[i] of
 * every plot, so these must keep the same order and count. ErrorLog_Add lets worker threads put
 * messages on the error grid through Invoke.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using DL_Logger;
using DL_Logger.Class.Device;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Instrumentation;
using Iocomp.Classes;
using Microsoft.Win32;
using System.Text;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        #region Meny - iKAN
        #region tsb_iKAN_Click
        /// <summary>
        /// Brings the iKAN panel to the front and starts polling only when the previous polling
        /// thread is no longer running. A finished Thread cannot be started again, so a new Thread
        /// wrapping PolliKAN is created each time. threadScaniKAN must already hold a Thread before
        /// the first click, because IsAlive is read without a null check.
        /// </summary>
        private void tsb_iKAN_Click(object sender, EventArgs e)
        {
            panel_iKAN.BringToFront();

            // While the old thread is alive, repeated clicks only raise the panel and never start
            // a second poller.
            if (!threadScaniKAN.IsAlive)
            {
                threadScaniKAN = new Thread(new ThreadStart(PolliKAN));
                threadScaniKAN.Start();
            }
        }
        #endregion tsb_iKAN_Click
        #region ToolStripMenuItemiKAN_Click
        /// <summary>
        /// Opens the iKAN settings dialog with the project but without a device MAC, unlike the
        /// per-row settings opened from the grid.
        /// </summary>
        private void ToolStripMenuItemiKAN_Click(object sender, EventArgs e)
        {
            frmiKANSetting frm = new frmiKANSetting();

            //send communication setting to client side
            frm.project = project;

            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Current = Cursors.Default;
            }

            // ShowDialog is modal, so the check below runs only after the user has closed the
            // dialog.
            frm.ShowDialog();

            // System settings are reloaded only when the dialog reports that its settings were
            // completed, not for every way of closing it.
            if (frm.iKANSettingFinish)
                UpdateSystemSetting();
        }
        #endregion ToolStripMenuItemiKAN_Click
        #region dgviKAN_CellBeginEdit
        private void dgviKAN_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }
        #endregion dgviKAN_CellBeginEdit

        #region dgviKAN_CellContentClick
        /// <summary>
        /// Acts only on rows whose status cell shows the connected text, so disconnected devices
        /// open no dialog and get no IP change. The status cell is found through the row's
        /// StatusRowIndex, but the settings and views use e.RowIndex to pick both the listiKAN
        /// entry and the MAC. listiKAN must therefore match the grid's row order. Each column test
        /// is a separate if, and at most one of them matches a click.
        /// </summary>
        private void dgviKAN_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The status cell's text is compared with the language file's "Connected" text.
            if ((string)ikanGrid.Rows[listiKAN[e.RowIndex].StatusRowIndex].Cells[1].Value == Language.GetValue("ConnectionStatus", "Connected"))
            {
                if (e.ColumnIndex == 2) //iKAN Setting
                {
                    //get mac by currently selected device ip
                    iKanMAC = project.GetiKANMAC();

                    frmiKANSetting frmiKANSetting = new frmiKANSetting();

                    frmiKANSetting.project = project;
                    // The dialog receives the MAC of the clicked row, so its settings apply to
                    // that single device.
                    frmiKANSetting.mac = iKanMAC[e.RowIndex];

                    if (sLngPath != "")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The dialog is replaced by the form that Change_iKANSetting returns for
                        // the language path. The wait cursor is shown only while that call runs.
                        frmiKANSetting = Change_iKANSetting(sLngPath, frmiKANSetting);
                        Cursor.Current = Cursors.Default;
                    }

                    frmiKANSetting.ShowDialog();

                    // The device list is re-read only when the dialog closes with OK. A cancelled
                    // dialog leaves the grid as it was.
                    if(frmiKANSetting.DialogResult == DialogResult.OK)
                        ReadAllDevice(); //refresh after iKAN setting
                }

                if (e.ColumnIndex == 3) //Float View
                {

                    frmiKANFloat frmiKANFloat = new frmiKANFloat();

                    // The view receives the row's address, MAC, name and serial settings (baud
                    // rate, parity, data bits and stop bits) before any language change is applied
                    // to it.
                    frmiKANFloat.AddiKANFloat(listiKAN[e.RowIndex].IP, listiKAN[e.RowIndex].MAC, listiKAN[e.RowIndex].Name, listiKAN[e.RowIndex].Baudrate
                        , listiKAN[e.RowIndex].theParity, listiKAN[e.RowIndex].Databit, listiKAN[e.RowIndex].StopBit);

                    if (sLngPath != "")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The float view is replaced by the form that Change_iKANFloat returns, in
                        // the same way as the settings dialog above.
                        frmiKANFloat = Change_iKANFloat(sLngPath, frmiKANFloat);
                        Cursor.Current = Cursors.Default;
                    }

                    frmiKANFloat.ShowDialog();
                }

                if (e.ColumnIndex == 4) //Int View
                {
                    frmiKANInt frmiKANInt = new frmiKANInt();

                    // Same steps as the float view, with the int view form and Change_iKANInt.
                    frmiKANInt.AddiKANINT(listiKAN[e.RowIndex].IP, listiKAN[e.RowIndex].MAC, listiKAN[e.RowIndex].Name, listiKAN[e.RowIndex].Baudrate
                        , listiKAN[e.RowIndex].theParity, listiKAN[e.RowIndex].Databit, listiKAN[e.RowIndex].StopBit);

                    if (sLngPath != "")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        frmiKANInt = Change_iKANInt(sLngPath, frmiKANInt);
                        Cursor.Current = Cursors.Default;
                    }

                    frmiKANInt.ShowDialog();
                }

                if (e.ColumnIndex == 5) //Boo View
                {
                    frmiKANBool frmiKANBool = new frmiKANBool();

                    // Same steps again, with the bool view form and Change_iKANBool.
                    frmiKANBool.AddiKANBool(listiKAN[e.RowIndex].IP, listiKAN[e.RowIndex].MAC, listiKAN[e.RowIndex].Name, listiKAN[e.RowIndex].Baudrate
                        , listiKAN[e.RowIndex].theParity, listiKAN[e.RowIndex].Databit, listiKAN[e.RowIndex].StopBit);

                    if (sLngPath != "")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        frmiKANBool = Change_iKANBool(sLngPath, frmiKANBool);
                        Cursor.Current = Cursors.Default;
                    }

                    frmiKANBool.ShowDialog();
                }

                if (e.ColumnIndex == 7) //set new IP for ikan device, entered in the cell under RW column
                {
                    // Column 6 must hold a value; with an empty cell nothing is sent.
                    string Ip = Convert.ToString(ikanGrid.Rows[e.RowIndex].Cells[6].Value);
                    if (Ip == "") return;

                    // The new address is sent to the device's current IP as a query parameter on a
                    // POST. The response body is opened and closed without being read; an error
                    // from GetResponse is shown.
                    string url = "http://" + listiKAN[e.RowIndex].IP + "/settings?param=IP&newValue=" + Ip;

                    // With the obsolete dontEscape argument set to true, the URL string is used as
                    // built, so the typed IP text reaches the query without escaping. An invalid
                    // address makes this constructor throw UriFormatException, which is not caught
                    // below.
                    System.Uri Url = new System.Uri(url, true);

                    // WebRequest.Create returns an HttpWebRequest for an http Uri, which is why
                    // the cast holds.
                    System.Net.HttpWebRequest myHttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);

                    myHttpWebRequest.Method = "POST";

                    try
                    {
                    // GetResponse sends the request and blocks the UI thread until the device
                    // answers or the request times out.
                    using (System.Net.WebResponse response = myHttpWebRequest.GetResponse())
                    {
                        using (new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                        {
                        }
                    }
                    }
                    catch (System.Net.WebException ex)
                    {
                        // Only WebException is caught, for example when the device cannot be
                        // reached or returns an error status. The message is shown and the grid is
                        // left unchanged.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
        #endregion dgviKAN_CellContentClick

        #region GetDeviceIndex
        /// <summary>
        /// Linear search of listDevice by exact MAC string. Returns the first matching index, so
        /// with duplicate MACs later entries are never found, and returns -1 when nothing matches
        /// or the list is empty.
        /// </summary>
        private int GetDeviceIndex(string mac)
        {
            for (int i = 0; i < listDevice.Count; i++)
            {
                if (listDevice[i].MAC == mac)
                    return i;
            }
            return -1;
        }
        #endregion GetDeviceIndex
        #region GetiKANIndex
        /// <summary>
        /// Same search over listiKAN: first exact MAC match, or -1 when there is no match.
        /// </summary>
        private int GetiKANIndex(string mac)
        {
            for (int i = 0; i < listiKAN.Count; i++)
            {
                if (listiKAN[i].MAC == mac)
                    return i;
            }
            return -1;
        }
        #endregion GetiKANIndex
        #region dgViewTrendList_CellContentClick
        /// <summary>
        /// Toggles the row's checkbox and the visibility of that row's trace on each plot. The
        /// trace index equals the row index.
        /// </summary>
        private void dgvTrendList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
                // A click in any column toggles the checkbox in column 1. Convert.ToBoolean turns
                // a null cell into false, so an unset box counts as unchecked and the first click
                // checks it and shows the traces.
                if (Convert.ToBoolean(dgvTrendList.Rows[e.RowIndex].Cells[1].Value) == true)
                {
                    dgvTrendList.Rows[e.RowIndex].Cells[1].Value = false;

                    // Trace e.RowIndex must exist on all eight plots. The same index is used for
                    // every quantity, even if the device has no reading for it.
                    plot_co2.Channels.Trace[e.RowIndex].Visible = false;
                    plot_T.Channels.Trace[e.RowIndex].Visible = false;
                    plot_H.Channels.Trace[e.RowIndex].Visible = false;
                    plot_co.Channels.Trace[e.RowIndex].Visible = false;
                    plot_pm25.Channels.Trace[e.RowIndex].Visible = false;
                    plot_H2S.Channels.Trace[e.RowIndex].Visible = false;
                    plot_TVOC.Channels.Trace[e.RowIndex].Visible = false;
                    plot_O2.Channels.Trace[e.RowIndex].Visible = false;
                }
                else
                {
                    dgvTrendList.Rows[e.RowIndex].Cells[1].Value = true;

                    plot_co2.Channels.Trace[e.RowIndex].Visible = true;
                    plot_T.Channels.Trace[e.RowIndex].Visible = true;
                    plot_H.Channels.Trace[e.RowIndex].Visible = true;
                    plot_co.Channels.Trace[e.RowIndex].Visible = true;
                    plot_pm25.Channels.Trace[e.RowIndex].Visible = true;
                    plot_H2S.Channels.Trace[e.RowIndex].Visible = true;
                    plot_TVOC.Channels.Trace[e.RowIndex].Visible = true;
                    plot_O2.Channels.Trace[e.RowIndex].Visible = true;
                }
        }
        #endregion dgViewTrendList_CellContentClick

        #region rbPlot_Click
        /// <summary>
        /// Each radio handler raises its plot over the others and points the shared toolbar at it,
        /// so toolbar actions apply to the visible plot. The checked radio also decides which value
        /// timerTrend_Tick writes into column 3 of the trend list.
        /// </summary>
        private void rbPlotCO2_Click(object sender, EventArgs e)
        {
            plot_co2.BringToFront();

            plotToolBarStandard.Plot = plot_co2;
        }

        private void rbPlotT_Click(object sender, EventArgs e)
        {
            plot_T.BringToFront();

            plotToolBarStandard.Plot = plot_T;
        }

        private void rbPlotH2S_Click(object sender, EventArgs e)
        {
            plot_H2S.BringToFront();

            plotToolBarStandard.Plot = plot_H2S;
        }

        private void rbPlotCO_Click(object sender, EventArgs e)
        {
            plot_co.BringToFront();

            plotToolBarStandard.Plot = plot_co;
        }

        private void rbPlotH_Click(object sender, EventArgs e)
        {
            plot_H.BringToFront();

            plotToolBarStandard.Plot = plot_H;
        }

        private void rbPlotPM25_Click(object sender, EventArgs e)
        {
            plot_pm25.BringToFront();

            plotToolBarStandard.Plot = plot_pm25;
        }

        private void rbPlotTVOC_Click(object sender, EventArgs e)
        {
            plot_TVOC.BringToFront();

            plotToolBarStandard.Plot = plot_TVOC;
        }

        private void rbPlotO2_Click(object sender, EventArgs e)
        {
            plot_O2.BringToFront();

            plotToolBarStandard.Plot = plot_O2;
        }
        #endregion rbPlot_Click
        #region timerTrend_Tick
        /// <summary>
        /// Appends one point per device and quantity on each tick. Readings at or below the
        /// no-reading level are skipped, which leaves gaps in a trace instead of adding false
        /// points. The axis minimum and span follow the lowest and highest values seen since the
        /// min and max fields were last set.
        /// </summary>
        private void timerTrend_Tick(object sender, EventArgs e)
        {
            try
            {
                // One timestamp is taken for the whole tick, so every trace and plot shares the
                // same X value for this pass.
                DateTime dt = System.DateTime.Now;
                if (dgvDeviceStatus.Rows.Count > 0)
                {
                    // The loop count comes from dgvDeviceStatus, but listDevice, Trace[i] and
                    // dgvTrendList are indexed with it. If any of them is shorter, the exception
                    // ends this tick and is caught below.
                    for (int i = 0; i < dgvDeviceStatus.Rows.Count; i++)
                    {
                        //plot_co2 data
                        if (listDevice[i].CO2 > DeviceProperty.NoReading)
                        {
                            // A new minimum moves the axis bottom 100 below it. The span keeps a
                            // margin of 100 above the current maximum. Example, if minCO2 starts
                            // above 400 and maxCO2 is -9999: a reading of 400 sets Min to 300 and
                            // Span to 600, then the max branch sets Span to 200, giving 300 to
                            // 500. A later 450 gives Span 250 (300 to 550). A later 380 sets Min
                            // to 280 and Span to 270 (280 to 550).
                            if (listDevice[i].CO2 < minCO2)
                            {
                                plot_co2.YAxes[0].ScaleRange.Min = listDevice[i].CO2 - 100.0;

                                // -9999 marks that no maximum has been recorded yet. In that case
                                // the span is based on the reading alone, and the max branch below
                                // resets it when the reading also exceeds maxCO2.
                                if (maxCO2 != -9999.0)
                                    plot_co2.YAxes[0].Span = maxCO2 - listDevice[i].CO2 + 200.0;
                                else
                                    plot_co2.YAxes[0].Span = listDevice[i].CO2 + 200.0;

                                minCO2 = listDevice[i].CO2;
                            }

                            if (listDevice[i].CO2 > maxCO2)
                            {
                                plot_co2.YAxes[0].Span = listDevice[i].CO2 - minCO2 + 200.0;

                                maxCO2 = listDevice[i].CO2;
                            }

                            // AddXY appends the reading at time dt to the trace for device i.
                            plot_co2.Channels.Trace[i].AddXY(dt, listDevice[i].CO2);
                        }

                        //temperature
                        if (listDevice[i].T > DeviceProperty.NoReading)
                        {
                            // Same scaling as CO2, with a margin of 3 below the minimum and above
                            // the maximum. Example: a first reading of 21.5 gives Min 18.5 and
                            // then Span 6, so the axis runs from 18.5 to 24.5.
                            if (listDevice[i].T < minT)
                            {
                                plot_T.YAxes[0].ScaleRange.Min = listDevice[i].T - 3.0;

                                if (maxT != -9999.0)
                                    plot_T.YAxes[0].Span = maxT - listDevice[i].T + 6.0;
                                else
                                    plot_T.YAxes[0].Span = listDevice[i].T + 6.0;

                                minT = listDevice[i].T;
                            }

                            if (listDevice[i].T > maxT)
                            {
                                plot_T.YAxes[0].Span = listDevice[i].T - minT + 6.0;

                                maxT = listDevice[i].T;
                            }

                            plot_T.Channels.Trace[i].AddXY(dt, listDevice[i].T);
                        }

                        //humidity
                        if (listDevice[i].H > DeviceProperty.NoReading)
                        {
                            // Same scaling with a margin of 10, and a span of the range plus 20.
                            if (listDevice[i].H < minH)
                            {
                                plot_H.YAxes[0].ScaleRange.Min = listDevice[i].H - 10.0;

                                if (maxH != -9999)
                                    plot_H.YAxes[0].Span = maxH - listDevice[i].H + 20.0;
                                else
                                    plot_H.YAxes[0].Span = listDevice[i].H + 20.0;

                                minH = listDevice[i].H;
                            }

                            if (listDevice[i].H > maxH)
                            {
                                plot_H.YAxes[0].Span = listDevice[i].H - minH + 20.0;

                                maxH = listDevice[i].H;
                            }

                            plot_H.Channels.Trace[i].AddXY(dt, listDevice[i].H);
                        }

                        //plot_co
                        if (listDevice[i].CO > DeviceProperty.NoReading)
                        {
                            // CO, PM2.5, H2S, TVOC and O2 all use a margin of 2 below and above,
                            // so the span is the range plus 4.
                            if (listDevice[i].CO < minCO)
                            {
                                plot_co.YAxes[0].ScaleRange.Min = listDevice[i].CO - 2.0;

                                if (maxCO != -9999.0)
                                    plot_co.YAxes[0].Span = maxCO - listDevice[i].CO + 4.0;
                                else
                                    plot_co.YAxes[0].Span = listDevice[i].CO + 4.0;

                                minCO = listDevice[i].CO;
                            }

                            if (listDevice[i].CO > maxCO)
                            {
                                plot_co.YAxes[0].Span = listDevice[i].CO - minCO + 4.0;

                                maxCO = listDevice[i].CO;
                            }

                            plot_co.Channels.Trace[i].AddXY(dt, listDevice[i].CO);
                        }

                        //PM25
                        if (listDevice[i].pm25 > DeviceProperty.NoReading)
                        {
                            if (listDevice[i].pm25 < minPM25)
                            {
                                plot_pm25.YAxes[0].ScaleRange.Min = listDevice[i].pm25 - 2.0;

                                if (maxPM25 != -9999.0)
                                    plot_pm25.YAxes[0].Span = maxPM25 - listDevice[i].pm25 + 4.0;
                                else
                                    plot_pm25.YAxes[0].Span = listDevice[i].pm25 + 4.0;

                                minPM25 = listDevice[i].pm25;
                            }

                            if (listDevice[i].pm25 > maxPM25)
                            {
                                plot_pm25.YAxes[0].Span = listDevice[i].pm25 - minPM25 + 4.0;

                                maxPM25 = listDevice[i].pm25;
                            }

                            plot_pm25.Channels.Trace[i].AddXY(dt, listDevice[i].pm25);
                        }

                        //H2S
                        if (listDevice[i].H2S > DeviceProperty.NoReading)
                        {
                            if (listDevice[i].H2S < minH2S)
                            {
                                plot_H2S.YAxes[0].ScaleRange.Min = listDevice[i].H2S - 2.0;

                                if (maxH2S != -9999.0)
                                    plot_H2S.YAxes[0].Span = maxH2S - listDevice[i].H2S + 4.0;
                                else
                                    plot_H2S.YAxes[0].Span = listDevice[i].H2S + 4.0;

                                minH2S = listDevice[i].H2S;
                            }

                            if (listDevice[i].H2S > maxH2S)
                            {
                                plot_H2S.YAxes[0].Span = listDevice[i].H2S - minH2S + 4.0;

                                maxH2S = listDevice[i].H2S;
                            }

                            plot_H2S.Channels.Trace[i].AddXY(dt, listDevice[i].H2S);
                        }

                        //TVOC
                        if (listDevice[i].TVOC > DeviceProperty.NoReading)
                        {
                            if (listDevice[i].TVOC < minTVOC)
                            {
                                plot_TVOC.YAxes[0].ScaleRange.Min = listDevice[i].TVOC - 2.0;

                                if (maxTVOC != -9999.0)
                                    plot_TVOC.YAxes[0].Span = maxTVOC - listDevice[i].TVOC + 4.0;
                                else
                                    plot_TVOC.YAxes[0].Span = listDevice[i].TVOC + 4.0;

                                minTVOC = listDevice[i].TVOC;
                            }

                            if (listDevice[i].TVOC > maxTVOC)
                            {
                                plot_TVOC.YAxes[0].Span = listDevice[i].TVOC - minTVOC + 4.0;

                                maxTVOC = listDevice[i].TVOC;
                            }

                            plot_TVOC.Channels.Trace[i].AddXY(dt, listDevice[i].TVOC);
                        }

                        //O2
                        if (listDevice[i].O2 > -1.0)
                        {
                            // O2 readings are accepted when above -1.0 rather than above
                            // DeviceProperty.NoReading, both here and in the table below.
                            if (listDevice[i].O2 < minO2)
                            {
                                plot_O2.YAxes[0].ScaleRange.Min = listDevice[i].O2 - 2.0;

                                if (maxO2 != -9999.0)
                                    plot_O2.YAxes[0].Span = maxO2 - listDevice[i].O2 + 4.0;
                                else
                                    plot_O2.YAxes[0].Span = listDevice[i].O2 + 4.0;

                                minO2 = listDevice[i].O2;
                            }

                            if (listDevice[i].O2 > maxO2)
                            {
                                plot_O2.YAxes[0].Span = listDevice[i].O2 - minO2 + 4.0;

                                maxO2 = listDevice[i].O2;
                            }

                            plot_O2.Channels.Trace[i].AddXY(dt, listDevice[i].O2);
                        }

                        //Displayed in table
                        if (listDevice[i].Ticks == 0)
                        {
                            // The table cell is written only for devices whose Ticks is 0. The
                            // checked radio picks the quantity shown. When that reading is
                            // missing, the chain falls through to the other branches, which fail
                            // when only one radio is checked, and the cell is set to an empty
                            // string.
                            if (rbPlotCO2.Checked && listDevice[i].CO2 > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].CO2;
                            else if (rbPlotH.Checked && listDevice[i].H > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].H;
                            else if (rbPlotT.Checked && listDevice[i].T > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].T;
                            else if (rbPlotCO.Checked && listDevice[i].CO > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].CO;
                            else if (rbPlotPM25.Checked && listDevice[i].pm25 > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].pm25;
                            else if (rbPlotH2S.Checked && listDevice[i].H2S > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].H2S;
                            else if (rbPlotTVOC.Checked && listDevice[i].TVOC > DeviceProperty.NoReading)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].TVOC;
                            else if (rbPlotO2.Checked && listDevice[i].O2 > -1.0)
                                dgvTrendList.Rows[i].Cells[3].Value = listDevice[i].O2;
                            else
                                dgvTrendList.Rows[i].Cells[3].Value = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the tick is only written to the console. The remaining devices
                // are skipped for this tick, and the next tick starts again from device 0.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion timerTrend_Tick

        #region ErrorLog_Add used for thread communication
        /// <summary>
        /// Inserts a grid row at the top and fills it with the message and time, all through
        /// Invoke on the UI thread.
        /// </summary>
        public void ErrorLog_Add(string log, string time)
        {
            // Invoke runs the delegate on the UI thread and blocks the calling thread until it
            // finishes. This lets polling threads log without touching the grid directly.
            dgvErrorLog.Invoke((MethodInvoker)delegate
            {
                // Row 0 is written right after this call, so UpdateErrorLogGridView must leave the
                // new entry at index 0, with at least one row in the grid.
                UpdateErrorLogGridView();
                dgvErrorLog.Rows[0].Cells[0].Value = log;
                dgvErrorLog.Rows[0].Cells[1].Value = time;
            });
        }
        #endregion ErrorLog_Add

        #region tsbSetting_ButtonClick
        private void tsbSetting_ButtonClick(object sender, EventArgs e)
        {
            
        }
        #endregion tsbSetting_ButtonClick
        #region Dispose
        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true, meaning the call came from
            // Dispose rather than the finalizer. base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        #endregion
    }
}
