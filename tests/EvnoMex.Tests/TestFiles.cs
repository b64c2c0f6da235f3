using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share the message loop and the usage service stand-in's port, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvnoMex
{
    /// <summary>
    /// Temporary folders and access to the forms' own members, which the programs reach through
    /// their controls.
    /// </summary>
    static class TestFiles
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "EvnoMexTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        /// <summary>
        /// Runs the action and closes each message box it shows, as a user pressing its button would.
        /// </summary>
        public static void AnswerMessageBoxes(Action action)
        {
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        form.Close();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Calls the form's method of that name that takes that many arguments.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }
    }
}
