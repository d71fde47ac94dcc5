namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// Register field kinds. The names are part of the expression syntax (D0002[SDW]), so they must
    /// not be renamed.
    /// </summary>
    public enum Length
    {
        BH,
        BL,
        SBH,
        SBL,
        W,
        SW,
        DW,
        SDW,
        BIT15,
        BIT14,
        BIT13,
        BIT12,
        BIT11,
        BIT10,
        BIT9,
        BIT8,
        BIT7,
        BIT6,
        BIT5,
        BIT4,
        BIT3,
        BIT2,
        BIT1,
        BIT0,
        BIT_15_12,
        BIT_11_8,
        BIT_7_4,
        BIT_3_0,
        ASCII16,
        ASCII32,
    }
}
