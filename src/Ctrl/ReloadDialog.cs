using SELLEZO.Serial.Modbus;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Modal window shown while a lost link is retried. It reads the controller image once a
    /// second until a read succeeds (Normal) or the user cancels (Offline). One instance is shared
    /// by all pages.
    /// </summary>
    public class ReloadDialog : Form
    {
        private readonly Label LabelMessage = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Button ButtonCancel = new Button { Dock = DockStyle.Bottom, Height = 30, DialogResult = DialogResult.Cancel };
        private readonly System.Windows.Forms.Timer RetryTimer = new System.Windows.Forms.Timer { Interval = 1000 };
        private EacClient client;
        private bool isTrying;

        public ReloadDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);
            CancelButton = ButtonCancel;
            Controls.Add(LabelMessage);
            Controls.Add(ButtonCancel);
            RetryTimer.Tick += (s, e) => Retry();
        }

        /// <summary>
        /// Shows the window until the link answers again or the user cancels. The client is kept
        /// offline (no cyclic polling) while it is shown.
        /// </summary>
        public PageBackEventArgs.CommsStatus Reload(EacClient client)
        {
            if (client == null)
            {
                return PageBackEventArgs.CommsStatus.Offline;
            }
            this.client = client;
            client.IsOffline = true;
            Text = Properties.Resources.DlgReloadTitle;
            LabelMessage.Text = Properties.Resources.DlgReloadMessage;
            ButtonCancel.Text = Properties.Resources.DlgReloadButtonCancel;
            RetryTimer.Start();
            DialogResult result = ShowDialog();
            RetryTimer.Stop();
            if (result != DialogResult.OK)
            {
                return PageBackEventArgs.CommsStatus.Offline;
            }
            client.IsOffline = false;
            return PageBackEventArgs.CommsStatus.Normal;
        }

        private async void Retry()
        {
            if (isTrying)
            {
                return;
            }
            isTrying = true;
            EacClient target = client;
            // Reading the whole image both checks the link and refreshes what the pages show.
            ErrorCode result = await Task.Run(() => target.ReadImage());
            isTrying = false;
            if (result == ErrorCode.None && Visible)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
