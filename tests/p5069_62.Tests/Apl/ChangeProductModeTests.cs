using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class ChangeProductModeTests
    {
        [Fact]
        public void ModeChangesNeedNoConfirmationWhenNothingChanges()
        {
            var client = new Client();
            // Coil 0x30 clear: the controller is already in monitor mode.
            Assert.True(ChangeProductMode.SetMonitorMode(client));
            // Coil 0x30 set: the controller is already in test mode.
            client.Coils.WriteOutData(0x30, true);
            Assert.True(ChangeProductMode.SetTestMode(client));
            Assert.True(ChangeProductMode.SetTestMode(null));
        }
    }
}
