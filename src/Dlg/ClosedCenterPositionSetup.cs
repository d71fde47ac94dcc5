using SELLEZO.p5069_62.Ctrl;
using System;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// ToolSetup画面 位置パラメータコントロールクラス (クローズドセンタ)
    /// </summary>
    /// <remarks>
    /// The double solenoid setup with its middle stop shown: point table entry 2 (word 1074).
    /// The layout comes from the double solenoid resx; this class's own resx only carries the
    /// texts that a language change re-applies.
    /// </remarks>
    public class ClosedCenterPositionSetup : DoubleSolenoidPositionSetup, ISetup
    {
        public ClosedCenterPositionSetup()
        {
            MiddlePositionObject = this.MiddlePosition;
            this.MiddlePosition.Parent.Visible = true;
            this.ButtonMiddleGetPos.Click += new EventHandler(this.ButtonMiddleGetPos_Click);
        }

        /// <summary>
        /// ツールヒント初期化
        /// </summary>
        protected override void InitToolTip()
        {
            this.ToolHint.SetToolTip(this.ButtonMiddleGetPos, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPosition, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPositionTitle);
            base.InitToolTip();
        }

        /// <summary>
        /// 位置描画設定処理
        /// </summary>
        protected override void SetPoint(PositionImage position)
        {
            base.SetPoint(position);
            if (position != null)
            {
                this.calloutLine5.SetPoint(position.MiddlePoint);
            }
        }

        /// <summary>
        /// The middle stop may lie anywhere in the stroke limits (registers 134..132); one outside
        /// origin..end is reported by CheckParameters before a download.
        /// </summary>
        protected override void UpdateInitParameters(long[] pos, int[] thrust, long[] inpos, bool isCommit = true)
        {
            base.UpdateInitParameters(pos, thrust, inpos, isCommit);
            this.MiddlePosition.SetNumericLimit((decimal)pos[2] / 100M,
                                                (decimal)this.Client.Register.ReadDWord(132u) / 100M,
                                                (decimal)this.Client.Register.ReadDWord(134u) / 100M,
                                                isCommit);
        }

        /// <summary>
        /// 中間位置取得ボタンクリック
        /// </summary>
        private void ButtonMiddleGetPos_Click(object sender, EventArgs e)
        {
            this.MiddlePosition.Numeric.Value = this.CurrentPosition;
        }
    }
}
