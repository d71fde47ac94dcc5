/*
 * Pairs a check direction with an input error type to describe one failed input check; both values
 * are fixed when the error is built.
 */
namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 入力チェックの対象方向
    /// </summary>
    public enum ParamDirection
    {
        Origin,
        End,
        Middle,
    }

    /// <summary>
    /// 入力エラーの種類
    /// </summary>
    public enum InputErrorTypes
    {
        SpeedLtSpeedLowLimit,
        SpeedLtPushSpeed,
        PushSpeedLtSpeedLowLimit,
    }

    /// <summary>
    /// 入力エラー
    /// </summary>
    public class ErrorParams
    {
        /// <summary>
        /// The properties have no setters, so a different error needs a new instance.
        /// </summary>
        public ErrorParams(ParamDirection direction, InputErrorTypes errorType)
        {
            Direction = direction;
            ErrorType = errorType;
        }

        public ParamDirection Direction { get; }

        public InputErrorTypes ErrorType { get; }
    }
}
