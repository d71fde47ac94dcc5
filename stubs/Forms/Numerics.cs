// Stands in for the maker's SELLEZO.Forms control library (not available here):
// numeric input boxes.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELLEZO.Forms
{
    /// <summary>
    /// Standard numeric box. Value is always in mm; with Unit inch the box shows and accepts inches.
    /// </summary>
    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {
        const decimal MmPerInch = 25.4M;
        DisplayUnit _unit;

        public enum DisplayUnit
        {
            None,
            mm,
            inch,
        }

        public DisplayUnit Unit
        {
            get { return _unit; }
            set { _unit = value; UpdateEditText(); }
        }

        public Color BorderColor { get; set; } = Color.Silver;
        public int BorderWeight { get; set; } = 1;
        public bool IsShowEditColor { get; set; }
        public int MaxLength { get; set; } = 32767;

        /// <summary>
        /// The current value, including text typed but not yet confirmed.
        /// </summary>
        public decimal EditValue
        {
            get { return Value; }
        }

        /// <summary>
        /// The inner edit box (for tooltips).
        /// </summary>
        public Control ObjectTextBox
        {
            get { return Controls.OfType<TextBox>().FirstOrDefault() ?? (Control)this; }
        }

        /// <summary>
        /// Sets the range and the step; the value is clamped into the range.
        /// </summary>
        public void SetLimit(decimal minimum, decimal maximum, decimal increment, bool isCommit)
        {
            Minimum = minimum;
            Maximum = maximum;
            Increment = increment;
            Value = Math.Max(Minimum, Math.Min(Maximum, Value));
        }

        public override void UpButton()
        {
            if (_unit == DisplayUnit.inch)
            {
                Value = Math.Min(Maximum, Value + Increment * MmPerInch);
            }
            else
            {
                base.UpButton();
            }
        }

        public override void DownButton()
        {
            if (_unit == DisplayUnit.inch)
            {
                Value = Math.Max(Minimum, Value - Increment * MmPerInch);
            }
            else
            {
                base.DownButton();
            }
        }

        // Windows takes the typed text when the focus leaves. Mono only takes it while it counts the
        // text as a user edit, which it misses after a refresh that left the text unchanged.
        protected override void OnLostFocus(EventArgs e)
        {
            ValidateEditText();
            base.OnLostFocus(e);
        }

        protected override void ValidateEditText()
        {
            if (_unit != DisplayUnit.inch)
            {
                base.ValidateEditText();
                return;
            }
            ParseInchText();
            UpdateEditText();
        }

        protected override void UpdateEditText()
        {
            if (_unit != DisplayUnit.inch)
            {
                base.UpdateEditText();
                return;
            }
            if (UserEdit)
            {
                ParseInchText();
            }
            ChangingText = true;
            Text = (Value / MmPerInch).ToString((ThousandsSeparator ? "N" : "F") + DecimalPlaces);
            ChangingText = false;
        }

        void ParseInchText()
        {
            UserEdit = false;
            if (decimal.TryParse(Text, out decimal inch))
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, Math.Round(inch * MmPerInch, DecimalPlaces)));
            }
        }
    }

    /// <summary>
    /// A coloured caption (the control's Text) with a numeric box (in mm, 0.01 steps) at its right.
    /// </summary>
    public class NumericUpDownWithColorHeader : UserControl
    {
        readonly Label _header = new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleLeft,
            BackColor = Color.FromArgb(0, 116, 190),
            ForeColor = Color.White,
        };
        readonly NumericUpDown _numeric = new NumericUpDown
        {
            Dock = DockStyle.Right,
            DecimalPlaces = 2,
            Increment = 0.01M,
            Minimum = decimal.MinValue,
            Maximum = decimal.MaxValue,
        };
        bool _isSettingLimit;

        public NumericUpDownWithColorHeader()
        {
            Controls.Add(_header);
            Controls.Add(_numeric);
            _numeric.ValueChanged += (sender, e) =>
            {
                if (!_isSettingLimit)
                {
                    ValueChanged?.Invoke(this, e);
                }
            };
        }

        /// <summary>
        /// Raised when the number changes by the user or through Numeric.Value, not by SetNumericLimit.
        /// </summary>
        public event EventHandler ValueChanged;

        public int BorderWeight { get; set; } = 1;

        public NumericUpDown Numeric
        {
            get { return _numeric; }
        }

        public decimal EditValue
        {
            get { return _numeric.EditValue; }
        }

        public float NumericWidth
        {
            get { return _numeric.Width; }
            set { _numeric.Width = (int)value; }
        }

        public NumericUpDown.DisplayUnit Unit
        {
            get { return _numeric.Unit; }
            set { _numeric.Unit = value; }
        }

        /// <summary>
        /// Sets the range and the value (clamped into the range) without raising ValueChanged.
        /// A bound given as decimal.MinValue/MaxValue keeps the control's present bound.
        /// </summary>
        public void SetNumericLimit(decimal value, decimal maximum, decimal minimum, bool isCommit)
        {
            _isSettingLimit = true;
            try
            {
                minimum = minimum == decimal.MinValue ? _numeric.Minimum : minimum;
                maximum = maximum == decimal.MaxValue ? _numeric.Maximum : maximum;
                _numeric.Minimum = decimal.MinValue;
                _numeric.Maximum = maximum;
                _numeric.Minimum = minimum;
                _numeric.Value = Math.Max(_numeric.Minimum, Math.Min(_numeric.Maximum, value));
            }
            finally
            {
                _isSettingLimit = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _header.Text = Text;
            base.OnTextChanged(e);
        }
    }
}
