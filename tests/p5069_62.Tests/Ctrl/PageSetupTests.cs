/*
 * Tests how a page starts its cyclic frames and handles failed replies. The nested subclass calls
 * the cyclic handler with a timeout, so failures can be fed in without traffic. After one failure
 * beyond TimeoutCount the page turns to its reload dialog. On the open simulator link the dialog
 * reconnects. When cancelled, the client goes offline and BackPage reports the offline status.
 */
using System;
using System.Windows.Forms;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Dlg;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Ctrl
{
    public class PageSetupTests
    {
        /// <summary>
        /// Lets a test feed replies to the page's cyclic handler.
        /// </summary>
        private class WaveMonitor : PageWaveMonitor
        {
            /// <summary>
            /// A Timeout error with no data stands for one failed reply.
            /// </summary>
            internal void Fail() => Modbus_CyclicCompleted(this, new ReceiveEventArgs(ErrorCode.Timeout, null));
        }

        [Fact]
        public void OnlyAVisiblePageStartsItsCyclicFrames()
        {
            var client = new EacClient();
            var page = new PageWaveMonitor();
            page.SetClient(client);

            // A hidden page leaves CyclicMessageFrames null. Once the page is visible, its first
            // frame uses the Diagnostics function code.
            page.Visible = false;
            page.StartCyclicComms();
            Assert.Null(client.CyclicMessageFrames);

            page.Visible = true;
            page.StartCyclicComms();
            Assert.Equal(FunctionCode.Diagnostics, client.CyclicMessageFrames[0][0].FunctionCode);
        }

        [Fact]
        public void RepeatedFailuresReconnectThroughTheReloadDialog()
        {
            var client = new EacClient();
            Assert.Equal(ErrorCode.None, client.Open("SIM1", 1));
            try
            {
                Assert.Equal(ErrorCode.None, client.ReadImage());
                var page = new WaveMonitor { DlgReload = new ReloadDialog() };
                page.SetClient(client);
                page.InitParams(null, null);
                bool back = false;
                page.BackPage += (s, e) => back = true;

                // Running TimeoutCount + 1 times passes the configured count by one failure.
                for (int i = 0; i <= Settings.Default.TimeoutCount; i++)
                {
                    page.Fail();
                }

                // The link answers again, so the page keeps it and polling may resume.
                Assert.False(client.IsOffline);
                Assert.False(back);
            }
            finally
            {
                client.Close();
            }
        }

        [Fact]
        public void CancellingTheReloadGivesTheLinkUp()
        {
            var client = new EacClient();
            var dialog = new ReloadDialog();
            var page = new WaveMonitor { DlgReload = dialog };
            page.SetClient(client);
            page.InitParams(null, null);
            PageBackEventArgs back = null;
            page.BackPage += (s, e) => back = e;
            // A WinForms timer ticks on the modal dialog's own message loop and cancels the dialog
            // after 1.5 s.
            var cancel = new Timer { Interval = 1500 };
            cancel.Tick += (s, e) =>
            {
                cancel.Stop();
                dialog.DialogResult = DialogResult.Cancel;
            };
            cancel.Start();

            // Never opened, so no retry succeeds until the user cancels.
            for (int i = 0; i <= Settings.Default.TimeoutCount; i++)
            {
                page.Fail();
            }

            Assert.Equal(PageBackEventArgs.CommsStatus.Offline, back?.Status);
            Assert.True(client.IsOffline);
        }
    }
}
