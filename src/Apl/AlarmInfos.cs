/*
 * Keeps alarm entries loaded from an XML file in the application's Sys folder, using a copy in a
 * subfolder named for the current UI language when one exists. Lookup returns the first entry with
 * the requested code, a bare entry carrying only that code when none matches, and null for codes
 * of zero or below.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// アラーム情報リスト
    /// </summary>
    [XmlRoot()]
    public class AlarmInfos : List<AlarmInfo>
    {
        /// <summary>
        /// アラーム情報取得
        /// </summary>
        /// <param name="code">アラームコード</param>
        /// <returns>アラーム情報</returns>
        public AlarmInfo GetAlarmInfo(int code)
        {
            // Zero and negative codes mean no alarm, so null is returned.
            if (code > 0)
            {
                // Find returns the first match, so with duplicate codes the earlier entry wins.
                var alarmInfo = Find(item => item.Code == code);
                if (alarmInfo is null)
                {
                    // The placeholder is returned but not added to the list, so repeated lookups
                    // each build a new object.
                    alarmInfo = new AlarmInfo
                    {
                        Code = code,
                    };
                }
                return alarmInfo;
            }
            return null;
        }

        /// <summary>
        /// アラーム情報デシリアライズ
        /// </summary>
        /// <param name="fileName">アラーム情報ファイル名</param>
        /// <returns>アラーム情報リスト</returns>
        internal static AlarmInfos Deserialize(string fileName)
        {
            AlarmInfos alarmInfos = null;
            var ser = new XmlSerializer(typeof(AlarmInfos));
            var sysDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sys");
            var filePath = Path.Combine(sysDir, fileName);
            // For example, a Japanese UI looks for Sys/ja/fileName, which overrides Sys/fileName
            // when it exists.
            var path = Path.Combine(sysDir, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, fileName);
            if (File.Exists(path))
                filePath = path;
            // If neither file exists, the method returns null.
            if (File.Exists(filePath))
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // Any deserialization exception is swallowed and null is returned; the
                        // stream is still closed by the using block.
                        alarmInfos = (AlarmInfos)ser.Deserialize(fs);
                    }
                    catch (Exception)
                    {
                        ser = null;
                    }
                }
            }
            ser = null;
            return alarmInfos;
        }
    }
}
