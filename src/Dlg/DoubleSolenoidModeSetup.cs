/*
 * Builds the setup page for a double solenoid operation mode from two AdvChart controls in a table
 * layout, with Chart1 drawn end to origin. Parameter checks, culture, unit, cycle time and chart
 * updates are each forwarded to both charts. Thrust checkbox changes from either chart go through
 * one handler that raises an event for that chart and can re-initialise its parameters.
 */
using SELLEZO.Serial.Modbus.Rtu;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;
using static SELLEZO.p5069_62.Apl.MonitorData;

namespace SELLEZO.p5069_62.Dlg
{
	public partial class DoubleSolenoidModeSetup : PageSetupMode, ISetup, IModeSetup
	{
		protected override int ChartNum => 2;

		public DoubleSolenoidModeSetup()
		{
			InitializeComponent();
		}

		internal List<OperationMode> OperationList
		{
			get
			{
				// A new list on every read, holding Chart0's mode first and Chart1's second.
				return new List<OperationMode> { Chart0.OperationMode, Chart1.OperationMode };
			}
		}

		public override List<ErrorParams> CheckParameters()
		{
			// Chart0 is checked as the origin side and Chart1 as the end side; the errors from
			// both are combined into one list.
			var chkDic = new Dictionary<Control, ParamDirection>();
			chkDic.Add(Chart0, ParamDirection.Origin);
			chkDic.Add(Chart1, ParamDirection.End);
			var errors = new List<ErrorParams>();
			foreach (var chk in chkDic)
			{
				var chart = chk.Key as AdvChart;
				if (chart != null)
				{
					errors.AddRange(CheckParameter(chart, chk.Value));
				}
			}
			return errors;
		}

		public override void ApplyCulture()
		{
			var resources = new ComponentResourceManager(GetType());
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			// Chart resources are reapplied under the current culture before units and DPI are
			// refreshed on each chart, and only then does the base class apply its own culture.
			resources.ApplyResources(Chart0, Chart0.Name, culture);
			resources.ApplyResources(Chart1, Chart1.Name, culture);
			Chart0.UpdateUnit();
			Chart1.UpdateUnit();
			Chart0.ApplyDpi();
			Chart1.ApplyDpi();
			base.ApplyCulture();
		}

		public void EnabledCycleTimeSetup(bool enabled = true)
		{
			Chart0.EnableCycleTimeSetup(Client, enabled);
			Chart1.EnableCycleTimeSetup(Client, enabled);
		}

		public override void UpdateUnit()
		{
			Chart0.UpdateUnit();
			Chart1.UpdateUnit();
		}

		public void UpdateChart(List<decimal> position)
		{
			// Both charts get the same span, so position needs at least two entries: [10, 50]
			// gives 40 for each chart.
			Chart0.UpdateChart(position[1] - position[0]);
			Chart1.UpdateChart(position[1] - position[0]);
		}

		public List<UpdateList> GetChanges(bool isForceUpdate = false)
		{
			var updateList = new List<UpdateList>();
			// Chart0's changes are added with 1 and Chart1's with 0, in that order.
			AddChartUpdateList(updateList, Chart0, 1);
			AddChartUpdateList(updateList, Chart1, 0);
			return updateList;
		}

		private void CheckThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
		{
			// A change from Chart0 raises the end thrust event and one from Chart1 raises the
			// origin thrust event; the chart is re-initialised only when the event args set
			// NeedForceUpdate.
			if (sender == Chart0)
			{
				_checkEndThrustCheckedChanged?.Invoke(sender, e);
				if (e.NeedForceUpdate)
				{
					Chart0.InitParameters();
				}
			}
			else if (sender == Chart1)
			{
				_checkOriginThrustCheckedChanged?.Invoke(sender, e);
				if (e.NeedForceUpdate)
				{
					Chart1.InitParameters();
				}
			}
		}
	}
}
