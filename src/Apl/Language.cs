namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 表示言語. The names are two-letter ISO codes and the values index the text lists.
    /// </summary>
    public enum Language
    {
        en = 0,
        ja = 1,
    }
}
