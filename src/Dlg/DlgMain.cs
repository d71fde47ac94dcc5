/*
 * Builds the main window in code: a menu strip with two check buttons over two full-size pages, of
 * which at most one is visible at a time. Both pages get the same client, reload dialog and alarm
 * texts. SwitchPage swaps the visible page, but only after the controller accepts the matching
 * mode: test mode for the setup page, monitor mode for the monitor page. Events from the setup
 * page can open the monitor's alarm tab, re-apply the language, or refresh the monitor's tool
 * hints. A lost link from either page aborts the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Properties;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// メイン画面: a top menu switches between the setup page and the monitor page; both pages
    /// share the client, the reload dialog and the alarm texts. It closes when the link is lost.
    /// </summary>
    public partial class DlgMain : Form
    {
        /// <summary>
        /// Page names the pages pass to the main window through ChangePageEventArgs.
        /// </summary>
        public enum Page
        {
            EasySetup,
            Monitor,
            AlarmMonitor,
        }

        public enum Command
        {
            ShowAlarmTab,
        }

        /// <summary>
        /// Handed to both pages and closed in Dispose, so the link lasts exactly as long as this
        /// window.
        /// </summary>
        private readonly EacClient client;
        private readonly ReloadDialog dlgReload = new ReloadDialog();
        /// <summary>
        /// Both pages start hidden, so until the first successful SwitchPage no page counts as the
        /// current one.
        /// </summary>
        internal readonly PageEasySetup pageEasySetup = new PageEasySetup { Dock = DockStyle.Fill, Visible = false };
        internal readonly PageMonitor pageMonitor = new PageMonitor { Dock = DockStyle.Fill, Visible = false };
        private readonly Panel PanelMenu = new Panel { Dock = DockStyle.Top, Height = 56 };
        private readonly MainCheckButton ButtonSetup = new MainCheckButton { Location = new Point(12, 8), Size = new Size(140, 40) };
        private readonly MainCheckButton ButtonMonitor = new MainCheckButton { Location = new Point(164, 8), Size = new Size(140, 40) };

        public DlgMain(EacClient client, Parameters param, MaintenanceList mainteList, AlarmInfos alarms)
        {
            this.client = client;
            Text = "Actuator Setup Tool Ver. " + Mac.AppliVersion;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1024, 760);
            ButtonSetup.Click += (s, e) => SwitchPage(Page.EasySetup);
            ButtonMonitor.Click += (s, e) => SwitchPage(Page.Monitor);
            PanelMenu.Controls.AddRange(new Control[] { ButtonSetup, ButtonMonitor });
            Controls.Add(pageEasySetup);
            Controls.Add(pageMonitor);
            // WinForms docks the control added last first, so the menu panel takes the top strip
            // and the Fill pages share the rest.
            Controls.Add(PanelMenu);
            SetMenuText();

            // Every page gets the same reload dialog instance and the same BackPage handler.
            foreach (PageSetup page in new PageSetup[] { pageEasySetup, pageMonitor })
            {
                page.DlgReload = dlgReload;
                page.SetClient(client);
                page.SetAlarmInfos(alarms);
                page.BackPage += Page_BackPage;
            }
            pageEasySetup.InitParams(param, mainteList);
            pageMonitor.InitParams(param, mainteList);
            pageEasySetup.ChangePage += PageEasySetup_ChangePage;
            pageEasySetup.UpdatedCulture += PageEasySetup_UpdatedCulture;
            // A tool hint change made on the setup page is mirrored on the monitor page.
            pageEasySetup.UpdatedToolHint += (s, e) => pageMonitor.UpdateToolHintSetup();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The setup page comes first; where test mode is refused, the monitor page does.
            if (!SwitchPage(Page.EasySetup))
            {
                SwitchPage(Page.Monitor);
            }
        }

        /// <summary>
        /// Shows the page after the mode change it needs is confirmed. Refused while the shown
        /// page is locked, or when a running wave capture is not to be stopped.
        /// </summary>
        internal bool SwitchPage(Page page)
        {
            PageSetup next = page == Page.EasySetup ? (PageSetup)pageEasySetup : pageMonitor;
            // This is null before the first switch. CanLeaveMonitor(null) returns true and no page
            // is hidden.
            PageSetup current = pageEasySetup.Visible ? (PageSetup)pageEasySetup : pageMonitor.Visible ? pageMonitor : null;
            // Asking for the page already shown returns true without sending any mode request.
            bool isShown = next == current;
            // The conditions are checked in order: lock, then the wave capture question (which may
            // stop the capture), then the controller mode request. A refusal at any step skips the
            // later ones.
            if (!isShown && current?.IsPanelLock != true && CanLeaveMonitor(current)
                && (next == pageEasySetup ? ChangeProductMode.SetTestMode(client) : ChangeProductMode.SetMonitorMode(client)))
            {
                if (current != null)
                {
                    current.Visible = false;
                }
                next.Visible = true;
                isShown = true;
            }
            // The button checks are taken from page visibility on every call, so they show the
            // visible page whether or not the switch happened.
            ButtonSetup.Checked = pageEasySetup.Visible;
            ButtonMonitor.Checked = pageMonitor.Visible;
            return isShown;
        }

        private bool CanLeaveMonitor(PageSetup current)
        {
            // Only leaving the monitor page while a wave capture runs needs confirmation.
            if (current != pageMonitor || !pageMonitor.DuringWaveMonitor)
            {
                return true;
            }
            // Any answer other than OK keeps the capture running and refuses the switch.
            if (TopMostMessageBox.Show(Resources.MsgConfirmStopWaveMonitor, Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
            {
                return false;
            }
            pageMonitor.StopWaveMonitor();
            return true;
        }

        private void SetMenuText()
        {
            ButtonSetup.Text = Resources.DlgMainButtonSetup;
            ButtonMonitor.Text = Resources.DlgMainButtonMonitor;
        }

        private void PageEasySetup_ChangePage(object sender, ChangePageEventArgs e)
        {
            // The alarm tab is opened only if the monitor page could actually be shown.
            if (e.Page == Page.AlarmMonitor && SwitchPage(Page.Monitor))
            {
                pageMonitor.ShowAlarmTab();
            }
        }

        private void PageEasySetup_UpdatedCulture(object sender, UpdateCultureEventArgs e)
        {
            // The setup page that raised the event is not re-applied here. Only this window, the
            // monitor page and the menu captions are.
            Common.ApplyResources(this, e.Language);
            pageMonitor.ApplyCulture();
            SetMenuText();
            pageMonitor.FormFlash();
        }

        private void Page_BackPage(object sender, PageBackEventArgs e)
        {
            // The link is lost: back to the connection window.
            if (e.Status != PageBackEventArgs.CommsStatus.Normal)
            {
                // Setting DialogResult on a form shown with ShowDialog ends the modal loop, so the
                // window closes with Abort.
                DialogResult = DialogResult.Abort;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The capture is stopped without confirmation and before base raises FormClosing.
            if (pageMonitor.DuringWaveMonitor)
            {
                pageMonitor.StopWaveMonitor();
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Persists the user settings once the window has closed.
            Settings.Default.Save();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The link ends with the window, whether or not it was shown and closed.
            if (disposing)
            {
                // Runs only on an explicit Dispose, not from the finalizer path.
                client.Close();
            }
            base.Dispose(disposing);
        }
    }
}
