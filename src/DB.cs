/*
 * Holds only key strings, each naming the Item under which frmSystem stores a setting. If a
 * constant's text changes, existing project files no longer supply that setting, because an
 * unknown key read through Project.GetSystem gives an empty string.
 */
namespace DL_Logger
{
    /// <summary>
    /// Keys of the system settings that frmSystem keeps in the project. TEVT_SYSTEM_TimeOut is the
    /// serial timeout the log reader takes (frmMain.ReadDataIntoDatabase.cs reads "DataCollectionCOMTimeOut").
    /// </summary>
    static class DB
    {
        public const string TEVT_SYSTEM_UseDatabase = "TEVT_SYSTEM_UseDatabase";
        public const string TEVT_SYSTEM_UseMdb = "TEVT_SYSTEM_UseMdb";
        public const string TEVT_SYSTEM_UseMySQL = "TEVT_SYSTEM_UseMySQL";
        public const string TEVT_SYSTEM_DataTime = "TEVT_SYSTEM_DataTime";
        /// <summary>
        /// From here the keys come in pairs per reading, H for the upper limit and HH for the
        /// higher one; O2 also has L and LL keys for its low side.
        /// </summary>
        public const string TEVT_SYSTEM_TH = "TEVT_SYSTEM_TH";
        public const string TEVT_SYSTEM_THH = "TEVT_SYSTEM_THH";
        public const string TEVT_SYSTEM_CO2H = "TEVT_SYSTEM_CO2H";
        public const string TEVT_SYSTEM_CO2HH = "TEVT_SYSTEM_CO2HH";
        public const string TEVT_SYSTEM_COH = "TEVT_SYSTEM_COH";
        public const string TEVT_SYSTEM_COHH = "TEVT_SYSTEM_COHH";
        public const string TEVT_SYSTEM_PMH = "TEVT_SYSTEM_PMH";
        public const string TEVT_SYSTEM_PMHH = "TEVT_SYSTEM_PMHH";
        public const string TEVT_SYSTEM_H2SH = "TEVT_SYSTEM_H2SH";
        public const string TEVT_SYSTEM_H2SHH = "TEVT_SYSTEM_H2SHH";
        public const string TEVT_SYSTEM_TVOCH = "TEVT_SYSTEM_TVOCH";
        public const string TEVT_SYSTEM_TVOCHH = "TEVT_SYSTEM_TVOCHH";
        public const string TEVT_SYSTEM_O2H = "TEVT_SYSTEM_O2H";
        public const string TEVT_SYSTEM_O2HH = "TEVT_SYSTEM_O2HH";
        public const string TEVT_SYSTEM_O2L = "TEVT_SYSTEM_O2L";
        public const string TEVT_SYSTEM_O2LL = "TEVT_SYSTEM_O2LL";
        public const string TEVT_SYSTEM_PlotTime = "TEVT_SYSTEM_PlotTime";
        public const string TEVT_SYSTEM_PollTime = "TEVT_SYSTEM_PollTime";
        /// <summary>
        /// This is the only constant whose text differs from its name; the constant and the literal
        /// reach the same setting.
        /// </summary>
        public const string TEVT_SYSTEM_TimeOut = "DataCollectionCOMTimeOut";
    }
}
