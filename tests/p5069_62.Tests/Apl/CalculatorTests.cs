/*
 * Exercises ParameterCalculator on the register image of a Client that is never opened.
 * SetRegister and GetRegister place each Length's field in a word or a word pair. Eval turns
 * register expressions into numbers or conditions. RoundLength clamps a value to a field's range.
 * Every result is checked by reading client.Register back.
 */
using System;
using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class CalculatorTests
    {
        /// <summary>
        /// Each case gives a value and the whole word expected. Byte fields land in the high or low
        /// byte. Signed kinds store two's complement, so -2 becomes 0xFE or 0xFFFE. Bit fields
        /// shift into place: BIT_11_8 puts 0xA at 0x0A00 and BIT3 puts 1 at 0x0008.
        /// </summary>
        [Theory]
        [InlineData(Length.BH, 0xFE, 0xFE00)]
        [InlineData(Length.SBH, -2, 0xFE00)]
        [InlineData(Length.BL, 0xFE, 0x00FE)]
        [InlineData(Length.SBL, -2, 0x00FE)]
        [InlineData(Length.W, 0xFFFE, 0xFFFE)]
        [InlineData(Length.SW, -2, 0xFFFE)]
        [InlineData(Length.BIT_11_8, 0xA, 0x0A00)]
        [InlineData(Length.BIT3, 1, 0x0008)]
        public void WordFieldsAreWrittenAndReadInTheImage(Length length, long value, int word)
        {
            var client = new Client();
            // The word is zeroed first, so the expected word shows only the field just written.
            client.Register.Write(0x10, 1, new byte[] { 0, 0 });
            ParameterCalculator.SetRegister(client, 0x10, length, value);
            Assert.Equal(word, client.Register.ReadWord(0x10));
            Assert.Equal(value, ParameterCalculator.GetRegister(client, 0x10, length));
        }

        [Fact]
        public void DoubleWordsBitFieldsAndAsciiKeepTheirNeighbours()
        {
            var client = new Client();
            ParameterCalculator.SetRegister(client, 0x20, Length.SDW, -2);
            // The address may also be given as hex text, here "0020" for 0x20.
            Assert.Equal(-2, ParameterCalculator.GetRegister(client, "0020", Length.SDW));
            ParameterCalculator.SetRegister(client, 0x20, Length.DW, 0xFFFF0001);
            Assert.Equal(0xFFFF0001, ParameterCalculator.GetRegister(client, 0x20, Length.DW));

            client.Register.Write(0x30, 1, new byte[] { 0xFF, 0xFF });
            ParameterCalculator.SetRegister(client, 0x30, Length.BIT_7_4, 0x12);
            // On an all-ones word, BIT_7_4 stores only the low nibble of 0x12, which is 2, in bits
            // 7-4. That gives 0xFF2F and leaves the other twelve bits set.
            Assert.Equal(0xFF2F, client.Register.ReadWord(0x30));
            // SetRegister leaves the word unchanged for an ASCII length, GetRegister reads it as
            // 0, and a null client reads 0.
            ParameterCalculator.SetRegister(client, 0x30, Length.ASCII16, 1);
            Assert.Equal(0xFF2F, client.Register.ReadWord(0x30));
            Assert.Equal(0, ParameterCalculator.GetRegister(client, 0x30, Length.ASCII16));
            Assert.Equal(0, ParameterCalculator.GetRegister(null, 0x30, Length.W));
        }

        [Fact]
        public void ExpressionsReadRegistersAndCompare()
        {
            var client = new Client();
            ParameterCalculator.SetRegister(client, 0x02, Length.SDW, 10000);
            ParameterCalculator.SetRegister(client, 0xC7, Length.W, 1);
            // D0002[SDW] reads the signed double word at 0x0002. Integer division truncates 7/2 to
            // 3. The :50 suffix is used only when no client is given.
            Assert.Equal(20000, ParameterCalculator.Eval<long>(client, "D0002[SDW]*2"));
            Assert.Equal(3, ParameterCalculator.Eval<long>(client, "7/2"));
            Assert.Equal(10000, ParameterCalculator.Eval<long>(client, "D0002[SDW]:50"));
            Assert.Equal(50, ParameterCalculator.Eval<long>(null, "D0002[SDW]:50"));
            Assert.True(ParameterCalculator.Eval<bool>(client, "D00C7[W]=1"));
            Assert.True(ParameterCalculator.Eval<bool>(client, "D00C7[W]!=0 && D0002[SDW]>5000"));
            Assert.False(ParameterCalculator.Eval<bool>(client, "D00C7[W]=0 || D0002[SDW]<5000"));
            // & and | act bitwise on the register before the comparison: 1&1 = 1 and 1|2 = 3.
            Assert.True(ParameterCalculator.Eval<bool>(client, "D00C7[W]&0x01=1"));
            Assert.True(ParameterCalculator.Eval<bool>(client, "D00C7[W]|0x02=3"));
            // An empty expression counts as true, and a malformed one evaluates to 0.
            Assert.True(ParameterCalculator.Eval<bool>(client, string.Empty));
            Assert.Equal(0, ParameterCalculator.Eval<long>(client, "D0002[SDW]+"));
        }

        [Fact]
        public void RoundLengthClampsToTheRangeOfTheLength()
        {
            // An out-of-range value is clamped and true is returned. W stops at 65535, SBL at -128
            // and a four-bit field at 15. ASCII32 has no numeric range and returns false.
            long value = 70000;
            Assert.True(ParameterCalculator.RoundLength(ref value, Length.W));
            Assert.Equal(65535, value);
            value = -200;
            Assert.True(ParameterCalculator.RoundLength(ref value, Length.SBL));
            Assert.Equal(-128, value);
            value = 16;
            Assert.True(ParameterCalculator.RoundLength(ref value, Length.BIT_3_0));
            Assert.Equal(15, value);
            value = 70000;
            Assert.False(ParameterCalculator.RoundLength(ref value, Length.ASCII32));
            // With a shift of 0.01 the value is formatted with two decimals.
            Assert.Equal("3.50", ParameterCalculator.GetFormattedValue(0.01M, 3.5M));
        }
    }
}
