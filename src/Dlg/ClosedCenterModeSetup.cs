using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Apl;
using static SELLEZO.p5069_62.Apl.MonitorData;

namespace SELLEZO.p5069_62.Dlg
{
	/// <summary>
	/// Speed charts of the closed center mode: the double solenoid pair plus the stroke to the
	/// middle stop (point table entry 2, words 1072..1087).
	/// </summary>
	public partial class ClosedCenterModeSetup : PageSetupMode, ISetup, IModeSetup
	{
		protected override int ChartNum => 3;

		public ClosedCenterModeSetup()
		{
			InitializeComponent();
		}

		internal List<OperationMode> OperationList
		{
			get
			{
				return new List<OperationMode> { Chart0.OperationMode, Chart1.OperationMode, Chart2.OperationMode };
			}
		}

		public override List<ErrorParams> CheckParameters()
		{
			var chkDic = new Dictionary<AdvChart, ParamDirection>();
			chkDic.Add(Chart0, ParamDirection.Origin);
			chkDic.Add(Chart1, ParamDirection.End);
			chkDic.Add(Chart2, ParamDirection.Middle);
			var errors = new List<ErrorParams>();
			foreach (var chk in chkDic)
			{
				errors.AddRange(CheckParameter(chk.Key, chk.Value));
			}
			return errors;
		}

		public override void ApplyCulture()
		{
			var resources = new ComponentResourceManager(GetType());
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			foreach (var chart in new[] { Chart0, Chart1, Chart2 })
			{
				// Units and DPI are reapplied after ApplyResources, which resets the properties
				// kept in resources.
				resources.ApplyResources(chart, chart.Name, culture);
				chart.UpdateUnit();
				chart.ApplyDpi();
			}
			base.ApplyCulture();
		}

		public override void UpdateUnit()
		{
			Chart0.UpdateUnit();
			Chart1.UpdateUnit();
			Chart2.UpdateUnit();
		}

		/// <summary>
		/// position is [origin, end, middle]. The end strokes run the whole stroke; the middle
		/// stroke is drawn from the origin to the middle stop.
		/// </summary>
		public void UpdateChart(List<decimal> position)
		{
			Chart0.UpdateChart(position[1] - position[0]);
			Chart1.UpdateChart(position[1] - position[0]);
			Chart2.UpdateChart(position[2] - position[0]);
		}

		public List<UpdateList> GetChanges(bool isForceUpdate = false)
		{
			var updateList = new List<UpdateList>();
			// Chart0 (to the end) edits entry 1, Chart1 (to the origin) entry 0, Chart2 entry 2.
			AddChartUpdateList(updateList, Chart0, 1);
			AddChartUpdateList(updateList, Chart1, 0);
			AddChartUpdateList(updateList, Chart2, 2);
			return updateList;
		}

		/// <summary>
		/// The end charts report to the page as in the double solenoid setup. The middle stop has
		/// no push panel in the position setup, so Chart2's change is not passed on.
		/// </summary>
		private void CheckThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
		{
			if (sender == Chart0)
			{
				_checkEndThrustCheckedChanged?.Invoke(sender, e);
			}
			else if (sender == Chart1)
			{
				_checkOriginThrustCheckedChanged?.Invoke(sender, e);
			}
			if (e.NeedForceUpdate)
			{
				(sender as AdvChart)?.InitParameters();
			}
		}
	}
}
