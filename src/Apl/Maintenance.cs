using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// メンテナンス項目: a monitored value, its warning flag and its warning threshold setting.
    /// </summary>
    public class Maintenance
    {
        public List<string> Text { get; set; } = new List<string>();

        public List<string> Info { get; set; } = new List<string>();

        public Parameter Monitor { get; set; } = new Parameter();

        public Parameter Warning { get; set; } = new Parameter();

        public Parameter Setting { get; set; } = new Parameter();

        public string CurrentText => Apl.Unit.GetCurrentUnitString(Common.GetCurrentText(Text));

        public string CurrentInfo => Common.GetCurrentText(Info);

        /// <summary>Current value column: the monitor value with its unit.</summary>
        public string StrCtrl => Monitor.VisibleValue ? $"{Monitor.GetComboEditValue(Monitor.RawCtrl)} {Monitor.CurrentUnit}".Trim() : string.Empty;

        /// <summary>Setting value column: the edit value of the setting.</summary>
        public string StrEdit
        {
            get => Setting.StrEdit;
            set => Setting.StrEdit = value;
        }

        /// <summary>True while the warning flag is set.</summary>
        public bool IsWarning => Warning.RawCtrl != 0;
    }
}
