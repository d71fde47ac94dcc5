using System;
using System.Threading;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Dlg;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Simulation;

namespace SELLEZO.p5069_62.Tests.Dlg
{
    /// <summary>
    /// The program as the start window joins it, on the simulated controller with its starting
    /// values and the settings' defaults; message boxes are answered OK (or Yes) unless a test
    /// answers them itself.
    /// </summary>
    internal static class Connected
    {
        internal static DlgMain Open()
        {
            Settings.Default.Reset();
            ActuatorController.Instance.Silent = false;
            ActuatorController.Instance.Load();
            TopMostMessageBox.Answer = (text, caption, buttons) => buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            return new DlgTop().Connect("SIM1", 1);
        }

        /// <summary>
        /// Opens the main window and waits until its first page has finished its start-up writes.
        /// </summary>
        internal static DlgMain Show()
        {
            DlgMain main = Open();
            main.Show();
            WaitFor(() => main.pageEasySetup.Visible && !main.pageEasySetup.IsPanelLock);
            return main;
        }

        /// <summary>
        /// Runs the message loop, so that replies reach the pages, until the condition holds.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }
    }
}
