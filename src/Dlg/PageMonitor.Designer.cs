namespace SELLEZO.p5069_62.Dlg
{
	partial class PageMonitor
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageMonitor));
			this.TabAlarm = new SELLEZO.Forms.TabPages();
			this.TabAlarmMonitor = new System.Windows.Forms.TabPage();
			this.pageAlarmMonitor = new PageAlarmMonitor();
			this.TabWaveMonitor = new System.Windows.Forms.TabPage();
			this.pageWaveMonitor = new PageWaveMonitor();
			this.TabAlarm.TabControl.SuspendLayout();
			this.TabAlarmMonitor.SuspendLayout();
			this.TabWaveMonitor.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabAlarm
			// 
			this.TabAlarm.BackColor = System.Drawing.Color.White;
			this.TabAlarm.BorderColor = System.Drawing.Color.FromArgb(0, 116, 190);
			this.TabAlarm.BorderWidth = 1;
			resources.ApplyResources(this.TabAlarm, "TabAlarm");
			this.TabAlarm.Name = "TabAlarm";
			this.TabAlarm.SelectedTabBackColor = System.Drawing.Color.FromArgb(0, 116, 190);
			// 
			// TabAlarm.ColorTabControl
			// 
			resources.ApplyResources(this.TabAlarm.TabControl, "TabAlarm.ColorTabControl");
			this.TabAlarm.TabControl.BorderColor = System.Drawing.Color.FromArgb(0, 116, 190);
			this.TabAlarm.TabControl.BorderWidth = 1;
			this.TabAlarm.TabControl.CheckedTabForeColor = System.Drawing.Color.White;
			this.TabAlarm.TabControl.Controls.Add(this.TabAlarmMonitor);
			this.TabAlarm.TabControl.Controls.Add(this.TabWaveMonitor);
			this.TabAlarm.TabControl.Name = "ColorTabControl";
			this.TabAlarm.TabControl.Radius = 0;
			this.TabAlarm.TabControl.SelectedIndex = 0;
			this.TabAlarm.TabControl.SelectedTabBackColor = System.Drawing.Color.FromArgb(0, 116, 190);
			this.TabAlarm.TabControl.TabBackColor = System.Drawing.Color.White;
			this.TabAlarm.TabControl.TabBorderColor = System.Drawing.Color.Silver;
			this.TabAlarm.TabControl.TabForeColor = System.Drawing.Color.Silver;
			this.TabAlarm.TabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabAlarm_TabControl_Selecting);
			this.TabAlarm.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabAlarm_TabControl_SelectedIndexChanged);
			this.TabAlarm.TabMargin = 30;
			// 
			// TabAlarmMonitor
			// 
			this.TabAlarmMonitor.BackColor = System.Drawing.Color.White;
			this.TabAlarmMonitor.Controls.Add(this.pageAlarmMonitor);
			resources.ApplyResources(this.TabAlarmMonitor, "TabAlarmMonitor");
			this.TabAlarmMonitor.Name = "TabAlarmMonitor";
			// 
			// pageAlarmMonitor
			// 
			this.pageAlarmMonitor.BackColor = System.Drawing.Color.White;
			this.pageAlarmMonitor.Client = null;
			this.pageAlarmMonitor.DlgReload = null;
			resources.ApplyResources(this.pageAlarmMonitor, "pageAlarmMonitor");
			this.pageAlarmMonitor.Name = "pageAlarmMonitor";
			this.pageAlarmMonitor.BackPage += new SELLEZO.p5069_62.Ctrl.PageBackHandler(this.PageMonitor_BackPage);
			// 
			// TabWaveMonitor
			// 
			this.TabWaveMonitor.BackColor = System.Drawing.Color.Transparent;
			this.TabWaveMonitor.Controls.Add(this.pageWaveMonitor);
			resources.ApplyResources(this.TabWaveMonitor, "TabWaveMonitor");
			this.TabWaveMonitor.Name = "TabWaveMonitor";
			// 
			// pageWaveMonitor
			// 
			this.pageWaveMonitor.BackColor = System.Drawing.Color.White;
			this.pageWaveMonitor.Client = null;
			this.pageWaveMonitor.DlgReload = null;
			resources.ApplyResources(this.pageWaveMonitor, "pageWaveMonitor");
			this.pageWaveMonitor.Name = "pageWaveMonitor";
			this.pageWaveMonitor.BackPage += new SELLEZO.p5069_62.Ctrl.PageBackHandler(this.PageMonitor_BackPage);
			// 
			// PageMonitor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.TabAlarm);
			this.DoubleBuffered = true;
			this.Name = "PageMonitor";
			this.TabAlarm.TabControl.ResumeLayout(false);
			this.TabAlarmMonitor.ResumeLayout(false);
			this.TabWaveMonitor.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private SELLEZO.Forms.TabPages TabAlarm;
		private System.Windows.Forms.TabPage TabAlarmMonitor;
		private PageAlarmMonitor pageAlarmMonitor;
		private System.Windows.Forms.TabPage TabWaveMonitor;
		private PageWaveMonitor pageWaveMonitor;
	}
}
