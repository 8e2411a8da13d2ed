using System;
using System.IO;
using System.Windows.Forms;

namespace ChurchCerts
{
    public static class Program
    {
        #region Declarations
        //the program's folder, where ChurchCerts.mdb lies
        public static string apppath = Application.StartupPath;
        //the folder of the certificate templates and of the certificates written from them
        public static string ReportPath = Path.Combine(apppath, "Reports") + Path.DirectorySeparatorChar;
        #endregion

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
