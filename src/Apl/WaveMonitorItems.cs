using System;
using System.Collections.Generic;
using System.Data;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 波形モニタの計測データ: columns Elapsed, Time, then one per series in the order added.
    /// </summary>
    public class WaveMonitorItems
    {
        public WaveMonitorItems()
        {
            Table.Columns.Add("Elapsed", typeof(double));
            Table.Columns.Add("Time", typeof(double));
        }

        public DataTable Table { get; } = new DataTable("WaveMonitor");

        public void AddSeries(string columnName, Type type)
        {
            if (!Table.Columns.Contains(columnName))
            {
                Table.Columns.Add(columnName, type);
            }
        }

        /// <summary>Appends a sample; values follow the series order.</summary>
        public void AddValues(double elapsedMs, double sampleTimeMs, List<double> values)
        {
            var row = Table.NewRow();
            row[0] = elapsedMs;
            row[1] = sampleTimeMs;
            for (int i = 0; i < values.Count && i + 2 < Table.Columns.Count; i++)
            {
                row[i + 2] = values[i];
            }
            Table.Rows.Add(row);
        }
    }
}
