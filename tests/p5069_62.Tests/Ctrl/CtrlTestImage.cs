using SELLEZO.p5069_62.Apl;

namespace SELLEZO.p5069_62.Tests.Ctrl
{
    /// <summary>
    /// Writes register values into a client's local image (nothing is sent).
    /// </summary>
    internal static class CtrlTestImage
    {
        internal static EacClient Word(this EacClient client, uint address, int value)
        {
            client.Register.Write(address, 1, Mac.IntToBytes<ushort>(value));
            return client;
        }

        internal static EacClient DWord(this EacClient client, uint address, int value)
        {
            client.Register.Write(address, 2, Mac.IntToBytes<int>(value));
            return client;
        }
    }
}
