// Stands in for the maker's SELLEZO.Forms control library (not available here):
// the top-most message box and the round check/toggle buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SELLEZO.Forms
{
    /// <summary>
    /// Modal message box; returns the button the user chose.
    /// </summary>
    public static class TopMostMessageBox
    {
        /// <summary>
        /// Where a test sets it, it answers every box in place of a user (text, caption, buttons)
        /// and nothing is shown; the program never sets it.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> Answer { get; set; }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Answer != null ? Answer(text, caption, buttons) : MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>
    /// Button drawn as a rounded rectangle that can stay pressed. With CheckOnClick a left press
    /// toggles Checked before MouseDown is raised, and only that user toggle raises CheckedChanged;
    /// setting Checked from code changes the state silently.
    /// </summary>
    public class EllipseCheckButton : Button, ISupportInitialize
    {
        bool _checked;
        bool _hover;
        Image _checkedImage;
        Image _disabledImage;

        public virtual Color BorderColor { get; set; } = Color.Silver;
        public virtual Color CheckedBackColor { get; set; }
        public virtual Color CheckedForeColor { get; set; }
        public virtual Color CheckedBorderColor { get; set; }
        public virtual Color MouseOverBackColor { get; set; }
        public Color MouseOverForeColor { get; set; }
        public Color DisabledBorderColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public int RadiusLeft { get; set; } = 5;
        public int RadiusRight { get; set; } = 5;
        public bool CheckOnClick { get; set; }

        public Image CheckedBackgroundImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; Invalidate(); }
        }

        public Image DisabledBackgroundImage
        {
            get { return _disabledImage; }
            set { _disabledImage = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CheckOnClick && Enabled && e.Button == MouseButtons.Left)
            {
                Checked = !Checked;
                OnCheckedChanged(EventArgs.Empty);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(OpaqueBackColor(Parent));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            bool hover = _hover && Enabled;
            Color back = Pick(Checked ? CheckedBackColor : hover ? MouseOverBackColor : Color.Empty, BackColor);
            Color border = Pick(!Enabled ? DisabledBorderColor : Checked ? CheckedBorderColor : Color.Empty, BorderColor);
            Color fore = !Enabled ? Pick(DisabledForeColor, SystemColors.GrayText)
                : Pick(Checked ? CheckedForeColor : hover ? MouseOverForeColor : Color.Empty, ForeColor);
            FillRound(g, r, RadiusLeft, RadiusRight, back, border);
            Image image = (!Enabled ? DisabledBackgroundImage : Checked ? CheckedBackgroundImage : null) ?? BackgroundImage ?? Image;
            if (image != null)
            {
                float scale = Math.Min(1f, Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height));
                int w = (int)(image.Width * scale);
                int h = (int)(image.Height * scale);
                g.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
            }
            PaintContent(g, r, fore);
        }

        /// <summary>
        /// Draws what lies on the face (the caption here).
        /// </summary>
        protected virtual void PaintContent(Graphics g, Rectangle r, Color fore)
        {
            TextRenderer.DrawText(g, Text, Font, r, fore, TextFlags(TextAlign));
        }

        protected static Color Pick(Color color, Color fallback)
        {
            return color.IsEmpty ? fallback : color;
        }

        protected static void FillRound(Graphics g, Rectangle r, int radiusLeft, int radiusRight, Color back, Color border)
        {
            int max = Math.Max(1, Math.Min(r.Width, r.Height) / 2);
            int dl = 2 * Math.Max(1, Math.Min(radiusLeft, max));
            int dr = 2 * Math.Max(1, Math.Min(radiusRight, max));
            using (GraphicsPath path = new GraphicsPath())
            using (Brush brush = new SolidBrush(back))
            {
                path.AddArc(r.X, r.Y, dl, dl, 180, 90);
                path.AddArc(r.Right - dr, r.Y, dr, dr, 270, 90);
                path.AddArc(r.Right - dr, r.Bottom - dr, dr, dr, 0, 90);
                path.AddArc(r.X, r.Bottom - dl, dl, dl, 90, 90);
                path.CloseFigure();
                g.FillPath(brush, path);
                if (!border.IsEmpty)
                {
                    using (Pen pen = new Pen(border))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
        }

        static Color OpaqueBackColor(Control c)
        {
            for (; c != null; c = c.Parent)
            {
                if (c.BackColor.A == 255)
                {
                    return c.BackColor;
                }
            }
            return SystemColors.Control;
        }

        internal static TextFormatFlags TextFlags(ContentAlignment align)
        {
            int a = (int)align;
            TextFormatFlags f = TextFormatFlags.WordBreak;
            f |= (a & 0x111) != 0 ? TextFormatFlags.Left : (a & 0x444) != 0 ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
            f |= (a & 0x007) != 0 ? TextFormatFlags.Top : (a & 0x700) != 0 ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            return f;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Check button with a small round badge (for example a count) at its top right corner.
    /// </summary>
    public class EllipseCheckButtonWithSubText : EllipseCheckButton
    {
        string _subText = string.Empty;

        public Size RoundSize { get; set; } = new Size(20, 20);

        public string SubText
        {
            get { return _subText; }
            set { _subText = value ?? string.Empty; Invalidate(); }
        }

        protected override void PaintContent(Graphics g, Rectangle r, Color fore)
        {
            base.PaintContent(g, r, fore);
            if (SubText.Length == 0)
            {
                return;
            }
            Rectangle badge = new Rectangle(r.Right - RoundSize.Width, r.Y, RoundSize.Width, RoundSize.Height);
            using (Brush brush = new SolidBrush(Color.FromArgb(230, 0, 18)))
            using (Font font = new Font(Font.FontFamily, 7f))
            {
                g.FillEllipse(brush, badge);
                TextRenderer.DrawText(g, SubText, font, badge, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// Check button drawn as a caption with an on/off switch at its right end.
    /// </summary>
    public class EllipseToggleButton : EllipseCheckButton
    {
        public Color SubBackColor { get; set; } = Color.Silver;
        public Color SubBorderColor { get; set; }
        public Color SubForeColor { get; set; } = Color.White;
        public Color CheckedSubBackColor { get; set; }
        public Color CheckedSubBorderColor { get; set; }
        public Color CheckedSubForeColor { get; set; }

        protected override void PaintContent(Graphics g, Rectangle r, Color fore)
        {
            int h = Math.Max(6, r.Height * 3 / 5);
            Rectangle track = new Rectangle(r.Right - 2 * h - h / 3, r.Y + (r.Height - h) / 2, 2 * h, h);
            FillRound(g, track, h / 2, h / 2, Pick(Checked ? CheckedSubBackColor : Color.Empty, SubBackColor),
                Pick(Checked ? CheckedSubBorderColor : Color.Empty, SubBorderColor));
            Rectangle knob = new Rectangle(Checked ? track.Right - h + 2 : track.X + 2, track.Y + 2, h - 4, h - 4);
            using (Brush brush = new SolidBrush(Pick(Checked ? CheckedSubForeColor : Color.Empty, SubForeColor)))
            {
                g.FillEllipse(brush, knob);
            }
            Rectangle caption = new Rectangle(r.X, r.Y, track.X - r.X, r.Height);
            TextRenderer.DrawText(g, Text, Font, caption, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
