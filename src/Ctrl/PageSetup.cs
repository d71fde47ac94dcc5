using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus;
using SELLEZO.Serial.Modbus.Rtu;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Base of every page: holds the shared client and reload dialog, starts the page's cyclic
    /// frames when it is shown, and owns the page's tooltip.
    /// </summary>
    public class PageSetup : UserControl
    {
        private static float? dpiScale;
        private bool isPanelLock;

        /// <summary>
        /// True while FormFlash hides and shows the page, so visibility handlers can skip it.
        /// </summary>
        protected bool isFlashing = false;

        protected readonly object lockObj = new object();

        public PageSetup()
        {
            ToolHint = new ToolHint();
        }

        public event PageBackHandler BackPage;

        public event EventHandler<ChangePageEventArgs> ChangePage;

        public event EventHandler<UpdateCultureEventArgs> UpdatedCulture;

        public event EventHandler UpdatedUnit;

        public event EventHandler UpdatedToolHint;

        public EacClient Client { get; set; }

        public virtual ReloadDialog DlgReload { get; set; }

        protected ToolHint ToolHint { get; }

        protected AlarmInfos AlarmInfos { get; private set; } = new AlarmInfos();

        /// <summary>
        /// A locked page is disabled and shows the wait cursor.
        /// </summary>
        public virtual bool IsPanelLock
        {
            get
            {
                return isPanelLock;
            }
            set
            {
                isPanelLock = value;
                Enabled = !value;
                Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        public virtual void SetClient(Client client)
        {
            Client = client as EacClient;
        }

        public virtual void SetAlarmInfos(AlarmInfos alarms)
        {
            AlarmInfos = alarms;
        }

        /// <summary>
        /// Re-applies the tooltips in the current language; resources are applied by the callers.
        /// </summary>
        public virtual void ApplyCulture()
        {
            InitToolTip();
        }

        public virtual void UpdateUnit()
        {
        }

        public void UpdateToolHintSetup()
        {
            ToolHint.Active = Settings.Default.IsShowToolTipHint;
        }

        /// <summary>
        /// Redraws the page by hiding and showing it; visibility handlers see isFlashing set.
        /// </summary>
        public virtual void FormFlash()
        {
            isFlashing = true;
            Visible = false;
            Visible = true;
            isFlashing = false;
        }

        protected virtual void InitToolTip()
        {
            UpdateToolHintSetup();
        }

        /// <summary>
        /// Frames the client polls while the page is shown; null stops polling.
        /// </summary>
        protected virtual MessageFramesList GetCyclicMessageFrames()
        {
            return null;
        }

        protected virtual void Modbus_CyclicCompleted(object sender, ReceiveEventArgs e)
        {
        }

        /// <summary>
        /// Starts the page's cyclic frames, but only while the page is really shown, so that of
        /// two pages switched together only the visible one takes the link.
        /// </summary>
        protected virtual void OnVisibleChanged()
        {
            if (Visible && !isFlashing && Client != null)
            {
                Client.CyclicMessageFrames = GetCyclicMessageFrames();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!DesignMode)
            {
                OnVisibleChanged();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                InitToolTip();
            }
        }

        /// <summary>
        /// Shows the reload dialog until the link answers again; a result other than Normal is
        /// passed on as BackPage.
        /// </summary>
        protected PageBackEventArgs.CommsStatus ReloadClient()
        {
            PageBackEventArgs.CommsStatus status = DlgReload?.Reload(Client) ?? PageBackEventArgs.CommsStatus.Offline;
            if (status != PageBackEventArgs.CommsStatus.Normal)
            {
                OnBackPage(new PageBackEventArgs(status));
            }
            return status;
        }

        /// <summary>
        /// Lets images under the control follow a display scale other than 96 dpi.
        /// </summary>
        protected void ApplyDpi(Control control)
        {
            if (DpiScale == 1f)
            {
                return;
            }
            if (control.BackgroundImage != null)
            {
                control.BackgroundImageLayout = ImageLayout.Zoom;
            }
            foreach (Control child in control.Controls)
            {
                ApplyDpi(child);
            }
        }

        internal static float DpiScale
        {
            get
            {
                if (dpiScale == null)
                {
                    using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        dpiScale = g.DpiX / 96f;
                    }
                }
                return dpiScale.Value;
            }
        }

        protected virtual void OnBackPage(PageBackEventArgs e)
        {
            BackPage?.Invoke(this, e);
        }

        protected void OnChangePage(ChangePageEventArgs e)
        {
            ChangePage?.Invoke(this, e);
        }

        protected void OnUpdatedCulture(UpdateCultureEventArgs e)
        {
            OnUpdatedCulture(this, e);
        }

        protected void OnUpdatedCulture(object sender, UpdateCultureEventArgs e)
        {
            UpdatedCulture?.Invoke(sender, e);
        }

        protected void OnUpdatedUnit(EventArgs e)
        {
            UpdatedUnit?.Invoke(this, e);
        }

        protected void OnUpdatedToolHint(EventArgs e)
        {
            UpdatedToolHint?.Invoke(this, e);
        }
    }
}
