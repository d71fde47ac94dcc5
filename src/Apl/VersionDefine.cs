using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// バージョン情報の行 (name per language and a value)
    /// </summary>
    public class VersionDefine
    {
        private readonly List<string> names;

        public VersionDefine(List<string> names, string text)
        {
            this.names = names;
            Text = text;
        }

        public string DisplayName => Common.GetCurrentText(names);

        public string Text { get; set; }
    }
}
