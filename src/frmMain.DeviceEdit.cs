/*
 * These are the main form's handlers for the device-management panel. They open the system, clock
 * and log-reading windows, list devices by group, launch the network and serial search dialogs,
 * and add, edit and delete devices. They share the form's `project`, the `listDevice`, `listiKAN`
 * and `listGroup` lists, the language path `sLngPath` and the marker `searchStr`. A device whose
 * key or MAC contains `searchStr` is handled as a serial device; any other is handled as a network
 * device. After a dialog changes the project, the handlers reload the lists with `ReadAllDevice`
 * or `UpdateAllAndRefresh`, so the grids follow the saved project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Opens the system settings dialog modally for the current project. Once it closes, it
        /// applies the new settings only if the dialog set its `system_finish` flag.
        /// </summary>
        private void ToolStripMenuItemSystem_Click(object sender, EventArgs e)
        {
            frmSystem fsys = new frmSystem();
            fsys.project = project;
            // An empty `sLngPath` means no language file is loaded, so the dialog keeps its
            // built-in captions and the wait cursor is skipped.
            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                fsys = Chang_SysLanguage(sLngPath, fsys);
                Cursor.Current = Cursors.Default;
            }
            fsys.ShowDialog();
            // `ShowDialog` blocks until the dialog closes, so the flag read here is the dialog's
            // final value.
            if (fsys.system_finish)
                UpdateSystemSetting();
        }
        
        /// <summary>
        /// Shows the device editing panel and stops both background scan threads, so they no longer
        /// run while the device list is being edited.
        /// </summary>
        private void ToolStripMenuItemDevice_Click(object sender, EventArgs e)
        {
            panel_DeviceEdit.BringToFront();

            // `Thread.Abort` raises a `ThreadAbortException` inside each scan thread; both are
            // stopped before any device is changed.
            threadScan.Abort();
            threadScaniKAN.Abort();

          
        }

        /// <summary>
        /// Opens the clock window as a modeless form. A window that has been closed and disposed is
        /// replaced by a new one; otherwise the existing instance is reused and filled again.
        /// </summary>
        private void ToolStripMenuItemTime_Click(object sender, EventArgs e)
        {
            if (timeForm.IsDisposed)
                timeForm = new frmTime();

            timeForm.project = project;

            for (int i = 0; i < listDevice.Count; i++)
            {
                // A key without `searchStr` marks a network device, so only its IP, key and name
                // matter. The serial fields get neutral values: 0 baud, no parity, 0 data bits,
                // `StopBits.None` and the gateway text "XXX".
                if (listDevice[i].Key.IndexOf(searchStr) == -1)
                {
                    timeForm.AddDeviceToRead(listDevice[i].IP, listDevice[i].Key, listDevice[i].Name, 0, Parity.None, 0, StopBits.None, "XXX");
                }
                else
                {
                    // For a serial device the `Gateway` field is passed in the last serial slot
                    // because `btnDeviceAddNewIP_Click` stores the protocol name in the gateway
                    // position when it adds a serial device.
                    timeForm.AddDeviceToRead(listDevice[i].IP, listDevice[i].Key, listDevice[i].Name, listDevice[i].Baudrate, listDevice[i].theParity, listDevice[i].Databit, listDevice[i].StopBit, listDevice[i].Gateway);
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            // Unlike the other handlers, this one applies the language conversion even when
            // `sLngPath` is empty.
            timeForm = Chang_TimeLanguage(sLngPath, timeForm);
            Cursor.Current = Cursors.Default;
            // `TopMost` is set after `Show` so the modeless window stays above the main form while
            // the user keeps working.
            timeForm.Show();
            timeForm.TopMost = true;
        }

        /// <summary>
        /// Does the same as the clock handler, but for the log-reading window, and it also passes
        /// each device's alias.
        /// </summary>
        private void ToolStripMenuItemnReadLogNow_Click(object sender, EventArgs e)
        {
            if (readLogForm.IsDisposed)
                readLogForm = new frmReadLog();

            readLogForm.project = project;

            for (int i = 0; i < listDevice.Count; i++)
            {
                if (listDevice[i].Key.IndexOf(searchStr) == -1)
                {
                    // Network devices get the same neutral serial values as in the clock handler,
                    // plus their alias.
                    readLogForm.AddDeviceToRead(listDevice[i].IP, listDevice[i].Key, listDevice[i].Name, 0, Parity.None, 0, StopBits.None, "XXX", listDevice[i].Alias);
                }
                else
                {
                    readLogForm.AddDeviceToRead(listDevice[i].IP, listDevice[i].Key, listDevice[i].Name, listDevice[i].Baudrate, listDevice[i].theParity, listDevice[i].Databit, listDevice[i].StopBit, listDevice[i].Gateway, listDevice[i].Alias);
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            readLogForm = Chang_RdLogLanguage(sLngPath, readLogForm);
            Cursor.Current = Cursors.Default;
            // `Show(this)` makes the main form the owner, so the log window is minimized and
            // closed together with it while staying modeless.
            readLogForm.Show(this);
            readLogForm.TopMost = true;
        }

        #region 設備掃描(Device Scanning)
        // Device list form functions

        private void dgvDeviceStatus_DoubleClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region 設備分群(Device collecting groups)
        /// <summary>
        /// Rebuilds the group list box and the parallel `listGroup` list in the same order. Index 0
        /// is a fixed default entry and the project's groups follow in the order `GetGroup` returns
        /// them. Because the two lists are filled in step, an index returned by `GetGroupIndex` is
        /// also the list box index of that group.
        /// </summary>
        private void LoadGroups()
        {
            tsb_Group.Enabled = true;
            lbGroup.Items.Clear();
            listGroup.Clear();
            // The default entry is added to both lists first, so group names from the project
            // always start at index 1.
            listGroup.Add(StringResources.StringLookup.ol99ukmDA(26624));
            lbGroup.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));

            List<string> groups = project.GetGroup();
            if (groups.Count > 0)
            {
                for (int i = 0; i < groups.Count; i++)
                {
                    listGroup.Add(groups[i]);
                    lbGroup.Items.Add(groups[i]);
                }
            }
        }

        /// <summary>
        /// Finds a group by linear, case-sensitive comparison against `listGroup` and returns the
        /// first match. If the name appears twice, the earlier index wins; if it is absent, the
        /// result is -1.
        /// </summary>
        private int GetGroupIndex(string group)
        {
            for (int i = 0; i < listGroup.Count; i++)
            {
                if (listGroup[i] == group)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Fills the in-group grid with the devices whose `Group` equals the selected list box
        /// item. It records each device's grid row in `GroupRowIndex` so that later code can go
        /// from a device to its row.
        /// </summary>
        private void lbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbGroup.SelectedIndex < 0)
                return;

            string group = lbGroup.SelectedItem.ToString();

            dgvDeviceInGroup.Rows.Clear();

            int count = 0;
            for (int i = 0; i < listDevice.Count; i++)
            {
                // Every device is reset to -1 first, so a device left over from an earlier
                // selection does not keep a stale row number. For example, with devices A (G1), B
                // (G2) and C (G1) and G1 selected, A gets row 0, B gets -1 and C gets row 1.
                listDevice[i].GroupRowIndex = -1;
                if (listDevice[i].Group == lbGroup.SelectedItem.ToString())
                {
                    // The rows were cleared above, so the row just added always sits at index
                    // `count`.
                    dgvDeviceInGroup.Rows.Add(1);

                    listDevice[i].GroupRowIndex = count;

                    // Only the MAC, alias, description and IP columns (0, 1, 12 and 13) are
                    // filled; the other columns of the new row stay empty.
                    dgvDeviceInGroup.Rows[count].Cells[0].Value = listDevice[i].MAC;
                    dgvDeviceInGroup.Rows[count].Cells[1].Value = listDevice[i].Alias;
                    dgvDeviceInGroup.Rows[count].Cells[12].Value = listDevice[i].Description;
                    dgvDeviceInGroup.Rows[count].Cells[13].Value = listDevice[i].IP;

                    count++;
                }
            }
        }
        #endregion

        #region 設備群組(Device collecting groups)

        /// <summary>
        /// Runs the network device search dialog with the current device and iKAN lists. When the
        /// dialog returns OK, it reloads all devices from the project so the grids show what the
        /// dialog added.
        /// </summary>
        private void btDeviceSearchNew_Click(object sender, EventArgs e)
        {
            frmSearchDevice frmsearch = new frmSearchDevice();
            frmsearch.SetDeviceList(listDevice);
            frmsearch.SetiKANList(listiKAN);
            frmsearch.project = project;

            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                frmsearch = Chang_SearchDevLng(sLngPath, frmsearch);
                Cursor.Current = Cursors.Default;
            }

            frmsearch.ShowDialog();

            // Any result other than OK, such as closing the window, leaves the device lists as
            // they are.
            if (frmsearch.DialogResult == DialogResult.OK)
            {
                ReadAllDevice();
            }

            // A form shown with `ShowDialog` is only hidden when it closes, so it is disposed here
            // explicitly.
            frmsearch.Dispose();
        }

        /// <summary>
        /// Runs the serial device search dialog. A small "initializing" form stays on screen while
        /// the search form is built and translated on the UI thread.
        /// </summary>
        private void btSearchCOMDevice_Click(object sender, EventArgs e)
        {
            //0616/2015 加入提示訊息
            frmSearchCOMInit fsi = new frmSearchCOMInit();
            // The hint text is taken from the language table only when a language file is loaded;
            // the key's fallback text is used when the key is missing.
            if (sLngPath != "")
            {
                fsi.lbInit.Text = Language.GetValue("FRM_COM_INIT_HINT", "Initializing...");
            }
            fsi.Show();
            // `DoEvents` pumps the message queue once so the hint form paints before the UI thread
            // is blocked by building the search form.
            Application.DoEvents();

            frmSearchCOMDevices frmsearch = new frmSearchCOMDevices();
            frmsearch.SetDeviceList(listDevice);
            frmsearch.project = project;
            Cursor.Current = Cursors.WaitCursor;
            if (sLngPath != "")
            {
                frmsearch = Change_COMSearchDevLng(sLngPath, frmsearch);

            }
            // The hint is closed before the modal dialog opens so that it does not stay on screen
            // behind the dialog.
            fsi.Close();
            fsi.Dispose();
            frmsearch.ShowDialog();
            // The form's own cursor is reset after the dialog closes; this pairs with the wait
            // cursor set before the dialog was built.
            this.Cursor = Cursors.Default;
            if (frmsearch.DialogResult == DialogResult.OK)
            {
                ReadAllDevice();
            }

            frmsearch.Dispose();
        }

        /// <summary>
        /// Edits the device selected in the project grid. Column 0 gives the lookup value and
        /// column 1 the type. A type containing "iKAN" is looked up in `listiKAN`; any other device
        /// is looked up in `listDevice` and opens the network or the serial property form,
        /// depending on whether its MAC contains `searchStr`. The view is refreshed afterwards
        /// whether or not the dialog was confirmed.
        /// </summary>
        private void btDeviceModify_Click(object sender, EventArgs e)
        {
            if (dgvDeviceInProject.SelectedRows.Count > 0)
            {
                // Only the first selected row is used, even if several rows are selected.
                string ip = dgvDeviceInProject.SelectedRows[0].Cells[0].Value.ToString();
                string type = dgvDeviceInProject.SelectedRows[0].Cells[1].Value.ToString();

                // The check is a substring test on the type text, so any type name that contains
                // "iKAN" takes this branch.
                if (type.IndexOf("iKAN") > -1)
                {
                    // 打開設備特性視窗
                    // 取得iKAN清單
                    int count = GetiKANIndex(ip);

                    // The iKAN branch uses the same property form as network devices;
                    // `device_type` tells the form which kind of device it shows.
                    frmDeviceProperty frmproper = new frmDeviceProperty();
                    frmproper.device_type = "iKAN";

                    // 建立分群子目錄
                    frmproper.project = project;
                    // The group drop-down starts with the default entry, followed by the project's
                    // groups, matching the order used in `LoadGroups`.
                    List<string> groups = project.GetGroup();
                    if (groups != null)
                    {
                        frmproper.cbBGroup.Items.Clear();
                        frmproper.cbBGroup.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));
                        for (int j = 0; j < groups.Count; j++)
                            frmproper.cbBGroup.Items.Add(groups[j]);

                        frmproper.MAC = listiKAN[count].MAC;
                        frmproper.txtModuleType.Text = listiKAN[count].Name;
                        frmproper.DeviceName = listiKAN[count].Alias;
                        frmproper.IP = listiKAN[count].IP;
                        frmproper.Mask = listiKAN[count].Mask;
                        frmproper.Gateway = listiKAN[count].Gateway;
                        frmproper.Description = listiKAN[count].Description;
                        frmproper.Group = listiKAN[count].Group;
                        frmproper.SlaveID = listiKAN[count].SlaveID.ToString();
                        frmproper.TCPPort = listiKAN[count].TCPPort.ToString();
                        if (sLngPath != "")
                        {
                            if (listiKAN[count].MAC.IndexOf(searchStr) == -1)
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                frmproper = Chang_DevPropertyLanguage(sLngPath, frmproper);
                                Cursor.Current = Cursors.Default;
                            }
                        }
                    }

                    // These fields are set again, this time with the IP, mask, gateway, slave ID
                    // and TCP port boxes disabled. For an iKAN the user can change the name,
                    // description and group, while the network settings stay read-only.
                    frmproper.MAC = listiKAN[count].MAC;
                    frmproper.txtModuleType.Text = listiKAN[count].Name;
                    frmproper.DeviceName = listiKAN[count].Alias;
                    frmproper.IP = listiKAN[count].IP;
                    frmproper.txtIP.Enabled = false;
                    frmproper.Mask = listiKAN[count].Mask;
                    frmproper.txtMask.Enabled = false;
                    frmproper.Gateway = listiKAN[count].Gateway;
                    frmproper.txtGateway.Enabled = false;
                    frmproper.Description = listiKAN[count].Description;
                    frmproper.Group = listiKAN[count].Group;
                    frmproper.SlaveID = listiKAN[count].SlaveID.ToString();
                    frmproper.txtSalveID.Enabled = false;
                    frmproper.TCPPort = listiKAN[count].TCPPort.ToString();
                    frmproper.txtTCPPort.Enabled = false;
                    if (sLngPath != "")
                    {
                        if (listiKAN[count].MAC.IndexOf(searchStr) == -1)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            frmproper = Chang_DevPropertyLanguage(sLngPath, frmproper);
                            Cursor.Current = Cursors.Default;
                        }
                    }

                    // 備份舊IP,用以是否送值給搜尋工具
                    string oldip = listiKAN[count].IP;

                    frmproper.ShowDialog();

                    // Only the IP, mask, gateway and alias are copied back into the iKAN entry;
                    // nothing is sent to the module itself in this branch.
                    if (frmproper.DialogResult == DialogResult.OK)
                    {
                        listiKAN[count].IP = frmproper.IP;
                        listiKAN[count].Mask = frmproper.Mask;
                        listiKAN[count].Gateway = frmproper.Gateway;
                        listiKAN[count].Alias = frmproper.DeviceName;
                    }
                }
                else
                {
                    // 打開設備特性視窗
                    // 取得設備清單
                    int count = GetDeviceIndex(ip);
                    // A MAC without `searchStr` means a network device, which gets the IP-based
                    // property form. A MAC containing it means a serial device, which gets the COM
                    // property form in the else branch.
                    if (listDevice[count].MAC.IndexOf(searchStr) == -1)
                    {
                        // The network property form is filled in two passes, as in the iKAN
                        // branch, but no fields are disabled, so the user can edit the network
                        // settings.
                        frmDeviceProperty frmproper = new frmDeviceProperty();
                        frmproper.project = project;
                        frmproper.device_type = StringResources.StringLookup.ol99ukmDA(26684);

                        // 建立分群子目錄
                        List<string> groups = project.GetGroup();
                        if (groups != null)
                        {
                            frmproper.cbBGroup.Items.Clear();
                            frmproper.cbBGroup.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));
                            for (int j = 0; j < groups.Count; j++)
                                frmproper.cbBGroup.Items.Add(groups[j]);

                            frmproper.MAC = listDevice[count].MAC;
                            frmproper.txtModuleType.Text = listDevice[count].Name;
                            frmproper.DeviceName = listDevice[count].Alias;
                            frmproper.IP = listDevice[count].IP;
                            frmproper.Mask = listDevice[count].Mask;
                            frmproper.Gateway = listDevice[count].Gateway;
                            frmproper.Description = listDevice[count].Description;
                            frmproper.Group = listDevice[count].Group;
                            frmproper.SlaveID = listDevice[count].SlaveID.ToString();
                            frmproper.TCPPort = listDevice[count].TCPPort.ToString();
                            if (sLngPath != "")
                            {
                                if (listDevice[count].MAC.IndexOf(searchStr) == -1)
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    frmproper = Chang_DevPropertyLanguage(sLngPath, frmproper);
                                    Cursor.Current = Cursors.Default;
                                }
                            }
                        }

                        frmproper.MAC = listDevice[count].MAC;
                        frmproper.txtModuleType.Text = listDevice[count].Name;
                        frmproper.DeviceName = listDevice[count].Alias;
                        frmproper.IP = listDevice[count].IP;
                        frmproper.Mask = listDevice[count].Mask;
                        frmproper.Gateway = listDevice[count].Gateway;
                        frmproper.Description = listDevice[count].Description;
                        frmproper.Group = listDevice[count].Group;
                        frmproper.SlaveID = listDevice[count].SlaveID.ToString();
                        frmproper.TCPPort = listDevice[count].TCPPort.ToString();
                        if (sLngPath != "")
                        {
                            if (listDevice[count].MAC.IndexOf(searchStr) == -1)
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                frmproper = Chang_DevPropertyLanguage(sLngPath, frmproper);
                                Cursor.Current = Cursors.Default;
                            }
                        }

                        // 備份舊IP,用以是否送值給搜尋工具
                        string oldip = listDevice[count].IP;

                        frmproper.ShowDialog();

                        // On OK, the list entry and the visible grid row are updated first, and
                        // then the new network settings are written to the physical module through
                        // `uSearch`.
                        if (frmproper.DialogResult == DialogResult.OK)
                        {
                            listDevice[count].IP = frmproper.IP;
                            listDevice[count].Mask = frmproper.Mask;
                            listDevice[count].Gateway = frmproper.Gateway;
                            listDevice[count].Alias = frmproper.DeviceName;
                            // Grid columns 2, 4 and 5 hold the name, description and group, so the
                            // row shows the edit without waiting for the refresh.
                            dgvDeviceInProject.SelectedRows[0].Cells[2].Value = frmproper.DeviceName;
                            dgvDeviceInProject.SelectedRows[0].Cells[4].Value = frmproper.Description;
                            dgvDeviceInProject.SelectedRows[0].Cells[5].Value = frmproper.Group;

                            // 最後再更改IP之相關設定
                            uSearch search = new uSearch();
                            // The module search numbers its results from 1, so the loop runs from
                            // 1 to the count inclusive.
                            int modules = search.uSearch_GetCount();
                            int index = 0;
                            // Finds the first discovered module whose name contains one of the
                            // listed model strings and whose IP is still `oldip`. The module has
                            // to be found by its address before the edit, because the list entry
                            // already holds the new one. `index` stays 0 unless such a module is
                            // found.
                            for (int i = 1; i <= modules; i++)
                            {
                                uSearch.MODULE_INFO moduleInfo = default(uSearch.MODULE_INFO);

                                search.uSearch_GetModuleInfoEx(i, ref moduleInfo);
                                // The order of these tests matters. Once a module's name matches
                                // one string, a wrong IP moves straight on to the next module
                                // without testing the later strings. For example, a module named
                                // "DL-202" at an address other than `oldip` is skipped.
                                if (moduleInfo.sName.IndexOf(StringResources.StringLookup.ol99ukmDA(10832)) >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-202") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-230") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-430") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-551") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-221") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-540") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-221") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("DL-620") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("iKAN 2040Z") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("D202-MTCP") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("D202-MTCP2") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("D30N-MTCP") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("iKANDaq-Z") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("iKAN-Z") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("MTCP-Z100") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("MTCP-100") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("MTCP-300") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                                if (moduleInfo.sName.IndexOf("D201-MTCP") >= 0)
                                {
                                    if (moduleInfo.sIP != oldip)
                                        continue;
                                    index = i;
                                    break;
                                }
                            }

                            // The values are passed as `StringBuilder` objects, which is how the
                            // search library's configure call accepts them. The MAC goes in the
                            // key slot so the module can be identified.
                            StringBuilder sb_ip = new StringBuilder(listDevice[count].IP);
                            StringBuilder sb_mask = new StringBuilder(listDevice[count].Mask);
                            StringBuilder sb_gateway = new StringBuilder(listDevice[count].Gateway);
                            StringBuilder sb_alias = new StringBuilder(listDevice[count].Alias);
                            StringBuilder sb_key = new StringBuilder(listDevice[count].MAC);
                            // DHCP is passed as 0, so the module is configured with the static IP,
                            // mask and gateway given here.
                            Int32 dhcp = 0;

                            search.uSearch_ConfigModule(index, sb_ip, sb_mask, sb_gateway, sb_key, dhcp, sb_alias);
                        }
                    }
                    else
                    {
                        // Serial devices get their own property form, showing the COM port, baud
                        // rate, data bits, parity and stop bits instead of network settings.
                        frmDeviceProperty_COM frmproper = new frmDeviceProperty_COM();
                        frmproper.project = project;

                        List<string> groups = project.GetGroup();
                        if (groups != null)
                        {
                            frmproper.cbBGroup.Items.Clear();
                            frmproper.cbBGroup.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));
                            for (int j = 0; j < groups.Count; j++)
                                frmproper.cbBGroup.Items.Add(groups[j]);
                        }

                        // Baud rate, data bits, parity and stop bits are converted to text for the
                        // form; for the enum values `ToString` gives their names.
                        frmproper.MAC = listDevice[count].MAC;
                        frmproper.txtModuleType.Text = listDevice[count].Name;
                        frmproper.DeviceName = listDevice[count].Alias;
                        frmproper.COMPort = listDevice[count].COMPort;
                        frmproper.Baudrate = listDevice[count].Baudrate.ToString();
                        frmproper.Databit = listDevice[count].Databit.ToString();
                        frmproper.Description = listDevice[count].Description;
                        frmproper.Group = listDevice[count].Group;
                        frmproper.SlaveID = listDevice[count].SlaveID.ToString();
                        frmproper.Parity = listDevice[count].theParity.ToString();
                        frmproper.Stopbit = listDevice[count].StopBit.ToString();
                        if (sLngPath != "")
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            frmproper = Chang_COMDevPropertyLanguage(sLngPath, frmproper);
                            Cursor.Current = Cursors.Default;
                        }

                        // Only the port, alias and visible grid columns are updated on OK; nothing
                        // is sent to the device itself.
                        frmproper.ShowDialog();

                        if (frmproper.DialogResult == DialogResult.OK)
                        {
                            listDevice[count].COMPort = frmproper.COMPort;
                            // The port name is also written into `IP`, so for serial devices the
                            // IP field holds the COM port rather than a network address.
                            listDevice[count].IP = frmproper.COMPort;
                            listDevice[count].Alias = frmproper.DeviceName;
                            dgvDeviceInProject.SelectedRows[0].Cells[2].Value = frmproper.DeviceName;
                            dgvDeviceInProject.SelectedRows[0].Cells[4].Value = frmproper.Description;
                            dgvDeviceInProject.SelectedRows[0].Cells[5].Value = frmproper.Group;
                        }
                    }
                }

                // 更新畫面
                UpdateAllAndRefresh();
            }
        }

        /// <summary>
        /// Removes the selected device from the project by the value in its first column, choosing
        /// `DeleteiKAN` or `DeleteDevice` by the same "iKAN" substring test used when editing. It
        /// then saves and refreshes.
        /// </summary>
        private void btDeviceDelete_Click(object sender, EventArgs e)
        {
            if (dgvDeviceInProject.SelectedRows.Count > 0)
            {
                string ip = dgvDeviceInProject.SelectedRows[0].Cells[0].Value.ToString();
                string type = dgvDeviceInProject.SelectedRows[0].Cells[1].Value.ToString();

                if (type.IndexOf("iKAN") > -1)
                    project.DeleteiKAN(ip);
                else
                    project.DeleteDevice(ip);

                // The project is saved before the refresh, so the view is rebuilt from the state
                // that has already been stored.
                project.Save();

                UpdateAllAndRefresh();
            }
        }

        /// <summary>
        /// Toolbar counterpart of the device menu item: it shows the edit panel and aborts both
        /// scan threads in the same way.
        /// </summary>
        private void tsb_DeviceEdit_Click(object sender, EventArgs e)
        {
            panel_DeviceEdit.BringToFront();

            threadScan.Abort();
            threadScaniKAN.Abort();

          
        }
        #endregion

        #region 設備管理(Device Management)

        /// <summary>
        /// Adds one device by hand from the add dialog. Tab 0 holds network settings and the other
        /// tab holds serial settings; both end by saving the project and reloading every device
        /// list.
        /// </summary>
        private void btnDeviceAddNewIP_Click(object sender, EventArgs e)
        {
            List<string> groups = new List<string>();
            groups = project.GetGroup();
            frmSearchAddNewDev frmadd = new frmSearchAddNewDev();

            // The language is applied before the group drop-downs are filled, so the translation
            // step cannot overwrite their items.
            if (sLngPath != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                frmadd = Chang_SearchAddNew(sLngPath, frmadd);
                Cursor.Current = Cursors.Default;
            }

            // Both group drop-downs list the default entry first and select it, so `SelectedItem`
            // is never null when it is read after OK.
            frmadd.cbBGroup.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));
            frmadd.cbBGroup.Items.AddRange(groups.ToArray());
            frmadd.cbBGroup.SelectedIndex = 0;

            //0513/2015 for serial port address
            frmadd.cbBGroupCOM.Items.Add(StringResources.StringLookup.ol99ukmDA(26624));
            frmadd.cbBGroupCOM.Items.AddRange(groups.ToArray());
            frmadd.cbBGroupCOM.SelectedIndex = 0;

            if (frmadd.ShowDialog() == DialogResult.OK)
            {
                // The selected tab decides the device kind: index 0 is a network device, any other
                // index a serial one.
                if (frmadd.tabControl1.SelectedIndex == 0)//網路
                {
                    // The six MAC boxes are joined without separators. For example, "00", "11",
                    // "22", "33", "44" and "55" become "001122334455".
                    string mac = frmadd.txtMAC1.Text + frmadd.txtMAC2.Text + frmadd.txtMAC3.Text + frmadd.txtMAC4.Text + frmadd.txtMAC5.Text + frmadd.txtMAC6.Text;

                    // The last five arguments are the COM port, baud rate, parity, data bits and
                    // stop bits, which a network device leaves empty.
                    project.AddDevice(mac, frmadd.txtIP.Text, frmadd.txtMask.Text, frmadd.txtGateway.Text,
                        frmadd.cbBGroup.SelectedItem.ToString(), frmadd.txtDescribe.Text, frmadd.txtAlias.Text, frmadd.cbBType.SelectedItem.ToString(),
                        frmadd.txtSlaveID_TCP.Text, frmadd.txtTCPPort.Text, "", "", "", "", "");

                }
                else//RS232/RS485
                {
                    //網頁擷取名稱(IP)
                    string type = frmadd.cbBTypeCOM.SelectedItem.ToString();
                    // The first three characters of the selected type are dropped, and the
                    // remainder is compared with "D240", "D340", "D150" and "D250" below.
                    string thetype = type.Substring(3);
                    // `Convert.ToInt32` throws a `FormatException` if the slave ID box does not
                    // hold a whole number.
                    int theslaveid = Convert.ToInt32(frmadd.txtSlaveID.Text);

                    string theCOM = frmadd.cbBCOM.SelectedItem.ToString();
                    string theBaud = frmadd.cbBBaudRate.SelectedItem.ToString();
                    // The parity text loses its first two characters and the " bits" suffix before
                    // it is stored.
                    string thePar = frmadd.cbBParity.SelectedItem.ToString().Substring(2).Replace(" bits", "");
                    string theDataBit = frmadd.cbBDataBit.SelectedItem.ToString();
                    string theStopBit = "";
                    string theProtocol = frmadd.cbProtocol.SelectedItem.ToString();
                    // Stop-bit item 0 is stored as the enum name "One"; any other selection is
                    // stored as "Two".
                    if (frmadd.cbBStopBit.SelectedIndex == 0)
                    {
                        theStopBit = StopBits.One.ToString();
                    }
                    else
                    {
                        theStopBit = StopBits.Two.ToString();
                    }
                    string name;
                    // The device key is built from a prefix, the COM port, a separator and the
                    // slave ID in a fixed format. D240 and D340 share one prefix, D150 and D250
                    // each have their own, and any other type uses its stripped type text as the
                    // prefix.
                    if (thetype == "D240")
                        name = StringResources.StringLookup.ol99ukmDA(26026) + theCOM + StringResources.StringLookup.ol99ukmDA(25314) + theslaveid.ToString(StringResources.StringLookup.ol99ukmDA(26792));
                    else if (thetype == "D340")
                        name = StringResources.StringLookup.ol99ukmDA(26026) + theCOM + StringResources.StringLookup.ol99ukmDA(25314) + theslaveid.ToString(StringResources.StringLookup.ol99ukmDA(26792));
                    else if (thetype == "D150")
                        name = StringResources.StringLookup.ol99ukmDA(26836) + theCOM + StringResources.StringLookup.ol99ukmDA(25314) + theslaveid.ToString(StringResources.StringLookup.ol99ukmDA(26792));
                    else if (thetype == "D250")
                        name = StringResources.StringLookup.ol99ukmDA(26868) + theCOM + StringResources.StringLookup.ol99ukmDA(25314) + theslaveid.ToString(StringResources.StringLookup.ol99ukmDA(26792));
                    else
                        name = thetype + theCOM + StringResources.StringLookup.ol99ukmDA(25314) + theslaveid.ToString(StringResources.StringLookup.ol99ukmDA(26792));

                    // The alias joins the full type text and the slave ID, so two devices of the
                    // same type on different slave IDs get different aliases.
                    string altername = type + StringResources.StringLookup.ol99ukmDA(26884) + theslaveid.ToString();

                    project.AddDevice(name, "1.1.1.1", "1.1.1.1", theProtocol, frmadd.cbBGroupCOM.SelectedItem.ToString(), frmadd.txtDesCOM.Text,
                       altername, type, theslaveid.ToString(), "", theCOM, theBaud, thePar, theDataBit, theStopBit);


                }

                // The project is saved only when the dialog returned OK; cancelling adds nothing.
                project.Save();
                ReadAllDevice();
            }
            // The dialog is disposed explicitly because it was shown modally.
            frmadd.Dispose();
        }

        /// <summary>
        /// Gives each formatted cell of the project grid a tooltip with its full text, so values
        /// cut off by narrow columns can still be read.
        /// </summary>
        private void dgvDeviceInProject_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any exception while reading the cell is swallowed, so a bad index or value leaves
            // the tooltip unchanged and formatting goes on.
            try
            {
                DataGridViewCell cell = dgvDeviceInProject.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (dgvDeviceInProject.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    cell.ToolTipText = dgvDeviceInProject.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
