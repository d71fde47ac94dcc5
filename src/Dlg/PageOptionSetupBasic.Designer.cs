namespace SELLEZO.p5069_62.Dlg
{
    partial class PageOptionSetupBasic
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageOptionSetupBasic));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PanelUnit = new System.Windows.Forms.Panel();
            this.RadioInch = new SELLEZO.Forms.RadioButton();
            this.RadioMm = new SELLEZO.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.PanelLang = new System.Windows.Forms.Panel();
            this.CmbLanguage = new SELLEZO.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PanelMsg = new System.Windows.Forms.Panel();
            this.ChkMsg = new SELLEZO.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PanelHint = new System.Windows.Forms.Panel();
            this.ChkHint = new SELLEZO.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.PanelUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioInch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioMm)).BeginInit();
            this.PanelLang.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmbLanguage)).BeginInit();
            this.PanelMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkMsg)).BeginInit();
            this.PanelHint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkHint)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PanelUnit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.PanelLang, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.PanelMsg, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.PanelHint, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PanelUnit
            // 
            this.PanelUnit.Controls.Add(this.RadioInch);
            this.PanelUnit.Controls.Add(this.RadioMm);
            this.PanelUnit.Controls.Add(this.label1);
            resources.ApplyResources(this.PanelUnit, "PanelUnit");
            this.PanelUnit.Name = "PanelUnit";
            // 
            // RadioInch
            // 
            resources.ApplyResources(this.RadioInch, "RadioInch");
            this.RadioInch.Cursor = System.Windows.Forms.Cursors.Default;
            this.RadioInch.Diameter = 16F;
            this.RadioInch.InnerDiameter = 9F;
            this.RadioInch.Name = "RadioInch";
            this.RadioInch.UseVisualStyleBackColor = false;
            // 
            // RadioMm
            // 
            resources.ApplyResources(this.RadioMm, "RadioMm");
            this.RadioMm.Checked = true;
            this.RadioMm.Diameter = 16F;
            this.RadioMm.InnerDiameter = 9F;
            this.RadioMm.Name = "RadioMm";
            this.RadioMm.TabStop = true;
            this.RadioMm.UseVisualStyleBackColor = true;
            this.RadioMm.CheckedChanged += new System.EventHandler(this.RadioMm_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // PanelLang
            // 
            this.PanelLang.Controls.Add(this.CmbLanguage);
            this.PanelLang.Controls.Add(this.label2);
            resources.ApplyResources(this.PanelLang, "PanelLang");
            this.PanelLang.Name = "PanelLang";
            // 
            // CmbLanguage
            // 
            this.CmbLanguage.BackColor = System.Drawing.Color.White;
            this.CmbLanguage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.CmbLanguage.BorderWeight = 1;
            this.CmbLanguage.DataSource = null;
            this.CmbLanguage.DisplayMember = "";
            resources.ApplyResources(this.CmbLanguage, "CmbLanguage");
            this.CmbLanguage.Name = "CmbLanguage";
            this.CmbLanguage.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.CmbLanguage.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.CmbLanguage.UpdatedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.CmbLanguage.ValueMember = "";
            this.CmbLanguage.SelectionChangeCommitted += new System.EventHandler(this.CmbLanguage_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // PanelMsg
            // 
            this.PanelMsg.Controls.Add(this.ChkMsg);
            this.PanelMsg.Controls.Add(this.label3);
            resources.ApplyResources(this.PanelMsg, "PanelMsg");
            this.PanelMsg.Name = "PanelMsg";
            // 
            // ChkMsg
            // 
            resources.ApplyResources(this.ChkMsg, "ChkMsg");
            this.ChkMsg.Checked = true;
            this.ChkMsg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkMsg.FlatAppearance.BorderSize = 0;
            this.ChkMsg.Name = "ChkMsg";
            this.ChkMsg.UseVisualStyleBackColor = true;
            this.ChkMsg.CheckedChanged += new System.EventHandler(this.ChkMsg_CheckedChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // PanelHint
            // 
            resources.ApplyResources(this.PanelHint, "PanelHint");
            this.PanelHint.Controls.Add(this.ChkHint);
            this.PanelHint.Controls.Add(this.label4);
            this.PanelHint.Name = "PanelHint";
            // 
            // ChkHint
            // 
            resources.ApplyResources(this.ChkHint, "ChkHint");
            this.ChkHint.Checked = true;
            this.ChkHint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkHint.FlatAppearance.BorderSize = 0;
            this.ChkHint.Name = "ChkHint";
            this.ChkHint.UseVisualStyleBackColor = true;
            this.ChkHint.CheckedChanged += new System.EventHandler(this.ChkHint_CheckedChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // PageOptionSetupBasic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PageOptionSetupBasic";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.PanelUnit.ResumeLayout(false);
            this.PanelUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioInch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioMm)).EndInit();
            this.PanelLang.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CmbLanguage)).EndInit();
            this.PanelMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChkMsg)).EndInit();
            this.PanelHint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChkHint)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel PanelUnit;
        private SELLEZO.Forms.RadioButton RadioInch;
        private SELLEZO.Forms.RadioButton RadioMm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel PanelLang;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel PanelMsg;
        private SELLEZO.Forms.CheckBox ChkMsg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel PanelHint;
        private System.Windows.Forms.Label label4;
        public SELLEZO.Forms.CheckBox ChkHint;
        private SELLEZO.Forms.ComboBox CmbLanguage;
    }
}
