using System.Collections.Generic;
using SELLEZO.p5069_62.Apl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class MacTests
    {
        [Fact]
        public void WordsAndDoubleWordsAreBigEndian()
        {
            Assert.Equal(0x1234, Mac.MakeWord(new List<byte> { 0x12, 0x34 }));
            Assert.Equal(0x12345678u, Mac.MakeDWord(new List<byte> { 0x12, 0x34, 0x56, 0x78 }));
            Assert.Equal(0u, Mac.MakeDWord(new List<byte> { 0x12, 0x34, 0x56 }));
            Assert.Equal(new List<byte> { 0x12, 0x34 }, Mac.IntToBytes<ushort>(0x1234));
            Assert.Equal(new List<byte> { 0xFF, 0xFF, 0xFF, 0xFE }, Mac.IntToBytes<int>(-2));
            Assert.Equal(-2, Mac.BitConverterToInt(new List<byte> { 0xFF, 0xFF, 0xFF, 0xFE }));
            Assert.Equal(0x0102030405060708L, Mac.BitConverterToLong(new List<byte> { 1, 2, 3, 4, 5, 6, 7, 8 }));
        }

        [Fact]
        public void RotateBitRotatesFourBytesInPlace()
        {
            var values = new List<byte> { 0xAA, 0x80, 0x00, 0x00, 0x01, 0xBB };
            Mac.RotateBit(values, 1, 1);
            Assert.Equal(new List<byte> { 0xAA, 0x00, 0x00, 0x00, 0x03, 0xBB }, values);
        }

        [Fact]
        public void NibblesAndBytesAreSplitAndJoined()
        {
            Assert.Equal(0x5A, Mac.SwapBit(0xA5));
            Assert.Equal(0xAB, Mac.MakeByte(0x1A, 0x2B));
            Assert.Equal(unchecked((short)0x8765), Mac.HiWord(unchecked((int)0x87654321)));
            Assert.Equal(0x12, Mac.HiByte((ushort)0x1234));
            Assert.Equal(0x34, Mac.LoByte((short)0x1234));
        }

        [Fact]
        public void AnAsteriskMarksANegativeContact()
        {
            Assert.True(new SeriesIOItem(1, "*STOP", "IN1").IsNegative);
            Assert.False(new SeriesIOItem(1, "STOP", "IN1").IsNegative);
        }
    }
}
