/*
 * Produces a speed profile that runs in reverse order: speed rises from zero at rate A2 until T3,
 * holds at V for T2, then falls at rate A1 to zero at Td. GetDatas stores the parameters and hands
 * off to the base class. GetSpeedType maps a time to a phase, and GetCurrentSpeed gives the speed
 * within that phase.
 */
namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 逆転チャートデータ
    /// </summary>
    public class AdvReverseChartDatas : AdvChartDatas
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdvReverseChartDatas() : base()
        {
        }

        internal AdvReverseChartDatas(decimal l, decimal v, decimal a1, decimal a2) : base(l, v, a1, a2)
        {
        }

        /// <summary>
        /// Parameters must be assigned before calling GetDatas(), because the parameterless
        /// overload works from the stored Parameters.
        /// </summary>
        internal override AdvDataTable GetDatas(decimal l, decimal v, decimal a1, decimal a2)
        {
            // Times are rounded to 3 decimal places and speeds to 5.
            Parameters = new AdvParameters(l, v, a1, a2, 3, 5);
            return GetDatas();
        }

        internal override decimal GetCurrentSpeed(SpeedType type, decimal time, AdvParameters parameters)
        {
            var speed = 0.0m;
            switch (type)
            {
                case SpeedType.Accel:
                    // This equals A1 × (Td − time), falling linearly to zero at Td; for example,
                    // A1=2, Td=10, time=8 gives 4.
                    speed = -parameters.A1 * time + parameters.Td * parameters.A1;
                    break;
                case SpeedType.Velocity:
                    speed = parameters.V;
                    break;
                case SpeedType.Decel:
                    // The rising ramp starts at zero when time is 0.
                    speed = parameters.A2 * time;
                    break;
            }
            // An unmatched type such as None leaves speed at 0.
            return System.Math.Round(speed, 5);
        }

        internal override SpeedType GetSpeedType(decimal time, AdvParameters parameters)
        {
            // Boundaries are inclusive, so a time exactly equal to T3 is still Decel.
            if (time <= parameters.T3)
            {
                return SpeedType.Decel;
            }
            else if (time <= AdvParameters.Add(parameters.T3, parameters.T2, 3))
            {
                return SpeedType.Velocity;
            }
            else if (time <= Parameters.Td)
            {
                return SpeedType.Accel;
            }
            // Times past Td fall outside the profile.
            return SpeedType.None;
        }
    }
}
