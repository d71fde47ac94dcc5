using System.Collections.Generic;
using System.Data;
using System.Linq;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Dlg;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Ctrl
{
    public class SetupTests
    {
        [Fact]
        public void ModeChartsEditTheTargetEntryOfTheirStroke()
        {
            // Origin entry (0): speed 80, accel 100, decel 50, push thrust 30; end entry (1): 120.
            var client = new EacClient().Word(1041, 80).Word(1044, 100).Word(1045, 50).Word(1046, 30).Word(1048, 20)
                .Word(1057, 120).Word(1060, 100).Word(1061, 100);
            var setup = new DoubleSolenoidModeSetup();
            setup.SetClient(client);

            Assert.Equal(new[] { MonitorData.OperationMode.Positioning, MonitorData.OperationMode.Pushing }, setup.OperationList.ToArray());
            Assert.Empty(setup.GetChanges());
            Assert.False(setup.IsUpdateOperationCondition());

            // Chart1 runs end to origin: it edits the origin entry and draws the reverse profile,
            // which starts with the arrival (at 0.8 s it has risen at the deceleration, 50, to
            // 40; the forward profile would be at 80).
            var chart1 = (AdvChart)setup.Controls.Find("Chart1", true).Single();
            setup.UpdateChart(new List<decimal> { 0, 100 });
            var profile = chart1.GetChartDatas(80).GetDatas().Rows.Cast<DataRow>().ToList();
            Assert.Equal(0.8M, (decimal)profile[1]["Time"]);
            Assert.Equal(40M, (decimal)profile[1]["Speed"]);

            ModeCheckedChangedEventArgs origin = null;
            setup.CheckOriginThrustCheckedChanged += (s, e) => origin = e;
            chart1.TextVelocity.Numeric.Value = 90;
            chart1.CheckThrust.Checked = false;

            Assert.Equal(ModeCheckedChangedEventArgs.ModeType.Positioning, origin?.Mode);
            Assert.True(setup.IsUpdateOperationCondition());
            Assert.Equal(new[] { new UpdateList(1041, 1, new List<byte> { 0, 90 }), new UpdateList(1046, 1, new List<byte> { 0, 0 }) }, setup.GetChanges());
        }

        [Fact]
        public void PushingPositionsAreWrittenAsTargetAndPushDistance()
        {
            // Origin: push starts at 10.00 and goes 2.00 further; end: plain target 90.00.
            var client = new EacClient().DWord(1042, 1000).Word(1046, 30).DWord(1054, 200)
                .DWord(1058, 9000).DWord(1070, 50).DWord(132, 10000).DWord(134, 0);
            var setup = new DoubleSolenoidPositionSetup();
            var positions = new List<decimal>();
            setup.ValueChanged += (s, e) => positions = e.PositionList;
            setup.SetClient(client);

            Assert.Equal(new[] { 8M, 90M }, positions);
            Assert.Empty(setup.GetChanges());
            Assert.Equal(3, setup.GetChanges(true).Count);

            // Moving the stroke end to 7.00 keeps the push start and lengthens the push.
            var origin = (SELLEZO.Forms.NumericUpDownWithColorHeader)setup.Controls.Find("OrigPosition", true).Single();
            origin.Numeric.Value = 7;

            Assert.Equal(new UpdateList(1054, 2, Mac.IntToBytes<int>(300)), Assert.Single(setup.GetChanges()));
            Assert.Equal(7M, positions[0]);
        }
    }
}
