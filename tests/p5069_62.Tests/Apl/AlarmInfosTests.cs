/*
 * Checks that AlarmInfos.Deserialize picks its texts by the thread's UI culture, with the English
 * texts as fallback, and returns null when the file is missing.
 */
using System.Globalization;
using System.Threading;
using SELLEZO.p5069_62.Apl;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Apl
{
    public class AlarmInfosTests
    {
        /// <summary>
        /// The shipped texts are read from Sys\&lt;language&gt;\ beside the program first and from
        /// Sys\ otherwise.
        /// </summary>
        [Fact]
        public void TheTextsOfTheUiLanguageAreReadWithEnglishAsFallback()
        {
            // The UI culture is saved here and restored in finally, so later tests run in the
            // language they started with.
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                Assert.Equal("過電流", AlarmInfos.Deserialize("AlarmInfos.xml").GetAlarmInfo(1).Name);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                Assert.Equal("Overcurrent", AlarmInfos.Deserialize("AlarmInfos.xml").GetAlarmInfo(1).Name);
                Assert.Null(AlarmInfos.Deserialize("None.xml"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
