/*
 * Run with no arguments, it starts SliderPartyLauncher.exe from the startup folder and exits; with
 * arguments, it sets up Windows Forms and passes them to ClientMain.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using WelmeTix.Interfaces;
using WelmeTix.Forms;


namespace WelmeTix
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var launcherPath = Application.StartupPath + @"\SliderPartyLauncher.exe";

            if (args.Length == 0)
            {
                Process.Start(launcherPath, "");
                return;  
            }

            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault must run before any window is created, so both
            // calls precede constructing ClientMain.
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new ClientMain(args);

            form.Start();
        }
    }
}
