/*
 * Settings page that edits the unit, display language, up/download message and tooltip-hint
 * options, all stored in Properties.Settings.Default. The constructor binds the language list and
 * loads the saved values into the controls. The check and radio handlers write their setting as
 * soon as it changes, and UpdateChanges writes them all at once. Choosing a language goes through
 * ApplyCulture, which saves it, raises the culture event and reapplies DPI and culture only when
 * it differs from the current thread culture. SetClient collapses the unit row for degree units,
 * and GetExportSource lists the saved values as text lines.
 */
using SELLEZO.p5069_62.Apl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Dlg
{
    public partial class PageOptionSetupBasic : Ctrl.PageSetup
    {
        /// <summary>
        /// Values are row indices of tableLayoutPanel1, matching where the designer places each
        /// panel (PanelUnit in row 0, PanelHint in row 3).
        /// </summary>
        public enum GridRow : int
        {
            Unit = 0,
            Language = 1,
            ShowMessage = 2,
            ShowTooltips = 3
        }

        /// <summary>
        /// Choices bound to CmbLanguage; Name is shown and Culture is the selected value compared
        /// with two-letter ISO culture names.
        /// </summary>
        private readonly LanguageDefineList languageList =
            new LanguageDefineList()
            {
                new LanguageDefine("English", "en"),
                new LanguageDefine("日本語", "ja")
            };

        public PageOptionSetupBasic()
        {
            InitializeComponent();

            // Language
            InitLanguage(Properties.Settings.Default.Language);

            // ツールチップ
            InitToolTip();

            RadioInch.Checked = Properties.Settings.Default.IsInch;
            ChkMsg.Checked = Properties.Settings.Default.IsShowUpDownloadMessage;
            ChkHint.Checked = Properties.Settings.Default.IsShowToolTipHint;
        }

        public void UpdateChanges()
        {
            // Writes every option at once, separately from the handlers that write each one as it
            // changes.
            Properties.Settings.Default.IsInch = RadioInch.Checked;
            Properties.Settings.Default.IsShowUpDownloadMessage = ChkMsg.Checked;
            Properties.Settings.Default.IsShowToolTipHint = ChkHint.Checked;

            // 言語 [UIスレッドのカルチャ]
            Properties.Settings.Default.Language =
                Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
        }

        protected override void InitToolTip()
        {
            ToolHint.SetToolTip(RadioMm,
                Properties.Resources.TooltipsRadioUnit, Properties.Resources.TooltipsRadioUnitTitle);
            ToolHint.SetToolTip(RadioInch,
                Properties.Resources.TooltipsRadioUnit, Properties.Resources.TooltipsRadioUnitTitle);

            ToolHint.SetToolTip(CmbLanguage.Object,
                Properties.Resources.TooltipsCmbLanguage, Properties.Resources.TooltipsCmbLanguageTitle);

            ToolHint.SetToolTip(ChkMsg,
                Properties.Resources.TooltipsChkMsg, Properties.Resources.TooltipsChkMsgTitle);
            ToolHint.SetToolTip(ChkHint,
                Properties.Resources.TooltipsChkHint, Properties.Resources.TooltipsChkHintTitle);

            UpdateToolHintSetup();
        }

        public void VisibleToolTip(bool visible)
        {

        }

        /// <summary>
        /// 表示言語の設定
        /// </summary>
        public void InitLanguage(string lang)
        {
            // 言語設定
            CmbLanguage.DataSource = languageList;
            CmbLanguage.DisplayMember = "Name";
            CmbLanguage.ValueMember = "Culture";
            //  言語定義？ Default → システムのカルチャ
            if (lang == "Default")
            {
                lang = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            }
            CmbLanguage.CommitedValue = lang;
            ApplyCulture();
        }

        private void CmbLanguage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ApplyCulture();
        }

        /// <summary>
        /// 表示言語の適用
        /// </summary>
        public override void ApplyCulture()
        {
            // 変更されているか？
            if ((CmbLanguage.SelectedValue?.ToString() ?? string.Empty) != Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName)
            {
                string culture = CmbLanguage.SelectedValue?.ToString() ?? "en";

                Properties.Settings.Default.Language = culture;

                OnUpdatedCulture(new Ctrl.UpdateCultureEventArgs(culture));

                // Redone after the culture event because new language resources can change control
                // sizes.
                ApplyDpi(this);

                base.ApplyCulture();
            }
        }

        public override void SetClient(Serial.Modbus.Rtu.Client client)
        {
            base.SetClient(client);

            SetUnit();
        }

        //単位設定による表示変更
        private void SetUnit()
        {
            const int ROW_UNIT_HEIGHT = 100;

            // A height of 0 hides the unit row, since mm and inch choices do not apply to degree
            // units; other units restore it to ROW_UNIT_HEIGHT.
            if (Unit.CurrentUnit == Unit.UnitType.Degree)
            {
                tableLayoutPanel1.RowStyles[(int)GridRow.Unit].Height = 0f;
            }
            else
            {
                tableLayoutPanel1.RowStyles[(int)GridRow.Unit].Height = ROW_UNIT_HEIGHT;
            }
        }

        /// <summary>
        /// ツールヒントアイコン表示設定 チェック状態 変更
        /// </summary>
        private void ChkHint_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.IsShowToolTipHint = ChkHint.Checked;
            // Besides saving the option, this turns the hint tooltips on or off at once and raises
            // an event so listeners can follow.
            ToolHint.Active = ChkHint.Checked;
            OnUpdatedToolHint(new EventArgs());
        }

        /// <summary>
        /// Modbus通信表示設定 チェック状態 変更
        /// </summary>
        private void ChkMsg_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.IsShowUpDownloadMessage = ChkMsg.Checked;
        }

        /// <summary>
        /// 単位設定 ラジオボタン 変更
        /// </summary>
        private void RadioMm_CheckedChanged(object sender, EventArgs e)
        {
            // Only RadioMm is wired to this handler; as one of a pair of radio buttons, reading
            // RadioInch.Checked here gives the new unit choice.
            Properties.Settings.Default.IsInch = RadioInch.Checked;
            OnUpdatedUnit(e);
        }

        /// <summary>
        /// Builds a section header from the parent's Text, then one "title=value" line per option;
        /// the boolean options print as True or False.
        /// </summary>
        public List<string> GetExportSource()
        {
            List<string> source = new List<string>();
            source.Add("[" + Parent.Text + "]");
            source.Add(Properties.Resources.TooltipsRadioUnitTitle + "=" + Unit.CurrentUnitName);
            source.Add(Properties.Resources.TooltipsCmbLanguageTitle + "=" + languageList.GetName(Properties.Settings.Default.Language));
            source.Add(string.Format("{0}={1}", Properties.Resources.TooltipsChkMsgTitle, Properties.Settings.Default.IsShowUpDownloadMessage));
            source.Add(string.Format("{0}={1}", Properties.Resources.TooltipsChkHintTitle, Properties.Settings.Default.IsShowToolTipHint));

            return source;
        }
    }

    // 言語クラス
    public class LanguageDefineList : List<LanguageDefine>
    {
        /// <summary>
        /// Returns the Name of the first entry whose Culture equals the saved Language setting, or
        /// "English" when none matches.
        /// </summary>
        public string GetName(string culture)
        {
            string name = "English";
            List<LanguageDefine> matches = this.Where(i => i.Culture == Properties.Settings.Default.Language).ToList();
            if (0 < matches.Count) name = matches[0].Name;
            return name;
        }
    }

    public class LanguageDefine
    {
        public string Name { get; }
        public string Culture { get; }

        public LanguageDefine(string name, string culture)
        {
            Name = name;
            Culture = culture;
        }
    }
}
