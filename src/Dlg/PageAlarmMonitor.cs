using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// Alarm monitor: the current alarms with their texts and the current status, or the alarm log
    /// with the status at each alarm. The layout is built in code.
    /// </summary>
    public class PageAlarmMonitor : PageSetup
    {
        /// <summary>Current alarm codes, one per byte (4 words).</summary>
        const ushort AlarmAddress = 896;
        /// <summary>Current status (BasicInfos).</summary>
        const ushort StatusAddress = 0x9000;
        /// <summary>
        /// Alarm log, newest first: LogCount entries of LogWords words. Word 0 holds the alarm code
        /// (0 = empty entry); words 4-7 hold the status at the alarm, laid out like 0x9000-0x9003.
        /// </summary>
        const ushort LogAddress = 0x9280;
        const int LogCount = 8;
        const int LogWords = 8;
        const int LogStatusOffset = 4;

        readonly SubCheckButton ButtonCurrent = new SubCheckButton { Name = "ButtonCurrent", Size = new Size(160, 30), Location = new Point(10, 5) };
        readonly SubCheckButton ButtonLog = new SubCheckButton { Name = "ButtonLog", Size = new Size(160, 30), Location = new Point(180, 5) };
        readonly DataGridView GridAlarm = NewGrid("GridAlarm", DockStyle.Fill);
        readonly DataGridView GridLog = NewGrid("GridLog", DockStyle.Fill);
        readonly DataGridView GridStatus = NewGrid("GridStatus", DockStyle.Bottom);

        BasicInfos basicInfos;
        StatusAlarmInfos statusAlarmInfos;
        List<byte> shownAlarms;
        List<byte> shownLog;
        int errorCount;

        public PageAlarmMonitor()
        {
            var panelTop = new Panel { Dock = DockStyle.Top, Height = 40 };
            panelTop.Controls.AddRange(new Control[] { ButtonCurrent, ButtonLog });
            ButtonCurrent.Click += (s, e) => OnCheckedChangedToggleViewMode(false);
            ButtonLog.Click += (s, e) => OnCheckedChangedToggleViewMode(true);
            GridAlarm.Columns.Add("Code", string.Empty);
            GridAlarm.Columns.Add("Name", string.Empty);
            GridAlarm.Columns.Add("Cause", string.Empty);
            GridAlarm.Columns.Add("Countermeasure", string.Empty);
            GridAlarm.Columns[0].FillWeight = 30;
            GridLog.Columns.Add("No", string.Empty);
            GridLog.Columns.Add("Code", string.Empty);
            GridLog.Columns.Add("Name", string.Empty);
            GridLog.Columns[0].FillWeight = 20;
            GridLog.Columns[1].FillWeight = 30;
            GridStatus.Columns.Add("Item", string.Empty);
            GridStatus.Columns.Add("Value", string.Empty);
            GridStatus.Height = 100;
            Controls.AddRange(new Control[] { GridAlarm, GridLog, GridStatus, panelTop });
            SetCaptions();
            OnCheckedChangedToggleViewMode(false);
        }

        /// <summary>
        /// false: current alarms and status; true: alarm log.
        /// </summary>
        public void OnCheckedChangedToggleViewMode(bool isLogView)
        {
            ButtonCurrent.Checked = !isLogView;
            ButtonLog.Checked = isLogView;
            GridAlarm.Visible = !isLogView;
            GridStatus.Visible = !isLogView;
            GridLog.Visible = isLogView;
        }

        public void InitParams(Parameters param, MaintenanceList mainteList)
        {
            basicInfos = new BasicInfos(param);
            statusAlarmInfos = new StatusAlarmInfos(param);
            ReloadView();
        }

        /// <summary>
        /// Forgets the shown lists, so that they are built again in the new language.
        /// </summary>
        public void PrepareApplyCulture()
        {
            shownAlarms = null;
            shownLog = null;
        }

        public override void ApplyCulture()
        {
            SetCaptions();
            ReloadView();
            base.ApplyCulture();
        }

        public override void UpdateUnit()
        {
            ReloadView();
            base.UpdateUnit();
        }

        /// <summary>
        /// Shows the current alarms and status from the register image.
        /// </summary>
        public void UpdateStatus()
        {
            if (Client == null || basicInfos == null)
            {
                return;
            }
            var alarms = Client.Register.Read(AlarmAddress, 4);
            // The list is rebuilt only when the codes change, so the selection stays while polling.
            if (shownAlarms == null || !alarms.SequenceEqual(shownAlarms))
            {
                shownAlarms = alarms;
                GridAlarm.Rows.Clear();
                foreach (var code in alarms.Where(i => 0 < i))
                {
                    var info = GetAlarmInfo(code);
                    GridAlarm.Rows.Add(code, info.Name, info.Cause, info.Countermeasure);
                }
            }
            basicInfos.UpdateParameters();
            var rows = basicInfos.Select(ToStatusInfo).ToList();
            if (GridStatus.Rows.Count != rows.Count)
            {
                GridStatus.Rows.Clear();
                rows.ForEach(i => GridStatus.Rows.Add());
            }
            for (int i = 0; i < rows.Count; i++)
            {
                GridStatus.Rows[i].SetValues(rows[i].ItemName, rows[i].MonitorValue);
            }
        }

        /// <summary>
        /// Shows the alarm log from the register image, one row per entry with the status at the alarm.
        /// </summary>
        public void SetAlarmLog()
        {
            if (Client == null || statusAlarmInfos == null)
            {
                return;
            }
            var log = Client.Register.Read(LogAddress, LogCount * LogWords);
            if (shownLog != null && log.SequenceEqual(shownLog))
            {
                return;
            }
            shownLog = log;
            GridLog.Rows.Clear();
            while (GridLog.Columns.Count > 3)
            {
                GridLog.Columns.RemoveAt(3);
            }
            for (int no = 0; no < LogCount; no++)
            {
                uint entry = (uint)(LogAddress + no * LogWords);
                int code = Client.Register.ReadWord(entry);
                if (code == 0)
                {
                    continue;
                }
                // The alarm items have no address of their own: each entry's status block is read
                // at the offsets the same item has in the status block at 0x9000.
                for (int i = 0; i < statusAlarmInfos.Count; i++)
                {
                    uint address = entry + LogStatusOffset + basicInfos[i].WordAddressDec - StatusAddress;
                    statusAlarmInfos[i].WordAddress = address.ToString("X4");
                }
                statusAlarmInfos.UpdateParameters();
                var status = statusAlarmInfos.Select(ToStatusInfo).ToList();
                while (GridLog.Columns.Count < 3 + status.Count)
                {
                    GridLog.Columns.Add(string.Empty, status[GridLog.Columns.Count - 3].ItemName);
                }
                var values = new List<object> { no + 1, code, GetAlarmInfo(code).Name };
                values.AddRange(status.Select(i => i.MonitorValue));
                GridLog.Rows.Add(values.ToArray());
            }
        }

        /// <summary>
        /// Starts polling (the page's own OnVisibleChanged does not, as in PageWaveMonitor).
        /// </summary>
        public void StartCyclicComms()
        {
            base.OnVisibleChanged();
        }

        protected override void OnVisibleChanged()
        {
            if (Client != null && Visible && isFlashing == false)
            {
                UpdateToolHintSetup();
            }
        }

        protected override MessageFramesList GetCyclicMessageFrames()
        {
            Client.Parent.Interval = 300;
            var read = MessageFrame.New(FunctionCode.ReadMultipleRegisters);
            read.SetQueryInformation(AlarmAddress, 4);
            read.SetQueryInformation(StatusAddress, 4);
            read.SetQueryInformation(LogAddress, LogCount * LogWords);
            return new MessageFramesList
            {
                new MessageFrames(-1, Modbus_CyclicCompleted) { read },
            };
        }

        /// <summary>
        /// Shows the polled data; more than Settings.Default.TimeoutCount failures in a row take
        /// the client offline and reload it.
        /// </summary>
        protected override void Modbus_CyclicCompleted(object sender, ReceiveEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => Modbus_CyclicCompleted(sender, e)));
                return;
            }
            if (e.ErrorCode == ErrorCode.Success)
            {
                errorCount = 0;
                UpdateStatus();
                SetAlarmLog();
                return;
            }
            errorCount++;
            if (Settings.Default.TimeoutCount < errorCount)
            {
                Client.IsOffline = true;
                errorCount = 0;
                if (DlgReload.Visible == false)
                {
                    ReloadClient();
                }
            }
        }

        void ReloadView()
        {
            PrepareApplyCulture();
            UpdateStatus();
            SetAlarmLog();
        }

        void SetCaptions()
        {
            ButtonCurrent.Text = Caption("Current alarms", "現在のアラーム");
            ButtonLog.Text = Caption("Alarm log", "アラーム履歴");
            GridAlarm.Columns[0].HeaderText = Caption("Code", "コード");
            GridAlarm.Columns[1].HeaderText = Caption("Alarm", "アラーム");
            GridAlarm.Columns[2].HeaderText = Caption("Cause", "原因");
            GridAlarm.Columns[3].HeaderText = Caption("Countermeasure", "対策");
            GridLog.Columns[0].HeaderText = "No.";
            GridLog.Columns[1].HeaderText = GridAlarm.Columns[0].HeaderText;
            GridLog.Columns[2].HeaderText = GridAlarm.Columns[1].HeaderText;
            GridStatus.Columns[0].HeaderText = Caption("Item", "項目");
            GridStatus.Columns[1].HeaderText = Caption("Value", "値");
        }

        AlarmInfo GetAlarmInfo(int code)
        {
            return AlarmInfos?.GetAlarmInfo(code) ?? new AlarmInfo { Code = code };
        }

        /// <summary>
        /// A status row: the item's text and unit, its value with the decimals of its scale, in
        /// inches when it is a length and the unit is inch.
        /// </summary>
        static StatusInfo ToStatusInfo(MonitorItem item)
        {
            var shift = item.Shift.ToString("0.#########", CultureInfo.InvariantCulture);
            int dot = shift.IndexOf('.');
            return new StatusInfo($"{item.CurrentText} [{item.CurrentUnit}]", (item.RawCtrl * item.Shift).ToString(), dot < 0 ? 0 : shift.Length - dot - 1, item.Unit.Exists(Unit.HasUnitMark));
        }

        static string Caption(string english, string japanese)
        {
            return Common.GetCurrentText(new List<string> { english, japanese });
        }

        static DataGridView NewGrid(string name, DockStyle dock)
        {
            return new DataGridView
            {
                Name = name,
                Dock = dock,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White,
            };
        }
    }
}
