using App.Api;
using App.Tools;
using System;
using System.IO;
using System.Windows.Forms;

namespace App
{
    static class Program
    {
        /// <summary>
        /// Every path in the program is relative to the output folder, which is made the working
        /// directory here.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!File.Exists("db.db"))
            {
                new Db.sqlite().execute(File.ReadAllText("db.sql"));
            }
            // DllHelper.getDlls reads this folder before the first plug-in is downloaded.
            Directory.CreateDirectory("post");
            DbUpdate.Backup();
            if (DbUpdate.Need_Update_1_7())
            {
                DbUpdate.Update_1_7();
            }
            if (DbUpdate.Need_Update_1_7_1())
            {
                DbUpdate.Update_1_7_1();
            }
            // APP_BASEURL points the program at another service, such as the stand-in on this
            // machine.
            string baseurl = Environment.GetEnvironmentVariable("APP_BASEURL");
            if (!string.IsNullOrEmpty(baseurl))
            {
                Apiconfig.baseurl = baseurl;
            }
            if (new Login().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Form1());
            }
        }
    }
}
