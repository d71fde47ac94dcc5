// Stands in for the maker's SELLEZO.Forms control library (not available here):
// check box, radio button, combo box and track bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SELLEZO.Forms
{
    /// <summary>
    /// Standard check box whose box is drawn in the given colours.
    /// </summary>
    public class CheckBox : System.Windows.Forms.CheckBox, ISupportInitialize
    {
        public Color BoxBackColor { get; set; } = Color.White;
        public Color BoxBorderColor { get; set; } = Color.Gray;
        public Color BoxCheckedBackColor { get; set; } = Color.FromArgb(0, 116, 190);

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int size = Math.Max(6, Math.Min(14, Height - 2));
            Rectangle box = new Rectangle(1, (Height - size) / 2, size, size);
            using (Brush brush = new SolidBrush(Checked ? BoxCheckedBackColor : BoxBackColor))
            using (Pen border = new Pen(BoxBorderColor))
            {
                g.FillRectangle(brush, box);
                g.DrawRectangle(border, box);
            }
            if (Checked)
            {
                using (Pen mark = new Pen(Color.White, 2))
                {
                    g.DrawLines(mark, new[]
                    {
                        new Point(box.X + 3, box.Y + size / 2),
                        new Point(box.X + size / 2 - 1, box.Bottom - 4),
                        new Point(box.Right - 3, box.Y + 3),
                    });
                }
            }
            Rectangle text = new Rectangle(size + 5, 0, Width - size - 5, Height);
            TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Standard radio button (exclusive within its container).
    /// </summary>
    public class RadioButton : System.Windows.Forms.RadioButton, ISupportInitialize
    {
        public float Diameter { get; set; } = 16F;
        public float InnerDiameter { get; set; } = 9F;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Drop-down list that remembers a committed value (the one on the device or in the settings).
    /// Setting CommitedValue also selects it; IsUpdate tells whether the selection differs from it,
    /// and such a selection is drawn in UpdatedForeColor.
    /// </summary>
    public class ComboBox : System.Windows.Forms.ComboBox, ISupportInitialize
    {
        object _commitedValue;

        public ComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public Color BorderColor { get; set; } = Color.Silver;
        public int BorderWeight { get; set; } = 1;
        public Color SelectedBackColor { get; set; } = SystemColors.Highlight;
        public Color SelectedForeColor { get; set; } = SystemColors.HighlightText;
        public Color UpdatedForeColor { get; set; }

        public object CommitedValue
        {
            get { return _commitedValue; }
            set
            {
                _commitedValue = value;
                SelectedValue = value;
                if (!Equals(SelectedValue, value))
                {
                    SelectedIndex = -1;
                }
                Invalidate();
            }
        }

        public bool IsUpdate
        {
            get { return !Equals(SelectedValue, CommitedValue); }
        }

        /// <summary>
        /// The list control itself (for tooltips).
        /// </summary>
        public Control Object
        {
            get { return this; }
        }

        /// <summary>
        /// A reset of the bound list keeps the item the list's position points to selected.
        /// </summary>
        protected override void SetItemsCore(System.Collections.IList value)
        {
            base.SetItemsCore(value);
            if (SelectedIndex < 0 && DataManager != null && DataManager.Position < Items.Count)
            {
                SelectedIndex = DataManager.Position;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            bool selected = !edit && (e.State & DrawItemState.Selected) != 0;
            Color fore = selected ? SelectedForeColor
                : edit && IsUpdate && !UpdatedForeColor.IsEmpty ? UpdatedForeColor : ForeColor;
            using (Brush back = new SolidBrush(selected ? SelectedBackColor : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            if (0 <= e.Index && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Standard track bar with a one-call range setup.
    /// </summary>
    public class TrackBar : System.Windows.Forms.TrackBar
    {
        public float BarHeight { get; set; } = 10F;
        public float ThumbCornerRadiusL { get; set; } = 10F;
        public float ThumbCornerRadiusR { get; set; } = 10F;
        public Size ThumbSize { get; set; } = new Size(20, 20);

        /// <summary>
        /// Sets the range and the position; a value outside the range is clamped.
        /// </summary>
        public void SetLimit(int minimum, int value, int maximum)
        {
            SetRange(minimum, maximum);
            Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }
}
