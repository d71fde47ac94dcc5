/*
 * Checks FileDriver's writers and readers in a fresh temporary folder for each test instance.
 * Dispose deletes the folder and clears any canned message-box answer. One test writes CSV, text
 * and XML files and reads the XML back. The other writes into folders that do not exist and
 * expects the write-error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class FileDriverTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each instance keeps the tests from seeing each other's
        /// files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FileDriverTests() => Directory.CreateDirectory(folder);

        public void Dispose()
        {
            // Clearing the answer keeps this test's handler from catching later message boxes.
            TopMostMessageBox.Answer = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CsvAndTextFilesAreWrittenAndXmlIsReadBack()
        {
            string csv = Path.Combine(folder, "a.csv"), txt = Path.Combine(folder, "a.txt"), xml = Path.Combine(folder, "a.xml");
            var rows = new List<List<string>> { new List<string> { "a", "b" }, new List<string> { "1" } };
            FileDriver.WriteCsvFile(rows, csv, null);
            FileDriver.WriteTxtFile(new List<string> { "x", "y" }, txt, null);
            FileDriver.WriteFile(new List<int> { 3, 4 }, xml);

            // Every CSV cell is followed by a comma, each row ends in CRLF, and the row list is
            // emptied by the write.
            Assert.Equal("a,b,\r\n1,\r\n", File.ReadAllText(csv));
            Assert.Equal(new[] { "x", "y" }, File.ReadAllLines(txt));
            Assert.Empty(rows);
            List<int> read = null;
            FileDriver.ReadFile(ref read, xml);
            Assert.Equal(new List<int> { 3, 4 }, read);
            // Reading a missing file leaves the ref argument as it was.
            FileDriver.ReadFile(ref read, Path.Combine(folder, "none.xml"));
            Assert.Equal(new List<int> { 3, 4 }, read);
        }

        [Fact]
        public void AFileThatCannotBeWrittenIsReportedAndTheListCleared()
        {
            string shown = null;
            // The handler records the text instead of showing a box.
            TopMostMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
            var lines = new List<string> { "x" };
            FileDriver.WriteTxtFile(lines, Path.Combine(folder, "no", "such", "a.txt"), null);
            Assert.Equal(Resources.MsgErrorFileWrite, shown);
            // The list is cleared even though the write failed.
            Assert.Empty(lines);

            // So is an XML file that cannot be written.
            shown = null;
            FileDriver.WriteFile(new List<int> { 3 }, Path.Combine(folder, "no", "a.xml"));
            Assert.Equal(Resources.MsgErrorFileWrite, shown);
        }
    }
}
