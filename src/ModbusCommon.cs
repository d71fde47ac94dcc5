namespace SELLEZO.p5069_62.ModbusCommon
{
    /// <summary>
    /// Dlg/PageEasySetup.cs imports this namespace but uses nothing from it; a namespace only
    /// exists through a type, so it holds this empty one.
    /// </summary>
    internal static class ModbusCommonNamespace
    {
    }
}

namespace SELLEZO.p5069_62.IoAdapter
{
    /// <summary>
    /// Apl/BitMonitorParameter.cs imports this namespace but uses nothing from it; a namespace
    /// only exists through a type, so it holds this empty one.
    /// </summary>
    internal static class IoAdapterNamespace
    {
    }
}
