/*
 * Keeps every caption in one flat dictionary, keyed by table name and entry key joined with a
 * newline. Initial fills a fresh dictionary and swaps it in with one assignment. A GetValue
 * running on another thread, such as the polling loop, therefore sees either the old set or the
 * new one, never a half-filled one. Any miss, whether of key, table or whole file, gives an empty
 * string.
 */
using System.Collections.Generic;
using System.Xml;

namespace DL_Logger
{
    /// <summary>
    /// The captions of the program, read from a language file (language\default.xml and the
    /// other files of that folder). Entries sit in tables; the file's top-level entries are read
    /// with the file's own path as the table name.
    /// </summary>
    static class Language
    {
        /// <summary>
        /// Volatile so that other threads see the replacement without locking; a published
        /// dictionary is never changed afterwards.
        /// </summary>
        static volatile Dictionary<string, string> table = new Dictionary<string, string>();

        /// <summary>
        /// Loads a language file and replaces the current table at once. A missing or broken file
        /// leaves an empty table.
        /// </summary>
        public static void Initial(string path)
        {
            Dictionary<string, string> t = new Dictionary<string, string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // Top-level items are stored under the path text exactly as passed, so reading
                // them back needs the same string: with path language\default.xml and key Title,
                // the entry is language\default.xml, a newline, then Title.
                foreach (XmlElement item in doc.SelectNodes("/language/item"))
                    t[path + "\n" + item.GetAttribute("key")] = item.GetAttribute("value");
                foreach (XmlElement item in doc.SelectNodes("/language/table/item"))
                    t[((XmlElement)item.ParentNode).GetAttribute("name") + "\n" + item.GetAttribute("key")] = item.GetAttribute("value");
            }
            catch (System.Exception)
            {
                // Clearing drops whatever was read before the failure, so a file is used whole or
                // not at all.
                t.Clear();
            }
            // The table is replaced only here, after parsing, whether or not parsing succeeded.
            table = t;
        }

        public static string GetValue(string tableName, string key)
        {
            string value;
            // For example, table Status and key Connected OK are looked up as Status, a newline,
            // then Connected OK.
            return table.TryGetValue(tableName + "\n" + key, out value) ? value : "";
        }

        public static string GetValue(Language_TableName tableName, Language_CitationName key)
        {
            // Enum member names become the lookup text, so renaming a member changes which entry
            // is found.
            return GetValue(tableName.ToString(), key.ToString());
        }
    }

    /// <summary>
    /// Each member name must equal a table's name attribute in the language file.
    /// </summary>
    enum Language_TableName
    {
        Form_frmMain,
        Form_frmMain_Treeview,
        Form_frmMain_Plot,
        Form_frmEditDevice,
        Form_frmLog,
        Menu_Main,
        Menu_Group,
        Menu_Alarm,
        Menu_Query,
        Menu_ErrorLog,
    }

    /// <summary>
    /// Keys spelled as the program uses them, odd spellings included.
    /// </summary>
    enum Language_CitationName
    {
        /// <summary>
        /// GetValue uses the whole member name as the key, so the file must list, for example,
        /// Form_frmEditDevice_btAddNewDevice itself as the item key under its table.
        /// </summary>
        Form_frmEditDevice_btAddNewDevice,
        Form_frmEditDevice_btDeviceDelete,
        Form_frmEditDevice_btDeviceModify,
        Form_frmEditDevice_btDeviceSearchNew,
        Form_frmEditDevice_btSearchCOMDevice,
        Form_frmEditDevice_dgvcEditDescription,
        Form_frmEditDevice_dgvcEditGroup,
        Form_frmEditDevice_dgvcEditIP,
        Form_frmEditDevice_dgvcEditName,
        Form_frmEditDevice_dgvcEditNickname,
        Form_frmLog_btStart,
        Form_frmLog_labDataCount,
        Form_frmMainMenuMain_tsb_Group,
        Form_frmMain_MenuMain_tsb_Alarm,
        Form_frmMain_MenuMain_tsb_ErrLog,
        Form_frmMain_MenuMain_tsb_ListAll,
        Form_frmMain_MenuMain_tsb_Qusery,
        Form_frmMain_MenuMain_tsb_Setting,
        Form_frmMain_MenuMain_tsb_Tread,
        Form_frmMain_MenuMain_tsmiExit,
        Form_frmMain_MenuMain_tsmiMain,
        Form_frmMain_Plot_dgvcPlotChecked,
        Form_frmMain_Plot_dgvcPlotColor,
        Form_frmMain_Plot_dgvcPlotNickName,
        Form_frmMain_Plot_dgvcPlotValue,
        Form_frmMain_Plot_plotToolBarButton1,
        Form_frmMain_Plot_plotToolBarButton10,
        Form_frmMain_Plot_plotToolBarButton11,
        Form_frmMain_Plot_plotToolBarButton12,
        Form_frmMain_Plot_plotToolBarButton19,
        Form_frmMain_Plot_plotToolBarButton2,
        Form_frmMain_Plot_plotToolBarButton20,
        Form_frmMain_Plot_plotToolBarButton21,
        Form_frmMain_Plot_plotToolBarButton4,
        Form_frmMain_Plot_plotToolBarButton5,
        Form_frmMain_Plot_plotToolBarButton7,
        Form_frmMain_Plot_plotToolBarButton8,
        Form_frmMain_Treeview_dgvcAllCO,
        Form_frmMain_Treeview_dgvcAllCO2,
        Form_frmMain_Treeview_dgvcAllDescription,
        Form_frmMain_Treeview_dgvcAllDewPoint,
        Form_frmMain_Treeview_dgvcAllGroup,
        Form_frmMain_Treeview_dgvcAllH,
        Form_frmMain_Treeview_dgvcAllH2S,
        Form_frmMain_Treeview_dgvcAllIP,
        Form_frmMain_Treeview_dgvcAllNickname,
        Form_frmMain_Treeview_dgvcAllO2,
        Form_frmMain_Treeview_dgvcAllPM25,
        Form_frmMain_Treeview_dgvcAllStatus,
        Form_frmMain_Treeview_dgvcAllTVOC,
        Form_frmMain_Treeview_dgvcAllTemperature,
        Form_frmMain_Treeview_dgviKAN_Coil,
        Form_frmMain_Treeview_dgviKAN_Device,
        Form_frmMain_Treeview_dgviKAN_Float,
        Form_frmMain_Treeview_dgviKAN_Int,
        Form_frmMain_Treeview_dgviKAN_Text,
        Menu_ErrorLog_dgvcErrorLog,
        Menu_ErrorLog_dgvcErrorTime,
        Menu_Main_ToolStripMenuItemTime,
        Menu_Main_toolStripMenuItemMySQL,
        Menu_Main_toolStripMenu_About,
        Menu_Main_toolStripMenu_Device,
        Menu_Main_toolStripMenu_Getnow,
        Menu_Main_toolStripMenu_Group,
        Menu_Main_toolStripMenu_Language,
        Menu_Main_toolStripMenu_System,
        Menu_Query_btExportQuery,
        Menu_Query_btExportTrend,
        Menu_Query_btQuery,
        Menu_Query_btQueryClear,
        Menu_Query_chkCO2Warning,
        Menu_Query_chkCOWarning,
        Menu_Query_chkH2SWarning,
        Menu_Query_chkO2LWarning,
        Menu_Query_chkO2Warning,
        Menu_Query_chkPM25Warning,
        Menu_Query_chkTVOCWarning,
        Menu_Query_chkTempWarning,
        Menu_Query_dgvQueryResult_dgv8,
        Menu_Query_dgvQueryResult_dgv9,
        Menu_Query_labEndTime,
        Menu_Query_labStart,
    }
}
