using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 状態モニタ項目の一覧
    /// </summary>
    internal class StatusInfos : List<MonitorItem>
    {
        internal StatusInfos(BaseParameters parent)
        {
            Parent = parent;
        }

        internal BaseParameters Parent { get; }

        /// <summary>Reads every item from the register image.</summary>
        internal void UpdateParameters()
        {
            ForEach(i => i.UpdateParameter());
        }
    }
}
