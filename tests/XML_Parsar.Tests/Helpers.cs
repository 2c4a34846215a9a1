/*
 * Ui reaches a form's private fields and methods by reflection and, while an action runs, closes
 * the message boxes and fills the file dialogs that the action opens. Files gives the output
 * folder, fresh temporary folders, a connected DataAccess on a new database built from the shipped
 * schema, and copies of the sample site files dated into a day range. Tests run one at a time
 * because several of them set GlobalDelareration's static fields and rewrite shared files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XML_Parsar;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XML_Parsar.Tests
{
    /// <summary>Reaches the forms' own members and answers their message boxes.</summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Members).GetValue(form);

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException if the form has overloads of that
        /// name. An exception thrown by the method arrives wrapped in TargetInvocationException.
        /// </summary>
        public static object Call(object form, string name, params object[] args) => form.GetType().GetMethod(name, Members).Invoke(form, args);

        public static void Click(object form, string handler) => Call(form, handler, null, EventArgs.Empty);

        /// <summary>Runs the action, closing each message box it shows and answering a file dialog with saveAs; returns the boxes' texts.</summary>
        public static List<string> Messages(Action action, string saveAs = null)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on this thread. A modal box or dialog shown by the
            // action runs its own message loop, which lets the ticks through while the action is
            // still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Boxes and dialogs are found by the names of private types and fields of the
                // Windows Forms implementation in use; setting DialogResult closes a modal form.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                    box.DialogResult = DialogResult.OK;
                }
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
                {
                    // The dialog window's owner field holds the FileDialog. Typing saveAs into its
                    // file name box and pressing its Open or Save button hands that path back to
                    // the caller.
                    object files = dialog.GetType().GetField("owner", Members).GetValue(dialog);
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(files)).Text = saveAs;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(files)).PerformClick();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }
    }

    static class Files
    {
        public static string Output => AppDomain.CurrentDomain.BaseDirectory;

        public static string Data(string name) => Path.Combine(Output, "data", name);

        public static string Temp()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xml-parsar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A connected DataAccess on a new database in dir, made from the program's schema.</summary>
        public static DataAccess Database(string dir)
        {
            Directory.CreateDirectory(dir);
            string schema = Path.Combine(Output, "Database", "OvalDef.sql");
            // The schema is copied beside the database file because the SQLite-backed Database
            // builds a missing .mdf from the .sql of the same name. When dir is the output's own
            // Database folder, the copy is skipped, since File.Copy would refuse to copy the file
            // onto itself.
            if (Path.GetFullPath(dir) != Path.GetDirectoryName(schema)) File.Copy(schema, Path.Combine(dir, "OvalDef.sql"), true);
            // Deleting the old file, which does nothing if none exists, makes Connect rebuild the
            // tables from the schema, so each database starts empty.
            File.Delete(Path.Combine(dir, "OvalDef.mdf"));
            DataAccess db = new DataAccess("Server=.\\SADATABASE;AttachDbFilename=" + dir + "\\OvalDef.mdf; Database=OvalDef; Trusted_Connection=Yes;");
            db.Connect();
            return db;
        }

        /// <summary>The OVAL sites' data folder, its files last written 40 days ago (the 30-60 range).</summary>
        public static string SitesData()
        {
            string dir = Temp();
            foreach (string file in Directory.GetFiles(Data("sites")))
            {
                string copy = Path.Combine(dir, Path.GetFileName(file));
                File.Copy(file, copy);
                File.SetLastWriteTime(copy, DateTime.Now.AddDays(-40));
            }
            return dir;
        }

        public static string Repository
        {
            get
            {
                // Walks up from the output folder to the first folder that holds a stubs folder.
                // TrimEnd drops the trailing slash; without it, GetDirectoryName would return the
                // same folder and the loop would not climb.
                string dir = Output;
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }
    }
}
