namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 表示条件. None hides the item, Required shows it because its condition holds, AlwaysShow has
    /// no condition.
    /// </summary>
    public enum Required
    {
        None,
        Required,
        AlwaysShow,
    }
}
