using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using System.Collections.Generic;
using System.Linq;
using static SELLEZO.p5069_62.Apl.MonitorData;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Base of the mode setups: a row of speed charts named "Chart0", "Chart1", ... (ChartNum of
    /// them), one per stroke direction.
    /// </summary>
    public class PageSetupMode : PageSetup
    {
        public delegate void ThrustCheckedChangedEventHandler(object sender, ModeCheckedChangedEventArgs e);

        protected ThrustCheckedChangedEventHandler _checkOriginThrustCheckedChanged;

        protected ThrustCheckedChangedEventHandler _checkEndThrustCheckedChanged;

        public event ThrustCheckedChangedEventHandler CheckOriginThrustCheckedChanged
        {
            add { _checkOriginThrustCheckedChanged += value; }
            remove { _checkOriginThrustCheckedChanged -= value; }
        }

        public event ThrustCheckedChangedEventHandler CheckEndThrustCheckedChanged
        {
            add { _checkEndThrustCheckedChanged += value; }
            remove { _checkEndThrustCheckedChanged -= value; }
        }

        protected virtual int ChartNum => 0;

        /// <summary>
        /// Input errors of one chart's stroke: speed below the lower limit (word 78); when
        /// pushing, push speed above the speed or below the lower limit.
        /// </summary>
        protected List<ErrorParams> CheckParameter(AdvChart control, ParamDirection dir)
        {
            List<ErrorParams> errors = new List<ErrorParams>();

            // Register word 78 is the device's lower speed limit. A speed equal to it passes; only
            // a lower speed is an error.
            if (control.TextVelocity.EditValue < Client.Register.ReadWord<uint>(78u))
            {
                errors.Add(new ErrorParams(dir, InputErrorTypes.SpeedLtSpeedLowLimit));
            }
            // Push speed is checked only in pushing mode. It must not exceed the speed or fall
            // below the lower limit, so one chart can report three errors.
            if (control.OperationMode == OperationMode.Pushing)
            {
                if (control.TextVelocity.EditValue < control.TextPushSpeed.Value)
                {
                    errors.Add(new ErrorParams(dir, InputErrorTypes.SpeedLtPushSpeed));
                }
                if (control.TextPushSpeed.Value < Client.Register.ReadWord<uint>(78u))
                {
                    errors.Add(new ErrorParams(dir, InputErrorTypes.PushSpeedLtSpeedLowLimit));
                }
            }
            return errors;
        }

        /// <summary>
        /// A setup is shown inside a page and leaves the link to the page's polling.
        /// </summary>
        protected override void OnVisibleChanged()
        {
        }

        protected List<AdvChart> Charts => Enumerable.Range(0, ChartNum)
            .Select(i => Controls.Find("Chart" + i, true).FirstOrDefault() as AdvChart)
            .Where(c => c != null).ToList();

        public virtual List<ErrorParams> CheckParameters()
        {
            return new List<ErrorParams>();
        }

        /// <summary>
        /// Loads every chart from the register image of the new client.
        /// </summary>
        public override void SetClient(Client client)
        {
            base.SetClient(client);
            foreach (AdvChart chart in Charts)
            {
                chart.SetClient(Client);
            }
        }

        /// <summary>
        /// True when a chart's push/positioning choice differs from the device, so positions
        /// must be written again with the new meaning.
        /// </summary>
        public bool IsUpdateOperationCondition()
        {
            return Charts.Any(c => c.IsUpdateOperationCondition);
        }

        public void EnableCycleTimeSetup(bool enabled = true)
        {
            foreach (AdvChart chart in Charts)
            {
                chart.EnableCycleTimeSetup(Client, enabled);
            }
        }

        public void UpdateCycleTime()
        {
            foreach (AdvChart chart in Charts)
            {
                chart.UpdateCycleTime();
            }
        }

        public void SetFileParameter(BackupFile file)
        {
            foreach (AdvChart chart in Charts)
            {
                chart.SetFileParameter(file);
            }
        }

        /// <summary>
        /// Adds the chart's edits as writes to point table entry index (1040 + 16 × index).
        /// </summary>
        protected void AddChartUpdateList(List<UpdateList> list, AdvChart chart, int index)
        {
            list.AddRange(chart.GetChanges(index));
        }
    }
}
