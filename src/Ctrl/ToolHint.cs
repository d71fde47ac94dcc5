using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Tooltip that keeps a title per control and shows it as the balloon title.
    /// </summary>
    public class ToolHint : ToolTip
    {
        private readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();

        public ToolHint()
        {
            Popup += (s, e) => ToolTipTitle = e.AssociatedControl != null && titles.TryGetValue(e.AssociatedControl, out string title) ? title : string.Empty;
        }

        public void SetToolTip(Control control, string text, string title)
        {
            titles[control] = title;
            SetToolTip(control, text);
        }
    }
}
