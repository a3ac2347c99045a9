/*
 * Finds units by network broadcast when the dialog is shown, lists those the project does not yet
 * hold, and adds the checked ones to the project. The caller hands in the project and its current
 * unit lists through the public field and the two setters before showing the form. The Shown
 * handler fills the two found lists. The Add button reads those lists back, matching each list
 * line to a found entry by the "IP (Name)" text the Shown handler wrote. Found units whose name
 * matches none of the known model strings are logged but never listed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DL_Logger.Class.Device;
using DL_Logger.Class.Project;

namespace DL_Logger
{
    public partial class frmSearchDevice : Form
    {
        /// <summary>
        /// Receives the AddDevice, AddiKAN and Save calls, so it must be set before Add is clicked.
        /// </summary>
        public Project project;
        /// <summary>
        /// Units already in the project; found entries whose MAC is in this list are neither shown
        /// nor added. It must be set through SetDeviceList before the form is shown, because the
        /// Shown handler reads its Count.
        /// </summary>
        private List<DeviceProperty> listDevice;
        /// <summary>
        /// Same role as the device list, for iKAN units, and set through SetiKANList.
        /// </summary>
        private List<DeviceiKANProperty> listiKAN;
        private TextWriter Searchlog;


        /// <summary>
        /// Filled by the Shown handler and read by the Add click, so Add depends on Shown having
        /// run first.
        /// </summary>
        private List<DeviceProperty> listDeviceProperty;
        /// <summary>
        /// Holds iKAN results as DeviceProperty and is compared to the project's iKAN entries by
        /// MAC only.
        /// </summary>
        private List<DeviceProperty> listiKANProperty;


        public frmSearchDevice()
        {
            InitializeComponent();
        }

        

        internal void SetDeviceList(List<DeviceProperty> ld)
        {
            listDevice = ld;
        }
        internal void SetiKANList(List<DeviceiKANProperty> id)
        {
            listiKAN = id;
        }

        private void frmSearchDevice_Load(object sender, EventArgs e)
        {
            // The list starts empty here; the Shown handler fills it once the form is visible.
            DeviceListBox.Items.Clear();           
        }
        /// <summary>
        /// Each checked line is matched back to a found entry by IP, skipping units the project
        /// already holds, and added with fixed defaults;
        /// only network fields and names come from the search.
        /// </summary>
        private void btAddDevice_Click(object sender, EventArgs e)
        {
            if (DeviceListBox.CheckedItems.Count > 0)
            {
                for (int i = 0; i < DeviceListBox.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < listDeviceProperty.Count; j++)
                    {
                        // The " (" suffix stops a short IP that is the start of a longer one, such
                        // as one ending in 1 against one ending in 12, from matching the wrong
                        // line; the break stops at the first match.
                        if (DeviceListBox.CheckedItems[i].ToString().StartsWith(listDeviceProperty[j].IP + " (") && !listDevice.Exists(d => d.MAC == listDeviceProperty[j].MAC))
                        {                            
                            project.AddDevice(listDeviceProperty[j].MAC, listDeviceProperty[j].IP, listDeviceProperty[j].Mask, listDeviceProperty[j].Gateway, "", "", listDeviceProperty[j].Alias, listDeviceProperty[j].Name, "", "", "", "", "", "", "");
                            break;
                        }
                    }
                    // The iKAN results are searched for every line as well, since a line carries
                    // no marker telling which kind of unit it came from.
                    for (int j = 0; j < listiKANProperty.Count; j++)
                    {
                        if (DeviceListBox.CheckedItems[i].ToString().StartsWith(listiKANProperty[j].IP + " (") && !listiKAN.Exists(d => d.MAC == listiKANProperty[j].MAC))
                        {                                                        
                            project.AddiKAN(listiKANProperty[j].MAC, listiKANProperty[j].IP, listiKANProperty[j].Mask, listiKANProperty[j].Gateway, "", "", listiKANProperty[j].Alias, listiKANProperty[j].Name, "", "", "", "", "", "", "");
                            break;
                        }
                    }
                                        
                }
            }            
            // Saves even when nothing was checked or matched.
            project.Save();
        }

        private void frmSearchDevice_Shown(object sender, EventArgs e)
        {
            // Lets the form paint before the search below holds the UI thread.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            
            listDeviceProperty = new List<DeviceProperty>();
            listiKANProperty = new List<DeviceProperty>();

            uSearch uSearch = new uSearch();
            uSearch.uSearch_Init(54321);
            uSearch.uSearch_BroadcastStart("0.0.0.0", 57188, "SENSOR_DEVICE");
            // Polls every 200 ms until the search state is no longer above zero.
            while (uSearch.uSearch_GetState() > 0)
            {
                Thread.Sleep(200);
            }
            int ModuleCount = uSearch.uSearch_GetCount();
            Console.WriteLine("Get uSearch_GetCount() ... " + ModuleCount.ToString());

            uSearch.uSearch_BroadcastStop();

            // Module indexes run from 1 to the count inclusive, so 3 found modules are read as 1,
            // 2 and 3.
            for (int TargetID = 1; TargetID <= ModuleCount; TargetID++)
            {
                uSearch.MODULE_INFO mi = new uSearch.MODULE_INFO();
                uSearch.uSearch_GetModuleInfoEx(TargetID, ref mi);
                // The first match wins: three model families go to the device list with identical
                // handling, names containing "iKAN" go to the iKAN list, and any other name is
                // dropped.
                if (mi.sName.IndexOf("DL-300-4G") >= 0 || mi.sName.IndexOf("DL-200-4G") >= 0 || mi.sName.IndexOf("DL-100-4G") >= 0)
                {
                    DeviceProperty d = new DeviceProperty();
                    d.Name = mi.sName;
                    d.Alias = mi.sAlias;
                    d.IP = mi.sIP;
                    d.Mask = mi.sMask;
                    d.Gateway = mi.sGate;
                    d.MAC = mi.sMac;
                    listDeviceProperty.Add(d);
                }
                else if (mi.sName.IndexOf("DL-200IO") >= 0)
                {
                    DeviceProperty d = new DeviceProperty();
                    d.Name = mi.sName;
                    d.Alias = mi.sAlias;
                    d.IP = mi.sIP;
                    d.Mask = mi.sMask;
                    d.Gateway = mi.sGate;
                    d.MAC = mi.sMac;
                    listDeviceProperty.Add(d);
                }
                else if (mi.sName.IndexOf("DL-300FD4SG") >= 0)
                {
                    DeviceProperty d = new DeviceProperty();
                    d.Name = mi.sName;
                    d.Alias = mi.sAlias;
                    d.IP = mi.sIP;
                    d.Mask = mi.sMask;
                    d.Gateway = mi.sGate;
                    d.MAC = mi.sMac;
                    listDeviceProperty.Add(d);
                }
                else if (mi.sName.IndexOf("iKAN") >= 0)
                {
                    DeviceProperty d = new DeviceProperty();
                    d.Name = mi.sName;
                    d.Alias = mi.sAlias;
                    d.IP = mi.sIP;
                    d.Mask = mi.sMask;
                    d.Gateway = mi.sGate;
                    d.MAC = mi.sMac;
                    listiKANProperty.Add(d);
                }
                // Every module is logged, including the ones that were dropped.
                Console.WriteLine("uSearch_GetModuleInfoEx(" + TargetID.ToString() + "), Pos= " + mi.iPos.ToString() + " name= " + mi.sName + " , alias= " + mi.sAlias + " , IP=" + mi.sIP + " , Mask=" + mi.sMask + " , Gateway= " + mi.sGate + ", MAC= " + mi.sMac + ", Dhcp= " + mi.iDhcp.ToString());
            }
            uSearch.uSearch_Close();

            // Each found unit whose MAC is not already in the project becomes a line "IP (Name)"
            // that is checked by default; the Add click parses this exact format back.
            if (listDeviceProperty.Count > 0)
            {
                for (int i = 0; i < listDeviceProperty.Count; i++)
                {
                    bool exist = false;
                    for (int j = 0; j < listDevice.Count; j++)
                    {
                        
                        if (listDeviceProperty[i].MAC == listDevice[j].MAC)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        DeviceListBox.Items.Add(listDeviceProperty[i].IP + " (" + listDeviceProperty[i].Name + ")");
                        DeviceListBox.SetItemChecked(DeviceListBox.Items.Count - 1, true);
                    }

                }
            }
            // iKAN lines follow the device lines in the same list.
            if (listiKANProperty.Count > 0)
            {
                for (int i = 0; i < listiKANProperty.Count; i++)
                {
                    bool exist = false;
                    for (int j = 0; j < listiKAN.Count; j++)
                    {
                        if (listiKANProperty[i].MAC == listiKAN[j].MAC)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        DeviceListBox.Items.Add(listiKANProperty[i].IP + " (" + listiKANProperty[i].Name + ")");
                        DeviceListBox.SetItemChecked(DeviceListBox.Items.Count - 1, true);
                    }

                }
            }

            // When nothing was found, the list shows the "none" text and takes no selection.
            // Because this adds one item, the next check then sees a count of 1 and does not add a
            // second message.
            if (listDeviceProperty.Count == 0 && listiKANProperty.Count == 0)
            {
                DeviceListBox.SelectionMode = SelectionMode.None;

                string value = Language.GetValue("frmSearchDevice", "SearchNone.Text");
                DeviceListBox.Items.Add(value);
                
            }
            // The list can only be empty here when units were found but all of them are already in
            // the project, so the "match" text is shown instead.
            if (DeviceListBox.Items.Count == 0)
            {
                DeviceListBox.SelectionMode = SelectionMode.None;

                string value = Language.GetValue("frmSearchDevice", "SearchMatch.Text");
                DeviceListBox.Items.Add(value);                
                
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
