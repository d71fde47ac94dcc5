/*
 * Exercises Parameters and Parameter over a client opened to the simulator at station 1. The
 * constructor adds two parameters: a signed double word with shift 0.01 whose maximum is read from
 * D0002, and an ASCII16 text. It then seeds their registers and updates them. The tests edit text
 * and check the status, apply edits to the image, switch to inches and load the shipped database.
 * IsInch is shared settings state, so it is set back to millimetres in both the constructor and
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus.Rtu;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    /// <summary>
    /// Parameters over a client's register image; the client is open to the simulated controller so
    /// the limit checks apply (station address not 0).
    /// </summary>
    public class ParameterTests : IDisposable
    {
        private readonly Client client = new Client();
        private readonly Parameters parameters;

        public ParameterTests()
        {
            Settings.Default.IsInch = false;
            client.Open("SIM1", 1);
            parameters = new Parameters { Client = client };
            parameters.Items.Add(new Parameter
            {
                Parent = parameters, WordAddress = "006A", Length = Length.SDW, Shift = 0.01M, Attribute = Attributes.ReadWrite,
                Unit = { "[unit]" }, MinimumText = "0", MaximumText = "D0002[SDW]",
            });
            parameters.Items.Add(new AsciiParameter(new Parameter { Parent = parameters, WordAddress = "00A0", Length = Length.ASCII16 }));
            // D0002 = 10000 makes the maximum 100.00 after the 0.01 shift, and the raw 1250 at
            // 006A shows as 12.50.
            ParameterCalculator.SetRegister(client, 0x0002, Length.SDW, 10000);
            ParameterCalculator.SetRegister(client, 0x006A, Length.SDW, 1250);
            // Register.Write takes a word count: 8 words make the 16 bytes of an ASCII16 field.
            client.Register.Write(0xA0, 8, Encoding.ASCII.GetBytes("ACT1"));
            parameters.UpdateParameters();
        }

        public void Dispose()
        {
            Settings.Default.IsInch = false;
            client.Close();
        }

        private Parameter Area => parameters.Items[0];

        private Parameter Name => parameters.Items[1];

        [Fact]
        public void AParameterIsReadCheckedAndWrittenBack()
        {
            Assert.Equal("12.50", Area.StrCtrl);
            Assert.Equal(Status.NotChanged, Area.Status);
            // 100.01 is one step above the 100.00 limit and -0.01 one step below the minimum 0. A
            // non-number gives FormatError, and exactly 100.00 is accepted.
            Area.StrEdit = "100.01";
            Assert.Equal(Status.UpperLimitError, Area.Status);
            Area.StrEdit = "-0.01";
            Assert.Equal(Status.LowerLimitError, Area.Status);
            Area.StrEdit = "abc";
            Assert.Equal(Status.FormatError, Area.Status);
            Area.StrEdit = "100.00";
            Assert.Equal(Status.Update, Area.Status);

            // ApplyEdit writes the accepted edit as its raw value, 100.00 / 0.01 = 10000. The
            // unedited ASCII parameter keeps its text.
            parameters.ApplyEdit();
            Assert.Equal(10000, client.Register.ReadDWord(0x6A));
            Assert.Equal("ACT1", Name.StrCtrl);
        }

        [Fact]
        public void AsciiTextIsPaddedWithNulAndCutToItsBytes()
        {
            // Two letters fill the first word. The rest of the field, through its last word 0xA7,
            // is padded with NUL.
            Name.StrEdit = "AB";
            Name.ApplyEdit();
            Assert.Equal(new byte[] { 0x41, 0x42, 0, 0 }, client.Register.Read(0xA0, 2));
            Assert.Equal(0, client.Register.ReadWord(0xA7));

            // Seventeen characters exceed the sixteen bytes and the status shows the error.
            // ApplyEdit still writes the first sixteen and leaves 0xA8, past the field, at 0.
            Name.StrEdit = "0123456789ABCDEFG";
            Assert.Equal(Status.UpperLimitError, Name.Status);
            Name.ApplyEdit();
            Assert.Equal("0123456789ABCDEF", Encoding.ASCII.GetString(client.Register.Read(0xA0, 8).ToArray()));
            Assert.Equal(0, client.Register.ReadWord(0xA8));
        }

        [Fact]
        public void InchShowsLengthsInInchesAndKeepsTheRawValue()
        {
            // 50.8 mm is 2 inches, and the [unit] placeholder resolves to mm while IsInch is off.
            Assert.Equal(2.00M, Unit.MmToInch(0.01M, 50.8M));
            Assert.Equal("mm/s", Unit.GetCurrentUnitString("[unit]/s"));

            Settings.Default.IsInch = true;
            parameters.UpdateUnit();
            Assert.Equal("inch/s", Unit.GetCurrentUnitString("[unit]/s"));
            Assert.Equal("inch", Area.CurrentUnit);
            // In inches the display is 12.50 / 25.4 = 0.492 at three places, while RawEdit stays
            // 1250. Typing 1.000 inch means 25.40 mm, which is raw 2540.
            Assert.Equal("0.492", Area.StrCtrl);
            Assert.Equal(1250, Area.RawEdit);
            Area.StrEdit = "1.000";
            Assert.Equal(2540, Area.RawEdit);
        }

        [Fact]
        public void TheShippedDatabaseLoadsParametersAndMaintenance()
        {
            // The shipped database is read from Sys beside the test binary for the simulator's
            // model name.
            var driver = new ParameterDatabaseDriver
            {
                DataBaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sys", "Parameters.xml"),
                ModelName = "SIM-ACT-01",
            };
            Assert.True(driver.Load(client));
            Assert.Equal("1.00", driver.Parameters.Version);
            var items = driver.Parameters.Items;
            foreach (var address in new uint[] { 0x02, 0x04, 0x06, 0x30, 0x31, 0x32, 0x33, 0x34, 0x44, 0x4E, 0x6A, 0x81, 0x84, 0x86, 0xC7 })
            {
                Assert.Contains(items, i => i.WordAddressDec == address);
            }
            // Every loaded item is in the visible list.
            Assert.Equal(items.Count, items.VisibleList.Count);
            Assert.IsType<AsciiParameter>(items.Single(i => i.WordAddressDec == 0x3DC));
            Assert.Equal("Product number", items.Single(i => i.WordAddressDec == 0x3DC).CurrentText);
            Assert.Equal("Reverse", items.Single(i => i.WordAddressDec == 0x81).GetComboEditValue(1));
            // Items and maintenance entries keep a Parent link to the list that holds them.
            Assert.Same(driver.Parameters, items[0].Parent);

            var mainte = driver.MaintenanceList.Items;
            Assert.NotEmpty(mainte);
            Assert.All(mainte, i => Assert.True(i.Monitor.CanDefault && i.Setting.CanEdit && i.Warning.Word == 1));
            Assert.Same(driver.MaintenanceList, mainte[0].Setting.Parent);
        }
    }
}
