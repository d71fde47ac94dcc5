/*
 * Builds an options dialog in code. Three tabs each host one settings page, with Close and Export
 * buttons below. The reload dialog and the client set on the dialog are passed to every page. Page
 * events are forwarded to the owner. A language change from the basic page first switches the
 * thread and resource culture, then re-applies all pages and this dialog's captions. Export writes
 * the three pages' sections, in tab order, to a chosen text file. Closing saves the basic and
 * maintenance changes and user settings, then lets the parameter page report the link status,
 * raising BackPage if it is not Normal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// オプション画面: the basic settings, the parameter grid and the maintenance page in tabs, and
    /// the export of all three as a text file. Page events are passed on to the owner.
    /// </summary>
    public class DlgOptionSetup : Form
    {
        private readonly SELLEZO.Forms.TabPages TabOption = new SELLEZO.Forms.TabPages { Dock = DockStyle.Fill, TabMargin = 30 };
        private readonly TabPage TabBasic = new TabPage { BackColor = Color.White };
        private readonly TabPage TabParameter = new TabPage { BackColor = Color.White };
        private readonly TabPage TabMainte = new TabPage { BackColor = Color.White };
        internal readonly PageOptionSetupBasic pageOptionSetupBasic = new PageOptionSetupBasic { Dock = DockStyle.Fill };
        internal readonly PageOptionSetupParameter pageOptionSetupParameter = new PageOptionSetupParameter { Dock = DockStyle.Fill };
        internal readonly PageOptionMainte pageOptionMainte = new PageOptionMainte { Dock = DockStyle.Fill };
        /// <summary>
        /// With RightToLeft flow the first control added sits at the right, so Close ends up right
        /// of Export.
        /// </summary>
        private readonly FlowLayoutPanel PanelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        private readonly Button ButtonClose = new Button { Size = new Size(120, 30) };
        private readonly Button ButtonExport = new Button { Size = new Size(120, 30) };

        /// <summary>
        /// Captions indexed by the Language enum; the pages' resx have no caption of their own.
        /// </summary>
        private readonly List<string> textBasic = new List<string> { "Basic", "基本設定" };
        private readonly List<string> textParameter = new List<string> { "Parameter", "パラメータ" };
        private readonly List<string> textMainte = new List<string> { "Maintenance", "メンテナンス" };
        private readonly List<string> textExport = new List<string> { "Export", "エクスポート" };
        private readonly List<string> textClose = new List<string> { "Close", "閉じる" };

        /// <summary>
        /// True while the closing work runs, so a Close called by a BackPage listener does not
        /// repeat it.
        /// </summary>
        private bool isClosing = false;

        /// <summary>
        /// Null until the DlgReload setter runs; the pages receive it only through that setter.
        /// </summary>
        private ReloadDialog dlgReload;

        public event EventHandler UpdatedUnit;
        public event EventHandler WriteParametersCompleted;
        public event EventHandler<UpdateCultureEventArgs> UpdatedCulture;
        public event PageBackHandler BackPage;
        public event EventHandler UpdatedToolHint;

        public DlgOptionSetup()
        {
            ClientSize = new Size(820, 620);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            BackColor = Color.White;

            TabBasic.Controls.Add(pageOptionSetupBasic);
            TabParameter.Controls.Add(pageOptionSetupParameter);
            TabMainte.Controls.Add(pageOptionMainte);
            // With SizeMode Fixed every tab header is 160 by 30 whatever its caption length.
            TabOption.TabControl.ItemSize = new Size(160, 30);
            TabOption.TabControl.SizeMode = TabSizeMode.Fixed;
            TabOption.TabControl.TabPages.AddRange(new TabPage[] { TabBasic, TabParameter, TabMainte });
            PanelButtons.Controls.AddRange(new Control[] { ButtonClose, ButtonExport });
            Controls.Add(TabOption);
            // The control added last docks first, so the button strip takes the bottom and the
            // tabs fill what remains.
            Controls.Add(PanelButtons);
            SetTexts();

            // These forwards keep the page as sender, whereas UpdatedCulture and UpdatedToolHint
            // are raised with this dialog as sender.
            pageOptionSetupBasic.UpdatedUnit += (s, e) => UpdatedUnit?.Invoke(s, e);
            pageOptionSetupBasic.UpdatedCulture += Page_UpdatedCulture;
            pageOptionSetupBasic.UpdatedToolHint += Page_UpdatedToolHint;
            pageOptionSetupParameter.WriteParametersCompleted += (s, e) => WriteParametersCompleted?.Invoke(s, e);
            pageOptionMainte.WriteParametersCompleted += (s, e) => WriteParametersCompleted?.Invoke(s, e);
            foreach (var page in Pages)
            {
                // Any page's BackPage reaches the owner with that page as sender.
                page.BackPage += (s, e) => BackPage?.Invoke(s, e);
            }
            ButtonExport.Click += ButtonExport_Click;
            ButtonClose.Click += (s, e) => Close();
        }

        /// <summary>
        /// Creates a new array on each access. The order basic, parameter, maintenance is the order
        /// used for client, reload dialog, culture and tool hints.
        /// </summary>
        private PageSetup[] Pages => new PageSetup[] { pageOptionSetupBasic, pageOptionSetupParameter, pageOptionMainte };

        /// <summary>
        /// リロードダイアログを取得または設定 (shared with the pages)
        /// </summary>
        public ReloadDialog DlgReload
        {
            get
            {
                return dlgReload;
            }

            set
            {
                dlgReload = value;
                foreach (var page in Pages)
                {
                    page.DlgReload = value;
                }
            }
        }

        /// <summary>
        /// Passes the same client to all three pages.
        /// </summary>
        public void SetClient(Client client)
        {
            foreach (var page in Pages)
            {
                page.SetClient(client);
            }
        }

        /// <summary>
        /// The basic page gets nothing here. The parameter page gets all parameters and the
        /// maintenance page only the version data. Maintenance entries come separately through
        /// InitMainte.
        /// </summary>
        public void InitParams(Parameters param)
        {
            pageOptionSetupParameter.InitParams(param);
            pageOptionMainte.InitVersionDataGridView(param.Version);
        }

        public void InitMainte(MaintenanceList mainteList)
        {
            pageOptionMainte.InitMainte(mainteList);
        }

        /// <summary>
        /// Opens the dialog on the maintenance tab.
        /// </summary>
        public void ShowMainteDialog()
        {
            // The tab is selected before the modal loop starts, and nothing resets it for later
            // ShowDialog calls.
            TabOption.TabControl.SelectedTab = TabMainte;
            ShowDialog();
        }

        private void SetTexts()
        {
            // The title comes from Resources and so follows Resources.Culture; the tab and button
            // captions come from the caption lists.
            Text = Resources.TooltipsButtonOptionTitle;
            TabBasic.Text = Common.GetCurrentText(textBasic);
            TabParameter.Text = Common.GetCurrentText(textParameter);
            TabMainte.Text = Common.GetCurrentText(textMainte);
            ButtonExport.Text = Common.GetCurrentText(textExport);
            ButtonClose.Text = Common.GetCurrentText(textClose);
        }

        /// <summary>
        /// The thread culture is set first: the basic page saves the language from it on close.
        /// </summary>
        private void Page_UpdatedCulture(object sender, UpdateCultureEventArgs e)
        {
            // Passing false ignores user overrides of number and date formats. A language name
            // that no culture matches throws CultureNotFoundException before anything is changed.
            var culture = new CultureInfo(e.Language, false);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            // Without this, Resources strings such as the window title would stay in the old
            // language.
            Resources.Culture = culture;

            foreach (var page in Pages)
            {
                // Each page first gets its resx texts for the language, then runs its own
                // ApplyCulture.
                Common.ApplyResources(page, e.Language);
                page.ApplyCulture();
            }
            SetTexts();

            // Raised only after this dialog and all its pages show the new language.
            UpdatedCulture?.Invoke(this, e);
        }

        private void Page_UpdatedToolHint(object sender, EventArgs e)
        {
            foreach (var page in Pages)
            {
                page.UpdateToolHintSetup();
            }
            // Every page refreshes its hints before the owner is told.
            UpdatedToolHint?.Invoke(this, e);
        }

        /// <summary>
        /// The three pages' settings, one section per tab.
        /// </summary>
        internal List<string> GetExportSource()
        {
            // The section order in the exported file follows this order: basic, parameter,
            // maintenance.
            var source = new List<string>();
            source.AddRange(pageOptionSetupBasic.GetExportSource());
            source.AddRange(pageOptionSetupParameter.GetExportSource());
            source.AddRange(pageOptionMainte.GetExportSource());
            return source;
        }

        /// <summary>
        /// Writes the settings to a chosen text file.
        /// </summary>
        private void ButtonExport_Click(object sender, EventArgs e)
        {
            // FilterIndex is 1-based, so the single .txt filter is preselected. RestoreDirectory
            // puts the process's current directory back after the dialog closes.
            using (var dialog = new SaveFileDialog
            {
                Filter = "Text File(*.txt) | *.txt;*.TXT",
                FilterIndex = 1,
                Title = Resources.FileSaveTitle,
                RestoreDirectory = true,
            })
            {
                // The dialog is handed over unshown; the using block disposes it once
                // WriteSelectTxtFile returns.
                FileDriver.WriteSelectTxtFile(GetExportSource(), dialog);
            }
        }

        /// <summary>
        /// Saves the settings and restores the controller's test mode; a failed restore is passed
        /// on as BackPage while the dialog is still shown.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base runs first so FormClosing handlers can cancel. A cancelled close saves nothing.
            base.OnFormClosing(e);
            // A nested Close from a BackPage listener gets here with isClosing set and returns
            // without repeating the work.
            if (e.Cancel || isClosing)
            {
                return;
            }

            isClosing = true;
            try
            {
                // Both pages take their changes before Settings.Default.Save, so the save includes
                // them.
                pageOptionSetupBasic.UpdateChanges();
                pageOptionMainte.UpdateChanges();
                Settings.Default.Save();

                // The parameter page's closing step returns the link status. A non-Normal status
                // is passed on as BackPage, and the dialog still closes.
                var status = pageOptionSetupParameter.FormClosing();
                if (status != PageBackEventArgs.CommsStatus.Normal)
                {
                    BackPage?.Invoke(this, new PageBackEventArgs(status));
                }
            }
            finally
            {
                // In finally, so the flag is cleared even if a page throws, and a later close runs
                // the work again.
                isClosing = false;
            }
        }
    }
}
