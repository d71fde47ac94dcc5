/*
 * Reports the parameter as on whenever the register value read for its word address and length is
 * above zero.
 */
namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 　パラメータクラス
    /// </summary>
    public class BitMonitorParameter : Parameter
    {
        public bool IsOn
        {
            get
            {
                return (0 < ParameterCalculator.GetRegister(Parent?.Client, WordAddress, Length));
            }
        }
    }
}
