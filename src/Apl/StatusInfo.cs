/*
 * Keeps a named status value, storing numeric input as fixed-point text with a set digit count
 * and, in inch mode, converting it to inches first; other text is stored unchanged.
 */
using System;

namespace SELLEZO.p5069_62.Apl
{
    public class StatusInfo
    {
        public string ItemName { get; set; }

        private string _monitorValue = default;

        public string MonitorValue
        {
            get => _monitorValue;
            set
            {
                if (Decimal.TryParse(value, out decimal transform) == true)
                {
                    // With decimalDigit 2 this builds "{0:F2}", so 3.14159 is stored as "3.14".
                    string format = string.Format("{{{0}:F{1}}}", 0, decimalDigit);
                    if(allowInch == true)
                    {
                        if(Unit.CurrentUnit == Unit.UnitType.Inch)
                        {
                            format = string.Format("{{{0}:F{1}}}", 0, decimalDigit + 1);
                            // Dividing by 25.4 turns millimetres into inches: 50.8 with
                            // decimalDigit 2 becomes "2.000".
                            transform /= 25.4m;
                        }
                        // when allowed inch, then digit plus one
                    }

                    _monitorValue = string.Format(format, transform);
                }
                else
                    _monitorValue = value;
            }
        }

        private readonly bool allowInch = false;
        private readonly int decimalDigit = 0;

        public StatusInfo(string name, string value, int decimalDigit, bool allowInch = false)
        {
            this.ItemName = name;
            this.allowInch = allowInch;
            this.decimalDigit = decimalDigit;
            // Assigned last because the setter reads allowInch and decimalDigit.
            this.MonitorValue = value;
        }
    }
}
