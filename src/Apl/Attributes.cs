namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// パラメータ属性. Only ReadWrite items can be edited; FixedValue and NotAvailable monitors are
    /// not polled.
    /// </summary>
    public enum Attributes
    {
        ReadWrite,
        ReadOnly,
        FixedValue,
        NotAvailable,
    }
}
