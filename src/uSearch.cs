/*
 * Wraps the native uSearch.dll through P/Invoke so managed code can call its exports as instance
 * methods. Each public method forwards its arguments unchanged to one private static extern and
 * returns the native result, keeping no state, so every instance reaches the same native library.
 * Module data comes back either in separate caller-allocated StringBuilder buffers or packed into
 * the MODULE_INFO struct.
 */
using System.Windows.Forms;
using System.Text;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
    public class uSearch
    {
        /// <summary>
        /// DllImport defaults apply to every import here: strings are marshalled as ANSI, and the
        /// DLL is loaded at the first call, which throws DllNotFoundException if it cannot be found
        /// and EntryPointNotFoundException if an export is missing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern ushort USearch_GetVersion();

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_Init(int iListenPort);

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern void USearch_Close();

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_BroadcastStart(string sBroadcastIP, int iSearchPort, string sCommand);

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_BroadcastStop();

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_GetCount();

        /// <summary>
        /// Each StringBuilder is an output buffer: the native side writes into memory sized by its
        /// Capacity and the text is copied back, so callers must allocate enough capacity for the
        /// longest value; iDhcp is passed by reference so the native code can set it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_GetModuleInfo(int NodeIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sAlias, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sIP, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sMask, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sGate, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sMac, ref int iDhcp);

        /// <summary>
        /// By ref, so the struct is marshalled in, and whatever the native code fills is copied
        /// back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_GetModuleInfoEx(int NodeIndex, ref MODULE_INFO pModuleInfo);

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_GetState();

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_SetOptions(uint searchtimeout, int findNumber);

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_ConfigModule(int NodeIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sIP, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sMASK, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sGateway, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sMAC, int iDHCP, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder sAlias);

        /// <summary>
        /// Passed by value, so the native function receives a copy and any change it makes is not
        /// seen by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_ConfigModuleEx(int NodeIndex, MODULE_INFO sModuleInfo);

        [System.Runtime.InteropServices.DllImport("uSearch.dll")]
        private static extern int USearch_SetDHCP(int NodeIndex, int iDHCP);

        /// <summary>
        /// Each wrapper is a one-line pass-through, so error codes from the native side are left
        /// for the caller to interpret.
        /// </summary>
        public ushort uSearch_GetVersion() { return USearch_GetVersion(); }

        public int uSearch_Init(int iListenPort) { return USearch_Init(iListenPort); }

        public int uSearch_BroadcastStart(string sBroadcastIP, int iSearchPort, string sCommand) { return USearch_BroadcastStart(sBroadcastIP, iSearchPort, sCommand); }

        public void uSearch_Close() { USearch_Close(); }

        public int uSearch_GetModuleInfoEx(int NodeIndex, ref MODULE_INFO pModuleInfo) { return USearch_GetModuleInfoEx(NodeIndex, ref pModuleInfo); }

        public int uSearch_GetModuleInfo(int NodeIndex, StringBuilder sName, StringBuilder sAlias, StringBuilder sIP, StringBuilder sMask, StringBuilder sGate, StringBuilder sMac, ref int iDhcp) { return USearch_GetModuleInfo(NodeIndex, sName, sAlias, sIP, sMask, sGate, sMac, ref iDhcp); }

        public int uSearch_SetOptions(uint searchtimeout, int findNumber) { return USearch_SetOptions(searchtimeout, findNumber); }

        public int uSearch_BroadcastStop() { return USearch_BroadcastStop(); }

        public int uSearch_GetCount() { return USearch_GetCount(); }

        public int uSearch_GetState() { return USearch_GetState(); }

        public int uSearch_ConfigModule(int NodeIndex, StringBuilder sIP, StringBuilder sMASK, StringBuilder sGateway, StringBuilder sMAC, int iDHCP, StringBuilder sAlias) { return USearch_ConfigModule(NodeIndex, sIP, sMASK, sGateway, sMAC, iDHCP, sAlias); }

        public int uSearch_ConfigModuleEx(int NodeIndex, MODULE_INFO sModuleInfo) { return USearch_ConfigModuleEx(NodeIndex, sModuleInfo); }

        public int uSearch_SetDHCP(int NodeIndex, int iDHCP) { return USearch_SetDHCP(NodeIndex, iDHCP); }

        /// <summary>
        /// Sequential layout, the default for C# structs, mirrors a native record field by field;
        /// the ByValTStr fields are fixed ANSI char arrays embedded inline, so field order and
        /// SizeConst values must match the native definition exactly.
        /// </summary>
        public struct MODULE_INFO
        {
            private uint dwSize;
            /// <summary>
            /// SizeConst counts bytes including the terminating null, so sName holds at most 19
            /// characters and longer strings are cut off when marshalled.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 20)]
            public string sName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
            public string sIP;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
            public string sMask;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 20)]
            public string sAlias;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
            public string sGate;
            /// <summary>
            /// With 4-byte alignment, the fields before this one add up to 4 + 20 + 16 + 16 + 20 +
            /// 16 = 92 bytes, so iDhcp starts aligned at offset 92.
            /// </summary>
            public int iDhcp;
            /// <summary>
            /// sMac runs from offset 96 to 114, so two padding bytes follow it and iLock starts at
            /// 116.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 18)]
            public string sMac;
            public int iLock;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 36)]
            public string sVer;

            /// <summary>
            /// sVer ends at 156, so iPos occupies 156 to 160 and Marshal.SizeOf gives 160 bytes for
            /// the whole struct.
            /// </summary>
            public int iPos;
        }
    }
}
