using System;
using System.Data;
using System.Linq;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 速度区間
    /// </summary>
    internal enum SpeedType
    {
        None,
        Accel,
        Velocity,
        Decel,
    }

    /// <summary>
    /// Speed over time of one move: columns Time [s] and Speed.
    /// </summary>
    internal class AdvDataTable : DataTable
    {
        internal AdvDataTable()
        {
            Columns.Add("Time", typeof(decimal));
            Columns.Add("Speed", typeof(decimal));
        }
    }

    /// <summary>
    /// Trapezoid profile of a move of length L at speed V with acceleration A1 and deceleration A2.
    /// T1 accelerates, T2 runs at V, T3 decelerates; when L is too short for V, V is lowered so the
    /// profile becomes a triangle.
    /// </summary>
    internal class AdvParameters
    {
        internal AdvParameters(decimal l, decimal v, decimal a1, decimal a2, int timeDecimals, int speedDecimals)
        {
            L = l;
            A1 = a1;
            A2 = a2;
            if (l <= 0 || v <= 0 || a1 <= 0 || a2 <= 0)
            {
                return;
            }
            // Distance used by accelerating to V and stopping again.
            var ramp = v * v / (2 * a1) + v * v / (2 * a2);
            if (l < ramp)
            {
                v = (decimal)Math.Sqrt((double)(2 * l * a1 * a2 / (a1 + a2)));
            }
            V = Math.Round(v, speedDecimals);
            T1 = Math.Round(V / a1, timeDecimals);
            T3 = Math.Round(V / a2, timeDecimals);
            T2 = Math.Max(0, Math.Round((l - V * (T1 + T3) / 2) / V, timeDecimals));
            Td = Add(Add(T1, T2, timeDecimals), T3, timeDecimals);
        }

        internal decimal L { get; }
        internal decimal V { get; }
        internal decimal A1 { get; }
        internal decimal A2 { get; }
        internal decimal T1 { get; }
        internal decimal T2 { get; }
        internal decimal T3 { get; }
        internal decimal Td { get; }

        internal static decimal Add(decimal a, decimal b, int decimals)
        {
            return Math.Round(a + b, decimals);
        }
    }

    /// <summary>
    /// チャートデータ: the speed profile of a move from origin to end (accelerate, run, decelerate).
    /// </summary>
    public class AdvChartDatas
    {
        public AdvChartDatas()
        {
        }

        internal AdvChartDatas(decimal l, decimal v, decimal a1, decimal a2)
        {
            Parameters = new AdvParameters(l, v, a1, a2, 3, 5);
        }

        internal AdvParameters Parameters { get; set; }

        internal virtual AdvDataTable GetDatas(decimal l, decimal v, decimal a1, decimal a2)
        {
            Parameters = new AdvParameters(l, v, a1, a2, 3, 5);
            return GetDatas();
        }

        /// <summary>
        /// Points at every segment boundary of the profile; straight lines between them draw it.
        /// </summary>
        internal AdvDataTable GetDatas()
        {
            var table = new AdvDataTable();
            if (Parameters == null)
            {
                return table;
            }
            var p = Parameters;
            var times = new[] { 0, p.T1, AdvParameters.Add(p.T1, p.T2, 3), p.T3, AdvParameters.Add(p.T3, p.T2, 3), p.Td };
            foreach (var time in times.Distinct().OrderBy(t => t))
            {
                table.Rows.Add(time, GetCurrentSpeed(GetSpeedType(time, p), time, p));
            }
            return table;
        }

        internal virtual decimal GetCurrentSpeed(SpeedType type, decimal time, AdvParameters parameters)
        {
            var speed = 0.0m;
            switch (type)
            {
                case SpeedType.Accel:
                    speed = parameters.A1 * time;
                    break;
                case SpeedType.Velocity:
                    speed = parameters.V;
                    break;
                case SpeedType.Decel:
                    speed = parameters.A2 * (parameters.Td - time);
                    break;
            }
            return Math.Round(speed, 5);
        }

        internal virtual SpeedType GetSpeedType(decimal time, AdvParameters parameters)
        {
            if (time <= parameters.T1)
            {
                return SpeedType.Accel;
            }
            else if (time <= AdvParameters.Add(parameters.T1, parameters.T2, 3))
            {
                return SpeedType.Velocity;
            }
            else if (time <= parameters.Td)
            {
                return SpeedType.Decel;
            }
            return SpeedType.None;
        }
    }
}
