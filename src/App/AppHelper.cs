/*
 * Provides two shared helpers for a WinForms program: the folder of the running assembly, computed
 * once and returned with a trailing backslash, and three modal prompt dialogs. Each prompt builds
 * a fixed 220 by 150 form in code with a hint label, one input control and OK/Cancel buttons. It
 * shows the form modally and disposes it in a finally block. The text prompt returns the typed
 * string or an empty string; the two date/time prompts return the picked value or the caller's
 * default.
 */
using System;
using System.IO;        // StreamReader
using System.Windows.Forms;
using System.Reflection;

namespace App
{
    class AppHelper
    {
        /// <summary>
        /// Cached folder path; an empty string means it has not been computed yet, and once set it
        /// always ends in a backslash, so it is never empty again.
        /// </summary>
        static String spath = "";

        public static void InitPath()
        {
            String p;
            // CodeBase is given as a URI, so the directory string can start with a file: prefix
            // that has to be removed.
            p = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            // The first Replace strips the prefix together with its backslash and the second
            // strips any bare file: that is left; for example file:\C:\Tools becomes C:\Tools, and
            // the next line makes it C:\Tools\.
            spath = p.Replace("file:\\", "").Replace("file:", "");
            spath = spath + "\\";
        }

        public static String Path
        {
            get
            {
                // Only the first read runs InitPath; later reads reuse the cached value.
                if (spath == "")
                    InitPath();
                return spath;
            }
        }

        // InputBox method for getting a string      
        public static string InputBox(string Caption, string Hint, string Default)
        {
            Form testDialog = new Form();
            testDialog.MinimizeBox = false;
            testDialog.MaximizeBox = false;
            testDialog.StartPosition = FormStartPosition.CenterScreen;
            testDialog.Width = 220;
            testDialog.Height = 150;
            testDialog.Text = Caption;
            // Show testDialog as a modal dialog and determine if DialogResult = OK.
            Label textLabel = new Label() { Text = Hint, Left = 10, Top = 20, Parent = testDialog, AutoSize = true };
            TextBox textBox = new TextBox() { Left = 30, Top = 45, Width = 160, Parent = testDialog, Text = Default };
            textBox.SelectAll();
            Button confirmation = new Button() { Left = 30, Top = 80, Parent = testDialog, Text = "OK" };
            // Enter presses OK, and giving each button a DialogResult makes a click close the
            // modal dialog with that result.
            testDialog.AcceptButton = confirmation;
            confirmation.DialogResult = DialogResult.OK;
            Button abort = new Button() { Left = 120, Top = 80, Parent = testDialog, Text = "Cancel" };
            abort.DialogResult = DialogResult.Cancel;
            try
            {
                // Cancel and closing the window both give a result other than OK, so the caller
                // gets an empty string, the same as an OK with an empty box.
                if (testDialog.ShowDialog() == DialogResult.OK)
                {
                    // Read the contents of testDialog's TextBox.
                    return textBox.Text;
                }
                else
                {
                    return "";
                }
            }
            finally
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here, after the text box value has already been read for the return.
                testDialog.Dispose();
            }
        }

        // InputBox method for getting a datetime    
        public static DateTime InputTimeBox(string Caption, string Hint, DateTime Default)
        {
            Form testDialog = new Form();
            testDialog.MinimizeBox = false;
            testDialog.MaximizeBox = false;
            testDialog.StartPosition = FormStartPosition.CenterScreen;
            testDialog.Width = 220;
            testDialog.Height = 150;
            testDialog.Text = Caption;
            // Show testDialog as a modal dialog and determine if DialogResult = OK.
            Label textLabel = new Label() { Text = Hint, Left = 10, Top = 20, Parent = testDialog, AutoSize = true };
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.Left = 30;
            dtp.Top = 45;
            dtp.Width = 160;
            dtp.Height = 22;
            dtp.Parent = testDialog;
            dtp.ShowUpDown = true;
            // Only hours and minutes are shown and editable, so the date part of the result is the
            // one carried in Default.
            dtp.CustomFormat = "HH:mm";
            // Default must lie within the picker's MinDate to MaxDate range, or this assignment
            // throws.
            dtp.Value = Default;
            Button confirmation = new Button() { Left = 30, Top = 80, Parent = testDialog, Text = "OK" };
            testDialog.AcceptButton = confirmation;
            confirmation.DialogResult = DialogResult.OK;
            Button abort = new Button() { Left = 120, Top = 80, Parent = testDialog, Text = "Cancel" };
            abort.DialogResult = DialogResult.Cancel;
            try
            {
                if (testDialog.ShowDialog() == DialogResult.OK)
                {
                    return dtp.Value;
                }
                else
                {
                    return Default;
                }
            }
            finally
            {
                testDialog.Dispose();
            }
        }

        // InputBox method for getting a datetime    
        public static DateTime InputDateTimeBox(string Caption, string Hint, DateTime Default)
        {
            Form testDialog = new Form();
            testDialog.MinimizeBox = false;
            testDialog.MaximizeBox = false;
            testDialog.StartPosition = FormStartPosition.CenterScreen;
            testDialog.Width = 220;
            testDialog.Height = 150;
            testDialog.Text = Caption;
            // Show testDialog as a modal dialog and determine if DialogResult = OK.
            Label textLabel = new Label() { Text = Hint, Left = 10, Top = 20, Parent = testDialog, AutoSize = true };
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.Left = 30;
            dtp.Top = 45;
            dtp.Width = 160;
            dtp.Height = 22;
            dtp.Parent = testDialog;
            dtp.ShowUpDown = true;
            // Unlike InputTimeBox, this format also shows the month name, day and year, so the
            // spinner lets the user change the date as well as the time.
            dtp.CustomFormat = "HH:mm MMMM dd, yyyy";
            dtp.Value = Default;
            Button confirmation = new Button() { Left = 30, Top = 80, Parent = testDialog, Text = "OK" };
            testDialog.AcceptButton = confirmation;
            confirmation.DialogResult = DialogResult.OK;
            Button abort = new Button() { Left = 120, Top = 80, Parent = testDialog, Text = "Cancel" };
            abort.DialogResult = DialogResult.Cancel;
            try
            {
                if (testDialog.ShowDialog() == DialogResult.OK)
                {
                    return dtp.Value;
                }
                else
                {
                    return Default;
                }
            }
            finally
            {
                testDialog.Dispose();
            }
        }
    }
}
