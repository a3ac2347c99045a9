/*
 * Holds the whole project in one in-memory XDocument that every getter and setter reads and edits;
 * nothing reaches disk until Save writes it to the path last given to ProjectFilePath. Sections
 * (System, Layout, Groups, Devices, iKANs) are found or created under the root on first use, so
 * even a read adds an empty section. Devices and gateways share one layout: a Device element keyed
 * by KeyOf of the MAC, holding one Item per DeviceFields entry. They differ only in the section
 * they sit in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DL_Logger.Class.Project
{
    /// <summary>
    /// The project file (DL-300.xml) as plain XML: system settings, grid layout, groups, devices and
    /// gateways (iKAN). Settings and device fields are Item elements with a Key and a Value; keys
    /// match without regard to case. A device is keyed by "MAC" and its MAC without colons, the key
    /// frmDeviceProperty builds.
    /// </summary>
    public class Project
    {
        /// <summary>
        /// The order must match the values array that AddDevice and AddiKAN build, since Add pairs
        /// the two by index: values[0] is the MAC and values[14] is the stop bit.
        /// </summary>
        static readonly string[] DeviceFields = { "MAC", "IP", "Mask", "Gateway", "Group", "Description", "Alias", "Name",
            "SlaveID", "TCPPort", "COMPort", "Baudrate", "Parity", "Databit", "StopBit" };

        /// <summary>
        /// Starts as an empty Project root so every method works before any path is set.
        /// </summary>
        XDocument doc = new XDocument(new XElement("Project"));
        string path = "";

        /// <summary>
        /// Setting the path loads that file, or starts an empty project when there is none.
        /// </summary>
        public string ProjectFilePath
        {
            get { return path; }
            set
            {
                path = value;
                // Assigning a path throws away the current document along with any unsaved edits.
                doc = File.Exists(value) ? XDocument.Load(value) : new XDocument(new XElement("Project"));
            }
        }

        public void Save()
        {
            doc.Save(path);
        }

        XElement Section(string name)
        {
            XElement s = doc.Root.Element(name);
            if (s == null) doc.Root.Add(s = new XElement(name));
            return s;
        }

        static XElement Find(XElement parent, string element, string key)
        {
            // The first element whose Key matches wins; an element without a Key never matches a
            // non-null key.
            return parent.Elements(element).FirstOrDefault(e => string.Equals((string)e.Attribute("Key"), key, StringComparison.OrdinalIgnoreCase));
        }

        static string Get(XElement parent, string key)
        {
            // An unknown device gives a null parent here, so each of its fields reads as an empty
            // string.
            XElement e = parent == null ? null : Find(parent, "Item", key);
            return e == null ? "" : (string)e.Attribute("Value");
        }

        static void Set(XElement parent, string key, string value)
        {
            // Writing a field of a device that is not in the section does nothing; it never
            // creates the device.
            if (parent == null) return;
            XElement e = Find(parent, "Item", key);
            if (e == null) parent.Add(new XElement("Item", new XAttribute("Key", key), new XAttribute("Value", value ?? "")));
            else e.SetAttributeValue("Value", value ?? "");
        }

        static string KeyOf(string mac)
        {
            // For example, 00:1A:2B:3C:4D:5E becomes MAC001A2B3C4D5E.
            return "MAC" + mac.Replace(":", "");
        }

        void Add(string section, string[] values)
        {
            XElement s = Section(section);
            // Re-adding a known MAC replaces the old element whole, so Items outside DeviceFields
            // are dropped and the device moves to the end of the section's order.
            XElement old = Find(s, "Device", KeyOf(values[0]));
            if (old != null) old.Remove();
            XElement d = new XElement("Device", new XAttribute("Key", KeyOf(values[0])));
            for (int i = 0; i < DeviceFields.Length; i++) Set(d, DeviceFields[i], values[i]);
            s.Add(d);
        }

        List<string> Keys(string section)
        {
            // These are the stored keys, such as MAC001A2B3C4D5E, ready to pass to GetDevice or
            // SetDevice; they are not the MAC text.
            return Section(section).Elements("Device").Select(e => (string)e.Attribute("Key")).ToList();
        }

        void Delete(string section, string mac)
        {
            XElement d = Find(Section(section), "Device", KeyOf(mac));
            if (d != null) d.Remove();
        }

        public string GetSystem(string key) { return Get(Section("System"), key); }

        public void SetSystem(string key, string value) { Set(Section("System"), key, value); }

        public string GetLayout(string key) { return Get(Section("Layout"), key); }

        public void SetLayout(string key, string value) { Set(Section("Layout"), key, value); }

        public List<string> GetGroup()
        {
            return Section("Groups").Elements("Group").Select(e => (string)e.Attribute("Name")).ToList();
        }

        public void AddGroup(string name)
        {
            // Names are compared exactly, case included, so a differently cased spelling of a name
            // adds a second group.
            if (!GetGroup().Contains(name)) Section("Groups").Add(new XElement("Group", new XAttribute("Name", name)));
        }

        public void RemoveGroup(string name)
        {
            // Only the group entry is removed; devices keep the name in their Group field.
            Section("Groups").Elements("Group").Where(e => (string)e.Attribute("Name") == name).Remove();
        }

        /// <summary>
        /// Renames the group and moves the devices and gateways in it to the new name.
        /// </summary>
        public void RenameGroup(string oldName, string newName)
        {
            foreach (XElement g in Section("Groups").Elements("Group").Where(e => (string)e.Attribute("Name") == oldName))
                g.SetAttributeValue("Name", newName);
            // Group names match exactly here, while Item keys match without regard to case.
            foreach (XElement d in Section("Devices").Elements("Device").Concat(Section("iKANs").Elements("Device")))
                if (Get(d, "Group") == oldName) Set(d, "Group", newName);
        }

        public void AddDevice(string mac, string ip, string mask, string gateway, string group, string description, string alias, string name,
            string slaveID, string tcpPort, string comPort, string baud, string parity, string databit, string stopbit)
        {
            Add("Devices", new[] { mac, ip, mask, gateway, group, description, alias, name, slaveID, tcpPort, comPort, baud, parity, databit, stopbit });
        }

        public void DeleteDevice(string mac) { Delete("Devices", mac); }

        public string GetDevice(string key, string field) { return Get(Find(Section("Devices"), "Device", key), field); }

        public void SetDevice(string key, string field, string value) { Set(Find(Section("Devices"), "Device", key), field, value); }

        public List<string> GetDeviceMAC() { return Keys("Devices"); }

        public int GetDeviceNum() { return Keys("Devices").Count; }

        public void AddiKAN(string mac, string ip, string mask, string gateway, string group, string description, string alias, string name,
            string slaveID, string tcpPort, string comPort, string baud, string parity, string databit, string stopbit)
        {
            Add("iKANs", new[] { mac, ip, mask, gateway, group, description, alias, name, slaveID, tcpPort, comPort, baud, parity, databit, stopbit });
        }

        public void DeleteiKAN(string mac) { Delete("iKANs", mac); }

        public string GetiKAN(string key, string field) { return Get(Find(Section("iKANs"), "Device", key), field); }

        public void SetiKAN(string key, string field, string value) { Set(Find(Section("iKANs"), "Device", key), field, value); }

        public List<string> GetiKANMAC() { return Keys("iKANs"); }

        public int GetiKANNum() { return Keys("iKANs").Count; }
    }
}
