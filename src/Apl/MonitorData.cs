using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// テスト動作の記録: the rows of one stroke, one per observe poll, taken from the register image.
    /// </summary>
    public class MonitorData : IDisposable
    {
        public enum TestMode
        {
            None,
            Origin,
            Middle,
            End,
            OneRound,
            Round,
        }

        public enum OperationMode
        {
            None,
            Positioning,
            Pushing,
        }

        private readonly Stopwatch stopwatch = new Stopwatch();

        public MonitorData()
        {
            DataTable.Columns.Add("Time", typeof(double));
            DataTable.Columns.Add("Position", typeof(decimal));
            DataTable.Columns.Add("Speed", typeof(uint));
            DataTable.Columns.Add("Force", typeof(uint));
            DataTable.Columns.Add("Drive", typeof(bool));
            DataTable.Columns.Add("InPosition", typeof(bool));
        }

        public TestMode Test { get; set; } = TestMode.None;

        public List<OperationMode> OperationList { get; set; } = new List<OperationMode> { OperationMode.None, OperationMode.None };

        /// <summary>
        /// Time [ms since the stroke started], Position [mm], Speed, Force [%], Drive (coil 26) and
        /// InPosition (input 27).
        /// </summary>
        public DataTable DataTable { get; } = new DataTable("MonitorData");

        /// <summary>Clears the recording when a stroke starts.</summary>
        public void InitDataTable()
        {
            DataTable.Rows.Clear();
            stopwatch.Restart();
        }

        /// <summary>Appends a row from the register image after an observe poll.</summary>
        public void SetDataTable(Client client)
        {
            if (client == null)
            {
                return;
            }
            DataTable.Rows.Add(stopwatch.Elapsed.TotalMilliseconds,
                client.Register.ReadDWord(0x9000) / 100M,
                client.Register.ReadWord<uint>(0x9002),
                client.Register.ReadWord<uint>(0x9003),
                client.Coils.ReadOutData(26, 1)[0],
                client.Coils.ReadInData(27, 1)[0]);
        }

        public void Dispose()
        {
            DataTable.Dispose();
        }
    }
}
