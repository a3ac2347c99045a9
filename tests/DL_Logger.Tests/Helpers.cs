using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DL_Logger.Tests
{
    static class Helpers
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The forms keep most of their controls private; tests read them as the user sees them.
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        /// <summary>Keeps this thread's message loop turning until done() holds or 20 s pass.</summary>
        public static bool Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
                if (done()) return true;
            }
            return false;
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        /// <summary>
        /// Runs action on this thread. Each modal dialog it opens (a message box, an input box) is
        /// handed to answer and then closed with OK; the texts they showed are returned.
        /// </summary>
        public static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                    {
                        FieldInfo message = f.GetType().GetField("msgbox_text", Any);
                        texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                        if (answer != null) answer(f);
                        f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>A fresh folder for a project file or a database.</summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dl_logger_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The program's folder (AppHelper.Path): the tests run the program from here.</summary>
        public static string AppDir
        {
            get { return Path.GetDirectoryName(new Uri(typeof(frmAbout).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// A device of the device stand-in (stubs/DeviceSim/devices.txt, which .ci/run starts it
        /// with): model, MAC, alias, address and unit.
        /// </summary>
        public static string[] SimDevice(string model)
        {
            return File.ReadAllLines(Path.Combine(AppDir, "devices.txt")).Select(l => l.Split(';')).First(d => d[0] == model);
        }

        public static string LanguageFile
        {
            get { return Path.Combine(AppDir, "language", "default.xml"); }
        }
    }
}
