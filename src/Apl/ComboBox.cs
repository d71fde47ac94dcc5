using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// One option of an enumerated parameter.
    /// </summary>
    public class ComboBox
    {
        /// <summary>Raw register value of this option.</summary>
        public long Value { get; set; }

        /// <summary>Option text per language.</summary>
        public List<string> Text { get; set; } = new List<string>();

        /// <summary>Show condition; empty means the option is always shown.</summary>
        public string RequiredText { get; set; } = string.Empty;

        internal Parameter Parent { get; set; }

        public Required Required
        {
            get
            {
                if (string.IsNullOrEmpty(RequiredText))
                {
                    return Required.AlwaysShow;
                }
                return ParameterCalculator.Eval<bool>(Parent?.Parent?.Client, RequiredText) ? Required.Required : Required.None;
            }
        }

        public string CurrentText => Common.GetCurrentText(Text);

        /// <summary>The value as the edit text holds it (StrEdit of a combo parameter).</summary>
        public string StrValue => Value.ToString();
    }
}
