namespace SELLEZO.p5069_62.Dlg
{
	partial class ClosedCenterModeSetup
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClosedCenterModeSetup));
			this.Chart2 = new SELLEZO.p5069_62.Ctrl.AdvChart();
			this.Chart1 = new SELLEZO.p5069_62.Ctrl.AdvChart();
			this.Chart0 = new SELLEZO.p5069_62.Ctrl.AdvChart();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Chart2
			// 
			this.Chart2.BackColor = System.Drawing.Color.FromArgb(0, 140, 110);
			resources.ApplyResources(this.Chart2, "Chart2");
			this.Chart2.Name = "Chart2";
			this.Chart2.PointIndex = 2;
			this.Chart2.Stroke = 0m;
			this.Chart2.ThemeColor = System.Drawing.Color.FromArgb(0, 140, 110);
			this.Chart2.CheckThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.CheckThrustCheckedChanged);
			// 
			// Chart1
			// 
			this.Chart1.BackColor = System.Drawing.Color.FromArgb(119, 119, 119);
			this.Chart1.Direction = SELLEZO.p5069_62.Ctrl.AdvChart.DirectionType.EndToOrigin;
			resources.ApplyResources(this.Chart1, "Chart1");
			this.Chart1.Name = "Chart1";
			this.Chart1.Stroke = 0m;
			this.Chart1.CheckThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.CheckThrustCheckedChanged);
			// 
			// Chart0
			// 
			this.Chart0.BackColor = System.Drawing.Color.FromArgb(0, 116, 190);
			resources.ApplyResources(this.Chart0, "Chart0");
			this.Chart0.Name = "Chart0";
			this.Chart0.Stroke = 0m;
			this.Chart0.ThemeColor = System.Drawing.Color.FromArgb(0, 116, 190);
			this.Chart0.CheckThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.CheckThrustCheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.Chart0, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.Chart2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.Chart1, 4, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ClosedCenterModeSetup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "ClosedCenterModeSetup";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private SELLEZO.p5069_62.Ctrl.AdvChart Chart0;
		private SELLEZO.p5069_62.Ctrl.AdvChart Chart1;
		private SELLEZO.p5069_62.Ctrl.AdvChart Chart2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
