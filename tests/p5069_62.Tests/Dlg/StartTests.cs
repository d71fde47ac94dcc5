/*
 * Tests run a simulated actuator controller through the main dialog. They connect, check the
 * register image the pages receive, and switch pages under panel locks and confirmation prompts.
 * State in the controller singleton and in the TopMostMessageBox.Answer hook is static and
 * persists between tests.
 */
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Dlg;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Simulation;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Dlg
{
    public class StartTests
    {
        [Fact]
        public void ConnectingHandsThePagesTheClientWithTheControllersImage()
        {
            using (DlgMain main = Connected.Open())
            {
                EacClient client = main.pageEasySetup.Client;
                Assert.NotNull(client);
                Assert.Same(client, main.pageMonitor.Client);
                // The client's register image must hold the same dword at offset 132 as the
                // simulator itself.
                Assert.Equal(ActuatorController.Instance.ReadDWord(132), client.Register.ReadDWord(132));
            }
        }

        [Fact]
        public void AControllerThatDoesNotAnswerIsReportedAndNoWindowOpens()
        {
            string shown = null;
            Connected.Open().Dispose();
            TopMostMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
            // With Silent set the simulator does not answer; the finally block clears it so later
            // tests connect normally.
            ActuatorController.Instance.Silent = true;
            try
            {
                // Connect returns null instead of a dialog when the controller stays silent.
                Assert.Null(new DlgTop().Connect("SIM1", 1));
                Assert.Equal(Resources.ControllerNotFound, shown);
            }
            finally
            {
                ActuatorController.Instance.Silent = false;
            }
        }

        [Fact]
        public void PagesSwitchOnlyWhenUnlockedAndConfirmed()
        {
            using (DlgMain main = Connected.Show())
            {
                main.pageEasySetup.IsPanelLock = true;
                // A locked setup panel refuses the switch, so the setup page stays visible.
                Assert.False(main.SwitchPage(DlgMain.Page.Monitor));
                Assert.True(main.pageEasySetup.Visible);

                main.pageEasySetup.IsPanelLock = false;
                Assert.True(main.SwitchPage(DlgMain.Page.Monitor));
                Assert.True(main.pageMonitor.Visible);
                Assert.False(main.pageEasySetup.Visible);

                // Coil 0x30 clear: going back to the setup page asks first.
                TopMostMessageBox.Answer = (text, caption, buttons) => DialogResult.Cancel;
                // Cancel declines the prompt, so the switch fails and the monitor page stays.
                Assert.False(main.SwitchPage(DlgMain.Page.EasySetup));
                Assert.True(main.pageMonitor.Visible);
            }
        }
    }
}
