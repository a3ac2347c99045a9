/*
 * Sends text commands over comPortReadLog and returns whatever text arrives before a fixed
 * timeout. Both senders discard stale input, write the command with a looked-up suffix, then poll
 * until GetTickCountRL has advanced more than 1000 past the value stored before the write,
 * appending each chunk read. They keep their timing in the shared fields t1 and t2.
 * Read100TLogComm also sleeps in proportion to the log count before polling.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmMain : Form
    {
        private string Read100TLogComm(string buffer, int lognum)
        {
            if (!comPortReadLog.IsOpen)
                return StringResources.StringLookup.GetString(29100);

            // discard anything left over from an earlier exchange
            if (comPortReadLog.BytesToRead > 0)
                comPortReadLog.ReadExisting();

            string response = "";
            bool timedOut = false;
            t1 = GetTickCountRL();
            comPortReadLog.WriteLine(buffer + StringResources.StringLookup.GetString(29094));
            // For lognum 100 this sleeps 1700 ms; t1 was set before the sleep, so the sleep counts
            // against the timeout checked below.
            Thread.Sleep(lognum * 17);

            // The loop ends only on timeout, never when a reply looks complete, so every call
            // waits out the whole window.
            while (!timedOut)
            {
                if (comPortReadLog.BytesToRead > 0)
                    response += comPortReadLog.ReadExisting();

                t2 = GetTickCountRL();
                if (t2 - t1 > 1000u)
                    timedOut = true;
            }
            return response;
        }

        private string sendCommandToCOMRL(string buffer)
        {
            if (!comPortReadLog.IsOpen)
                return StringResources.StringLookup.GetString(29100);

            // discard anything left over from an earlier exchange
            if (comPortReadLog.BytesToRead > 0)
                comPortReadLog.ReadExisting();

            string response = "";
            bool timedOut = false;
            t1 = GetTickCountRL();
            comPortReadLog.WriteLine(buffer + StringResources.StringLookup.GetString(29094));

            while (!timedOut)
            {
                if (comPortReadLog.BytesToRead > 0)
                    response += comPortReadLog.ReadExisting();

                t2 = GetTickCountRL();
                if (t2 - t1 > 1000u)
                    timedOut = true;
            }
            return response;
        }

        /// <summary>
        /// The values 0 to 4 are explicit, so any cast between an int and this enum depends on
        /// these exact numbers.
        /// </summary>
        private enum DeviceState
        {
            Normal = 0,
            High = 1,
            HighHigh = 2,
            Low = 3,
            LowLow = 4,
        }

        private delegate void SetWarningTextCallback(string s, Color c);

        public delegate void UpdateErrorLogGridViewCallback();

        public delegate void UpdateWarningGridViewCallback();
    }
}
