/*
 * Test helpers: the one main window all tests share, as the program starts it, and a wait that
 * pumps the window's messages until a condition holds.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrisaRo.Tests
{
    public static class TestHost
    {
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
