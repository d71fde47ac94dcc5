/*
 * Supplies a second fixed colour scheme for the ellipse check button. When unchecked it shows a
 * grey border and grey text on white, with light blue on mouse-over; when checked it switches to
 * the same blue fill and border as MainCheckButton, with white text. The getters ignore any
 * assigned value and are hidden from the property grid.
 */
using System.ComponentModel;
using System.Drawing;

namespace SELLEZO.p5069_62
{
    public class SubCheckButton : SELLEZO.Forms.EllipseCheckButton
    {
        /// <summary>
        /// Each colour is built from a six-digit value whose alpha is zero, so the outer FromArgb
        /// sets alpha to 255.
        /// </summary>
        static readonly Color _blue = Color.FromArgb(255, Color.FromArgb(0x0074be));
        static readonly Color _grayBorder = Color.FromArgb(255, Color.FromArgb(0xbbbbbb));
        static readonly Color _grayFont = Color.FromArgb(255, Color.FromArgb(0x777777));
        static readonly Color _lightBlue = Color.FromArgb(255, Color.FromArgb(0xe5f1f8));

        [Browsable(false)]
        public override Color BorderColor
        {
            get { return _grayBorder; }
        }

        [Browsable(false)]
        public override Color BackColor
        {
            get { return Color.White; }
        }

        [Browsable(false)]
        public override Color MouseOverBackColor
        {
            get { return _lightBlue; }
        }

        [Browsable(false)]
        public override Color CheckedBackColor
        {
            get { return _blue; }
        }

        [Browsable(false)]
        public override Color CheckedForeColor
        {
            get { return Color.White; }
        }

        [Browsable(false)]
        public override Color CheckedBorderColor
        {
            get { return _blue; }
        }

        [Browsable(false)]
        public override Color ForeColor
        {
            get { return _grayFont; }
        }

    }
}
