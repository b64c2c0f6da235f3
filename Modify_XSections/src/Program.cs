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
            // With an argument the form does its work and closes in its constructor, so the
            // message loop starts only for a form that is still there.
            FormModify_XSections form = new FormModify_XSections(args);
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
