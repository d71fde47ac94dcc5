using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// パラメータクラス. A register field of the controller: its definition (read from the parameter
    /// database), the controller value from the client's register image and the edit value.
    /// </summary>
    public class Parameter
    {
        private readonly ComboBoxList comboBoxList = new ComboBoxList();
        private long rawCtrl;
        private string strCtrl = string.Empty;
        private string strEdit = string.Empty;

        /// <summary>True while the texts are shown in inches.</summary>
        private bool inch;

        #region Definition

        public int ID { get; set; }

        [XmlIgnore]
        public BaseParameters Parent { get; set; }

        /// <summary>Word address as hex text, e.g. "004E".</summary>
        public string WordAddress { get; set; } = "0000";

        public List<string> Text { get; set; } = new List<string>();

        public List<string> Info { get; set; } = new List<string>();

        public List<string> Unit { get; set; } = new List<string>();

        public Attributes Attribute { get; set; }

        public Length Length { get; set; } = Length.W;

        public int Bit { get; set; }

        /// <summary>Scale of one raw count, e.g. 0.01.</summary>
        public decimal Shift { get; set; } = 1;

        public bool NeedReset { get; set; }

        public string MaximumText { get; set; } = string.Empty;

        public string MinimumText { get; set; } = string.Empty;

        public string DefalutText { get; set; } = string.Empty;

        public string RequiredText { get; set; } = string.Empty;

        /// <summary>Options of an enumerated parameter; empty for plain numbers.</summary>
        public List<ComboBox> ComboBoxes => comboBoxList;

        #endregion

        #region Derived

        public uint WordAddressDec => Convert.ToUInt32(WordAddress, 16);

        public uint Word
        {
            get
            {
                switch (Length)
                {
                    case Length.DW:
                    case Length.SDW:
                        return 2;
                    case Length.ASCII16:
                        return 8;
                    case Length.ASCII32:
                        return 16;
                    default:
                        return 1;
                }
            }
        }

        public uint Byte => Word * 2;

        public string CurrentText => Apl.Unit.GetCurrentUnitString(Common.GetCurrentText(Text));

        public string CurrentInfo => Common.GetCurrentText(Info);

        public string CurrentUnit => Apl.Unit.GetCurrentUnitString(Common.GetCurrentText(Unit));

        public bool IsRequired => ParameterCalculator.Eval<bool>(Parent?.Client, RequiredText ?? string.Empty);

        public bool CanEdit => Attribute == Attributes.ReadWrite;

        public bool CanDefault => !string.IsNullOrEmpty(DefalutText);

        public bool VisibleValue => Attribute != Attributes.NotAvailable;

        public bool IsComboBox => 0 < comboBoxList.Count;

        /// <summary>Options whose show condition holds (see ComboBoxList).</summary>
        internal List<ComboBox> VisibleComboBoxes => comboBoxList.VisibleList;

        public long Defalut => CanDefault ? ParameterCalculator.Eval<long>(Parent?.Client, DefalutText) : 0;

        /// <summary>Upper limit of the raw value: MaximumText, held inside the range of Length.</summary>
        public long Maximum
        {
            get
            {
                long value = string.IsNullOrEmpty(MaximumText) ? long.MaxValue : ParameterCalculator.Eval<long>(Parent?.Client, MaximumText);
                ParameterCalculator.RoundLength(ref value, Length);
                return value;
            }
        }

        /// <summary>Lower limit of the raw value: MinimumText, held inside the range of Length.</summary>
        public long Minimum
        {
            get
            {
                long value = string.IsNullOrEmpty(MinimumText) ? long.MinValue : ParameterCalculator.Eval<long>(Parent?.Client, MinimumText);
                ParameterCalculator.RoundLength(ref value, Length);
                return value;
            }
        }

        #endregion

        #region Values

        /// <summary>Controller value as read from the register image.</summary>
        public long RawCtrl => rawCtrl;

        public virtual string StrCtrl => strCtrl;

        [XmlIgnore]
        public virtual string StrEdit
        {
            get => strEdit;
            set => strEdit = value;
        }

        /// <summary>Edit value as a raw register value; the controller value while the text does not parse.</summary>
        public long RawEdit => TryGetRawEdit(out long raw) ? raw : RawCtrl;

        public Status Status => GetCurrentStatus();

        #endregion

        /// <summary>
        /// Reads the controller value from the client's register image and resets the edit value to it.
        /// </summary>
        public virtual void UpdateParameter()
        {
            inch = IsInchValue;
            rawCtrl = ParameterCalculator.GetRegister(Parent?.Client, WordAddressDec, Length);
            strCtrl = ToText(RawCtrl);
            StrEdit = strCtrl;
        }

        /// <summary>
        /// Sets the edit value to the default.
        /// </summary>
        public virtual void InitParameter()
        {
            StrEdit = ToText(Defalut);
        }

        /// <summary>
        /// Writes the edit value into the client's register image (nothing is sent).
        /// </summary>
        internal virtual void ApplyEdit()
        {
            ParameterCalculator.SetRegister(Parent?.Client, WordAddressDec, Length, RawEdit);
        }

        /// <summary>
        /// Shows the texts in the current unit; an edit that parses keeps its value.
        /// </summary>
        public void UpdateUnit()
        {
            if (inch == IsInchValue)
            {
                return;
            }
            bool parsed = TryGetRawEdit(out long raw);
            inch = IsInchValue;
            strCtrl = ToText(RawCtrl);
            if (parsed)
            {
                StrEdit = ToText(raw);
            }
        }

        /// <summary>
        /// Takes a value from a backup file as the edit value: the raw register value, or the text of
        /// an ASCII parameter. An empty value means the file has none.
        /// </summary>
        public void SetFileParameter(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            if (Length == Length.ASCII16 || Length == Length.ASCII32)
            {
                StrEdit = value;
            }
            else if (long.TryParse(value, out long raw))
            {
                StrEdit = ToText(raw);
            }
        }

        /// <summary>
        /// The option text for a raw value, or the formatted number when no option has it.
        /// </summary>
        public string GetComboEditValue(long raw)
        {
            var item = comboBoxList.Find(i => i.Value == raw);
            return item != null ? item.CurrentText : ToText(raw);
        }

        protected virtual Status GetCurrentStatus()
        {
            if (!(IsRequired && CanEdit))
            {
                return Status.NotChanged;
            }
            // With no link everything is downloaded, as for ASCII parameters.
            if (Parent?.Client == null || Parent.Client.StationAddress == 0)
            {
                return Status.Update;
            }
            if (!TryGetRawEdit(out long raw))
            {
                return Status.FormatError;
            }
            if (Maximum < raw)
            {
                return Status.UpperLimitError;
            }
            if (raw < Minimum)
            {
                return Status.LowerLimitError;
            }
            return raw != RawCtrl ? Status.Update : Status.NotChanged;
        }

        /// <summary>Length values follow the unit setting when their unit text has the unit mark.</summary>
        private bool IsInchValue => Apl.Unit.CurrentUnit == Apl.Unit.UnitType.Inch && Unit != null && Unit.Exists(Apl.Unit.HasUnitMark);

        /// <summary>
        /// Formats a raw value: raw × Shift, in inches with one more decimal when shown in inches.
        /// </summary>
        private string ToText(long raw)
        {
            decimal value = raw * Shift;
            if (inch)
            {
                var step = Shift / 10;
                return ParameterCalculator.GetFormattedValue(step, Apl.Unit.MmToInch(step, value));
            }
            return ParameterCalculator.GetFormattedValue(Shift, value);
        }

        private bool TryGetRawEdit(out long raw)
        {
            // The controller value as shown keeps its own raw value, though inches round it.
            raw = RawCtrl;
            if (StrEdit == strCtrl)
            {
                return true;
            }
            raw = 0;
            if (!decimal.TryParse(StrEdit, out decimal value))
            {
                return false;
            }
            if (inch)
            {
                value *= 25.4M;
            }
            raw = (long)Math.Round(value / Shift, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
