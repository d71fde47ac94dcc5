namespace SELLEZO.p5069_62.Dlg
{
    using System.Collections.Generic;

    partial class PageOptionSetupParameter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageOptionSetupParameter));
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnTextStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnEepStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnEditStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnUnitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.SplitParamList = new System.Windows.Forms.SplitContainer();
            this.ParamDataGridView = new SELLEZO.p5069_62.Ctrl.ParameterDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TextInfo = new SELLEZO.Forms.HtmlTextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label13 = new System.Windows.Forms.Label();
            this.ButtonLoad = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonUpload = new SELLEZO.Forms.EllipseCheckButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label14 = new System.Windows.Forms.Label();
            this.ButtonDownload = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonSave = new SELLEZO.Forms.EllipseCheckButton();
            this.ColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEdit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SplitParamList)).BeginInit();
            this.SplitParamList.Panel1.SuspendLayout();
            this.SplitParamList.Panel2.SuspendLayout();
            this.SplitParamList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParamDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonSave)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitParamList
            // 
            resources.ApplyResources(this.SplitParamList, "SplitParamList");
            this.SplitParamList.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitParamList.Name = "SplitParamList";
            // 
            // SplitParamList.Panel1
            // 
            this.SplitParamList.Panel1.BackColor = System.Drawing.Color.White;
            this.SplitParamList.Panel1.Controls.Add(this.ParamDataGridView);
            resources.ApplyResources(this.SplitParamList.Panel1, "SplitParamList.Panel1");
            // 
            // SplitParamList.Panel2
            // 
            this.SplitParamList.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.SplitParamList.Panel2.Controls.Add(this.panel1);
            resources.ApplyResources(this.SplitParamList.Panel2, "SplitParamList.Panel2");
            // 
            // ParamDataGridView
            // 
            this.ParamDataGridView.AllowUserToAddRows = false;
            this.ParamDataGridView.AllowUserToDeleteRows = false;
            this.ParamDataGridView.AllowUserToResizeRows = false;
            this.ParamDataGridView.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ParamDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ParamDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ParamDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.ParamDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            columnHeadersStyle.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            columnHeadersStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            columnHeadersStyle.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ParamDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            resources.ApplyResources(this.ParamDataGridView, "ParamDataGridView");
            this.ParamDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnText,
            this.ColumnEep,
            this.ColumnEdit,
            this.ColumnUnit});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Arial", 9F);
            defaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamDataGridView.DefaultCellStyle = defaultCellStyle;
            this.ParamDataGridView.EnableHeadersVisualStyles = false;
            this.ParamDataGridView.EnclosedWidth = 1;
            this.ParamDataGridView.ForceDisplayScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ParamDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ParamDataGridView.HighlightBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ParamDataGridView.HighlightColumnIndexes = ((List<int>)(resources.GetObject("ParamDataGridView.HighlightColumnIndexes")));
            this.ParamDataGridView.HighlightForeColor = System.Drawing.Color.White;
            this.ParamDataGridView.MultiSelect = false;
            this.ParamDataGridView.Name = "ParamDataGridView";
            this.ParamDataGridView.RowHeaderAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ParamDataGridView.RowHeaderIncrease = 1;
            this.ParamDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            rowHeadersStyle.Font = new System.Drawing.Font("Arial", 9F);
            rowHeadersStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            rowHeadersStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            rowHeadersStyle.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ParamDataGridView.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.ParamDataGridView.RowHeadersIsShowArrow = true;
            this.ParamDataGridView.RowHeaderStartIndex = 1;
            this.ParamDataGridView.RowTemplate.Height = 26;
            this.ParamDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ParamDataGridView.SetInfoEvent += new SELLEZO.p5069_62.Ctrl.SetInfoHandler(this.ParamDataGridView_SetInfoEvent);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.TextInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // TextInfo
            // 
            this.TextInfo.BackColor = System.Drawing.Color.White;
            this.TextInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TextInfo, "TextInfo");
            this.TextInfo.Name = "TextInfo";
            this.TextInfo.ReadOnly = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label13);
            this.splitContainer1.Panel1.Controls.Add(this.ButtonLoad);
            this.splitContainer1.Panel1.Controls.Add(this.ButtonUpload);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label13.Name = "label13";
            // 
            // ButtonLoad
            // 
            resources.ApplyResources(this.ButtonLoad, "ButtonLoad");
            this.ButtonLoad.BackgroundImage = global::SELLEZO.p5069_62.Properties.Resources._03_readf;
            this.ButtonLoad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonLoad.Checked = false;
            this.ButtonLoad.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonLoad.CheckedBackgroundImage = null;
            this.ButtonLoad.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonLoad.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonLoad.CheckOnClick = false;
            this.ButtonLoad.DisabledBackgroundImage = null;
            this.ButtonLoad.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonLoad.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonLoad.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonLoad.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonLoad.Name = "ButtonLoad";
            this.ButtonLoad.RadiusLeft = 15;
            this.ButtonLoad.RadiusRight = 15;
            this.ButtonLoad.UseVisualStyleBackColor = true;
            this.ButtonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // ButtonUpload
            // 
            resources.ApplyResources(this.ButtonUpload, "ButtonUpload");
            this.ButtonUpload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonUpload.Checked = false;
            this.ButtonUpload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedBackgroundImage = null;
            this.ButtonUpload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckOnClick = false;
            this.ButtonUpload.DisabledBackgroundImage = null;
            this.ButtonUpload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonUpload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.Name = "ButtonUpload";
            this.ButtonUpload.RadiusLeft = 15;
            this.ButtonUpload.RadiusRight = 15;
            this.ButtonUpload.UseVisualStyleBackColor = true;
            this.ButtonUpload.Click += new System.EventHandler(this.ButtonUpload_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.SplitParamList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label14);
            this.splitContainer2.Panel2.Controls.Add(this.ButtonDownload);
            this.splitContainer2.Panel2.Controls.Add(this.ButtonSave);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label14.Name = "label14";
            // 
            // ButtonDownload
            // 
            resources.ApplyResources(this.ButtonDownload, "ButtonDownload");
            this.ButtonDownload.BackgroundImage = global::SELLEZO.p5069_62.Properties.Resources._03_writea;
            this.ButtonDownload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonDownload.Checked = false;
            this.ButtonDownload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedBackgroundImage = null;
            this.ButtonDownload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckOnClick = false;
            this.ButtonDownload.DisabledBackgroundImage = null;
            this.ButtonDownload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonDownload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.RadiusLeft = 15;
            this.ButtonDownload.RadiusRight = 15;
            this.ButtonDownload.UseVisualStyleBackColor = true;
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // ButtonSave
            // 
            resources.ApplyResources(this.ButtonSave, "ButtonSave");
            this.ButtonSave.BackgroundImage = global::SELLEZO.p5069_62.Properties.Resources._02_writef;
            this.ButtonSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonSave.Checked = false;
            this.ButtonSave.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonSave.CheckedBackgroundImage = null;
            this.ButtonSave.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonSave.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonSave.CheckOnClick = false;
            this.ButtonSave.DisabledBackgroundImage = null;
            this.ButtonSave.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonSave.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonSave.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.RadiusLeft = 15;
            this.ButtonSave.RadiusRight = 15;
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ColumnText
            // 
            this.ColumnText.DataPropertyName = "CurrentText";
            columnTextStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnText.DefaultCellStyle = columnTextStyle;
            resources.ApplyResources(this.ColumnText, "ColumnText");
            this.ColumnText.Name = "ColumnText";
            this.ColumnText.ReadOnly = true;
            this.ColumnText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnEep
            // 
            this.ColumnEep.DataPropertyName = "StrCtrl";
            columnEepStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnEep.DefaultCellStyle = columnEepStyle;
            this.ColumnEep.DividerWidth = 1;
            resources.ApplyResources(this.ColumnEep, "ColumnEep");
            this.ColumnEep.Name = "ColumnEep";
            this.ColumnEep.ReadOnly = true;
            this.ColumnEep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnEdit
            // 
            this.ColumnEdit.DataPropertyName = "StrEdit";
            columnEditStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnEdit.DefaultCellStyle = columnEditStyle;
            this.ColumnEdit.DividerWidth = 1;
            resources.ApplyResources(this.ColumnEdit, "ColumnEdit");
            this.ColumnEdit.Name = "ColumnEdit";
            this.ColumnEdit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.DataPropertyName = "CurrentUnit";
            columnUnitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnUnit.DefaultCellStyle = columnUnitStyle;
            resources.ApplyResources(this.ColumnUnit, "ColumnUnit");
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.ReadOnly = true;
            this.ColumnUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PageOptionSetupParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PageOptionSetupParameter";
            this.SplitParamList.Panel1.ResumeLayout(false);
            this.SplitParamList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitParamList)).EndInit();
            this.SplitParamList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParamDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextInfo)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonSave)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer SplitParamList;
        private SELLEZO.p5069_62.Ctrl.ParameterDataGridView ParamDataGridView;
        private SELLEZO.Forms.HtmlTextBox TextInfo;
        private SELLEZO.Forms.EllipseCheckButton ButtonLoad;
        private SELLEZO.Forms.EllipseCheckButton ButtonUpload;
        private SELLEZO.Forms.EllipseCheckButton ButtonDownload;
        private SELLEZO.Forms.EllipseCheckButton ButtonSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEep;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
    }
}
