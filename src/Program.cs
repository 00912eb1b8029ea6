/*
 * Starts the desktop app with visual styles and GDI+ text rendering, running the Bralalin window
 * as its message loop.
 */
using System;
using System.Windows.Forms;

namespace Bralalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Bralalin());
        }
    }
}
