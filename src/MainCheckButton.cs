/*
 * Gives the ellipse check button a fixed blue-and-white scheme: blue border and text on white,
 * light blue on mouse-over, and blue fill and border with white text when checked. Each getter
 * ignores any value assigned to the property, and Browsable(false) hides the property from the
 * designer's property grid.
 */
using System.ComponentModel;
using System.Drawing;

namespace SELLEZO.p5069_62
{
    public class MainCheckButton : SELLEZO.Forms.EllipseCheckButton
    {
        /// <summary>
        /// FromArgb(int) on a six-digit value gives a colour with zero alpha, so the outer call
        /// sets alpha to 255 to make it opaque.
        /// </summary>
        static readonly Color _blue = Color.FromArgb(255, Color.FromArgb(0x0074be));
        static readonly Color _lightBlue = Color.FromArgb(255, Color.FromArgb(0xe5f1f8));

        [Browsable(false)]
        public override Color BorderColor
        {
            get { return _blue; }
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
            get { return _blue; }
        }
    }
}
