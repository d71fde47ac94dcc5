/*
 * Holds a parameter as a text value kept in controller registers. UpdateParameter reads the
 * register words into both the control string and the edit string. ApplyEdit writes the edit
 * string back, and GetCurrentStatus compares the two strings to decide whether a write is needed.
 */
using System.Linq;
using System.Text;

namespace SELLEZO.p5069_62.Apl
{
    public class AsciiParameter : Parameter
    {
        private string _strCtrl = string.Empty;

        public AsciiParameter(Parameter param)
        {
            ID = param.ID;
            Parent = param.Parent;
            WordAddress = param.WordAddress;
            RequiredText = param.RequiredText;
            Attribute = param.Attribute;
            Length = param.Length;
            NeedReset = param.NeedReset;
            Bit = param.Bit;
            MaximumText = param.MaximumText;
            MinimumText = param.MinimumText;
            DefalutText = param.DefalutText;
            Shift = 1;
        }

        internal override void ApplyEdit()
        {
            StrEdit ??= string.Empty;
            // The edit text is encoded, padded with Byte zero bytes and cut to exactly Byte bytes.
            // Longer text is truncated and shorter text is NUL-filled: with Byte 4, "AB" writes 41
            // 42 00 00.
            var data = Encoding.ASCII.GetBytes(StrEdit).ToList().Concat(new byte[(int)Byte]).ToList();
            Parent.Client.Register.Write(WordAddressDec, Word, data.GetRange(0, (int)Byte));
        }

        public override void UpdateParameter()
        {
            _strCtrl = Encoding.ASCII.GetString(Parent.Client.Register.Read(WordAddressDec, Word).ToArray()).Replace("\0", string.Empty) ?? "";
            StrEdit = _strCtrl;
        }

        public override void InitParameter()
        {
            StrEdit = DefalutText;
        }

        protected override Status GetCurrentStatus()
        {
            var editText = StrEdit;
            if (IsRequired && CanEdit)
            {
                if (Parent?.Client == null || Parent.Client.StationAddress == 0) return Status.Update;
                // Text with more characters than Byte reports a limit error before any comparison
                // with the control value.
                if ((long)Byte < (editText?.Length ?? 0)) return Status.UpperLimitError;
                if (!StrCtrl.Equals(editText)) return Status.Update;
            }
            return Status.NotChanged;
        }

        public override string StrEdit { get; set; }

        public override string StrCtrl => _strCtrl;
    }
}
