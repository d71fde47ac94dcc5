/*
 * Edit-value states; Parameters.ApplyEdit writes only items whose status is Update.
 */
namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 編集値の状態
    /// </summary>
    public enum Status
    {
        NotChanged,
        Update,
        UpperLimitError,
        LowerLimitError,
        FormatError,
    }
}
