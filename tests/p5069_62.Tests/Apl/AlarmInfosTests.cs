using System;
using System.Globalization;
using System.IO;
using System.Threading;
using SELLEZO.p5069_62.Apl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class AlarmInfosTests
    {
        [Fact]
        public void AlarmsAreFoundByCode()
        {
            var alarms = new AlarmInfos { new AlarmInfo { Code = 4, Name = "Overheat" } };
            Assert.Equal("Overheat", alarms.GetAlarmInfo(4).Name);
            Assert.Equal(9, alarms.GetAlarmInfo(9).Code);
            Assert.Equal(string.Empty, alarms.GetAlarmInfo(9).Name);
            Assert.Null(alarms.GetAlarmInfo(0));
        }

        /// <summary>
        /// The shipped texts are read from Sys\&lt;language&gt;\ first and from Sys\ otherwise. The
        /// files are put where the code's backslash paths point on this platform.
        /// </summary>
        [Fact]
        public void TheTextsOfTheUiLanguageAreReadWithEnglishAsFallback()
        {
            var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sys");
            var work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(work, "Sys", "ja"));
            var directory = Environment.CurrentDirectory;
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Environment.CurrentDirectory = work;
                File.Copy(Path.Combine(shipped, "AlarmInfos.xml"), @"Sys\AlarmInfos.xml");
                File.Copy(Path.Combine(shipped, "ja", "AlarmInfos.xml"), @"Sys\ja\AlarmInfos.xml");

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                Assert.Equal("過電流", AlarmInfos.Deserialize("AlarmInfos.xml").GetAlarmInfo(1).Name);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                Assert.Equal("Overcurrent", AlarmInfos.Deserialize("AlarmInfos.xml").GetAlarmInfo(1).Name);
                Assert.Null(AlarmInfos.Deserialize("None.xml"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Environment.CurrentDirectory = directory;
                Directory.Delete(work, true);
            }
        }
    }
}
