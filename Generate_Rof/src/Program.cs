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
            // of them. With an argument the form does its work and closes in its constructor, so the
            // message loop starts only for a form that is still there.
            FormGenerate_Rof form = new FormGenerate_Rof(args);
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
