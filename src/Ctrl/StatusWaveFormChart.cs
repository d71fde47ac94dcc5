/*
 * Extends the waveform chart so that each Y-axis chart area gets its limits from a parameter
 * expression evaluated against a live client. ChartDefine entries are edited in the designer.
 * InitAxisSetup gives each entry the client, reads its computed limits and interval, and adds one
 * axis setup per entry to AxisSetupList. GetAxisSetup(string) later finds a setup by chart area
 * name.
 */
using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SELLEZO.p5069_62.Ctrl
{
    public class StatusWaveFormChart : WaveFormChart
    {
        /// <summary>
        /// Returns the first setup whose ChartAreaName matches, or null if none does.
        /// </summary>
        public WaveFormChart.AxisSetup GetAxisSetup(string chartAreaName)
        {
            List<AxisSetup> axisSetups = AxisSetupList.Where((i) => i.ChartAreaName == chartAreaName).ToList();
            if (0 < axisSetups.Count)
            {
                return axisSetups[0];
            }
            return null;
        }

        /// <summary>
        /// Call this only after the chart areas named in ScaleYChartAreaDefines exist, because
        /// ChartAreas is indexed by each name.
        /// </summary>
        public void InitAxisSetup(EacClient client)
        {
            base.InitAxisSetup();
            foreach (ChartDefine define in ScaleYChartAreaDefines)
            {
                // This must come before reading Maximum, Minimum or DefaultInterval, because each
                // of them evaluates its expression through Client.
                define.Client = client;
                var chartArea = ChartAreas[define.ChartAreaName];
                // DefaultInterval is never below one step of the last shown digit, so this only
                // guards against a zero interval, falling back to that smallest step,
                // 10^-DecimalPlace.
                double yInterval = 0 == define.DefaultInterval ? Math.Pow(10, -define.DecimalPlace) : define.DefaultInterval;
                // This widens the range downward so it spans at least five intervals below the
                // maximum. For example, Maximum 10, Minimum 8 and interval 1 give min(5, 8) = 5.
                double minimum = Math.Min(define.Maximum - yInterval * 5, define.Minimum);

                // With Maximum 10, minimum 0, DecimalPlace 1 and interval 2, the third Range is
                // built from 4 (span / 2.5), 0.1 and 2.
                AxisSetup setup = GetAxisSetup(chartArea.AxisY, define.ChartAreaName,
                    new Range(define.Maximum, minimum, define.Maximum),
                    new Range(define.Maximum, minimum, minimum),
                    new Range(Math.Abs(define.Maximum - minimum) / 2.5,
                    Math.Pow(10, -define.DecimalPlace), yInterval),
                    define.DecimalPlace,
                    define.AllowEnterInch);
                AxisSetupList.Add(setup);
            }
        }

        /// <summary>
        /// Y軸の目盛りを描画しているChartArea名を取得または設定します。
        /// </summary>
        [Browsable(true)]
        [System.ComponentModel.DescriptionAttribute("Y軸の目盛りを描画しているChartAreaの名称を示します。")]
        [System.ComponentModel.DefaultValueAttribute(typeof(List<ChartDefine>), "")]
        [System.ComponentModel.CategoryAttribute("表示")]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ChartDefine> ScaleYChartAreaDefines { get; set; } = new List<ChartDefine>();

        /// <summary>
        /// Its limits are recomputed on every read and are not cached.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ChartDefine
        {
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public string ChartAreaName { get; set; }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public string MaximumText { get; set; }

            [Browsable(false)]
            public double Maximum
            {
                get
                {
                    // An expression that evaluates to 1234 with DecimalPlace 2 gives 12.34, which
                    // is then rounded according to Length.
                    double res = ParameterCalculator.Eval<long>(Client, MaximumText) * Math.Pow(10, -DecimalPlace);
                    ParameterCalculator.RoundLength(ref res, Length);
                    return res;
                }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public string MinimumText { get; set; }

            [Browsable(false)]
            public double Minimum
            {
                get
                {
                    double res = ParameterCalculator.Eval<long>(Client, MinimumText) * Math.Pow(10, -DecimalPlace);
                    ParameterCalculator.RoundLength(ref res, Length);
                    return res;
                }
            }
         
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public int DecimalPlace { get; set; }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public bool AllowEnterInch { get; set; }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            [Browsable(false)]
            public Client Client { get; set; }

            [Browsable(false)]
            public double DefaultInterval { get {
                    // Takes one fifth of the span, but never less than one step of the last digit.
                    // For example, Maximum 0.3, Minimum 0 and DecimalPlace 1 give max(0.1, 0.06) =
                    // 0.1.
                    double res = Math.Max(Math.Pow(10, -DecimalPlace), Math.Abs(Maximum - Minimum) / 5);
                    ParameterCalculator.RoundLength(ref res, Length);
                    return res;
                } }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public Length Length { get; set; } = Length.W;

            /// <summary>
            /// ExpandableObjectConverter shows this text as the item's label in the property grid.
            /// </summary>
            public override string ToString()
            {
                return ChartAreaName;
            }
        }
    }
}
