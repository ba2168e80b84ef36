/*
 * Runs Form1 only when no other process holds the mutex named after the product; otherwise it
 * shows a settings-supplied message and exits.
 */
using OfficePrinter.Properties;
using System;
using System.Threading;
using System.Windows.Forms;

namespace OfficePrinter
{
    static class Program
    {
        [STAThread]
        static void Main(string[] arg)
        {
            Mutex mutex = new Mutex(false, Application.ProductName);
            // A zero timeout returns immediately, and false means another instance already owns
            // the mutex.
            if (!mutex.WaitOne(0, false))
            {
                MessageBox.Show(Settings.Default.stProcessError, Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
            mutex.ReleaseMutex();
        }
    }
}
