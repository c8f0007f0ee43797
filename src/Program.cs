/*
 * Entry point: starts Windows Forms and runs the main window. It lives apart from Main because a
 * class named Main cannot hold a method Main.
 */
using System;
using System.Windows.Forms;

namespace BrisaRo
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BrisaRo.Main());
        }
    }
}
