/*
 * Test helpers: the one main window all tests share, as the program starts it, a wait that
 * pumps the window's messages until a condition holds, and reflection into the forms' private
 * fields and handlers.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrisaRo.Tests
{
    public static class TestHost
    {
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static BrisaRo.Main main;

        /// <summary>
        /// The main window, created and shown once.
        /// </summary>
        public static BrisaRo.Main Main
        {
            get
            {
                if (main == null)
                {
                    main = new BrisaRo.Main();
                    main.Show();
                    Pump();
                }
                return main;
            }
        }

        /// <summary>
        /// A field of o, or a static one of o when o is a Type.
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            return (T)(o as Type ?? o.GetType()).GetField(field, Any).GetValue(o is Type ? null : o);
        }

        /// <summary>
        /// Runs o's event handler of that name with sender and empty arguments.
        /// </summary>
        public static void Call(object o, string handler, object sender = null)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        public static void Pump()
        {
            Application.DoEvents();
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }
    }
}
