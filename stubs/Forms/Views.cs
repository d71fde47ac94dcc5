// Stands in for the maker's SELLEZO.Forms control library (not available here):
// help text box, callout line, coloured tab control and data grid.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SELLEZO.Forms
{
    /// <summary>
    /// Read-only box showing simple HTML as plain text: line breaks kept, tags dropped, entities decoded.
    /// </summary>
    public class HtmlTextBox : RichTextBox, ISupportInitialize
    {
        string _htmlText = string.Empty;

        public string HtmlText
        {
            get { return _htmlText; }
            set
            {
                _htmlText = value ?? string.Empty;
                string text = Regex.Replace(_htmlText, @"<\s*br\s*/?\s*>|<\s*/\s*(p|div|li|h\d)\s*>", "\n", RegexOptions.IgnoreCase);
                Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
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
    /// Transparent leader line with a dot at its end and an optional caption above it. The line starts
    /// at the Near or Far side (Alignment) and ends at the point given to SetPoint when that lies
    /// inside the control, else at the other side.
    /// </summary>
    public class CalloutLine : Control
    {
        Point? _point;

        public CalloutLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            ForeColor = Color.FromArgb(0, 116, 190);
        }

        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public int BorderWidth { get; set; } = 1;
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Left;
        public SizeF PointSize { get; set; } = new SizeF(6F, 6F);

        public void SetPoint(Point point)
        {
            _point = point;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int y = Height / 2;
            bool far = Alignment == StringAlignment.Far;
            Point from = new Point(far ? Width - 1 : 0, y);
            Point to = _point.HasValue && ClientRectangle.Contains(_point.Value) ? _point.Value : new Point(far ? 0 : Width - 1, y);
            using (Pen pen = new Pen(ForeColor, BorderWidth))
            using (Brush dot = new SolidBrush(ForeColor))
            {
                g.DrawLine(pen, from, to);
                g.FillEllipse(dot, to.X - PointSize.Width / 2, to.Y - PointSize.Height / 2, PointSize.Width, PointSize.Height);
            }
            TextFormatFlags align = HorizontalAlignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                : HorizontalAlignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
            TextRenderer.DrawText(g, Text, Font, new Rectangle(0, 0, Width, y), ForeColor, align | TextFormatFlags.Bottom);
        }
    }

    /// <summary>
    /// Panel holding a ColorTabControl that fills it.
    /// </summary>
    public class TabPages : UserControl
    {
        readonly ColorTabControl _tabControl = new ColorTabControl { Dock = DockStyle.Fill };

        public TabPages()
        {
            Controls.Add(_tabControl);
        }

        public ColorTabControl TabControl
        {
            get { return _tabControl; }
        }

        public Color BorderColor { get; set; } = Color.Silver;
        public int BorderWidth { get; set; } = 1;
        public Color SelectedTabBackColor { get; set; } = Color.FromArgb(0, 116, 190);
        public int TabMargin { get; set; }
    }

    /// <summary>
    /// Standard tab control whose tab headers are drawn in the given colours.
    /// </summary>
    public class ColorTabControl : System.Windows.Forms.TabControl
    {
        public ColorTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public Color BorderColor { get; set; } = Color.Silver;
        public int BorderWidth { get; set; } = 1;
        public int Radius { get; set; }
        public Color TabBackColor { get; set; } = Color.White;
        public Color TabBorderColor { get; set; } = Color.Silver;
        public Color TabForeColor { get; set; } = Color.Gray;
        public Color SelectedTabBackColor { get; set; } = Color.FromArgb(0, 116, 190);
        public Color CheckedTabForeColor { get; set; } = Color.White;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            // Mono takes the new index before Selecting and goes back silently when it is
            // cancelled, so the headers are painted again.
            if (e.Cancel)
            {
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || TabCount <= e.Index)
            {
                return;
            }
            bool selected = e.Index == SelectedIndex;
            using (Brush back = new SolidBrush(selected ? SelectedTabBackColor : TabBackColor))
            using (Pen border = new Pen(TabBorderColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawRectangle(border, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, selected ? CheckedTabForeColor : TabForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// Standard data grid; the DPI and scroll bar settings are kept as given.
    /// </summary>
    public class AutoScaleDataGridView : DataGridView
    {
        public SizeF AutoScaleDimensions { get; set; } = new SizeF(96F, 96F);
        public ScrollBars ForceDisplayScrollBar { get; set; } = ScrollBars.None;
    }
}
