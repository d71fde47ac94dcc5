/*
 * Edits the speed, push thrust and push speed of one point table entry in an EacClient's register
 * image, and draws the speed profile that the entry's acceleration and deceleration give over
 * Stroke. Values come in through InitParameters (from the register image, as committed values) or
 * SetFileParameter (from a backup, as edits), and both paths pass through LoadValues. Values go
 * out through GetChanges as one-word UpdateList writes. The stroke time comes from AdvChartDatas
 * or AdvReverseChartDatas; UpdateCycleTime shows it, and in cycle-time setup a binary search turns
 * an entered time back into a speed. The isLoading flag keeps these programmatic updates from
 * setting off the push event or a second speed search.
 */
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Speed, push and thrust of one stroke direction, with the speed profile of the stroke.
    /// The values are those of one point table entry (word 1040 + 16 × PointIndex): speed at +1,
    /// acceleration +4, deceleration +5 (mm/s²), push thrust +6 (%, 0 = positioning) and push
    /// speed +8.
    /// </summary>
    public class AdvChart : UserControl
    {
        /// <summary>
        /// Picks the profile class in GetChartDatas and the default PointIndex.
        /// </summary>
        public enum DirectionType
        {
            OriginToEnd,
            EndToOrigin,
        }

        /// <summary>
        /// Entry n starts at word 1040 + 16n, so entry 1 starts at 1056 and its speed is word 1057.
        /// </summary>
        private const uint pointTable = 1040;
        private const uint pointSize = 16;
        private readonly Label LabelPushSpeed = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly Label LabelThrust = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly Label LabelCycleTime = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        internal readonly SELLEZO.Forms.CheckBox CheckThrust = new SELLEZO.Forms.CheckBox { AutoSize = true };
        /// <summary>
        /// Thrust 0 is expressed by unchecking CheckThrust, so this box keeps a value from 1 to 300
        /// even while push is off.
        /// </summary>
        private readonly SELLEZO.Forms.NumericUpDown TextThrust = new SELLEZO.Forms.NumericUpDown { Minimum = 1, Maximum = 300, Value = 100 };
        /// <summary>
        /// Read-only except in cycle-time setup, where typing a time drives the speed.
        /// </summary>
        private readonly SELLEZO.Forms.NumericUpDown TextCycleTime = new SELLEZO.Forms.NumericUpDown { DecimalPlaces = 3, Increment = 0.001M, Maximum = 1000, ReadOnly = true };
        private readonly Panel PanelGraph = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        private EacClient client;
        /// <summary>
        /// Null until PointIndex is set; the getter then falls back to the direction's target
        /// entry.
        /// </summary>
        private int? pointIndex;
        private decimal stroke;
        /// <summary>
        /// Set while code writes the inputs, so the handlers tell these writes apart from user
        /// edits.
        /// </summary>
        private bool isLoading;
        private bool isCycleTimeSetup;
        /// <summary>
        /// Scaled by ApplyDpi so the profile line keeps its width on high-dpi displays.
        /// </summary>
        private float lineWidth = 2f;

        public AdvChart()
        {
            TextVelocity.Numeric.DecimalPlaces = 0;
            TextVelocity.Numeric.Increment = 1;
            TextVelocity.Height = 26;
            TextVelocity.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Speeds are written as one register word, so the range is 1 to 65535.
            TextVelocity.SetNumericLimit(1, ushort.MaxValue, 1, true);
            TextPushSpeed.SetLimit(1, ushort.MaxValue, 1, true);
            var inputs = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, BackColor = Color.White };
            inputs.Controls.Add(TextVelocity, 0, 0);
            inputs.SetColumnSpan(TextVelocity, 2);
            inputs.Controls.Add(CheckThrust, 0, 1);
            inputs.SetColumnSpan(CheckThrust, 2);
            inputs.Controls.Add(LabelPushSpeed, 0, 2);
            inputs.Controls.Add(TextPushSpeed, 1, 2);
            inputs.Controls.Add(LabelThrust, 0, 3);
            inputs.Controls.Add(TextThrust, 1, 3);
            inputs.Controls.Add(LabelCycleTime, 0, 4);
            inputs.Controls.Add(TextCycleTime, 1, 4);
            Controls.Add(PanelGraph);
            Controls.Add(inputs);

            CheckThrust.CheckedChanged += CheckThrust_CheckedChanged;
            // A speed change recomputes the shown stroke time; TextCycleTime_ValueChanged works
            // the other way, and isLoading keeps the two from feeding each other.
            TextVelocity.ValueChanged += (s, e) => UpdateCycleTime();
            TextCycleTime.ValueChanged += TextCycleTime_ValueChanged;
            PanelGraph.Paint += PanelGraph_Paint;
            UpdateUnit();
            // CheckThrust starts unchecked, so this disables the push inputs.
            UpdateEnabled();
        }

        public event PageSetupMode.ThrustCheckedChangedEventHandler CheckThrustCheckedChanged;

        public DirectionType Direction { get; set; }

        /// <summary>
        /// Stroke length (mm) the profile and stroke time are computed for.
        /// </summary>
        public decimal Stroke
        {
            get
            {
                return stroke;
            }
            set
            {
                stroke = value;
                // The stroke time depends on the stroke, so it is recomputed at once.
                UpdateCycleTime();
            }
        }

        public Color ThemeColor { get; set; } = Color.Gray;

        /// <summary>
        /// Point table entry whose values the chart edits: by default the target of the stroke,
        /// 1 (end) for OriginToEnd and 0 (origin) for EndToOrigin.
        /// </summary>
        public int PointIndex
        {
            get
            {
                return pointIndex ?? (Direction == DirectionType.EndToOrigin ? 0 : 1);
            }
            set
            {
                pointIndex = value;
            }
        }

        public NumericUpDownWithColorHeader TextVelocity { get; } = new NumericUpDownWithColorHeader();

        public SELLEZO.Forms.NumericUpDown TextPushSpeed { get; } = new SELLEZO.Forms.NumericUpDown();

        public MonitorData.OperationMode OperationMode => CheckThrust.Checked ? MonitorData.OperationMode.Pushing : MonitorData.OperationMode.Positioning;

        /// <summary>
        /// True when push is switched differently from the device's thrust setting.
        /// </summary>
        public bool IsUpdateOperationCondition => client != null && CheckThrust.Checked != (0 < ReadWord(6));

        public void SetClient(EacClient client)
        {
            this.client = client;
            // The chart shows the device's values as soon as a client is set.
            InitParameters();
        }

        /// <summary>
        /// Loads the values of the register image as unedited values.
        /// </summary>
        public void InitParameters()
        {
            if (client == null)
            {
                return;
            }
            int thrust = ReadWord(6);
            // isCommit is true, so showing the device's own push state does not raise
            // CheckThrustCheckedChanged.
            LoadValues(ReadWord(1), thrust, ReadWord(8), true);
        }

        /// <summary>
        /// Takes the values saved in a backup file as edits; push follows the saved thrust.
        /// </summary>
        public void SetFileParameter(BackupFile file)
        {
            // The register values are passed by ref as starting values for GetBaseParameterValue.
            int velocity = ReadWord(1);
            int thrust = ReadWord(6);
            int pushSpeed = ReadWord(8);
            // PointIndex 0 gives 1040, so the file is read at 1041 (speed), 1046 (thrust) and 1048
            // (push speed).
            uint address = pointTable + pointSize * (uint)PointIndex;
            file.GetBaseParameterValue((int)address + 1, Length.W, ref velocity);
            file.GetBaseParameterValue((int)address + 6, Length.W, ref thrust);
            file.GetBaseParameterValue((int)address + 8, Length.W, ref pushSpeed);
            // Not a commit, so a push state that differs from the current one raises
            // CheckThrustCheckedChanged, and the host sees the mode switch.
            LoadValues(velocity, thrust, pushSpeed, false);
        }

        /// <summary>
        /// With isCommit the push check is set without raising CheckThrustCheckedChanged.
        /// </summary>
        private void LoadValues(int velocity, int thrust, int pushSpeed, bool isCommit)
        {
            // The flag is cleared again before UpdateCycleTime runs, and that method saves and
            // restores it itself.
            isLoading = isCommit;
            // Clamping is needed because assigning a value outside Minimum to Maximum throws; a
            // speed of 0 from an empty image shows as 1.
            TextVelocity.Numeric.Value = Clamp(TextVelocity.Numeric, velocity);
            TextPushSpeed.Value = Clamp(TextPushSpeed, pushSpeed);
            // With thrust 0 the last thrust value stays in the box (100 at first), so checking
            // push again offers it.
            if (0 < thrust)
            {
                TextThrust.Value = Clamp(TextThrust, thrust);
            }
            // Set after the values so that the push handler and UpdateEnabled see the loaded
            // numbers.
            CheckThrust.Checked = 0 < thrust;
            isLoading = false;
            UpdateEnabled();
            UpdateCycleTime();
        }

        private static decimal Clamp(System.Windows.Forms.NumericUpDown box, decimal value)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        /// <summary>
        /// Writes for the edited values into point table entry index.
        /// </summary>
        public List<UpdateList> GetChanges(int index)
        {
            var list = new List<UpdateList>();
            // Thrust is always written, as 0 when push is off; push speed is written only while
            // push is on.
            AddChange(list, index, 1, TextVelocity.EditValue);
            AddChange(list, index, 6, CheckThrust.Checked ? TextThrust.Value : 0);
            if (CheckThrust.Checked)
            {
                AddChange(list, index, 8, TextPushSpeed.Value);
            }
            return list;
        }

        private void AddChange(List<UpdateList> list, int index, uint offset, decimal value)
        {
            uint address = pointTable + pointSize * (uint)index + offset;
            // Without a client every value is listed. Otherwise only values that differ from the
            // register image are listed; the value is truncated to an integer before the
            // comparison.
            if (client == null || (int)value != client.Register.ReadWord(address))
            {
                list.Add(new UpdateList((ushort)address, 1, Mac.IntToBytes<ushort>((long)value)));
            }
        }

        /// <summary>
        /// In cycle-time setup the stroke time is entered and the speed follows from it.
        /// </summary>
        public void EnableCycleTimeSetup(Client client, bool enabled)
        {
            // A client that is not an EacClient keeps the previous one.
            this.client = client as EacClient ?? this.client;
            isCycleTimeSetup = enabled;
            TextCycleTime.ReadOnly = !enabled;
            UpdateCycleTime();
        }

        /// <summary>
        /// Shows the stroke time of the current speed and redraws the profile.
        /// </summary>
        public void UpdateCycleTime()
        {
            // The flag is restored rather than cleared. This keeps a caller's isLoading in force,
            // while the time update below cannot start a speed search.
            bool loading = isLoading;
            isLoading = true;
            // Clamped because a very low speed over a long stroke can exceed the 1000 maximum.
            TextCycleTime.Value = Clamp(TextCycleTime, GetStrokeTime(TextVelocity.EditValue));
            isLoading = loading;
            PanelGraph.Invalidate();
        }

        public void UpdateChart(decimal stroke)
        {
            Stroke = stroke;
        }

        public void UpdateUnit()
        {
            // Gives " [mm/s]" or " [inch/s]".
            string speedUnit = " [" + Unit.CurrentUnitName + "/s]";
            var unit = Unit.CurrentUnit == Unit.UnitType.Inch ? SELLEZO.Forms.NumericUpDown.DisplayUnit.inch : SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            TextVelocity.Unit = unit;
            TextPushSpeed.Unit = unit;
            TextVelocity.Text = Properties.Resources.AdvChartSpeed + speedUnit;
            CheckThrust.Text = Properties.Resources.AdvChartPush;
            LabelPushSpeed.Text = Properties.Resources.AdvChartPushSpeed + speedUnit;
            LabelThrust.Text = Properties.Resources.AdvChartThrust;
            LabelCycleTime.Text = Properties.Resources.AdvChartCycleTime;
        }

        public void ApplyDpi()
        {
            // At 144 dpi, DpiScale is 1.5, which gives a 3-pixel line.
            lineWidth = 2f * PageSetup.DpiScale;
            PanelGraph.Invalidate();
        }

        private void UpdateEnabled()
        {
            TextPushSpeed.Enabled = CheckThrust.Checked;
            TextThrust.Enabled = CheckThrust.Checked;
        }

        private void CheckThrust_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
            // Only user changes, and changes from SetFileParameter, reach the host.
            if (!isLoading)
            {
                var mode = CheckThrust.Checked ? ModeCheckedChangedEventArgs.ModeType.Pushing : ModeCheckedChangedEventArgs.ModeType.Positioning;
                CheckThrustCheckedChanged?.Invoke(this, new ModeCheckedChangedEventArgs(mode));
            }
        }

        /// <summary>
        /// Sets the lowest speed whose stroke time does not exceed the entered time (the highest
        /// speed when none is fast enough).
        /// </summary>
        private void TextCycleTime_ValueChanged(object sender, EventArgs e)
        {
            // Without a stroke there is no time to match, so the speed is left as it is.
            if (isLoading || !isCycleTimeSetup || Stroke <= 0)
            {
                return;
            }
            var numeric = TextVelocity.Numeric;
            decimal low = numeric.Minimum;
            decimal high = numeric.Maximum;
            // Keeps the answer inside [low, high], assuming a higher speed never lengthens the
            // stroke. With limits 1 and 65535, the first middle is 32768: if that speed is fast
            // enough, high becomes 32768, otherwise low becomes 32769. The loop stops when low
            // equals high.
            while (low < high)
            {
                // Floor keeps the candidates whole, which matches the speed box's zero decimal
                // places.
                decimal middle = Math.Floor((low + high) / 2);
                if (GetStrokeTime(middle) <= TextCycleTime.Value)
                {
                    high = middle;
                }
                else
                {
                    low = middle + 1;
                }
            }
            // Held while the speed is written, so that any TextCycleTime update this causes does
            // not start another search.
            isLoading = true;
            numeric.Value = low;
            isLoading = false;
            PanelGraph.Invalidate();
        }

        private decimal GetStrokeTime(decimal velocity)
        {
            return GetChartDatas(velocity).Parameters.Td;
        }

        /// <summary>
        /// EndToOrigin draws the reverse profile: read left to right it arrives first, so the
        /// motion runs from the right.
        /// </summary>
        internal AdvChartDatas GetChartDatas(decimal velocity)
        {
            // Acceleration and deceleration are read fresh from the entry each time, so the
            // profile follows register changes.
            decimal accel = ReadWord(4);
            decimal decel = ReadWord(5);
            if (Direction == DirectionType.EndToOrigin)
            {
                return new AdvReverseChartDatas(Stroke, velocity, accel, decel);
            }
            return new AdvChartDatas(Stroke, velocity, accel, decel);
        }

        private int ReadWord(uint offset)
        {
            // Without a client every word reads as 0, which means push is off and there is no
            // acceleration.
            return client?.Register.ReadWord(pointTable + pointSize * (uint)PointIndex + offset) ?? 0;
        }

        private void PanelGraph_Paint(object sender, PaintEventArgs e)
        {
            // Draws the edited speed, not the device's value.
            var datas = GetChartDatas(TextVelocity.EditValue);
            var rows = datas.GetDatas().Rows.Cast<DataRow>().ToList();
            decimal time = datas.Parameters.Td;
            decimal speed = rows.Select(r => (decimal)r["Speed"]).DefaultIfEmpty(0).Max();
            // Two points are needed to draw lines at all, and a zero time or peak speed would
            // divide by zero below.
            if (rows.Count < 2 || time <= 0 || speed <= 0)
            {
                return;
            }
            Rectangle area = PanelGraph.ClientRectangle;
            area.Inflate(-5, -5);
            // Time 0 maps to the left edge and Td to the right edge, and the peak speed maps to
            // the top. In a 200-pixel-wide area, a row at Td/2 lands 100 pixels from the left.
            PointF[] points = rows.Select(r => new PointF(
                area.Left + (float)((decimal)r["Time"] / time) * area.Width,
                area.Bottom - (float)((decimal)r["Speed"] / speed) * area.Height)).ToArray();
            using (var pen = new Pen(ThemeColor, lineWidth))
            {
                e.Graphics.DrawLines(pen, points);
            }
        }
    }
}
