/*
 * Checks the speed-over-time profiles from AdvChartDatas and AdvReverseChartDatas. Points turns
 * each returned DataTable into decimal (Time, Speed) pairs. One test traces a full accelerate, run
 * and decelerate profile and its mirror; the other traces a move too short to reach the set speed.
 */
using System.Data;
using System.Linq;
using SELLEZO.p5069_62.Apl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class AdvChartDatasTests
    {
        /// <summary>
        /// The casts expect both the Time and Speed columns to hold decimals.
        /// </summary>
        private static decimal[][] Points(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => new[] { (decimal)r["Time"], (decimal)r["Speed"] }).ToArray();
        }

        [Fact]
        public void TheProfileAcceleratesRunsAndDeceleratesAndTheReverseMirrorsIt()
        {
            // 100 at speed 50: 0.5 s accelerating at 100, 1.25 s at speed, 1 s decelerating at 50.
            var forward = Points(new AdvChartDatas().GetDatas(100, 50, 100, 50));
            Assert.Equal(new[] { 0M, 0.5M, 1M, 1.75M, 2.25M, 2.75M }, forward.Select(p => p[0]));
            Assert.Equal(new[] { 0M, 50M, 50M, 50M, 25M, 0M }, forward.Select(p => p[1]));

            var reverse = Points(new AdvReverseChartDatas().GetDatas(100, 50, 100, 50));
            Assert.Equal(forward.Select(p => p[0]), reverse.Select(p => p[0]));
            // The reverse profile keeps the same time axis but reads the speeds backwards, so it
            // starts with the deceleration: 0, 25, 50, 50, 50, 0.
            Assert.Equal(forward.Reverse().Select(p => p[1]), reverse.Select(p => p[1]));
        }

        [Fact]
        public void AShortMoveLowersTheSpeedToATriangle()
        {
            // A 10 move at acceleration and deceleration 100 peaks where v²/100 = 10, so v is
            // about 31.62, below 50. That leaves three points: start, peak and stop.
            var points = Points(new AdvChartDatas().GetDatas(10, 50, 100, 100));
            var top = points.Max(p => p[1]);
            Assert.InRange(top, 31.6M, 31.63M);
            Assert.Equal(3, points.Length);
            Assert.Equal(0M, points.Last()[1]);
        }
    }
}
