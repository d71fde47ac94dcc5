/*
 * Drives the main window on the simulated controller through the monitor page. It covers the alarm
 * grid, the alarm log and the wave monitor tab, including capture, series check boxes, the axis
 * dialog, the chart image, confirmation on leaving the tab, the row limit and CSV export.
 * Connected opens the window, and WaitFor pumps the message loop so replies reach the pages.
 * Non-public members are reached by reflection, through Call and by replacing the monitorItems
 * field. Message boxes are answered by TopMostMessageBox.Answer handlers that tests swap in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Dlg;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Simulation;
using Xunit;

namespace SELLEZO.p5069_62.Tests.Dlg
{
    public class MonitorPageTests
    {
        /// <summary>
        /// The simulator is one shared instance. Tests read and write it directly to set controller
        /// state and to check what the page wrote.
        /// </summary>
        static ActuatorController Sim => ActuatorController.Instance;

        /// <summary>
        /// The main window on the monitor page once its monitor-mode writes are answered.
        /// </summary>
        static DlgMain ShowMonitor()
        {
            DlgMain main = Connected.Show();
            Assert.True(main.SwitchPage(DlgMain.Page.Monitor));
            // The page is disabled until the controller has answered its monitor-mode writes.
            Assert.True(Connected.WaitFor(() => main.pageMonitor.Enabled));
            return main;
        }

        /// <summary>
        /// Searches the whole control tree below parent; Single throws unless exactly one control
        /// has the name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// GetMethod by name alone throws if the method is overloaded, and Invoke needs args that
        /// match its parameters.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// The wave monitor tab of the page, selected as a click on its tab selects it.
        /// </summary>
        static PageWaveMonitor WaveTab(DlgMain main)
        {
            // Index 1 is the wave monitor tab.
            Find<TabControl>(main.pageMonitor, "ColorTabControl").SelectedIndex = 1;
            return Find<PageWaveMonitor>(main.pageMonitor, "pageWaveMonitor");
        }

        /// <summary>
        /// A left press on the start button, the only way its CheckedChanged is raised.
        /// </summary>
        static void Start(PageWaveMonitor wave, int sampling)
        {
            // The sampling time is set before the press so the run uses it.
            Find<SELLEZO.Forms.NumericUpDown>(wave, "NumericSamplingTime").Value = sampling;
            // OnMouseDown is protected, so it is called by reflection with a left button press at
            // (5, 5).
            Call(Find<EllipseCheckButton>(wave, "ButtonPlay"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(wave.DuringWaveMonitor);
        }

        static List<string[]> ExportRows(PageWaveMonitor wave)
        {
            // Rows are joined with commas and split again, so each row compares as a flat string
            // array.
            return ((List<List<string>>)Call(wave, "GetExportSource")).Select(row => string.Join(",", row).Split(',')).ToList();
        }

        [Fact]
        public void ShowingTheMonitorPageClearsTheTestModeCoilsInTheController()
        {
            using (DlgMain main = Connected.Show())
            {
                // Coils 25 and 48 are set while the easy setup page is shown; switching to monitor
                // must clear them along with the others listed.
                Assert.True(Sim.ReadCoil(25) && Sim.ReadCoil(48));
                Assert.True(main.SwitchPage(DlgMain.Page.Monitor));
                Assert.True(Connected.WaitFor(() => main.pageMonitor.Enabled));
                foreach (int coil in new[] { 24, 25, 26, 28, 33, 48, 49 })
                {
                    Assert.False(Sim.ReadCoil(coil), "coil " + coil);
                }
                // Cyclic polling is running once the page is enabled.
                Assert.NotNull(main.pageMonitor.Client.CyclicMessageFrames);
            }
        }

        [Fact]
        public void AnAlarmInTheControllerAppearsWithItsText()
        {
            using (DlgMain main = ShowMonitor())
            {
                var grid = Find<DataGridView>(main.pageMonitor, "GridAlarm");
                // The value 0x0300 at 0x380 makes the grid show code 3 with its name and
                // description.
                Sim.WriteRegister(0x380, 0x0300);
                Assert.True(Connected.WaitFor(() => grid.Rows.Count == 1));
                Assert.Equal("3", grid.Rows[0].Cells[0].Value.ToString());
                Assert.Equal("Undervoltage", grid.Rows[0].Cells[1].Value);
                Assert.Equal("The supply voltage is too low.", grid.Rows[0].Cells[2].Value);
            }
        }

        [Fact]
        public void TheLogViewShowsEachLoggedAlarmWithTheStatusAtIt()
        {
            using (DlgMain main = ShowMonitor())
            {
                var log = Find<DataGridView>(main.pageMonitor, "GridLog");
                var current = Find<DataGridView>(main.pageMonitor, "GridAlarm");
                // The log grid starts hidden. ButtonLog swaps it in for the current-alarm grid,
                // and ButtonCurrent swaps back.
                Assert.False(log.Visible);
                Find<Button>(main.pageMonitor, "ButtonLog").PerformClick();
                Assert.True(log.Visible);
                Assert.False(current.Visible);

                // The simulator's data file logs code 4 at 75.50 mm, then code 2 at 25.00 mm, 50 mm/s.
                Assert.True(Connected.WaitFor(() => log.Rows.Count == 2));
                var rows = log.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToList();
                // Rows are numbered from 1 in logged order, and positions are shown with two
                // decimals.
                Assert.Equal(new[] { "1", "4", "Overheat", "75.50", "0", "85" }, rows[0]);
                Assert.Equal(new[] { "2", "2", "Overvoltage", "25.00", "50", "30" }, rows[1]);

                Find<Button>(main.pageMonitor, "ButtonCurrent").PerformClick();
                Assert.True(current.Visible);
                Assert.False(log.Visible);
            }
        }

        [Fact]
        public void ACaptureDuringAStrokeChartsAndExportsRisingPositionsOncePerSamplingTime()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                // The run samples every 50 ms, and a first point shows the capture is under way
                // before any coil is driven.
                Start(wave, 50);
                var position = Find<Chart>(wave, "StatusChart").Series["SeriesPosition"];
                Assert.True(Connected.WaitFor(() => position.Points.Count > 0));
                // Excitation, drive permission and a drive to the end (position select 2).
                foreach (int coil in new[] { 48, 25, 28, 17, 26 })
                {
                    Sim.WriteCoil(coil, true);
                }
                // Input 27 must come on within 10 s, and the chart must reach position 100 before
                // the capture is stopped.
                Assert.True(Connected.WaitFor(() => Sim.ReadInput(27), 10000));
                Assert.True(Connected.WaitFor(() => position.Points.Any(p => p.YValues[0] == 100)));
                Find<Button>(wave, "ButtonStop").PerformClick();
                Assert.True(Connected.WaitFor(() => !wave.DuringWaveMonitor));

                var rows = ExportRows(wave);
                // The export starts with three header rows: creation date, product number and
                // serial number. Next is a column-header row whose sixth to tenth cells name the
                // signals. Data begins at the fifth row.
                Assert.Equal(Resources.FileHeaderCreationDate, rows[0][0]);
                Assert.Equal(new[] { Resources.FileHeaderProductNumber, "SIM-ACT-01" }, rows[1].Take(2));
                Assert.Equal(new[] { Resources.FileHeaderSerialNo, "00123456 1" }, rows[2].Take(2));
                Assert.Equal(new[] { "SVON", "DRIVE", "SVRE", "INP", "ALARM" }, rows[3].Skip(5).Take(5));
                // Data columns are index, time, position, speed, force and then signals; only the
                // first ten are parsed.
                var data = rows.Skip(4).Select(r => r.Take(10).Select(double.Parse).ToArray()).ToList();
                var times = data.Select(r => r[1]).ToList();
                // Times must be whole multiples of the 50 ms sampling time without repeats.
                // Positions must start below 50, end at 100, take more than three values and never
                // fall.
                Assert.True(times.All(t => t % 50 == 0) && times.Distinct().Count() == times.Count);
                var positions = data.Select(r => r[2]).ToList();
                Assert.True(positions.First() < 50);
                Assert.Equal(100, positions.Last());
                Assert.True(positions.Distinct().Count() > 3);
                Assert.True(positions.Zip(positions.Skip(1), (a, b) => a <= b).All(x => x));
                // SVON follows the excitation coil.
                Assert.Equal(new double[] { 0, 1 }, data.Select(r => r[5]).Distinct());
            }
        }

        [Fact]
        public void UncheckingASeriesHidesItAndCheckingShowsItAgain()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                var box = Find<SELLEZO.Forms.CheckBox>(wave, "CheckPosition");
                var series = Find<Chart>(wave, "StatusChart").Series["SeriesPosition"];
                // checkIO0 controls the SVON series of the IOChart.
                var io = Find<SELLEZO.Forms.CheckBox>(wave, "checkIO0");
                box.Checked = false;
                io.Checked = false;
                Assert.False(series.Enabled);
                Assert.False(Find<Chart>(wave, "IOChart").Series["SVON"].Enabled);
                box.Checked = true;
                Assert.True(series.Enabled);
            }
        }

        [Fact]
        public void AnAxisSetupAppliedInItsDialogSetsTheAxisAndAnAutoIntervalFollows()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                // The dialog is modal: it is answered once it shows.
                EventHandler answer = null;
                // Application.Idle fires while the modal dialog runs its loop, so the handler
                // waits for the dialog to be visible and then detaches itself. It clears both auto
                // boxes, sets maximum 80 and minimum 20, and accepts.
                answer = (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<DlgAxisSetup>().FirstOrDefault();
                    if (dialog?.Visible == true)
                    {
                        Application.Idle -= answer;
                        var autos = dialog.Controls.OfType<System.Windows.Forms.CheckBox>().ToList();
                        var values = dialog.Controls.OfType<System.Windows.Forms.NumericUpDown>().ToList();
                        autos[0].Checked = autos[1].Checked = false;
                        values[0].Value = 80;
                        values[1].Value = 20;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                Application.Idle += answer;
                var args = new WaveFormChart.AxisDoubleClickEventArgs("PositionAxisChartArea", AxisName.Y, new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                // The axis double-click handler is called by reflection with the args the chart
                // would raise for the position Y axis.
                Call(wave, "StatusChart_DoubleClickAxisY", null, args);

                var axis = Find<Chart>(wave, "StatusChart").ChartAreas["PositionChartArea"].AxisY;
                Assert.Equal(80, axis.Maximum);
                Assert.Equal(20, axis.Minimum);
                // The auto interval follows the new range in five steps: (80 - 20) / 5 = 12.
                Assert.Equal(12, axis.MajorGrid.Interval);
            }
        }

        [Fact]
        public void TheChartImageHoldsTheDrawnCharts()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                // A condition that never holds simply pumps messages for 200 ms, so the charts get
                // drawn.
                Connected.WaitFor(() => false, 200);
                var chart = Find<Chart>(wave, "StatusChart");
                using (var bitmap = (Bitmap)Call(wave, "CaptureWindow"))
                {
                    // The plot area is drawn dark on the light panel.
                    Assert.True(bitmap.GetPixel(chart.Left + chart.Width * 3 / 4, chart.Top + chart.Height / 2).GetBrightness() < 0.3);
                }
            }
        }

        [Fact]
        public void LeavingTheWaveTabDuringACaptureAsksAndStopsOnlyWhenConfirmed()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                var tabs = Find<TabControl>(main.pageMonitor, "ColorTabControl");
                // A run started again while the stopped one is still ending can itself be stopped.
                Start(wave, 400);
                Find<Button>(wave, "ButtonStop").PerformClick();
                Start(wave, 100);
                Connected.WaitFor(() => false, 600);
                Assert.True(wave.DuringWaveMonitor);
                // A Cancel answer vetoes the tab change: the index returns to 1 and the capture
                // continues. Below, an OK answer lets the change through and the capture stops.
                TopMostMessageBox.Answer = (text, caption, buttons) => DialogResult.Cancel;
                tabs.SelectedIndex = 0;
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.True(wave.DuringWaveMonitor);

                string asked = null;
                TopMostMessageBox.Answer = (text, caption, buttons) => { asked = text; return DialogResult.OK; };
                tabs.SelectedIndex = 0;
                Assert.Equal(Resources.MsgConfirmStopWaveMonitor, asked);
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.True(Connected.WaitFor(() => !wave.DuringWaveMonitor));
            }
        }

        [Fact]
        public void SamplingStopsByItselfAtFortyThousandRows()
        {
            using (DlgMain main = ShowMonitor())
            {
                PageWaveMonitor wave = WaveTab(main);
                var items = new WaveMonitorItems();
                foreach (var name in new[] { "SeriesPosition", "SeriesVelocity", "SeriesForce" })
                {
                    items.AddSeries(name, typeof(double));
                }
                // 39999 rows plus the one the next sampling adds make 40000, the count at which
                // sampling stops by itself.
                for (int i = 0; i < 39999; i++)
                {
                    items.AddValues(i, i, new List<double> { 0, 0, 0 });
                }
                // The page's private item store is replaced, so the test sets how many rows it
                // already holds.
                typeof(PageWaveMonitor).GetField("monitorItems", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wave, items);
                string shown = null;
                TopMostMessageBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };

                // One sampling call adds the 40000th row. The stop message arrives through the
                // message loop, and the play button ends enabled.
                Call(wave, "GetMonitorParameters", CancellationToken.None);
                Assert.Equal(40000, items.Table.Rows.Count);
                Assert.True(Connected.WaitFor(() => shown != null));
                Assert.Equal(Resources.MsgWaveMonitorAutoStop, shown);
                Assert.True(Find<Button>(wave, "ButtonPlay").Enabled);
            }
        }

        [Fact]
        public void TheCsvGivesPositionAndSpeedInInchesAndForceInPercent()
        {
            // The window is opened but not shown; only the page's export is used.
            using (DlgMain main = Connected.Open())
            {
                var wave = Find<PageWaveMonitor>(main.pageMonitor, "pageWaveMonitor");
                var items = new WaveMonitorItems();
                foreach (var name in new[] { "SeriesPosition", "SeriesVelocity", "SeriesForce" })
                {
                    items.AddSeries(name, typeof(double));
                }
                // Time 254 and the values 50.8, 25.4 and 40 are stored raw.
                items.AddValues(0, 254, new List<double> { 50.8, 25.4, 40 });
                typeof(PageWaveMonitor).GetField("monitorItems", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wave, items);
                Settings.Default.IsInch = true;
                try
                {
                    // With IsInch on, 50.8 and 25.4 export as 2.00 and 1.00 and the position
                    // header carries [inch], while force 40 is unchanged. After the setting is
                    // restored, the raw values export as stored.
                    Assert.Equal(new[] { "1", "254", "2.00", "1.00", "40", "" }, ExportRows(wave).Last());
                    Assert.Contains("[inch]", ExportRows(wave)[3][2]);
                }
                finally
                {
                    Settings.Default.IsInch = false;
                }
                Assert.Equal(new[] { "1", "254", "50.8", "25.4", "40", "" }, ExportRows(wave).Last());
            }
        }
    }
}
