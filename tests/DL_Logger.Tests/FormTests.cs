/*
 * Drives three forms on the test thread and checks what each one produces. The serial device
 * property form must write every edited field back to the project file. The date-time input box
 * must show hours and minutes in its picker. The trend query form must fit each plot's axes to
 * that plot's own points and bring the checked plot to the front. Project files go in a fresh temp
 * folder, and results are read back through a new Project on the same path, so only what was saved
 * counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using Xunit;

namespace DL_Logger.Tests
{
    public class FormTests
    {
        [Fact]
        public void TheSerialPropertyFormSavesEveryField()
        {
            // A new folder for each test keeps project files from earlier runs out of the result.
            string file = Path.Combine(Helpers.TempDir(), "DL-300.xml");
            Project project = new Project { ProjectFilePath = file };
            project.AddGroup("Lab");
            // The device key passed here is found again further down under the same text with MAC
            // put in front, as key shows.
            project.AddDevice("DL-303/dev/ttyUSB0S1A", "1.1.1.1", "1.1.1.1", "RTU Modbus", "", "", "Line", "DL-303", "26", "", "/dev/ttyUSB0", "9600", "None", "8", "One");
            using (frmDeviceProperty_COM frm = new frmDeviceProperty_COM { project = project })
            {
                // Lab is added to the group combo box so that the Group value set below names an
                // item that exists.
                frm.cbBGroup.Items.Add("Lab");
                frm.MAC = "DL-303/dev/ttyUSB0S1A";
                // Show comes after project and MAC are set and before the edits, so the edits
                // overwrite whatever the form loads when it is shown.
                frm.Show();
                frm.DeviceName = "Line 2";
                frm.COMPort = "/dev/ttyUSB1";
                frm.Baudrate = "19200";
                frm.Databit = "7";
                frm.Parity = "Even";
                frm.Stopbit = "Two";
                frm.SlaveID = "27";
                frm.Group = "Lab";
                frm.Description = "by the door";
                // Nothing else in this test saves the project, so OK must write all nine fields to
                // the file.
                frm.btOK.PerformClick();
            }
            Project saved = new Project { ProjectFilePath = file };
            string key = "MACDL-303/dev/ttyUSB0S1A";
            // Each expected value lines up by position with the field name in the second array.
            Assert.Equal(new[] { "Line 2", "/dev/ttyUSB1", "19200", "7", "Even", "Two", "27", "Lab", "by the door" },
                new[] { "Name", "COMPort", "Baudrate", "Databit", "Parity", "StopBit", "SlaveID", "Group", "Description" }.Select(f => saved.GetDevice(key, f)));
        }

        [Fact]
        public void TheDateTimeBoxShowsTheMinutesAfterTheHour()
        {
            string shown = null;
            // The callback reads the picker's text while the box is still open; Dialogs then
            // closes the box with OK.
            Helpers.Dialogs(() => App.AppHelper.InputDateTimeBox("Date", "", new DateTime(2026, 3, 5, 14, 37, 0)),
                dialog => shown = dialog.Controls.OfType<DateTimePicker>().Single().Text);
            // For 14:37 the text must begin with the hour and minute, 14:37, followed by a space.
            Assert.StartsWith("14:37 ", shown);
        }

        [Fact]
        public void TheQueryTrendFitsEachPlotToItsPointsAndShowsTheCheckedOne()
        {
            DateTime t0 = new DateTime(2026, 12, 1, 8, 0, 0);
            using (frmQueryTrend frm = new frmQueryTrend())
            {
                // Points are added out of time order, and the half-hour point has the lowest
                // value, so the fit must look at every point and not just the first and last.
                frm.plot_T.Channels.Trace[0].AddXY(t0, 21.5);
                frm.plot_T.Channels.Trace[0].AddXY(t0.AddHours(1), 23.0);
                frm.plot_T.Channels.Trace[0].AddXY(t0.AddMinutes(30), 20.0);
                // plot_H gets no points. Its Y minimum is read before Show so the test can check
                // that fitting T leaves H alone.
                double emptyMin = frm.plot_H.YAxes[0].ScaleRange.Min;
                frm.rbPlotT.Checked = true;
                frm.Show();
                // X values are OLE Automation dates counted in days, so one hour from t0 is a span
                // of 1/24. Y runs from the lowest value, 20.0, to the highest, 23.0, a span of 3.
                Assert.Equal(t0.ToOADate(), frm.plot_T.XAxes[0].ScaleRange.Min, 6);
                Assert.Equal(1 / 24.0, frm.plot_T.XAxes[0].ScaleRange.Span, 6);
                Assert.Equal(20.0, frm.plot_T.YAxes[0].ScaleRange.Min);
                Assert.Equal(3.0, frm.plot_T.YAxes[0].ScaleRange.Span);
                Assert.Equal(emptyMin, frm.plot_H.YAxes[0].ScaleRange.Min);
                // Index 0 in Controls is the front of the z-order, so the checked plot is the one
                // on top; checking rbPlotH must move plot_H there.
                Assert.Equal(0, frm.Controls.IndexOf(frm.plot_T));
                frm.rbPlotH.Checked = true;
                Assert.Equal(0, frm.Controls.IndexOf(frm.plot_H));
            }
        }
    }
}
