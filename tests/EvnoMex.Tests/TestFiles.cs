using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// Calls the form's method of that name that takes that many arguments.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }
    }
}
