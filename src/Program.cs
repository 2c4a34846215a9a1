/*
 * Starts the Windows Forms application and picks one window or process from the first command-line
 * argument.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XML_Parsar
{
    static class Program
    {
        /// <summary>
        /// Error log path beside the executable.
        /// </summary>
        public static string ErrorFilePath = Path.Combine(Application.StartupPath, "ErrorLog.txt");

        /// <summary>
        /// The main entry point for the application: /oval, /update, /script or /search, else the Xml Parsar.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string Start = args.Length > 0 ? args[0] : "";
            // Only the /oval and /update modes open the shared database connection, and they do so
            // before any form is created; other modes leave GlobalDelareration.DBAccess untouched.
            if (Start == "/oval" || Start == "/update")
            {
                GlobalDelareration.DBAccess = new DataAccess(GlobalDelareration.ConnectionString);
                GlobalDelareration.DBAccess.Connect();
            }
            switch (Start)
            {
                case "/oval": Application.Run(new frmOvalParsar()); break;
                // Runs updateProcess directly with no message loop, so Main returns when it
                // finishes.
                case "/update": new frmOvalParsar().updateProcess(); break;
                case "/script": Application.Run(new frmScriptGenerator()); break;
                case "/search": Application.Run(new frmSearch()); break;
                default: Application.Run(new frmXmlReader()); break;
            }
        }
    }
}
