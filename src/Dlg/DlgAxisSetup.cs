using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// Edits the maximum, minimum and interval of a chart axis, each Auto or Manual. Lengths are
    /// shown in inches when the unit is inch and the axis allows it. The layout is built in code.
    /// </summary>
    public class DlgAxisSetup : Form
    {
        readonly Label[] labels = new Label[3];
        readonly CheckBox[] checkAuto = new CheckBox[3];
        readonly NumericUpDown[] numericValue = new NumericUpDown[3];
        readonly Button ButtonOk = new Button { DialogResult = DialogResult.OK, Location = new Point(110, 110), Size = new Size(80, 26) };
        readonly Button ButtonCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(200, 110), Size = new Size(80, 26) };
        WaveFormChart.AxisSetup setup;

        /// <summary>Raised when the settings were applied to the axis setup.</summary>
        public event EventHandler ValueChanged;

        public DlgAxisSetup()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.Manual;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(290, 146);
            AcceptButton = ButtonOk;
            CancelButton = ButtonCancel;
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                labels[i] = new Label { Location = new Point(10, 14 + 32 * i), Size = new Size(110, 20) };
                checkAuto[i] = new CheckBox { Location = new Point(120, 10 + 32 * i), Size = new Size(70, 24) };
                numericValue[i] = new NumericUpDown { Location = new Point(190, 12 + 32 * i), Size = new Size(90, 22), Minimum = -1000000000, Maximum = 1000000000 };
                checkAuto[i].CheckedChanged += (s, e) => ShowValue(index);
                Controls.AddRange(new Control[] { labels[i], checkAuto[i], numericValue[i] });
            }
            Controls.AddRange(new Control[] { ButtonOk, ButtonCancel });
            ButtonOk.Click += (s, e) => Apply();
        }

        /// <summary>
        /// Shows the settings of the axis and applies them when closed with OK.
        /// </summary>
        public DialogResult ShowDialog(WaveFormChart.AxisSetup setup)
        {
            this.setup = setup;
            LoadSetup();
            return ShowDialog();
        }

        /// <summary>
        /// Refreshes the shown values of the Auto items (called while sampling).
        /// </summary>
        public void AutoReloadSetup()
        {
            if (setup == null || !Visible)
            {
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                if (checkAuto[i].Checked)
                {
                    ShowValue(i);
                }
            }
        }

        public void UpdateUnit()
        {
            if (setup != null && Visible)
            {
                LoadSetup();
            }
        }

        List<WaveFormChart.Setup> Setups => new List<WaveFormChart.Setup> { setup.MaximumSetup, setup.MinimumSetup, setup.IntervalSetup };

        bool IsInch => Unit.CurrentUnit == Unit.UnitType.Inch && setup.AllowEnterInch;

        void LoadSetup()
        {
            string unit = setup.AllowEnterInch ? $" [{Unit.CurrentUnitName}]" : string.Empty;
            var names = new[] { Caption("Maximum", "最大値"), Caption("Minimum", "最小値"), Caption("Interval", "目盛間隔") };
            for (int i = 0; i < 3; i++)
            {
                labels[i].Text = names[i] + unit;
                checkAuto[i].Text = Caption("Auto", "自動");
                numericValue[i].DecimalPlaces = Math.Max(0, setup.DecimalPlace) + (IsInch ? 1 : 0);
                numericValue[i].Increment = (decimal)Math.Pow(10, -numericValue[i].DecimalPlaces);
                checkAuto[i].Checked = Setups[i].IsAuto;
                ShowValue(i);
            }
            ButtonOk.Text = "OK";
            ButtonCancel.Text = Caption("Cancel", "キャンセル");
        }

        /// <summary>
        /// An Auto item shows the value Auto uses and cannot be edited; a Manual item shows its value.
        /// </summary>
        void ShowValue(int index)
        {
            if (setup == null)
            {
                return;
            }
            var item = Setups[index];
            numericValue[index].Enabled = !checkAuto[index].Checked;
            double value = checkAuto[index].Checked && !item.IsAuto ? item.AutoSetPoint : item.CurrentValue;
            numericValue[index].Value = Math.Round((decimal)(IsInch ? value / 25.4 : value), numericValue[index].DecimalPlaces);
        }

        /// <summary>
        /// Stores status and manual values (kept within the manual range) and raises ValueChanged.
        /// </summary>
        void Apply()
        {
            for (int i = 0; i < 3; i++)
            {
                var item = Setups[i];
                item.Status = checkAuto[i].Checked ? WaveFormChart.Setup.StatusType.Auto : WaveFormChart.Setup.StatusType.Manual;
                if (!item.IsAuto)
                {
                    double value = (double)numericValue[i].Value * (IsInch ? 25.4 : 1);
                    item.CurrentValue = Math.Min(item.ManualRange.Maximum, Math.Max(item.ManualRange.Minimum, value));
                }
            }
            // An Auto interval follows the range, as the page's automatic scaling would set it.
            var interval = setup.IntervalSetup;
            if (interval.IsAuto)
            {
                double value = Math.Round(setup.GetUnitsFromLimit(setup.MaximumSetup.CurrentValue, setup.MinimumSetup.CurrentValue), setup.DecimalPlace, MidpointRounding.AwayFromZero);
                interval.CurrentValue = Math.Min(interval.ManualRange.Maximum, Math.Max(interval.ManualRange.Minimum, value));
            }
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        static string Caption(string english, string japanese)
        {
            return Common.GetCurrentText(new List<string> { english, japanese });
        }
    }
}
