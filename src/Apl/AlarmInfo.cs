namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// アラーム情報 (one entry of Sys\AlarmInfos.xml)
    /// </summary>
    public class AlarmInfo
    {
        public int Code { get; set; }

        public string Name { get; set; } = string.Empty;

        public string Cause { get; set; } = string.Empty;

        public string Countermeasure { get; set; } = string.Empty;
    }
}
