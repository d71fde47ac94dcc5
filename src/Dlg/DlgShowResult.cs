using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// 動作結果表示: the recorded test stroke as position, speed and thrust over time, with the
    /// choice to go on to the cycle-time setup.
    /// </summary>
    public class DlgShowResult : Form
    {
        private readonly Chart chart = new Chart();
        private readonly CheckBox checkCycleTime = new CheckBox();

        /// <param name="client">The connected controller (the page pauses its polling meanwhile).</param>
        /// <param name="enableCycleTimeMode">Whether the cycle-time setup is on now.</param>
        public DlgShowResult(EacClient client, bool enableCycleTimeMode)
        {
            Text = Resources.TooltipsButtonShowResultTitle;
            ClientSize = new Size(640, 560);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // One area per recorded value, stacked, sharing the time axis.
            string[] columns = { "Position", "Speed", "Force" };
            string[] titles =
            {
                Resources.ChartResultPositionTitle.Replace("\r\n", "") + "[" + Unit.CurrentUnitName + "]",
                Resources.ChartResultSpeedTitle.Replace("\r\n", "") + "[" + Unit.CurrentUnitName + "/s]",
                Resources.ChartResultThrustTitle.Replace("\r\n", "") + "[%]",
            };
            for (int i = 0; i < columns.Length; i++)
            {
                ChartArea area = chart.ChartAreas.Add(columns[i]);
                area.Position = new ElementPosition(0, i * 100f / columns.Length, 100, 100f / columns.Length);
                area.AxisY.Title = titles[i];
                area.AxisX.Title = "[s]";
                chart.Series.Add(columns[i]).ChartArea = columns[i];
            }
            chart.Dock = DockStyle.Fill;

            checkCycleTime.Text = Common.GetCurrentText(new List<string> { "Cycle time setup", "サイクルタイム設定" });
            checkCycleTime.Checked = enableCycleTimeMode;
            checkCycleTime.AutoSize = true;
            checkCycleTime.Dock = DockStyle.Left;
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(8) };
            panel.Controls.Add(checkCycleTime);
            panel.Controls.Add(buttonOk);
            AcceptButton = buttonOk;

            Controls.Add(chart);
            Controls.Add(panel);
        }

        /// <summary>
        /// True when the user asked for the cycle-time setup.
        /// </summary>
        public bool EnableCycleTimeMode => checkCycleTime.Checked;

        /// <summary>
        /// Draws the rows of the recording (time in ms, position in mm, speed in mm/s, force in
        /// %), lengths in the current unit.
        /// </summary>
        public void UpdateData(MonitorData data)
        {
            bool isInch = Unit.CurrentUnit == Unit.UnitType.Inch;
            foreach (Series series in chart.Series)
            {
                series.Points.Clear();
            }
            foreach (DataRow row in data.DataTable.Rows)
            {
                double time = Convert.ToDouble(row["Time"]) / 1000;
                decimal position = Convert.ToDecimal(row["Position"]);
                decimal speed = Convert.ToDecimal(row["Speed"]);
                chart.Series["Position"].Points.AddXY(time, isInch ? Unit.MmToInch(0.001M, position) : position);
                chart.Series["Speed"].Points.AddXY(time, isInch ? Unit.MmToInch(0.01M, speed) : speed);
                chart.Series["Force"].Points.AddXY(time, row["Force"]);
            }
            foreach (ChartArea area in chart.ChartAreas)
            {
                area.RecalculateAxesScale();
            }
        }
    }
}
