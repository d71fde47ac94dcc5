using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Chart whose axes are scaled from AxisSetup entries (auto or manual limits and interval)
    /// and which reports double-clicks on an axis so the page can open the axis dialog.
    /// </summary>
    public class WaveFormChart : Chart
    {
        /// <summary>
        /// Name of the chart area that carries the visible time axis.
        /// </summary>
        private const string scaleXChartAreaName = "Grid";

        public delegate void AxisDoubleClickEventHandler(object sender, AxisDoubleClickEventArgs e);

        public event AxisDoubleClickEventHandler DoubleClickAxisX;

        public event AxisDoubleClickEventHandler DoubleClickAxisY;

        public List<AxisSetup> AxisSetupList { get; set; }

        public AxisSetup AxisXSetup { get; private set; }

        public ChartArea ScaleXChartArea => ChartAreas[scaleXChartAreaName];

        public Axis ScaleAxisX => ScaleXChartArea.AxisX;

        /// <summary>
        /// Starts a new setup list and builds the time axis setup from the scale axis, all limits
        /// on Auto so the window follows new samples; its width is interval × MajorGridDivision.
        /// </summary>
        public void InitAxisSetup()
        {
            AxisSetupList = new List<AxisSetup>();
            Axis axis = ScaleAxisX;
            double interval = double.IsNaN(axis.MajorGrid.Interval) ? 200 : axis.MajorGrid.Interval;
            double maximum = double.IsNaN(axis.Maximum) ? interval * 5 : axis.Maximum;
            double minimum = double.IsNaN(axis.Minimum) ? 0 : axis.Minimum;
            AxisXSetup = GetAxisSetup(axis, ScaleXChartArea.Name,
                new Range(maxTime, 0, maximum),
                new Range(maxTime, 0, minimum),
                new Range(maxTime / 5, 1, interval),
                0, false);
        }

        /// <summary>
        /// Longest time axis (ms) the dialog accepts.
        /// </summary>
        private const double maxTime = 20000000;

        /// <summary>
        /// One setup per Range: ManualRange is (maximum, minimum) and CurrentValue the third value;
        /// every limit starts on Auto.
        /// </summary>
        protected AxisSetup GetAxisSetup(Axis axis, string chartAreaName, Range maximum, Range minimum, Range interval, int decimalPlace, bool allowEnterInch)
        {
            return new AxisSetup
            {
                AxisName = axis.AxisName,
                ChartAreaName = chartAreaName,
                DecimalPlace = decimalPlace,
                AllowEnterInch = allowEnterInch,
                MaximumSetup = new Setup(maximum),
                MinimumSetup = new Setup(minimum),
                IntervalSetup = new Setup(interval),
            };
        }

        /// <summary>
        /// A double-click on an axis, its labels or its title raises DoubleClickAxisX (X, X2) or
        /// DoubleClickAxisY (Y, Y2) with the hit area.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            HitTestResult hit = HitTest(e.X, e.Y);
            if (hit.Axis == null || hit.ChartArea == null)
            {
                return;
            }
            if (hit.ChartElementType == ChartElementType.Axis || hit.ChartElementType == ChartElementType.AxisLabels || hit.ChartElementType == ChartElementType.AxisTitle)
            {
                var args = new AxisDoubleClickEventArgs(hit.ChartArea.Name, hit.Axis.AxisName, e);
                if (hit.Axis.AxisName == AxisName.X || hit.Axis.AxisName == AxisName.X2)
                {
                    DoubleClickAxisX?.Invoke(this, args);
                }
                else
                {
                    DoubleClickAxisY?.Invoke(this, args);
                }
            }
        }

        public class AxisDoubleClickEventArgs : EventArgs
        {
            public AxisDoubleClickEventArgs(string chartAreaName, AxisName axisName, MouseEventArgs mouseEventArgs)
            {
                ChartAreaName = chartAreaName;
                AxisName = axisName;
                MouseEventArgs = mouseEventArgs;
            }

            public string ChartAreaName { get; }

            public AxisName AxisName { get; }

            public MouseEventArgs MouseEventArgs { get; }
        }

        public class Range
        {
            public Range(double maximum, double minimum) : this(maximum, minimum, maximum)
            {
            }

            public Range(double maximum, double minimum, double value)
            {
                Maximum = maximum;
                Minimum = minimum;
                Value = value;
            }

            public double Maximum { get; set; }

            public double Minimum { get; set; }

            public double Value { get; set; }
        }

        /// <summary>
        /// One limit (maximum, minimum or interval) of an axis.
        /// </summary>
        public class Setup
        {
            public enum StatusType
            {
                Manual,
                Auto,
            }

            public Setup(Range range)
            {
                ManualRange = new Range(range.Maximum, range.Minimum);
                CurrentValue = range.Value;
                AutoSetPoint = range.Value;
            }

            public StatusType Status { get; set; } = StatusType.Auto;

            public bool IsAuto => Status == StatusType.Auto;

            public double CurrentValue { get; set; }

            /// <summary>
            /// The value Auto would use, shown by the axis dialog.
            /// </summary>
            public double AutoSetPoint { get; set; }

            /// <summary>
            /// Limits a manual value must stay within.
            /// </summary>
            public Range ManualRange { get; }
        }

        public class AxisSetup
        {
            public string ChartAreaName { get; set; }

            public AxisName AxisName { get; set; }

            public bool AllowEnterInch { get; set; }

            public int DecimalPlace { get; set; }

            public int MajorGridDivision { get; set; } = 5;

            public Setup MaximumSetup { get; set; }

            public Setup MinimumSetup { get; set; }

            public Setup IntervalSetup { get; set; }

            public double MinorGridInterval => IntervalSetup.CurrentValue / MajorGridDivision;

            /// <summary>
            /// Width of the shown range: interval × divisions, e.g. 200 × 5 = 1000.
            /// </summary>
            public double GetRangeFromUnits()
            {
                return IntervalSetup.CurrentValue * MajorGridDivision;
            }

            /// <summary>
            /// Interval that splits the range into MajorGridDivision steps.
            /// </summary>
            public double GetUnitsFromLimit(double maximum, double minimum)
            {
                return Math.Abs(maximum - minimum) / MajorGridDivision;
            }
        }
    }
}
