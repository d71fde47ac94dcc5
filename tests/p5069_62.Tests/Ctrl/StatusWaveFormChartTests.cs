/*
 * Checks how InitAxisSetup builds each Y axis range from the register expressions in
 * ScaleYChartAreaDefines, and the X time window from the Grid area's interval. The chart areas and
 * defines are made by hand. The client image holds 10000, -2500 and 3 at D0002, D0004 and D0006.
 */
using System.Windows.Forms.DataVisualization.Charting;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Ctrl
{
    public class StatusWaveFormChartTests
    {
        [Fact]
        public void YRangesComeFromTheRegisterExpressionsAndKeepFiveIntervalsBelowTheMaximum()
        {
            var chart = new StatusWaveFormChart();
            chart.ChartAreas.Add(new ChartArea("Grid"));
            chart.ChartAreas["Grid"].AxisX.MajorGrid.Interval = 200;
            chart.ChartAreas.Add(new ChartArea("PositionAxisChartArea"));
            chart.ChartAreas.Add(new ChartArea("VelocityAxisChartArea"));
            // SDW with two decimals turns the raw 10000 and -2500 into 100.00 and -25.00.
            chart.ScaleYChartAreaDefines.Add(new StatusWaveFormChart.ChartDefine { ChartAreaName = "PositionAxisChartArea", MaximumText = "D0002[SDW]", MinimumText = "D0004[SDW]", DecimalPlace = 2, Length = Length.SDW, AllowEnterInch = true });
            chart.ScaleYChartAreaDefines.Add(new StatusWaveFormChart.ChartDefine { ChartAreaName = "VelocityAxisChartArea", MaximumText = "D0006[W]", MinimumText = "2", DecimalPlace = 0, Length = Length.W });
            var client = new EacClient().DWord(2, 10000).DWord(4, -2500).Word(6, 3);

            chart.InitAxisSetup(client);

            // 100.00 down to -25.00 in five intervals of 25.
            var position = chart.GetAxisSetup("PositionAxisChartArea");
            Assert.Equal(AxisName.Y, position.AxisName);
            Assert.True(position.AllowEnterInch);
            Assert.Equal(100, position.MaximumSetup.CurrentValue, 6);
            Assert.Equal(-25, position.MinimumSetup.CurrentValue, 6);
            Assert.Equal(25, position.IntervalSetup.CurrentValue, 6);
            Assert.Equal(50, position.IntervalSetup.ManualRange.Maximum, 6);
            // The manual interval runs from 0.01, one step at two decimals, up to 50.
            Assert.Equal(0.01, position.IntervalSetup.ManualRange.Minimum, 6);
            Assert.True(position.MaximumSetup.IsAuto);

            // 3 to 2 would be a fifth of a unit per interval: the interval stays at 1 and the
            // minimum drops to 3 - 5.
            var velocity = chart.GetAxisSetup("VelocityAxisChartArea");
            Assert.Equal(1, velocity.IntervalSetup.CurrentValue, 6);
            Assert.Equal(-2, velocity.MinimumSetup.CurrentValue, 6);

            // The time window is interval x 5 wide.
            Assert.Equal(1000, chart.AxisXSetup.GetRangeFromUnits(), 6);
            // Only the two Y defines make entries in AxisSetupList; the X setup is kept in
            // AxisXSetup.
            Assert.Equal(2, chart.AxisSetupList.Count);
        }
    }
}
