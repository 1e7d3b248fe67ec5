using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GlobalConfiguration;

[assembly: InternalsVisibleTo("Dranefen.Tests")]

namespace ImageBasket
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: the main window, after the splash.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!VersionValidator.Validate())
                return;

            MainForm mainForm = new MainForm(true);
            mainForm.SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);
            Application.Run(mainForm);
        }
    }
}
