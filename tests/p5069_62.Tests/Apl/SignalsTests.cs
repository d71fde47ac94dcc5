/*
 * Checks that Inputs and Outputs turn terminal bytes into signal names, and that MonitorSerialIO
 * maps a name back to its contact number.
 */
using System.Collections.Generic;
using SELLEZO.p5069_62.Apl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class SignalsTests
    {
        [Fact]
        public void TerminalBytesBecomeTheNamesTheWaveMonitorLooksUp()
        {
            // Register 256.. holds one signal number per input terminal, 264.. per output terminal.
            var inputs = new Inputs(new List<byte> { 3, 4, 1, 0, 15 }, 4).ToString();
            // The count of 4 drops the fifth input byte. Numbers with no name, here 0, 17 and 200,
            // show as "-".
            Assert.Equal(new List<string> { "SVON", "DRIVE", "IN2", "-" }, inputs);
            Assert.Equal(new List<string> { "SVRE", "-", "OUT2", "-" }, new Outputs(new List<byte> { 3, 17, 20, 200 }, 4).ToString());

            Assert.Equal(0x69u, MonitorSerialIO.GetContactNo(inputs[0]));
            Assert.Equal(0x62u, MonitorSerialIO.GetContactNo(inputs[2]));
        }
    }
}
