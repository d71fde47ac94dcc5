/*
 * A Windows Forms control for setting a double-solenoid tool's positions over a diagram. It holds
 * millimetre inputs for the return end (OrigPosition), the reverse end (EndPosition) and a push
 * position at each end. The constructor hands these inputs to the PageSetupPosition base through
 * its *Object properties; the base then drives SetPoint, UpdatePositionLimit and
 * UpdateInitParameters. Limits come from device position data and Client.Register words, which are
 * divided by 100 to get millimetres. Each get-position button copies CurrentPosition into its
 * input, and every input's ValueChanged is routed to the base through Parameter_ValueChanged. The
 * middle-position panel is laid out, but no middle input is handed to the base.
 */
using SELLEZO.p5069_62.Ctrl;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// ToolSetup画面 位置パラメータコントロールクラス
    /// </summary>
    public class DoubleSolenoidPositionSetup : PageSetupPosition, ISetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// PictureBoxコントロール
        /// </summary>
        private System.Windows.Forms.PictureBox PictureBox;
        /// <summary>
        /// 反転端　位置パネル
        /// </summary>
        private System.Windows.Forms.Panel PanelEnd;
        /// <summary>
        /// 反転端　位置　数値入力
        /// </summary>
        private SELLEZO.Forms.NumericUpDownWithColorHeader EndPosition;
        /// <summary>
        /// 反転端　位置　引き出し線
        /// </summary>
        private SELLEZO.Forms.CalloutLine calloutLine2;
        /// <summary>
        /// 反転端取得ボタン
        /// </summary>
        private SELLEZO.Forms.EllipseCheckButton ButtonEndGetPos;
        /// <summary>
        /// 復帰端　位置パネル
        /// </summary>
        private System.Windows.Forms.Panel PanelOrigin;
        /// <summary>
        /// 復帰端　位置　数値入力
        /// </summary>
        private SELLEZO.Forms.NumericUpDownWithColorHeader OrigPosition;
        /// <summary>
        /// 復帰端　位置　引き出し線
        /// </summary>
        private SELLEZO.Forms.CalloutLine calloutLine1;
        /// <summary>
        /// 復帰端取得ボタン
        /// </summary>
        private SELLEZO.Forms.EllipseCheckButton ButtonOrigGetPos;
        /// <summary>
        /// 押し出し＠反転端　位置パネル
        /// </summary>
        private System.Windows.Forms.Panel PanelPushToEnd;
        /// <summary>
        /// 押し出し＠反転端　位置　数値入力
        /// </summary>
        private SELLEZO.Forms.NumericUpDownWithColorHeader PushToEnd;
        /// <summary>
        /// 押し出し＠反転端位置取得ボタン
        /// </summary>
        private SELLEZO.Forms.EllipseCheckButton ButtonPushToEndGetPos;
        /// <summary>
        /// 押し出し＠反転端　アイコン
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// 押し出し＠反転端　位置　引き出し線
        /// </summary>
        private SELLEZO.Forms.CalloutLine calloutLine3;
        /// <summary>
        /// 押し出し＠復帰端　位置パネル
        /// </summary>
        private System.Windows.Forms.Panel PanelPushToOrigin;
        /// <summary>
        /// 押し出し＠復帰端　位置　数値入力
        /// </summary>
        private SELLEZO.Forms.NumericUpDownWithColorHeader PushToOrig;
        /// <summary>
        /// 押し出し＠復帰端位置取得ボタン
        /// </summary>
        private SELLEZO.Forms.EllipseCheckButton ButtonPushToOriginGetPos;
        /// <summary>
        /// 押し出し＠復帰端　アイコン
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// 押し出し＠復帰端　位置　引き出し線
        /// </summary>
        private SELLEZO.Forms.CalloutLine calloutLine4;
        /// <summary>
        /// 中間復帰端　位置パネル
        /// </summary>
        private System.Windows.Forms.Panel PanelMiddle;
        /// <summary>
        /// 中間復帰端　位置　数値入力
        /// </summary>
        protected SELLEZO.Forms.NumericUpDownWithColorHeader MiddlePosition;
        /// <summary>
        /// 中間復帰端　位置　引き出し線
        /// </summary>
        protected SELLEZO.Forms.CalloutLine calloutLine5;
        /// <summary>
        /// 中間復帰端取得ボタン
        /// </summary>
        protected SELLEZO.Forms.EllipseCheckButton ButtonMiddleGetPos;

        /// <summary>
        /// Builds the designer layout, then registers the concrete inputs and the diagram with the
        /// base class.
        /// </summary>
        public DoubleSolenoidPositionSetup()
        {
            // Must run first: the control fields stay null until InitializeComponent creates them,
            // and the assignments below read them.
            InitializeComponent();
            // These base properties are how shared base-class logic reaches this layout's inputs.
            // The order of the five assignments does not matter among themselves.
            EndPositionObject = this.EndPosition;
            OrigPositionObject = this.OrigPosition;
            PushToEndObject = this.PushToEnd;
            PushToOrigObject = this.PushToOrig;
            PictureBoxObject = this.PictureBox;
            // 中間位置を持たない
            MiddlePositionObject = null;

            // Scales the diagram after the whole layout exists, so the child panels are already in
            // place.
            ApplyDpi(PictureBox);
        }

        /// <summary>
        /// ツールヒント初期化
        /// </summary>
        protected override void InitToolTip() {
            // 位置取得ボタン
            this.ToolHint.SetToolTip(this.ButtonEndGetPos, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPosition, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPositionTitle);
            // All four get-position buttons share one tooltip text and title. ButtonMiddleGetPos
            // is given none.
            this.ToolHint.SetToolTip(this.ButtonOrigGetPos, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPosition, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPositionTitle);
            this.ToolHint.SetToolTip(this.ButtonPushToEndGetPos, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPosition, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPositionTitle);
            this.ToolHint.SetToolTip(this.ButtonPushToOriginGetPos, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPosition, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonGetPositionTitle);
            // ToolHint設定
            UpdateToolHintSetup();
        }
        
        /// <summary>
        /// 値変更時イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Parameter_ValueChanged(object sender, EventArgs e)
        {
            // Re-raises the change with this control as sender rather than the individual numeric
            // input, so the base sees every edit as a change to the whole setup.
            base.ParameterValueChanged(this, e);
        }

        /// <summary>
        /// 位置描画設定処理
        /// </summary>
        /// <param name="position">設定値セット</param>
        protected override void SetPoint(PositionImage position)
        {
            // A null image set leaves every callout line where it already was.
            if (position == null){
                return;
            }
            this.calloutLine1.SetPoint(position.OriginPoint);
            this.calloutLine2.SetPoint(position.EndPoint);
            this.calloutLine4.SetPoint(position.PushToOriginPoint);
            this.calloutLine3.SetPoint(position.PushToEndPoint);
        }

        /// <summary>
        /// 位置リミット更新処理
        /// </summary>
        protected override void UpdatePositionLimit()
        {
            // 復帰端位置更新
            this.OrigPosition.SetNumericLimit(this.OrigPosition.EditValue, this.EndPosition.EditValue, 
                decimal.MinValue, false);

            // 反転端位置更新
            this.EndPosition.SetNumericLimit(this.EndPosition.EditValue, decimal.MaxValue, this.OrigPosition.EditValue, false);

            // 押し出し＠復帰端
            this.PushToOrig.SetNumericLimit(this.PushToOrig.EditValue, this.EndPosition.EditValue, this.OrigPosition.EditValue, false);

            // 押し出し＠反転端
            this.PushToEnd.SetNumericLimit(this.PushToEnd.EditValue, this.EndPosition.EditValue, this.OrigPosition.EditValue, false);
        }

        /// <summary>
        /// リミット更新処理
        /// </summary>
        /// <remarks>位置情報取得終了時にUI更新</remarks>
        /// <param name="pos">位置情報</param>
        /// <param name="thrust">推力情報</param>
        /// <param name="inpos">インポジ</param>
        protected override void UpdateInitParameters(long[] pos, int[] thrust, long[] inpos, bool isCommit = true)
        {
            // Each end's outermost value is widened by that end's in-position width, but only when
            // the thrust for that end is positive.
            decimal origPositionMax;
            decimal endPositionMax;

            // 復帰端位置の上限
            if(0 < thrust[0]){
                // Example: pos[0]=5000, inpos[0]=20, thrust[0]=30 gives (5000-20)/100 = 49.80 mm.
                // With thrust[0]=0 the branch below gives 50.00 mm.
                origPositionMax = (decimal)(pos[0] - inpos[0]) / 100M;
            }else{
                origPositionMax = (decimal)pos[0] / 100M;
            }
            // 反転端位置の上限
            if(0 < thrust[1]){ 
                // The reverse end widens in the other direction. Example: pos[1]=20000,
                // inpos[1]=20 with positive thrust gives 200.20 mm.
                endPositionMax = (decimal)(pos[1] + inpos[1]) / 100M;
            }else{
                endPositionMax = (decimal)pos[1] / 100M;
            }

            // 復帰端
            this.OrigPosition.SetNumericLimit(origPositionMax,
                                              (decimal)pos[1] / 100M, 
                                              (decimal)this.Client.Register.ReadDWord(134u) / 100M, isCommit);
            // 反転端
            this.EndPosition.SetNumericLimit(endPositionMax,
                                              (decimal)this.Client.Register.ReadDWord(132u) / 100M,
                                              (decimal)pos[0] / 100M, isCommit);

            // 押し出し復帰端
            this.PushToOrig.SetNumericLimit((decimal)pos[0] / 100M,
                                              (decimal)pos[1] / 100M,
                                              origPositionMax,
                                              isCommit);

            // 押し出し反転端
            this.PushToEnd.SetNumericLimit((decimal)pos[1] / 100M,
                                              endPositionMax,
                                              (decimal)pos[0] / 100M,
                                              isCommit);
        }

        /// <summary>
        /// Shows or hides the push-to-end panel. When a Client is connected, it also recomputes the
        /// EndPosition limits, and the PushToEnd limits when the panel is shown. Without a Client
        /// only the panel's visibility changes.
        /// </summary>
        public override void VisiblePushToEnd(bool visible = true)
        {
            // Visibility is set before the Client check, so it changes even without a device.
            this.PanelPushToEnd.Visible = visible;

            // 目盛りの生成
            if (this.Client != null){
                if (visible){
                    // Takes the smaller of register 132 and the sum of registers 1058 and 1070,
                    // then converts to millimetres. Example: 30000 and 20000+500 give min(30000,
                    // 20500)/100 = 205.00 mm.
                    decimal endPositionMax = (decimal)Math.Min(this.Client.Register.ReadDWord(132u) , 
                                                            this.Client.Register.ReadDWord(1058u) +
                                                            this.Client.Register.ReadDWord(1070u)) / 100M;
                    this.EndPosition.SetNumericLimit(endPositionMax,
                                                     (decimal)this.Client.Register.ReadDWord(132u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(1042u) / 100M,
                                                     true);
                    // The push position shares endPositionMax with the end position, so both
                    // controls change together when the panel is shown.
                    this.PushToEnd.SetNumericLimit((decimal)this.Client.Register.ReadDWord(1058u) / 100M,
                                                     endPositionMax,
                                                     (decimal)this.Client.Register.ReadDWord(1042u) / 100M,
                                                     true);
                }
                else{
                    // With the push panel hidden, the first argument is register 1058 alone,
                    // without the added 1070 term used when the panel is shown.
                    this.EndPosition.SetNumericLimit((decimal)this.Client.Register.ReadDWord(1058u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(132u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(1042u) / 100M,
                                                     true);
                }
            }
        }

        /// <summary>
        /// Mirrors VisiblePushToEnd for the return end: it toggles the push-to-origin panel and,
        /// when a Client exists, resets the OrigPosition limits and, if shown, the PushToOrig
        /// limits.
        /// </summary>
        public override void VisiblePushToOrigin(bool visible = true)
        {
            // Visibility is set before the Client check, so it changes even without a device.
            this.PanelPushToOrigin.Visible = visible;

            // 目盛りの生成
            if (this.Client != null)
            {
                if (visible)
                {
                    // Takes the larger of register 134 and register 1042 minus register 1054.
                    // Example: 0 and 5000-300 give max(0, 4700)/100 = 47.00 mm.
                    decimal origPositionMax = (decimal)Math.Max(this.Client.Register.ReadDWord(134u) , 
                                                            this.Client.Register.ReadDWord(1042u) -
                                                            this.Client.Register.ReadDWord(1054u)) / 100M;
                    // The computed value goes in the first argument here and in the third argument
                    // of the PushToOrig call below, so the two inputs share one bound.
                    this.OrigPosition.SetNumericLimit(origPositionMax,
                                                     (decimal)this.Client.Register.ReadDWord(1058u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(134u) / 100M,
                                                     true);
                    // The push position uses origPositionMax in its third slot, matching the first
                    // slot of OrigPosition above.
                    this.PushToOrig.SetNumericLimit((decimal)this.Client.Register.ReadDWord(1042u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(1058u) / 100M,
                                                     origPositionMax,
                                                     true);
                }
                else
                {
                    // Hidden case: the first argument falls back to register 1042 alone, without
                    // subtracting 1054.
                    this.OrigPosition.SetNumericLimit((decimal)this.Client.Register.ReadDWord(1042u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(1058u) / 100M,
                                                     (decimal)this.Client.Register.ReadDWord(134u) / 100M,
                                                     true);
                }
            }
        }


        /// <summary>
        /// 復帰端取得ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOrigGetPos_Click(object sender, EventArgs e)
        {
            // Writes the device's current position straight into the input's Numeric control, with
            // no separate limit check here.
            this.OrigPosition.Numeric.Value = this.CurrentPosition;
        }
        /// <summary>
        /// 反転端取得ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEndGetPos_Click(object sender, EventArgs e)
        {
            // Same as the origin button, but the current position goes into EndPosition.
            this.EndPosition.Numeric.Value = this.CurrentPosition;
        }
        /// <summary>
        /// 押し出し＠反転端取得ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPushToEndGetPos_Click(object sender, EventArgs e)
        {
            // Copies the current position into the push-to-end input.
            this.PushToEnd.Numeric.Value = this.CurrentPosition;
        }
        /// <summary>
        /// 押し出し＠復帰端取得ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPushToOriginGetPos_Click(object sender, EventArgs e)
        {
            // Copies the current position into the push-to-origin input.
            this.PushToOrig.Numeric.Value = this.CurrentPosition;
        }

        /// <summary>
        /// Standard designer disposal: it releases the designer components container, then lets the
        /// base dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, and only if the designer
            // created one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always reached, so the base cleanup runs whether or not components existed.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoubleSolenoidPositionSetup));
            this.PictureBox = new System.Windows.Forms.PictureBox();
            this.PanelEnd = new System.Windows.Forms.Panel();
            this.EndPosition = new SELLEZO.Forms.NumericUpDownWithColorHeader();
            this.calloutLine2 = new SELLEZO.Forms.CalloutLine();
            this.ButtonEndGetPos = new SELLEZO.Forms.EllipseCheckButton();
            this.PanelMiddle = new System.Windows.Forms.Panel();
            this.MiddlePosition = new SELLEZO.Forms.NumericUpDownWithColorHeader();
            this.calloutLine5 = new SELLEZO.Forms.CalloutLine();
            this.ButtonMiddleGetPos = new SELLEZO.Forms.EllipseCheckButton();
            this.PanelPushToEnd = new System.Windows.Forms.Panel();
            this.PushToEnd = new SELLEZO.Forms.NumericUpDownWithColorHeader();
            this.ButtonPushToEndGetPos = new SELLEZO.Forms.EllipseCheckButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.calloutLine3 = new SELLEZO.Forms.CalloutLine();
            this.PanelOrigin = new System.Windows.Forms.Panel();
            this.OrigPosition = new SELLEZO.Forms.NumericUpDownWithColorHeader();
            this.calloutLine1 = new SELLEZO.Forms.CalloutLine();
            this.ButtonOrigGetPos = new SELLEZO.Forms.EllipseCheckButton();
            this.PanelPushToOrigin = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.PushToOrig = new SELLEZO.Forms.NumericUpDownWithColorHeader();
            this.ButtonPushToOriginGetPos = new SELLEZO.Forms.EllipseCheckButton();
            this.calloutLine4 = new SELLEZO.Forms.CalloutLine();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).BeginInit();
            this.PictureBox.SuspendLayout();
            this.PanelEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEndGetPos)).BeginInit();
            this.PanelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMiddleGetPos)).BeginInit();
            this.PanelPushToEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPushToEndGetPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.PanelOrigin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOrigGetPos)).BeginInit();
            this.PanelPushToOrigin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPushToOriginGetPos)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBox
            // 
            this.PictureBox.BackColor = System.Drawing.Color.White;
            this.PictureBox.BackgroundImage = global::SELLEZO.p5069_62.Properties.Resources.pos;
            resources.ApplyResources(this.PictureBox, "PictureBox");
            this.PictureBox.Controls.Add(this.PanelEnd);
            this.PictureBox.Controls.Add(this.PanelMiddle);
            this.PictureBox.Controls.Add(this.PanelPushToEnd);
            this.PictureBox.Controls.Add(this.PanelOrigin);
            this.PictureBox.Controls.Add(this.PanelPushToOrigin);
            this.PictureBox.Name = "PictureBox";
            this.PictureBox.TabStop = false;
            // 
            // PanelEnd
            // 
            this.PanelEnd.BackColor = System.Drawing.Color.Transparent;
            this.PanelEnd.Controls.Add(this.EndPosition);
            this.PanelEnd.Controls.Add(this.calloutLine2);
            this.PanelEnd.Controls.Add(this.ButtonEndGetPos);
            resources.ApplyResources(this.PanelEnd, "PanelEnd");
            this.PanelEnd.Name = "PanelEnd";
            this.PanelEnd.TabStop = true;
            // 
            // EndPosition
            // 
            this.EndPosition.BorderWeight = 1;
            resources.ApplyResources(this.EndPosition, "EndPosition");
            this.EndPosition.Name = "EndPosition";
            this.EndPosition.NumericWidth = 90F;
            this.EndPosition.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.EndPosition.ValueChanged += new System.EventHandler(this.Parameter_ValueChanged);
            // 
            // calloutLine2
            // 
            this.calloutLine2.Alignment = System.Drawing.StringAlignment.Near;
            this.calloutLine2.BorderWidth = 1;
            this.calloutLine2.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            resources.ApplyResources(this.calloutLine2, "calloutLine2");
            this.calloutLine2.Name = "calloutLine2";
            this.calloutLine2.PointSize = new System.Drawing.SizeF(6F, 6F);
            // 
            // ButtonEndGetPos
            // 
            this.ButtonEndGetPos.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonEndGetPos, "ButtonEndGetPos");
            this.ButtonEndGetPos.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonEndGetPos.Checked = false;
            this.ButtonEndGetPos.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.CheckedBackgroundImage = null;
            this.ButtonEndGetPos.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.CheckOnClick = false;
            this.ButtonEndGetPos.DisabledBackgroundImage = null;
            this.ButtonEndGetPos.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonEndGetPos.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonEndGetPos.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonEndGetPos.Name = "ButtonEndGetPos";
            this.ButtonEndGetPos.RadiusLeft = 10;
            this.ButtonEndGetPos.RadiusRight = 10;
            this.ButtonEndGetPos.UseVisualStyleBackColor = false;
            this.ButtonEndGetPos.Click += new System.EventHandler(this.ButtonEndGetPos_Click);
            // 
            // PanelMiddle
            // 
            this.PanelMiddle.BackColor = System.Drawing.Color.Transparent;
            this.PanelMiddle.Controls.Add(this.MiddlePosition);
            this.PanelMiddle.Controls.Add(this.calloutLine5);
            this.PanelMiddle.Controls.Add(this.ButtonMiddleGetPos);
            resources.ApplyResources(this.PanelMiddle, "PanelMiddle");
            this.PanelMiddle.Name = "PanelMiddle";
            this.PanelMiddle.TabStop = true;
            // 
            // MiddlePosition
            // 
            this.MiddlePosition.BorderWeight = 1;
            resources.ApplyResources(this.MiddlePosition, "MiddlePosition");
            this.MiddlePosition.Name = "MiddlePosition";
            this.MiddlePosition.NumericWidth = 90F;
            this.MiddlePosition.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.MiddlePosition.ValueChanged += new System.EventHandler(this.Parameter_ValueChanged);
            // 
            // calloutLine5
            // 
            this.calloutLine5.Alignment = System.Drawing.StringAlignment.Near;
            this.calloutLine5.BorderWidth = 1;
            this.calloutLine5.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            resources.ApplyResources(this.calloutLine5, "calloutLine5");
            this.calloutLine5.Name = "calloutLine5";
            this.calloutLine5.PointSize = new System.Drawing.SizeF(6F, 6F);
            // 
            // ButtonMiddleGetPos
            // 
            this.ButtonMiddleGetPos.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonMiddleGetPos, "ButtonMiddleGetPos");
            this.ButtonMiddleGetPos.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonMiddleGetPos.Checked = false;
            this.ButtonMiddleGetPos.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.CheckedBackgroundImage = null;
            this.ButtonMiddleGetPos.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.CheckOnClick = false;
            this.ButtonMiddleGetPos.DisabledBackgroundImage = null;
            this.ButtonMiddleGetPos.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonMiddleGetPos.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonMiddleGetPos.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddleGetPos.Name = "ButtonMiddleGetPos";
            this.ButtonMiddleGetPos.RadiusLeft = 10;
            this.ButtonMiddleGetPos.RadiusRight = 10;
            this.ButtonMiddleGetPos.UseVisualStyleBackColor = false;
            // 
            // PanelPushToEnd
            // 
            this.PanelPushToEnd.BackColor = System.Drawing.Color.Transparent;
            this.PanelPushToEnd.Controls.Add(this.PushToEnd);
            this.PanelPushToEnd.Controls.Add(this.ButtonPushToEndGetPos);
            this.PanelPushToEnd.Controls.Add(this.pictureBox1);
            this.PanelPushToEnd.Controls.Add(this.calloutLine3);
            resources.ApplyResources(this.PanelPushToEnd, "PanelPushToEnd");
            this.PanelPushToEnd.Name = "PanelPushToEnd";
            this.PanelPushToEnd.TabStop = true;
            // 
            // PushToEnd
            // 
            this.PushToEnd.BorderWeight = 1;
            resources.ApplyResources(this.PushToEnd, "PushToEnd");
            this.PushToEnd.Name = "PushToEnd";
            this.PushToEnd.NumericWidth = 80F;
            this.PushToEnd.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.PushToEnd.ValueChanged += new System.EventHandler(this.Parameter_ValueChanged);
            // 
            // ButtonPushToEndGetPos
            // 
            this.ButtonPushToEndGetPos.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonPushToEndGetPos, "ButtonPushToEndGetPos");
            this.ButtonPushToEndGetPos.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonPushToEndGetPos.Checked = false;
            this.ButtonPushToEndGetPos.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.CheckedBackgroundImage = null;
            this.ButtonPushToEndGetPos.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.CheckOnClick = false;
            this.ButtonPushToEndGetPos.DisabledBackgroundImage = null;
            this.ButtonPushToEndGetPos.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonPushToEndGetPos.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonPushToEndGetPos.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToEndGetPos.Name = "ButtonPushToEndGetPos";
            this.ButtonPushToEndGetPos.RadiusLeft = 10;
            this.ButtonPushToEndGetPos.RadiusRight = 10;
            this.ButtonPushToEndGetPos.UseVisualStyleBackColor = false;
            this.ButtonPushToEndGetPos.Click += new System.EventHandler(this.ButtonPushToEndGetPos_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // calloutLine3
            // 
            this.calloutLine3.Alignment = System.Drawing.StringAlignment.Far;
            this.calloutLine3.BorderWidth = 1;
            this.calloutLine3.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            resources.ApplyResources(this.calloutLine3, "calloutLine3");
            this.calloutLine3.Name = "calloutLine3";
            this.calloutLine3.PointSize = new System.Drawing.SizeF(6F, 6F);
            // 
            // PanelOrigin
            // 
            this.PanelOrigin.BackColor = System.Drawing.Color.Transparent;
            this.PanelOrigin.Controls.Add(this.OrigPosition);
            this.PanelOrigin.Controls.Add(this.calloutLine1);
            this.PanelOrigin.Controls.Add(this.ButtonOrigGetPos);
            resources.ApplyResources(this.PanelOrigin, "PanelOrigin");
            this.PanelOrigin.Name = "PanelOrigin";
            this.PanelOrigin.TabStop = true;
            // 
            // OrigPosition
            // 
            this.OrigPosition.BorderWeight = 1;
            resources.ApplyResources(this.OrigPosition, "OrigPosition");
            this.OrigPosition.Name = "OrigPosition";
            this.OrigPosition.NumericWidth = 90F;
            this.OrigPosition.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.OrigPosition.ValueChanged += new System.EventHandler(this.Parameter_ValueChanged);
            // 
            // calloutLine1
            // 
            this.calloutLine1.Alignment = System.Drawing.StringAlignment.Near;
            this.calloutLine1.BorderWidth = 1;
            this.calloutLine1.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            resources.ApplyResources(this.calloutLine1, "calloutLine1");
            this.calloutLine1.Name = "calloutLine1";
            this.calloutLine1.PointSize = new System.Drawing.SizeF(6F, 6F);
            // 
            // ButtonOrigGetPos
            // 
            this.ButtonOrigGetPos.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonOrigGetPos, "ButtonOrigGetPos");
            this.ButtonOrigGetPos.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOrigGetPos.Checked = false;
            this.ButtonOrigGetPos.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.CheckedBackgroundImage = null;
            this.ButtonOrigGetPos.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.CheckOnClick = false;
            this.ButtonOrigGetPos.DisabledBackgroundImage = null;
            this.ButtonOrigGetPos.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOrigGetPos.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonOrigGetPos.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonOrigGetPos.Name = "ButtonOrigGetPos";
            this.ButtonOrigGetPos.RadiusLeft = 10;
            this.ButtonOrigGetPos.RadiusRight = 10;
            this.ButtonOrigGetPos.UseVisualStyleBackColor = false;
            this.ButtonOrigGetPos.Click += new System.EventHandler(this.ButtonOrigGetPos_Click);
            // 
            // PanelPushToOrigin
            // 
            this.PanelPushToOrigin.BackColor = System.Drawing.Color.Transparent;
            this.PanelPushToOrigin.Controls.Add(this.pictureBox2);
            this.PanelPushToOrigin.Controls.Add(this.PushToOrig);
            this.PanelPushToOrigin.Controls.Add(this.ButtonPushToOriginGetPos);
            this.PanelPushToOrigin.Controls.Add(this.calloutLine4);
            resources.ApplyResources(this.PanelPushToOrigin, "PanelPushToOrigin");
            this.PanelPushToOrigin.Name = "PanelPushToOrigin";
            this.PanelPushToOrigin.TabStop = true;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // PushToOrig
            // 
            this.PushToOrig.BorderWeight = 1;
            resources.ApplyResources(this.PushToOrig, "PushToOrig");
            this.PushToOrig.Name = "PushToOrig";
            this.PushToOrig.NumericWidth = 80F;
            this.PushToOrig.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.PushToOrig.ValueChanged += new System.EventHandler(this.Parameter_ValueChanged);
            // 
            // ButtonPushToOriginGetPos
            // 
            this.ButtonPushToOriginGetPos.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonPushToOriginGetPos, "ButtonPushToOriginGetPos");
            this.ButtonPushToOriginGetPos.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonPushToOriginGetPos.Checked = false;
            this.ButtonPushToOriginGetPos.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.CheckedBackgroundImage = null;
            this.ButtonPushToOriginGetPos.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.CheckOnClick = false;
            this.ButtonPushToOriginGetPos.DisabledBackgroundImage = null;
            this.ButtonPushToOriginGetPos.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonPushToOriginGetPos.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonPushToOriginGetPos.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonPushToOriginGetPos.Name = "ButtonPushToOriginGetPos";
            this.ButtonPushToOriginGetPos.RadiusLeft = 10;
            this.ButtonPushToOriginGetPos.RadiusRight = 10;
            this.ButtonPushToOriginGetPos.UseVisualStyleBackColor = false;
            this.ButtonPushToOriginGetPos.Click += new System.EventHandler(this.ButtonPushToOriginGetPos_Click);
            // 
            // calloutLine4
            // 
            this.calloutLine4.Alignment = System.Drawing.StringAlignment.Far;
            this.calloutLine4.BorderWidth = 1;
            this.calloutLine4.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            resources.ApplyResources(this.calloutLine4, "calloutLine4");
            this.calloutLine4.Name = "calloutLine4";
            this.calloutLine4.PointSize = new System.Drawing.SizeF(6F, 6F);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderColor = System.Drawing.Color.Transparent;
            this.BorderSize = 0;
            this.Controls.Add(this.PictureBox);
            this.DoubleBuffered = true;
            this.Name = "DoubleSolenoidPositionSetup";
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).EndInit();
            this.PictureBox.ResumeLayout(false);
            this.PanelEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEndGetPos)).EndInit();
            this.PanelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMiddleGetPos)).EndInit();
            this.PanelPushToEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPushToEndGetPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.PanelOrigin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOrigGetPos)).EndInit();
            this.PanelPushToOrigin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPushToOriginGetPos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
