using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// A register range to read or write. Equal address, length and data compare equal, so
    /// Distinct() drops repeated ranges.
    /// </summary>
    public class UpdateList
    {
        public UpdateList(ushort wordAddress, ushort wordLength, List<byte> data = null)
        {
            WordAddress = wordAddress;
            WordLength = wordLength;
            Data = data ?? new List<byte>();
        }

        public ushort WordAddress { get; }

        public ushort WordLength { get; }

        public List<byte> Data { get; }

        public override bool Equals(object obj)
        {
            return obj is UpdateList other && WordAddress == other.WordAddress && WordLength == other.WordLength
                && Data.SequenceEqual(other.Data);
        }

        public override int GetHashCode()
        {
            return WordAddress | (WordLength << 16);
        }
    }
}
