using System;
using System.Windows.Forms;

namespace EvnoMex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Command-line arguments go unchanged to the main form, so the form owns any parsing
            // of them.
            Application.Run(new FormGenerate_Rof(args));
        }
    }
}
