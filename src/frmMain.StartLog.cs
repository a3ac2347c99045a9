/*
 * Collects per-device connection settings into parallel lists and, when either database flag is
 * enabled by a system setting, runs ReadDataIntoDatabase on a new thread. StartLog sets both flags
 * before starting that thread.
 */
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        public void AddDeviceToRead(string ip, string mac, string devName, int baud, System.IO.Ports.Parity parity, int databit, System.IO.Ports.StopBits stopbit, string protocol, string alias)
        {
            // Every list gets one entry per call, so a single index identifies one device across
            // all nine lists. Duplicates are appended again.
            listIP.Add(ip);
            listMAC.Add(mac);
            listName.Add(devName);
            listBaudRate.Add(baud);
            listParity.Add(parity);
            listDataBit.Add(databit);
            listStopBit.Add(stopbit);
            listProtocol.Add(protocol);
            listAlias.Add(alias);
        }

        public void StartLog()
        {
            if (projectRL.GetSystem(StringResources.StringLookup.ol99ukmDA(24814)) == StringResources.StringLookup.ol99ukmDA(22460))
                logToMdb = true;
            else
                logToMdb = false;
            if (projectRL.GetSystem(StringResources.StringLookup.ol99ukmDA(24844)) == StringResources.StringLookup.ol99ukmDA(22460))
                chkMySQL = true;
            else
                chkMySQL = false;

            // With neither flag set, no thread is created.
            if (logToMdb == false && chkMySQL == false)
                return;

            threadStartLog = new System.Threading.Thread(ReadDataIntoDatabase);
            threadStartLog.Start();
        }

    }
}
