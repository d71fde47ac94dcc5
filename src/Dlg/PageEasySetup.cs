/*
 * Runs a Modbus setup page for an actuator. A mode combo chooses between two pairs of child setup
 * panels, and the page also offers jog, inching and manual teaching controls, test-drive buttons,
 * and upload, download and file import/export. The cyclic frames poll the status, alarm,
 * output-coil, input-coil and warning blocks into the shared Client mirror. Each reply is passed
 * to the UI thread, where SetControls redraws the position label, the alarm and warning badges,
 * and which buttons are enabled. A test move is a step machine held in testCommand: SendJogCommand
 * sends one step, then Modbus_CommandCompleted or ObservationTimer_Tick moves Sequence forward and
 * calls it again, and GetNextCommand decides whether another leg follows. Cyclic polling is paused
 * around every modal dialog by setting Client.CyclicMessageFrames to null and then reassigning it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELLEZO.p5069_62;
using SELLEZO.Serial.Modbus;
using SELLEZO.Serial.Modbus.Rtu;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.IO;

namespace SELLEZO.p5069_62.Dlg
{
    public class PageEasySetup : PageSetup, ISetup
    {
        /// <summary>
        /// Poll period used while a move is being watched. NextJogCommand installs the observe
        /// frames only when the current Client.Parent.Interval is slower than this value. For
        /// example, after GetCyclicMessageFrames has set 300, the next wait step drops the period
        /// to 60.
        /// </summary>
        private const int cyclicInterval = 60;

        /// <summary>
        /// The mode choices bound to ComboMode through listDatas. Each entry's Value is the number
        /// written to and read from register 199.
        /// </summary>
        private List<Mode> modeList;
        /// <summary>
        /// Last warning word seen by SetAlarmWarnInfos. It starts at 0, so a first reading of 0
        /// does not count as a change and the badge is left blank.
        /// </summary>
        private uint oldWarn = 0;
        /// <summary>
        /// Last alarm value seen by SetAlarmWarnInfos. It starts at -1, so the first poll whose
        /// four alarm bytes convert to any other value counts as a change and builds the alarm
        /// badge.
        /// </summary>
        private long oldAlarm = -1;
        /// <summary>
        /// Sits between modeList and ComboMode. ApplyCulture calls ResetBindings on it so the combo
        /// reads each Mode.Display again in the new language.
        /// </summary>
        private readonly BindingSource listDatas = new BindingSource();
        /// <summary>
        /// Parameter set passed in by InitParams. SaveFile writes it to the backup file, so it
        /// stays null until InitParams has run.
        /// </summary>
        private Parameters parameterDataBase;
        /// <summary>
        /// Rebuilt from scratch by UpdateAlarmInfos on each alarm change, one entry per alarm byte
        /// read.
        /// </summary>
        private readonly AlarmInfos currentAlarm = new AlarmInfos();
        /// <summary>
        /// The single option dialog for this page. The constructor subscribes to its events, and
        /// DlgReload and SetClient pass the same reload dialog and client down to it.
        /// </summary>
        private readonly DlgOptionSetup dlgOptionSetup = new DlgOptionSetup();
        /// <summary>
        /// Counts consecutive failed poll replies, shared by the cyclic and observe handlers. It
        /// goes back to 0 after any good reply and after the page is taken offline.
        /// </summary>
        private int errorCount = 0;
        /// <summary>
        /// State of the move in progress: its command kind, step, direction, cycle and leg count.
        /// It is null until a test or jog button first builds one; most step code dereferences it
        /// without a null check.
        /// </summary>
        private TestCommand testCommand;
        /// <summary>
        /// Collects samples from each observe reply while a move runs. ButtonShowResult hands it to
        /// DlgShowResult.
        /// </summary>
        private readonly MonitorData monitorData;
        /// <summary>
        /// The last isJog value given to SetCheckButtonControls. It is true while a move locks the
        /// buttons, and UpdateCheckButtonControls applies it again on every poll that brings no
        /// alarm or warning change.
        /// </summary>
        private bool isJog = false;
        /// <summary>
        /// Cached warning state, so SetDisabledWarnButtonImage swaps the image only when the state
        /// flips rather than on every poll.
        /// </summary>
        private bool isWarn = false;
        /// <summary>
        /// True after the result dialog has switched the panels into cycle-time setup. A
        /// thrust-mode change other than CycleTime uploads the parameters again and clears it.
        /// </summary>
        private bool enableCycleTimeMode = false;

        public PageEasySetup()
        {
            // Controls must exist before DPI scaling and before InitComboSlave binds the combo to
            // its data.
            InitializeComponent();
            ApplyDpi(this);
            InitComboSlave();

            // The one instance of the page, released by Dispose.
            monitorData = new MonitorData();

            // The option dialog reports unit, culture, tool-hint, write-completion and back-page
            // changes through these events, so this page keeps its own panels in step with it.
            dlgOptionSetup.UpdatedUnit += OnUpdateUnit;
            dlgOptionSetup.WriteParametersCompleted += OnWriteOptionParametersCompleted;
            dlgOptionSetup.UpdatedCulture += PageEasySetup_UpdatedCulture;
            dlgOptionSetup.BackPage += OnOptionSetupBackPage;
            dlgOptionSetup.UpdatedToolHint += PageEasySetup_UpdateToolHint;
        }

        /// <summary>
        /// Applies a new language to this page and its reload dialog, then refreshes the combo
        /// text, the child panels and the unit-dependent labels.
        /// </summary>
        public void PageEasySetup_UpdatedCulture(object sender, UpdateCultureEventArgs e)
        {
            // ButtonShowResult's Enabled state is saved before the resources are reapplied and
            // restored afterward, so a result that was ready to view stays reachable after a
            // language change.
            bool enabled = ButtonShowResult.Enabled;
            Common.ApplyResources(this, e.Language);
            Common.ApplyResources(this.DlgReload, e.Language);
            ButtonShowResult.Enabled = enabled;

            ApplyCulture();
            // The culture event is passed on before the unit refresh, so listeners see the new
            // language first; the unit refresh then rewrites the speed and position text in the
            // new language.
            OnUpdatedCulture(sender, e);
            OnUpdateUnit(sender, new EventArgs());
        }

        /// <summary>
        /// Pushes a tool-hint setting change into each of the four child panels, then raises this
        /// page's own event.
        /// </summary>
        public void PageEasySetup_UpdateToolHint(object sender, EventArgs e)
        {
            UpdateToolHintSetup();

            doubleSolenoidModeSetup1.UpdateToolHintSetup();
            doubleSolenoidPositionSetup1.UpdateToolHintSetup();

            closedCenterModeSetup1.UpdateToolHintSetup();
            closedCenterPositionSetup1.UpdateToolHintSetup();

            OnUpdatedToolHint(e);
        }

        public void Upload()
        {
        }

        public void Download()
        {
        }

        /// <summary>
        /// Redraws every unit-dependent display. It covers the four child panels, the distance
        /// box's unit, the two unit labels, the speed label and the position label.
        /// </summary>
        private void OnUpdateUnit(object sender, EventArgs e)
        {
            doubleSolenoidModeSetup1.UpdateUnit();
            doubleSolenoidPositionSetup1.UpdateUnit();
            closedCenterModeSetup1.UpdateUnit();
            closedCenterPositionSetup1.UpdateUnit();

            TextDistance.Unit = (Unit.CurrentUnit == Unit.UnitType.Inch)
                              ? SELLEZO.Forms.NumericUpDown.DisplayUnit.inch
                              : SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;

            LabelPositionUnit.Text = Unit.GetCurrentUnitString(SELLEZO.p5069_62.Properties.Resources.UnitMark);
            LabelMoveUnit.Text = Unit.GetCurrentUnitString(SELLEZO.p5069_62.Properties.Resources.UnitMark);

            SetSpeedText();
            SetPosition();
        }

        /// <summary>
        /// Runs only while the option dialog is open. It closes the dialog and passes the back-page
        /// request up to this page's own listeners.
        /// </summary>
        private void OnOptionSetupBackPage(object sender, PageBackEventArgs e)
        {
            if (dlgOptionSetup.Visible)
            {
                dlgOptionSetup.Close();
                OnBackPage(e);
            }
        }

        /// <summary>
        /// After the option dialog has written its parameters, the panel images are rotated again.
        /// The operation list is reset to its empty state, and the register mirror is re-read into
        /// every control, including the speed and distance limits.
        /// </summary>
        private void OnWriteOptionParametersCompleted(object sender, EventArgs e)
        {
            doubleSolenoidPositionSetup1.RotateImage();
            closedCenterPositionSetup1.RotateImage();

            SetOperationList();

            SetClient(Client);
            SetSpeedParameters();
        }

        #region Function
        /// <summary>
        /// 表示データを変更した?を取得する
        /// </summary>
        /// <param name="isForceUpdate">強制更新</param>
        public List<UpdateList> GetChanges(bool isForceUpdate = false)
        {
            // If the combo's selected value does not parse as a byte, the list comes back empty,
            // so IsUpdate reports no pending edits.
            List<UpdateList> updateList = new List<UpdateList>();
            if (byte.TryParse(ComboMode.SelectedValue.ToString(), out byte slaveMode))
            {
                // A mode change writes register 199 as the bytes {0, mode} and register 256 with a
                // new high byte, keeping its current low byte. For example, choosing closed-center
                // (value 1) adds (199,1,[0,1]) and (256,1,[20,lo]). Single-solenoid puts 0 in that
                // high byte.
                if (ComboMode.IsUpdate)
                {
                    updateList.Add(new UpdateList(199, 1, new List<byte>() { 0, slaveMode }));
                    switch (slaveMode)
                    {
                        case (byte)ModeValue.DoubleSolenoidMode:
                        case (byte)ModeValue.ClosedCenterMode:
                            updateList.Add(new UpdateList(256, 1, new List<byte>() { 20, Client.Register.ReadLoByte(256) }));
                            break;
                        case (byte)ModeValue.SingleSolenoidMode:
                            updateList.Add(new UpdateList(256, 1, new List<byte>() { 0, Client.Register.ReadLoByte(256) }));
                            break;
                        default:
                            //NOP
                            break;
                    }
                }
                // Single-solenoid shares the double-solenoid panels. Each position panel is told
                // whether its mode panel's operation condition changed, so it can report its own
                // writes to match.
                switch (slaveMode)
                {
                    case (byte)ModeValue.DoubleSolenoidMode:
                    case (byte)ModeValue.SingleSolenoidMode:
                        var isUpdateDoubleSolenoid = doubleSolenoidModeSetup1.IsUpdateOperationCondition();
                        updateList.AddRange(doubleSolenoidModeSetup1.GetChanges());
                        updateList.AddRange(doubleSolenoidPositionSetup1.GetChanges(isUpdateDoubleSolenoid));
                        break;
                    case (byte)ModeValue.ClosedCenterMode:
                        var isUpdateClosedCenter = closedCenterModeSetup1.IsUpdateOperationCondition();
                        updateList.AddRange(closedCenterModeSetup1.GetChanges());
                        updateList.AddRange(closedCenterPositionSetup1.GetChanges(isUpdateClosedCenter));
                        break;
                    default:
                        break;
                }
            }
            return updateList;
        }

        /// <summary>
        /// 周期通信部分のメッセージフレームを取得する
        /// </summary>
        /// <returns>周期通信部分の表示メッセージフレーム</returns>
        protected override MessageFramesList GetCyclicMessageFrames()
        {
            //周期通信の時間
            Client.Parent.Interval = 300;

            MessageFramesList messages = new MessageFramesList
            {
                new MessageFrames(Enum.GetValues(typeof(CyclicData)).Length, Modbus_CyclicCompleted),
            };

            //読出し
            messages[0].Add(MessageFrame.New(FunctionCode.ReadMultipleRegisters));
            //読み出し（アラーム）
            messages[0].Add(MessageFrame.New(FunctionCode.ReadMultipleRegisters));
            //読み出し（出力）
            messages[0].Add(MessageFrame.New(FunctionCode.ReadCoils));
            //読み出し（入力）
            messages[0].Add(MessageFrame.New(FunctionCode.ReadDiscreteInputs));
            //警告読出し
            messages[0].Add(MessageFrame.New(FunctionCode.ReadMultipleRegisters));

            /// 読み出し(ステータス)
            messages[0][0].SetQueryInformation(36864, 4);
            /// 読み出し(アラーム)
            messages[0][1].SetQueryInformation(896, 4);
            /// 読み出し（出力）
            messages[0][2].SetQueryInformation(0, 80);
            /// 読み出し（入力）
            messages[0][3].SetQueryInformation(0, 96);
            /// 読み出し（警告）
            messages[0][4].SetQueryInformation(36953, 1);

            return messages;
        }

        /// <summary>
        /// Builds the faster frames used while a move is watched. Both sets read the four-register
        /// status block, one pairing it with output coils and the other with input bits, and both
        /// reply to Modbus_ObserveCompleted, which feeds monitorData.
        /// </summary>
        protected MessageFramesList GetObserveMessageFrames()
        {
            //周期通信の時間
            Client.Parent.Interval = cyclicInterval;

            MessageFramesList messages = new MessageFramesList
            {
                new MessageFrames(queryLength: -1,receiveAction: Modbus_ObserveCompleted),
                new MessageFrames(queryLength: -1,receiveAction: Modbus_ObserveCompleted),
            };

            //読出し
            messages[0].Add(MessageFrame.New(FunctionCode.ReadMultipleRegisters));
            messages[1].Add(MessageFrame.New(FunctionCode.ReadMultipleRegisters));
            //読み出し（出力）
            messages[0].Add(MessageFrame.New(FunctionCode.ReadCoils));
            //読み出し（入力）
            messages[1].Add(MessageFrame.New(FunctionCode.ReadDiscreteInputs));

            /// 読み出し(ステータス)
            messages[0][0].SetQueryInformation(36864, 4);
            /// 読み出し（出力）
            messages[0][1].SetQueryInformation(0, 80);

            /// 読み出し(ステータス)
            messages[1][0].SetQueryInformation(36864, 4);
            /// 読み出し（入力）
            messages[1][1].SetQueryInformation(0, 80);

            return messages;
        }

        /// <summary>
        /// Modbus通信でデータを受信した時発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">受信データ</param>
        protected override void Modbus_CyclicCompleted(object sender, ReceiveEventArgs e)
        {
            // 通信エラーあり
            if (e.ErrorCode != ErrorCode.None)
            {
                errorCount++;
                if (Properties.Settings.Default.TimeoutCount < errorCount)
                {
                    //通信監視クラスを停止
                    Client.IsOffline = true;

                    // The counter is cleared before the reload, so a fresh run of failures is
                    // needed to trigger the next one.
                    errorCount = 0;
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            Reload();
                        }));
                    }
                    else
                    {
                        Reload();
                    }
                }
            }
            else
            {
                errorCount = 0;
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        SetControls();
                    }));
                }
                else
                {
                    SetControls();
                }
            }
        }

        /// <summary>
        /// Same error handling as the cyclic handler. A good reply first appends a sample to
        /// monitorData and then refreshes the controls. Two separate BeginInvoke posts run in the
        /// order they were queued, so the sample is stored before the controls are redrawn.
        /// </summary>
        protected void Modbus_ObserveCompleted(object sender, ReceiveEventArgs e)
        {
            // 通信エラーあり
            if (e.ErrorCode != ErrorCode.None)
            {
                errorCount++;
                if (Properties.Settings.Default.TimeoutCount < errorCount)
                {
                    //通信監視クラスを停止
                    Client.IsOffline = true;

                    errorCount = 0;
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            Reload();
                        }));
                    }
                    else
                    {
                        Reload();
                    }
                }
            }
            else
            {
                errorCount = 0;
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        monitorData.SetDataTable(Client);
                    }));
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        SetControls();
                    }));
                }
                else
                {
                    monitorData.SetDataTable(Client);
                    SetControls();
                }
            }
            // The handled message list is released from the event arguments once this reply has
            // been fully used.
            e.MessageList = null;
            e = null;
        }

        private void SetPosition()
        {
            // Reads the signed double word at the start of the status block, in hundredths of a
            // millimetre, and uses 0 when there is no client. For example, a raw value of 12345
            // becomes 123.45 and is shown as "123.45".
            decimal pos = (decimal)(Client?.Register.ReadDWord(36864) ?? 0) / 100M;
            if (Unit.CurrentUnit.Equals(Unit.UnitType.Inch))
            {
                pos = Unit.MmToInch(0.01M, pos);
                // Values outside what the label can show are drawn as "-". The limit is ±999.999
                // in inches with three decimals, or ±9999.99 in millimetres with two.
                LabelPosition.Text = pos < -999.999M || 999.999M < pos ? "-" : string.Format("{0:0.000}", pos);
            }
            else
            {
                LabelPosition.Text = pos < -9999.99M || 9999.99M < pos ? "-" : string.Format("{0:0.00}", pos);
            }
        }

        /// <summary>
        /// Rebuilds the alarm badge and the warning badge only for the value that changed. Any
        /// change resets the buttons to their idle state, which also clears isJog. Polls with no
        /// change just apply the current lock state again.
        /// </summary>
        private void SetAlarmWarnInfos()
        {
            long currentAlarm = Mac.BitConverterToLong(Client.Register.Read(896, 4));
            uint currentWarn = Client.Register.ReadWord<uint>(36953);

            bool isAlarmChanged = currentAlarm != oldAlarm;
            bool isWarnChanged = currentWarn != oldWarn;

            if (isAlarmChanged || isWarnChanged)
            {
                if (isAlarmChanged)
                {
                    UpdateAlarmStatus();
                    oldAlarm = currentAlarm;
                }
                if (isWarnChanged)
                {
                    UpdateWarnStatus();
                    oldWarn = currentWarn;
                }
                SetCheckButtonControls(false);
            }
            else
            {
                UpdateCheckButtonControls();
            }
        }

        private void SetControls()
        {
            // The two toggle buttons follow the device's coil state on every poll. Coil 25 is read
            // from the input mirror and coil 48 from the output mirror.
            ButtonPower.Checked = Client.Coils.ReadInData(25, 1)[0];
            ButtonBrakeOff.Checked = Client.Coils.ReadInData(48, 1)[0];

            SetPosition();
            SetAlarmWarnInfos();
        }

        /// <summary>
        /// アラーム状態を更新する
        /// </summary>
        private void UpdateAlarmStatus()
        {
            // The alarm block is four bytes, and each byte is treated as one alarm code. Zero
            // bytes still produce entries in currentAlarm but are not counted in the badge.
            List<byte> currentAlarms = Client.Register.Read(896, 4);

            UpdateAlarmInfos(currentAlarms);
            UpdateAlarmCount(currentAlarms);
        }

        /// <summary>
        /// 警告状態を更新する
        /// </summary>
        private void UpdateWarnStatus()
        {
            // Counts the set bits in the warning word by splitting its binary text on '1'. For
            // example, 11 is "1011", which splits into 4 pieces, giving 3 warnings. A count of 0
            // clears the badge text.
            int currentCount = Convert.ToString(Client.Register.ReadWord<uint>(36953), 2).Split('1').Count() - 1;

            ButtonWarn.SubText = (0 < currentCount) ? string.Format("{0}", currentCount) : string.Empty;
        }

        private void UpdateAlarmCount(List<byte> currentAlarms)
        {
            // Counts the non-zero alarm bytes. For example, [5,0,12,0] shows "2", and all zeros
            // leaves the badge blank.
            int currentCount = currentAlarms.Where(i => 0 < i).ToList().Count;
            if (0 < currentCount)
            {
                ButtonAlarm.SubText = currentCount.ToString();
            }
            else
            {
                ButtonAlarm.SubText = string.Empty;
            }
        }

        #endregion

        #region Interface
        /// <summary>
        /// リロードダイアログを取得または設定
        /// </summary>
        public override ReloadDialog DlgReload
        {
            // Setting the reload dialog also hands it to the option dialog, so both show the same
            // reload dialog on communication failure.
            set
            {
                base.DlgReload = value;
                dlgOptionSetup.DlgReload = value;
            }

            get
            {
                return base.DlgReload;
            }
        }

        /// <summary>
        /// Client 通信インスタンスをセットする
        /// </summary>
        /// <param name="client">Clientクラス</param>
        public override void SetClient(Client client)
        {
            // Runs under the base class lock. isOnline is true for a null client as well as for a
            // connected one, so a null client is still passed to the child panels. Only an offline
            // client skips the panel refresh.
            lock (lockObj)
            {
                bool isOnline = client?.IsOffline != true;
                base.SetClient(client);
                dlgOptionSetup.SetClient(client);
                if (isOnline)
                {
                    if (client != null)
                    {
                        // Loads the device's mode from register 199 into the combo, then calls the
                        // selection handler directly so the visible panel pair matches the device.
                        ComboMode.CommitedValue = Mac.BitConverterToInt(client.Register.Read(199, 1));
                        ComboMode_SelectionChangeCommitted(ComboMode, new EventArgs());
                    }

                    doubleSolenoidModeSetup1.SetClient(client);
                    closedCenterModeSetup1.SetClient(client);
                    doubleSolenoidPositionSetup1.SetClient(client);
                    closedCenterPositionSetup1.SetClient(client);

                    OnUpdateUnit(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// アラーム状態を画面表示するデータ行取得関数
        /// </summary>
        /// <param name="alarms">アラーム状態</param>
        public override void SetAlarmInfos(AlarmInfos alarms)
        {
            base.SetAlarmInfos(alarms);
        }

        /// <summary>
        /// Maps each alarm byte to the matching entry in the base class's AlarmInfos. A code with
        /// no match gets a bare AlarmInfo that carries only the code.
        /// </summary>
        private void UpdateAlarmInfos(List<byte> currentAlarms)
        {
            currentAlarm.Clear();
            foreach (var alarmCode in currentAlarms)
            {
                var existAlarms = AlarmInfos.Where(i => i.Code == alarmCode).ToList();
                AlarmInfo currentInfo = new AlarmInfo { Code = alarmCode };
                if (0 < existAlarms.Count)
                {
                    currentInfo = existAlarms[0];
                }
                currentAlarm.Add(currentInfo);
            }
        }

        /// <summary>
        /// Each Mode lists its English text first and its Japanese text second.
        /// GetCurrentCultureString picks a string by the Language enum's numeric value, so the
        /// order must match that enum. DataSource is set before ValueMember and DisplayMember are
        /// named.
        /// </summary>
        private void InitComboSlave()
        {
            modeList?.Clear();
            modeList = new List<Mode>()
            {
                new Mode(new List<string>(){"Double solenoid mode","ダブルソレノイドモード"},(int)ModeValue.DoubleSolenoidMode),
                new Mode(new List<string>(){"Closed center mode","クローズドセンタモード"},(int)ModeValue.ClosedCenterMode),
                new Mode(new List<string>(){"Single solenoid mode","シングルソレノイドモード"},(int)ModeValue.SingleSolenoidMode),
            };

            listDatas.DataSource = modeList;
            ComboMode.DataSource = listDatas;
            ComboMode.ValueMember = "Value";
            ComboMode.DisplayMember = "Display";
        }

        /// <summary>
        /// One combo entry. Display is computed on every read, so a binding reset is enough to show
        /// it in a newly chosen language.
        /// </summary>
        public class Mode
        {
            public string Display { get { return GetCurrentCultureString(Text); } }

            /// <summary>
            /// Falls back to an empty string when the language index is past the list. The chosen
            /// text is passed through Unit.GetCurrentUnitString in the same way as the unit labels.
            /// </summary>
            private string GetCurrentCultureString(List<string> text)
            {
                if ((int)CurrentLanguage < text.Count)
                {
                    return Unit.GetCurrentUnitString(text[(int)CurrentLanguage]);
                }
                return string.Empty;
            }

            /// <summary>
            /// Parses the language from the settings string on every read. A value that does not
            /// parse falls back to Language.en.
            /// </summary>
            private Language CurrentLanguage
            {
                get
                {
                    if(Enum.TryParse<Language>(Properties.Settings.Default.Language,out Language lang))
                    {
                        return lang;
                    }

                    return Language.en;
                }
            }

            public int Value { get; private set; }

            internal List<string> Text = new List<string>(Enum.GetValues(typeof(Language)).Length);
            public Mode(List<string> text, int value)
            {
                Text = text;
                Value = value;
            }
        }

        /// <summary>
        /// ResetBindings(false) makes the combo read Display again without any change to its data
        /// layout.
        /// </summary>
        public override void ApplyCulture()
        {
            base.ApplyCulture();
            listDatas.ResetBindings(false);

            doubleSolenoidModeSetup1.ApplyCulture();
            closedCenterModeSetup1.ApplyCulture();
            doubleSolenoidPositionSetup1.ApplyCulture();
            closedCenterPositionSetup1.ApplyCulture();
        }

        /// <summary>
        /// Sets the tooltips once. RadioJog_CheckedChanged later replaces the jog, inching and
        /// speed tooltips when the teaching mode changes. The distance box's tooltip is placed on
        /// its inner text box.
        /// </summary>
        protected override void InitToolTip()
        {
            ToolHint.SetToolTip(ButtonOriginEnd, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOriginEnd, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOriginEndTitle);
            ToolHint.SetToolTip(ButtonReserveEnd, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonReserveEnd, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonReserveEndTitle);
            ToolHint.SetToolTip(ButtonMiddle, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonMiddle, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonMiddleTitle);
            ToolHint.SetToolTip(ButtonOneRound, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOneRound, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOneRoundTitle);
            ToolHint.SetToolTip(ButtonRound, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonRound, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonRoundTitle);

            ToolHint.SetToolTip(ButtonPower, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonPower, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonPowerTitle);
            ToolHint.SetToolTip(ButtonBrakeOff, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonBrakeOff, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonBrakeOffTitle);
            ToolHint.SetToolTip(ButtonReset, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonReset, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonResetTitle);
            ToolHint.SetToolTip(ButtonAlarm, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonAlarm, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonAlarmTitle);

            ToolHint.SetToolTip(ButtonJogM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogTitle);
            ToolHint.SetToolTip(ButtonJogP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogTitle);
            ToolHint.SetToolTip(TrackSpeed, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedJog, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedTitle);

            ToolHint.SetToolTip(ButtonUpload, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonUpload, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonUploadTitle);
            ToolHint.SetToolTip(ButtonImport, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonLoad, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonLoadTitle);
            ToolHint.SetToolTip(ButtonShowResult, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonShowResult, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonShowResultTitle);
            ToolHint.SetToolTip(ButtonOption, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOption, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonOptionTitle);
            ToolHint.SetToolTip(ButtonDownload, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonDownload, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonDownloadTitle);
            ToolHint.SetToolTip(ButtonExport, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonSave, SELLEZO.p5069_62.Properties.Resources.ToolTipButtonSaveTitle);

            ToolHint.SetToolTip(RadioJog, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioJog, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioJogTitle);
            ToolHint.SetToolTip(RadioInching, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioInching, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioInchingTitle);
            ToolHint.SetToolTip(RadioManual, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioManual, SELLEZO.p5069_62.Properties.Resources.TooltipsRadioManualTitle);
            ToolHint.SetToolTip(TextDistance.ObjectTextBox, SELLEZO.p5069_62.Properties.Resources.TooltipsTextDistance, SELLEZO.p5069_62.Properties.Resources.TooltipsTextDistanceTitle);

            ToolHint.SetToolTip(ButtonWarn, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonWarn, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonWarnTitle);

            UpdateToolHintSetup();
        }
        #endregion

        #region "パラメータ"

        /// <summary>
        /// 基本パラメータを初期化する
        /// </summary>
        /// <param name="param">基本パラメータ</param>
        public void InitParams(Parameters param, MaintenanceList mainteList)
        {
            // Client must already be set, because the combo lock reads its communication type. The
            // mode combo is disabled on an RS485 link, so the mode cannot be changed from this
            // page there.
            parameterDataBase = param;
            dlgOptionSetup.InitParams(param);
            dlgOptionSetup.InitMainte(mainteList);

            ComboMode.Enabled = !Client.CommunicationType.Equals(EacClient.CommunicationTypes.RS485);

            doubleSolenoidPositionSetup1.InitParams(param);
            closedCenterPositionSetup1.InitParams(param);
        }

        /// <summary>
        /// オプションボタンクリック時
        /// </summary>
        private void ButtonOption_Click(object sender, EventArgs e)
        {
            // 周期通信を停止
            Client.CyclicMessageFrames = null;
            dlgOptionSetup.ShowDialog();
            // 周期通信開始
            Client.CyclicMessageFrames = GetCyclicMessageFrames();
        }

        private void ButtonPower_CheckedChanged(object sender, EventArgs e)
        {
            // The toggle stays disabled until the next SetCheckButtonControls call turns it on
            // again. The coil is written into the input mirror first so the next poll-driven
            // redraw already shows the new state; errors reload the page.
            ButtonPower.Enabled = false;
            MessageFrame command = MessageFrame.New(FunctionCode.WriteSingleCoil);

            command.SetQueryInformation(25, ButtonPower.Checked);
            Client.Coils.WriteInData(25, ButtonPower.Checked);
            Client.SendMessages(new MessageFrames(receiveAction: Modbus_OperateCompleted) { command });
        }

        private void ButtonBrakeOff_CheckedChanged(object sender, EventArgs e)
        {
            // Sends a single coil write to coil 51 and records the same value in the output
            // mirror. The reply only matters on error, when the page reloads.
            ButtonBrakeOff.Enabled = false;
            MessageFrame command = MessageFrame.New(FunctionCode.WriteSingleCoil);

            command.SetQueryInformation(51, ButtonBrakeOff.Checked);
            Client.SendMessages(new MessageFrames(receiveAction: Modbus_OperateCompleted) { command });
            Client.Coils.WriteOutData(51, ButtonBrakeOff.Checked);
        }

        /// <summary>
        /// 画面をリロードする
        /// </summary>
        private void Reload()
        {
            // Does nothing while the reload dialog is already shown, so repeated failures do not
            // stack reloads. The watch timer is stopped first, and the test mode is set up again
            // only when ReloadClient reports Normal.
            if (!DlgReload.Visible)
            {
                SetObservationTimerEnabled(false);
                if (ReloadClient() == PageBackEventArgs.CommsStatus.Normal)
                {
                    SetTestMode();
                }
            }
        }

        /// <summary>
        /// Reached after the first inching command's reply. It jumps straight to waiting for
        /// in-position, and clears the mirrored input coil 27 so the timer cannot act on a stale
        /// in-position bit.
        /// </summary>
        private void Inching()
        {
            testCommand.Sequence = TestCommand.MoveMode.WaitInp;
            SetCheckButtonControls(true);
            Client.Coils.WriteInData(27, false);
            SetObservationTimerEnabled(true);
        }

        private void NextJogCommand()
        {
            // Moves the step machine forward one step. The two wait steps hand control to
            // ObservationTimer_Tick. Every other step goes straight back into SendJogCommand.
            testCommand.Sequence++;
            if (testCommand.Sequence == TestCommand.MoveMode.WaitSetup || testCommand.Sequence == TestCommand.MoveMode.WaitInp)
            {
                // 監視動作の周期
                if (cyclicInterval < Client.Parent.Interval && testCommand.Cycle != TestCommand.CycleMode.Round)
                {
                    Client.CyclicMessageFrames = GetObserveMessageFrames();
                }
                Client.Coils.WriteInData(27, false);
                SetObservationTimerEnabled(true);
            }
            else
            {
                // ***リセット系はここから始まる***
                SendJogCommand();
            }
        }

        /// <summary>
        /// Used for one-off coil writes, where only an error needs handling: it reloads the page.
        /// </summary>
        public void Modbus_OperateCompleted(object sender, ReceiveEventArgs e)
        {
            if (e.ErrorCode != ErrorCode.None)
            {
                Reload();
            }
        }

        /// <summary>
        /// Central reply handler for step-machine frames. Jog replies stop here, because a jog ends
        /// on mouse release. A reset reply ends the machine. A None sequence unlocks the page and
        /// restarts polling. Any other step is advanced by NextJogCommand.
        /// </summary>
        public void Modbus_CommandCompleted(object sender, ReceiveEventArgs e)
        {
            if (e.ErrorCode != ErrorCode.None)
            {
                Reload();
                return;
            }
            if(testCommand?.Command == TestCommand.MoveCommand.Jog)
            {
                return;
            }
            if(testCommand?.Command == TestCommand.MoveCommand.Inching)
            {
                if(testCommand?.Sequence == TestCommand.MoveMode.Initialize)
                {
                    Inching();
                    return;
                }
            }
            // A reset set by SendResetCommand turns into None here, so the switch below unlocks
            // the page and polls again rather than continuing the sequence.
            if (testCommand?.Sequence == TestCommand.MoveMode.Reset)
            {
                testCommand.Sequence = TestCommand.MoveMode.None;
            }
            // 動作停止時
            switch (testCommand?.Sequence ?? TestCommand.MoveMode.None)
            {
                case TestCommand.MoveMode.None:
                    ButtonJogM.Checked = false;
                    ButtonJogP.Checked = false;
                    SetCheckButtonControls(false);

                    // 周期通信開始
                    Client.CyclicMessageFrames = GetCyclicMessageFrames();
                    break;
                default:
                    // ***リセット系はここから始まる***
                    NextJogCommand();
                    break;
            }
        }

        /// <summary>
        /// Refuses to move while any panel holds unsaved edits, because the move uses the device's
        /// stored targets. It starts a half-cycle toward Origin only when register 1046 is above
        /// zero or the stored target in 1042 differs from the current position.
        /// </summary>
        private void ButtonOriginEnd_CheckedChanged(object sender, EventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var pushThrust = Client.Register.ReadDWord(1046);
            var targetPosition = Client.Register.ReadDWord(1042);
            if (0 < pushThrust || targetPosition != Client.Register.ReadDWord(36864))
            {
                testCommand = new TestCommand(TestCommand.MoveDirection.Origin, TestCommand.CycleMode.Half);

                SetOperationList(MonitorData.TestMode.Origin);
                SendJogCommand();
            }
        }

        /// <summary>
        /// Same as the origin button, using 1074 as the target, with no thrust check. The button is
        /// enabled only in closed-center mode.
        /// </summary>
        private void ButtonMiddle_CheckedChanged(object sender, EventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var targetPosition = Client.Register.ReadDWord(1074);
            if (targetPosition != Client.Register.ReadDWord(36864))
            {
                testCommand = new TestCommand(TestCommand.MoveDirection.Middle, TestCommand.CycleMode.Half);

                SetOperationList(MonitorData.TestMode.Middle);
                SendJogCommand();
            }
        }

        /// <summary>
        /// Mirror of the origin button, using 1062 and 1058, moving in the End direction.
        /// </summary>
        private void ButtonReserveEnd_CheckedChanged(object sender, EventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var pushThrust = Client.Register.ReadDWord(1062);
            var targetPosition = Client.Register.ReadDWord(1058);
            if (0 < pushThrust || targetPosition != Client.Register.ReadDWord(36864))
            {
                testCommand = new TestCommand(TestCommand.MoveDirection.End, TestCommand.CycleMode.Half);

                SetOperationList(MonitorData.TestMode.End);
                SendJogCommand();
            }
        }

        /// <summary>
        /// Records which test is running and the operations the result dialog will show. The panel
        /// choice comes from the device's register 199, not from the combo, so unsaved combo
        /// changes do not count. None stores two None entries.
        /// </summary>
        private void SetOperationList(MonitorData.TestMode testMode = MonitorData.TestMode.None)
        {
            ButtonShowResult.Enabled = false;
            monitorData.Test = testMode;

            if (testMode== MonitorData.TestMode.None)
            {
                monitorData.OperationList = new List<MonitorData.OperationMode>() { MonitorData.OperationMode.None, MonitorData.OperationMode.None };
            }
            else
            {
                if (Client.Register.ReadWord(199) == (int)ModeValue.ClosedCenterMode)
                {
                    monitorData.OperationList = closedCenterModeSetup1.OperationList;
                }
                else
                {
                    monitorData.OperationList = doubleSolenoidModeSetup1.OperationList;
                }
            }
        }

        private void ButtonOneRound_CheckedChanged(object sender, EventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Needs the span between 1042 and 1058 to be positive; otherwise nothing happens. With
            // 1042=0, 1058=10000 and 1070=50, a position of 9980 starts toward Origin. A position
            // of 3000, when 1054 is 500, becomes OriginAndOneRound. A position of 200 starts
            // toward End.
            long distance = (Client?.Register.ReadDWord(1058) ?? 0) - (Client?.Register.ReadDWord(1042) ?? 0);
            if (Client != null && 0 < distance)
            {
                testCommand = new TestCommand(TestCommand.MoveDirection.End, TestCommand.CycleMode.OneRound);

                SetOperationList(MonitorData.TestMode.OneRound);
                var position = Client.Register.ReadDWord(36864);
                //戻り移動端で停止している
                if (Client.Register.ReadDWord(1058) - Client.Register.ReadDWord(1070) <= position &&
                    position <= Client.Register.ReadDWord(1058) + Client.Register.ReadDWord(1070))
                {
                    testCommand.Direction = TestCommand.MoveDirection.Origin;
                }
                //距離範囲外で停止している
                else if (Client.Register.ReadDWord(1042) + Client.Register.ReadDWord(1054) < position)
                {
                    testCommand = new TestCommand(TestCommand.MoveDirection.Origin, TestCommand.CycleMode.OriginAndOneRound);
                }
                SendJogCommand();
            }
        }

        private void ButtonRound_CheckedChanged(object sender, EventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Starts a round trip toward End, or toward Origin when the position is past 1042 plus
            // 1054. GetNextCommand then reverses direction after each leg until a reset stops it.
            if (Client != null)
            {
                testCommand = new TestCommand(TestCommand.MoveDirection.End, TestCommand.CycleMode.Round);

                SetOperationList(MonitorData.TestMode.Round);
                //距離範囲外で停止している
                if (Client.Register.ReadDWord(1042) + Client.Register.ReadDWord(1054) < Client.Register.ReadDWord(36864))
                {
                    testCommand = new TestCommand(TestCommand.MoveDirection.Origin, TestCommand.CycleMode.Round);
                }
                SendJogCommand();
            }
        }

        private void ButtonReset_Click(object sender, EventArgs e)
        {
            SendResetCommand();
        }

        /// <summary>
        /// リセット動作のコマンドを送る
        /// </summary>
        private void SendStopCommand()
        {
            MessageFrame reset = MessageFrame.New(FunctionCode.WriteSingleCoil);

            ///テスト動作
            if (Client.Coils.ReadOutData(26, 1)[0])
            {
                reset.SetQueryInformation(26, false);
            }
            ///ジョグ動作
            if (Client.Coils.ReadOutData(28, 1)[0])
            {
                reset.SetQueryInformation(28, false);
            }
            //直値指令
            if (testCommand != null)
            {
                testCommand.Sequence = TestCommand.MoveMode.Reset;
            }

            MessageFrame command = MessageFrame.New(FunctionCode.WriteMultipleRegisters);

            /// EACの動作指令
            if (Client.Register.ReadHiByte(37120) == 1)
            {
                command.SetQueryInformation(37120, 1, new List<byte>() { 0, 0 });
            }

            Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { reset, command });
        }

        /// <summary>
        /// リセット動作ボタンクリック時
        /// </summary>
        private async void SendResetCommand()
        {
            MessageFrame reset = MessageFrame.New(FunctionCode.WriteSingleCoil);

            ///再起動
            if (Client.Coils.ReadOutData(27, 1)[0])
            {
                reset.SetQueryInformation(27, false);
            }
            reset.SetQueryInformation(27, true);
            reset.SetQueryInformation(27, false);
            ///テスト動作
            if (Client.Coils.ReadOutData(26, 1)[0])
            {
                reset.SetQueryInformation(26, false);
            }
            ///ジョグ動作
            if (Client.Coils.ReadOutData(28, 1)[0])
            {
                reset.SetQueryInformation(28, false);
            }
            //直値指令
            if (testCommand != null)
            {
                testCommand.Sequence = TestCommand.MoveMode.Reset;
            }
            while (!Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { reset }))
            {
                await Task.Delay(1);
            }
        }

        /// <summary>
        /// 直値指令を送る(手動操作)
        /// </summary>
        private bool JogInitialize(TestCommand.MoveMode status)
        {
            if (status == TestCommand.MoveMode.Initialize)
            {
                if (testCommand.ActionCount == 0)
                {
                    monitorData.InitDataTable();
                    SetCheckButtonControls(true);
                }
                MessageFrame reset = MessageFrame.New(FunctionCode.WriteSingleCoil);

                ///テスト動作
                if (Client.Coils.ReadOutData(26, 1)[0])
                {
                    reset.SetQueryInformation(26, false);
                }
                ///ジョグ動作
                if (Client.Coils.ReadOutData(28, 1)[0])
                {
                    reset.SetQueryInformation(28, false);
                }
                //IO出力要求が発行されている
                if (0 < reset.Query.Count)
                {
                    Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { reset });
                }
                else
                {
                    testCommand.Sequence++;
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 直値指令を送る(手動操作)
        /// </summary>
        private bool JogSeton(TestCommand.MoveMode status)
        {
            if (status == TestCommand.MoveMode.Seton)
            {
                ///テスト動作指示
                if (!Client.Coils.ReadInData(26, 1)[0])
                {
                    ///直値指令開始?
                    MessageFrame command = MessageFrame.New(FunctionCode.WriteSingleCoil);
                    command.SetQueryInformation(28, true);
                    Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
                    return false;
                }
                testCommand.Sequence = TestCommand.MoveMode.InOn;
                return true;
            }
            return true;
        }

        /// <summary>
        /// 直値指令を送る(手動操作)
        /// </summary>
        private bool JogInput(TestCommand.MoveMode status)
        {
            if (status == TestCommand.MoveMode.InOn)
            {
                ///直値指令
                MessageFrame command = MessageFrame.New(FunctionCode.WriteMultipleCoils);
                switch (testCommand.Direction)
                {
                    case TestCommand.MoveDirection.Origin:
                        command.SetQueryInformation(16, 8, new List<bool>() { true, false, false, false, false, false, false, false });
                        Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
                        return false;
                    case TestCommand.MoveDirection.Middle:
                        command.SetQueryInformation(16, 8, new List<bool>() { true, true, false, false, false, false, false, false });
                        Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
                        return false;
                    case TestCommand.MoveDirection.End:
                        command.SetQueryInformation(16, 8, new List<bool>() { false, true, false, false, false, false, false, false });
                        Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 直値指令を送る(手動操作)
        /// </summary>
        private bool JogDrive(TestCommand.MoveMode status)
        {
            // Turns coil 26 on for DriveOn and off for DriveOff, updating the output mirror as
            // well. After DriveOn's reply the machine waits for in-position; after DriveOff's
            // reply it reaches Reset, and the leg ends.
            if (status == TestCommand.MoveMode.DriveOn || status == TestCommand.MoveMode.DriveOff)
            {
                ///テスト動作
                MessageFrame command = MessageFrame.New(FunctionCode.WriteSingleCoil);
                command.SetQueryInformation(26, (status == TestCommand.MoveMode.DriveOn));
                Client.Coils.WriteOutData(26, (status == TestCommand.MoveMode.DriveOn));
                Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
                return false;
            }
            return true;
        }

        /// <summary>
        /// 直値指令を送る(手動操作)
        /// </summary>
        private void SendJogCommand()
        {
            //直値指令発行
            bool isNext = JogInitialize(testCommand.Sequence);
            // Each step helper either sends a frame and returns false, in which case the chain
            // resumes from the reply, or returns true to let the next helper look at the step. One
            // leg runs Initialize, Seton, WaitSetup, InOn, DriveOn, WaitInp, DriveOff and then
            // Reset.
            if (isNext)
            {
                isNext = JogSeton(testCommand.Sequence);
            }
            if (isNext)
            {
                isNext = JogInput(testCommand.Sequence);
            }
            if (isNext)
            {
                isNext = JogDrive(testCommand.Sequence);
            }

            //次のジョグコマンド
            if (isNext)
            {
                testCommand = GetNextCommand(testCommand);
                if ((testCommand?.Sequence ?? TestCommand.MoveMode.None) != TestCommand.MoveMode.None)
                {
                    // delay
                    Thread.Sleep(5);

                    // ***リセット系はここから始まる***
                    SendJogCommand();
                }
                else
                {
                    // 周期通信開始
                    Client.CyclicMessageFrames = GetCyclicMessageFrames();
                    // The result view is enabled only if the drive is still ready (driver enabled,
                    // no alarm input, excitation on), the move was not a round trip or inching,
                    // and more than one sample row was collected.
                    bool isDriveReady = Client.Coils.ReadOutData(48, 1)[0] && !Client.Coils.ReadInData(79, 1)[0] && Client.Coils.ReadInData(25, 1)[0];
                    ButtonShowResult.Enabled = isDriveReady && testCommand.Cycle != TestCommand.CycleMode.Round && testCommand.Command != TestCommand.MoveCommand.Inching && 1 < monitorData.DataTable.Rows.Count;
                    SetCheckButtonControls(false);
                }
            }
        }

        private TestCommand GetNextCommand(TestCommand jogCommand)
        {
            // Works on a copy of the finished command. Round reverses direction on every leg
            // without end. OneRound runs two legs, with ActionCount going from 0 to 1.
            // OriginAndOneRound runs one leg toward Origin and then starts a fresh OneRound toward
            // End, three legs in all. Half, and any other cycle, ends the machine and clears the
            // jog buttons.
            TestCommand nextCommand = new TestCommand(jogCommand);
            if (jogCommand.Sequence != TestCommand.MoveMode.None)
            {
                switch (jogCommand.Cycle)
                {
                    case TestCommand.CycleMode.Round:
                        nextCommand.Sequence = TestCommand.MoveMode.Initialize;
                        nextCommand.Direction = jogCommand.Direction == TestCommand.MoveDirection.Origin ? TestCommand.MoveDirection.End : TestCommand.MoveDirection.Origin;
                        nextCommand.ActionCount++;
                        break;
                    case TestCommand.CycleMode.OriginAndOneRound:
                        nextCommand = new TestCommand(TestCommand.MoveDirection.End, TestCommand.CycleMode.OneRound);
                        break;
                    case TestCommand.CycleMode.OneRound:
                        nextCommand.Sequence = TestCommand.MoveMode.None;
                        if (jogCommand.ActionCount < 1)
                        {
                            nextCommand.Sequence = TestCommand.MoveMode.Initialize;
                            nextCommand.Direction = jogCommand.Direction == TestCommand.MoveDirection.Origin ? TestCommand.MoveDirection.End : TestCommand.MoveDirection.Origin;
                            nextCommand.ActionCount++;
                        }
                        break;
                    default:
                        nextCommand.Sequence = TestCommand.MoveMode.None;
                        ButtonJogM.Checked = false;
                        ButtonJogP.Checked = false;
                        break;
                }
            }
            return nextCommand;
        }

        /// <summary>
        /// 表示状態を変更する時発生するイベント
        /// </summary>
        protected override void OnVisibleChanged()
        {
            // Skipped while the base class is flashing. On show, the controls are set up and test
            // mode is requested; base.OnVisibleChanged runs only when that request's reply
            // arrives. Hiding the page stops the watch timer.
            if (!isFlashing)
            {
                if (Visible)
                {
                    SetVisibleWarnButton();
                    SetSpeedParameters();
                    SetCheckButtonControls(false);
                    SetTestMode();
                }
                else
                {
                    SetObservationTimerEnabled(false);
                }
            }
        }

        private void SetVisibleWarnButton()
        {
            if (Client.LogInfoLength == EacClient.LogInfoLengthTypes.EAC)
            {
                // That log-length type has no warning button, so its table row is collapsed to
                // zero height and the button is hidden.
                TableLayoutButtons.RowStyles[2].Height = 0;
                ButtonWarn.Visible = false;
            }
        }

        /// <summary>
        /// ジョグ・手動送り移動の速度レバー変化値を変更する
        /// </summary>
        private void SetSpeedParameters()
        {
            if (Client != null)
            {
                // Speed limits come straight from words 48 and 78. Distance limits are double
                // words in hundredths, so a raw value of 150 gives 1.50 with a 0.01 step. Nothing
                // changes when there is no client.
                int minimumSpeed = Client.Register.ReadWord(48);
                int maximumSpeed = Client.Register.ReadWord(78);
                int initialSpeed = Client.Register.ReadWord(48);
                decimal minimumMove = (decimal)Client.Register.ReadDWord(52) * 0.01M;
                decimal maximumMove = (decimal)Client.Register.ReadDWord(132) * 0.01M;

                TrackSpeed.SetLimit(minimumSpeed, initialSpeed, maximumSpeed);
                TextDistance.SetLimit(minimumMove, maximumMove, 0.01M, true);

                SetSpeedText();
            }
        }

        /// <summary>
        /// Locks the panel until the reply. It clears coils 49 and 24 and the eight coils from 26,
        /// and it turns on the driver-enable and excitation coils only when the mirrored coil 48 is
        /// off.
        /// </summary>
        private void SetTestMode()
        {
            this.IsPanelLock = true;
            MessageFrame init = MessageFrame.New(FunctionCode.WriteSingleCoil);
            init.SetQueryInformation(49, false);
            init.SetQueryInformation(24, false);

            MessageFrame jog = MessageFrame.New(FunctionCode.WriteMultipleCoils);
            jog.SetQueryInformation(26, 8, new List<bool>() { false, false, false, false, false, false, false, false });

            MessageFrame setValue = MessageFrame.New(FunctionCode.WriteSingleCoil);
            if (Client?.Coils.ReadOutData(48, 1)[0] != true)
            {
                setValue.SetQueryInformation(48, true); //ドライバイネーブル
                setValue.SetQueryInformation(25, true); //励磁指令
            }
            Client?.SendMessages(new MessageFrames(receiveAction: Modbus_InitCommandCompleted) { init, jog, setValue });
        }

        /// <summary>
        /// Unlocks the page and returns the buttons to idle whatever the outcome. An error also
        /// reloads the page. The deferred base visibility handling runs last.
        /// </summary>
        public void Modbus_InitCommandCompleted(object sender, ReceiveEventArgs e)
        {
            this.IsPanelLock = false;

            ButtonJogM.Checked = false;
            ButtonJogP.Checked = false;
            SetCheckButtonControls(false);

            if (e.ErrorCode != ErrorCode.None)
            {
                Reload();
            }

            base.OnVisibleChanged();
        }

        private void ButtonAlarm_Click(object sender, EventArgs e)
        {
            OnChangePage(new ChangePageEventArgs(DlgMain.Page.AlarmMonitor, DlgMain.Command.ShowAlarmTab));
        }

        private void ObservationTimer_Tick(object sender, EventArgs e)
        {
            // Aborts the move when the driver is disabled, alarm input 79 is on, or excitation is
            // off. Setting None makes SendJogCommand fall straight through to the restart of
            // polling and unlock the page.
            if (!Client.Coils.ReadOutData(48, 1)[0] || Client.Coils.ReadInData(79, 1)[0] || !Client.Coils.ReadInData(25, 1)[0])
            {
                SetObservationTimerEnabled(false);
                testCommand.Sequence = TestCommand.MoveMode.None;
                SendJogCommand();
                return;
            }
            switch (testCommand.Sequence)
            {
                // Each wait step polls one input coil: coil 26 for WaitSetup and coil 27 for
                // WaitInp. When the coil comes on, the timer stops, the step moves forward, and
                // the chain continues.
                case TestCommand.MoveMode.WaitSetup:
                    ///テスト動作完了
                    if (Client.Coils.ReadInData(26, 1)[0])
                    {
                        SetObservationTimerEnabled(false);
                        testCommand.Sequence++;
                        SendJogCommand();
                    }
                    break;
                case TestCommand.MoveMode.WaitInp:
                    ///直値指令 インポジ完了
                    if (Client.Coils.ReadInData(27, 1)[0])
                    {
                        SetObservationTimerEnabled(false);
                        testCommand.Sequence++;
                        SendJogCommand();
                    }
                    break;
                default:
                    SetObservationTimerEnabled(false);
                    break;
            }
        }

        private void SetObservationTimerEnabled(bool enabled = true)
        {
            if (enabled)
            {
                ObservationTimer.Start();
            }
            else
            {
                ObservationTimer.Stop();
            }
        }

        private void UpdateCheckButtonControls()
        {
            SetCheckButtonControls(isJog);
        }

        private void SetCheckButtonControls(bool isJog)
        {
            // Central enable matrix, run on every poll. isJog locks the move controls. When not
            // moving, the test buttons are unchecked; the jog buttons are unchecked too, unless a
            // jog without an alarm is in progress, so a held jog stays lit. Nothing changes when
            // there is no client.
            this.isJog = isJog;

            bool enabled = (Client != null);
            if (Client != null)
            {
                bool isAlarm = Client.Coils.ReadInData(79, 1)[0];
                bool isWarn = !0u.Equals(Client.Register.ReadWord<uint>(36953));
                bool isDriverEnabled = Client.Coils.ReadOutData(48, 1)[0];
                bool isDeviceExcitingIn = Client.Coils.ReadInData(25, 1)[0];
                // OneRound is blocked whenever the closed-center panel lists a Pushing operation.
                // Middle is allowed only when the combo shows closed-center.
                bool isOneRoundAllowed = !closedCenterModeSetup1.OperationList.Contains(MonitorData.OperationMode.Pushing);
                bool isClosedCenter = (int)(ComboMode.SelectedValue ?? 0) == (int)ModeValue.ClosedCenterMode;

                if (!isJog)
                {
                    ButtonReserveEnd.Checked = false;
                    ButtonOriginEnd.Checked = false;
                    ButtonMiddle.Checked = false;
                    ButtonOneRound.Checked = false;
                    ButtonRound.Checked = false;

                    if (isAlarm || testCommand?.Command != TestCommand.MoveCommand.Jog)
                    {
                        ButtonJogM.Checked = false;
                        ButtonJogP.Checked = false;
                    }
                }

                ButtonPower.Enabled = enabled && !isAlarm && isDriverEnabled;
                ButtonBrakeOff.Enabled = enabled && !isAlarm && isDriverEnabled;

                ButtonReserveEnd.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                ButtonOriginEnd.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                ButtonMiddle.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled && isClosedCenter;
                ButtonOneRound.Enabled = enabled && isOneRoundAllowed && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                ButtonRound.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                ButtonReset.Enabled = enabled && isDeviceExcitingIn && !isAlarm && isDriverEnabled;

                ButtonJogM.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                ButtonJogP.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                TrackSpeed.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                TextDistance.Enabled = enabled && isDeviceExcitingIn && !isJog && !isAlarm && isDriverEnabled;
                RadioJog.Enabled = enabled && !isJog && !isAlarm && isDriverEnabled;
                RadioInching.Enabled = enabled && !isJog && !isAlarm && isDriverEnabled;
                RadioManual.Enabled = enabled && !isJog && !isAlarm && isDriverEnabled;

                // The alarm button follows only the alarm input, so it stays reachable even with
                // no client settings or while a move runs.
                ButtonAlarm.Enabled = isAlarm;
                ButtonWarn.Enabled = enabled && isWarn && !isJog;
                SetDisabledWarnButtonImage(isWarn);
                ButtonUpload.Enabled = enabled && !isJog;
                ButtonDownload.Enabled = enabled && !isJog;
                ButtonImport.Enabled = enabled && !isJog;
                ButtonExport.Enabled = enabled && !isJog;
                ButtonOption.Enabled = enabled && !isJog;
            }
        }

        private void SetDisabledWarnButtonImage(bool isWarn)
        {
            if (!this.isWarn.Equals(isWarn))
            {
                this.isWarn = isWarn;
                if (isWarn)
                {
                    ButtonWarn.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._00_caution_d18;
                }
                else
                {
                    ButtonWarn.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._00_caution_off18;
                }
            }
        }

        /// <summary>
        /// Shared by all three radios, so it runs for the radio being unchecked as well as the one
        /// being checked. Jog shows speed and jog controls; inching also shows the distance box;
        /// manual hides all three. Excitation coil 25 is turned on when needed for jog or inching,
        /// and turned off for manual.
        /// </summary>
        private void RadioJog_CheckedChanged(object sender, EventArgs e)
        {
            var isExcited = Client.Coils.ReadInData(25, 1)[0];
            if (RadioJog.Checked)
            {
                PanelSpeed.Visible = true;
                PanelMove.Visible = false;
                PanelJog.Visible = true;
                ToolHint.SetToolTip(ButtonJogM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogTitle);
                ToolHint.SetToolTip(ButtonJogP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonJogTitle);
                ToolHint.SetToolTip(TrackSpeed, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedJog, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedTitle);
                if (!isExcited)
                {
                    MessageFrame init = MessageFrame.New(FunctionCode.WriteSingleCoil);
                    init.SetQueryInformation(25, true);
                    Client.Coils.WriteInData(25, true);
                    Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { init });
                }
            }
            else if (RadioInching.Checked)
            {
                PanelSpeed.Visible = true;
                PanelMove.Visible = true;
                PanelJog.Visible = true;
                ToolHint.SetToolTip(ButtonJogM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonInchingM, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonInchingTitle);
                ToolHint.SetToolTip(ButtonJogP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonInchingP, SELLEZO.p5069_62.Properties.Resources.TooltipsButtonInchingTitle);
                ToolHint.SetToolTip(TrackSpeed, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedInching, SELLEZO.p5069_62.Properties.Resources.TooltipsTrackSpeedTitle);
                if (!isExcited)
                {
                    MessageFrame init = MessageFrame.New(FunctionCode.WriteSingleCoil);
                    init.SetQueryInformation(25, true);
                    Client.Coils.WriteInData(25, true);
                    Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { init });
                }
            }
            else
            {
                if (isExcited)
                {
                    MessageFrame init = MessageFrame.New(FunctionCode.WriteSingleCoil);
                    init.SetQueryInformation(25, false);
                    Client.Coils.WriteInData(25, false);
                    Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { init });
                }
                PanelSpeed.Visible = false;
                PanelMove.Visible = false;
                PanelJog.Visible = false;
            }
        }

        private void ButtonJog_MouseDown(object sender, MouseEventArgs e)
        {
            //何か変更がある場合処理を中止する
            if (IsUpdate())
            {
                TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgErrorUnsaved, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (sender is EllipseCheckButton button)
                {
                    button.Checked = !button.Checked;
                }
            }
            else
            {
                ButtonShowResult.Enabled = false;
                EllipseCheckButton button = sender as EllipseCheckButton;
                if (RadioJog.Checked)
                {
                    SendJogCommand(button);
                }
                else if (RadioInching.Checked)
                {
                    SendInchingCommand(button);
                }
            }
        }

        private void SendJogCommand(EllipseCheckButton button)
        {
            // The hold-to-jog command is an absolute move toward 1042 for the minus button or 1058
            // for the plus button, at the slider speed. The 16-register record at 37122 goes out
            // in the same frame as the start flag {1,0} at 37120. It stops only when
            // ButtonJog_MouseUp sends a reset.
            MoveCommand jog = MoveCommand.JogM;
            if (button == ButtonJogM)
            {
                jog = MoveCommand.JogM;
                testCommand = new TeachingCommand(TestCommand.MoveCommand.Jog, TestCommand.MoveDirection.Origin);
            }
            else
            {
                jog = MoveCommand.JogP;
                testCommand = new TeachingCommand(TestCommand.MoveCommand.Jog, TestCommand.MoveDirection.End);
            }

            MessageFrame command = MessageFrame.New(FunctionCode.WriteMultipleRegisters);
            command.SetQueryInformation(37122, 16, GetJogCommand(jog, TrackSpeed.Value));
            command.SetQueryInformation(37120, 1, new List<byte>() { 1, 0 });
            Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
        }

        private void SendInchingCommand(EllipseCheckButton button)
        {
            // The distance is sent in hundredths and made negative for the minus button. For
            // example, 1.25 becomes 125, or -125 toward Origin.
            int distance = (int)(TextDistance.Value * 100);

            if (button == ButtonJogM)
            {
                distance = -(int)(TextDistance.Value * 100);
                testCommand = new TeachingCommand(TestCommand.MoveCommand.Inching, TestCommand.MoveDirection.Origin);
            }
            else
            {
                testCommand = new TeachingCommand(TestCommand.MoveCommand.Inching, TestCommand.MoveDirection.End);
            }

            MessageFrame command = MessageFrame.New(FunctionCode.WriteMultipleRegisters);
            command.SetQueryInformation(37122, 16, GetInchingCommand(TrackSpeed.Value, distance));
            command.SetQueryInformation(37120, 1, new List<byte>() { 1, 0 });
            Client.SendMessages(new MessageFrames(receiveAction: Modbus_CommandCompleted) { command });
        }

        private List<byte> GetJogCommand(MoveCommand cmd, int vec)
        {
            int accel = Client.Register.ReadWord(49);
            int decel = Client.Register.ReadWord(50);
            int holdTrq = Client.Register.ReadWord(51);
            long tgPos = (cmd == MoveCommand.JogM) ? Client.Register.ReadDWord(1042) : Client.Register.ReadDWord(1058);
            return GetTeachingCommand((ushort)MoveCommand.Abs, vec, tgPos, accel, decel, 0, 0, 1, holdTrq, 0, 0, 50);
        }

        private List<byte> GetInchingCommand(int vec, long pos)
        {
            int accel = Client.Register.ReadWord(49);
            int decel = Client.Register.ReadWord(50);
            int holdTrq = Client.Register.ReadWord(51);

            // The target is the current position plus the offset, clamped to the range from 1042
            // to 1058. For example, a position of 9950 plus 125 with an upper bound of 10000 gives
            // 10000.
            long tgPos = Client.Register.ReadDWord(36864) + pos;
            tgPos = Math.Min(Math.Max(tgPos, Client.Register.ReadDWord(1042)), Client.Register.ReadDWord(1058));

            return GetTeachingCommand((ushort)MoveCommand.Abs, vec, tgPos, accel, decel, 0, 0, 1, holdTrq, 0, 0, 50);
        }

        /// <summary>
        /// Packs one teaching record as 32 bytes: eight 16-bit fields and four 32-bit fields. That
        /// fills the 16 registers written at 37122. Field order and widths must match what the
        /// device expects, so keep the byte count at 32.
        /// </summary>
        private List<byte> GetTeachingCommand(ushort cmd, int vec, long tgPos, int accel, int decel, int pushTrq, int hold, int pushVec, int pos_trq, long area1, long area2, long inpos)
        {
            List<byte> commands = new List<byte>();
            commands.AddRange(Mac.IntToBytes<ushort>(cmd));
            commands.AddRange(Mac.IntToBytes<ushort>(vec));

            commands.AddRange(Mac.IntToBytes<int>(tgPos));
            commands.AddRange(Mac.IntToBytes<ushort>(accel));
            commands.AddRange(Mac.IntToBytes<ushort>(decel));
            commands.AddRange(Mac.IntToBytes<ushort>(pushTrq));
            commands.AddRange(Mac.IntToBytes<ushort>(hold));
            commands.AddRange(Mac.IntToBytes<ushort>(pushVec));
            commands.AddRange(Mac.IntToBytes<ushort>(pos_trq));
            commands.AddRange(Mac.IntToBytes<int>(area1));
            commands.AddRange(Mac.IntToBytes<int>(area2));
            commands.AddRange(Mac.IntToBytes<int>(inpos));
            return commands;
        }

        private void ButtonJog_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a running jog is stopped on release. Inching moves run until they reach
            // position and are not cancelled by the mouse.
            if (RadioJog.Checked && testCommand?.Command == TestCommand.MoveCommand.Jog)
            {
                SendResetCommand();
                ButtonJogM.Checked = false;
                ButtonJogP.Checked = false;
            }
        }

        private void TrackSpeed_Scroll(object sender, EventArgs e)
        {
            int value = TrackSpeed.Value;
            // The speed label uses the event's NewValue when the event carries one, rather than
            // the slider's current Value.
            if (e is ScrollEventArgs scrollEvent)
            {
                value = scrollEvent.NewValue;
            }
            SetSpeedText(value);
        }

        private void SetSpeedText()
        {
            SetSpeedText(TrackSpeed.Value);
        }

        private void SetSpeedText(int value)
        {
            // The slider value is in millimetres per second. In inch mode it is converted through
            // MmToInch with a 0.1 step and shown with one decimal.
            if (Unit.CurrentUnit == Unit.UnitType.Inch)
            {
                LabelSpeed.Text = string.Format("{0:N1}{1}/s", Unit.MmToInch(0.1M, value), Unit.CurrentUnitName);
            }
            else
            {
                LabelSpeed.Text = string.Format("{0}{1}/s", value, Unit.CurrentUnitName);
            }
        }

        private void DoubleSolenoidModeSetup1_CheckEndThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
        {
            // Any thrust-mode change other than CycleTime ends cycle-time setup, uploading the
            // parameters again first if it was active. The push fields of the position panel are
            // shown only for Pushing, and OneRound is blocked while any Pushing operation remains.
            if (e.Mode != ModeCheckedChangedEventArgs.ModeType.CycleTime)
            {
                if (enableCycleTimeMode)
                {
                    UploadParameter();
                }
                EnableCycleTimeSetup(false);
            }
            doubleSolenoidPositionSetup1.VisiblePushToEnd(e.Mode == ModeCheckedChangedEventArgs.ModeType.Pushing);
            ButtonOneRound.Enabled = !doubleSolenoidModeSetup1.OperationList.Contains(MonitorData.OperationMode.Pushing);
        }

        /// <summary>
        /// Same rules as the end-thrust handler, applied to the origin side of the double-solenoid
        /// panels.
        /// </summary>
        private void DoubleSolenoidModeSetup1_CheckOriginThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
        {
            if (e.Mode != ModeCheckedChangedEventArgs.ModeType.CycleTime)
            {
                if (enableCycleTimeMode)
                {
                    UploadParameter();
                }
                EnableCycleTimeSetup(false);
            }
            doubleSolenoidPositionSetup1.VisiblePushToOrigin(e.Mode == ModeCheckedChangedEventArgs.ModeType.Pushing);
            ButtonOneRound.Enabled = !doubleSolenoidModeSetup1.OperationList.Contains(MonitorData.OperationMode.Pushing);
        }

        /// <summary>
        /// Same rules, applied to the closed-center panel pair.
        /// </summary>
        private void ClosedCenterModeSetup1_CheckEndThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
        {
            if (e.Mode != ModeCheckedChangedEventArgs.ModeType.CycleTime)
            {
                if (enableCycleTimeMode)
                {
                    UploadParameter();
                }
                EnableCycleTimeSetup(false);
            }
            closedCenterPositionSetup1.VisiblePushToEnd(e.Mode == ModeCheckedChangedEventArgs.ModeType.Pushing);
            ButtonOneRound.Enabled = !closedCenterModeSetup1.OperationList.Contains(MonitorData.OperationMode.Pushing);
        }

        /// <summary>
        /// Same rules, applied to the origin side of the closed-center panels.
        /// </summary>
        private void ClosedCenterModeSetup1_CheckOriginThrustCheckedChanged(object sender, ModeCheckedChangedEventArgs e)
        {
            if (e.Mode != ModeCheckedChangedEventArgs.ModeType.CycleTime)
            {
                if (enableCycleTimeMode)
                {
                    UploadParameter();
                }
                EnableCycleTimeSetup(false);
            }
            closedCenterPositionSetup1.VisiblePushToOrigin(e.Mode == ModeCheckedChangedEventArgs.ModeType.Pushing);
            ButtonOneRound.Enabled = !closedCenterModeSetup1.OperationList.Contains(MonitorData.OperationMode.Pushing);
        }

        private void ButtonShowResult_Click(object sender, EventArgs e)
        {
            // Polling pauses while the result dialog is open. If the dialog switched on cycle-time
            // mode, the parameters are uploaded again and the current mode's panels enter
            // cycle-time setup before polling restarts.
            Client.CyclicMessageFrames = null;
            using (DlgShowResult resultDialog = new DlgShowResult(Client, enableCycleTimeMode))
            {
                resultDialog.UpdateData(monitorData);
                resultDialog.ShowDialog();
                if (resultDialog.EnableCycleTimeMode)
                {
                    UploadParameter();
                    EnableCycleTimeSetup(true);
                }
            }
            Client.CyclicMessageFrames = GetCyclicMessageFrames();
        }

        private void ResetCycleTimeSetup()
        {
            // Clears cycle-time setup on all four panels whatever the mode, because it runs after
            // a mode change or a file load.
            closedCenterModeSetup1.EnableCycleTimeSetup(false);
            closedCenterPositionSetup1.EnableCycleTimeSetup(false);
            doubleSolenoidModeSetup1.EnableCycleTimeSetup(false);
            doubleSolenoidPositionSetup1.EnableCycleTimeSetup(false);
            enableCycleTimeMode = false;
        }

        /// <summary>
        /// Touches only the panel pair for the combo's current mode. Any value other than
        /// closed-center, including single-solenoid, selects the double-solenoid pair.
        /// </summary>
        private void EnableCycleTimeSetup(bool enabled = true)
        {
            var slaveMode = ComboMode.SelectedValue;
            if (slaveMode is int value && value == (int)ModeValue.ClosedCenterMode)
            {
                closedCenterModeSetup1.EnableCycleTimeSetup(enabled);
                closedCenterPositionSetup1.EnableCycleTimeSetup(enabled);
            }
            else
            {
                doubleSolenoidModeSetup1.EnableCycleTimeSetup(enabled);
                doubleSolenoidPositionSetup1.EnableCycleTimeSetup(enabled);
            }
            enableCycleTimeMode = enabled;
        }

        private void ComboMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Shows the closed-center pair for that value and the double-solenoid pair for every
            // other value. Button enables are checked again because Middle depends on the mode.
            var slaveMode = ComboMode.SelectedValue;
            if (slaveMode is int value && value == (int)ModeValue.ClosedCenterMode)
            {
                doubleSolenoidModeSetup1.Visible = false;
                doubleSolenoidPositionSetup1.Visible = false;
                closedCenterModeSetup1.Visible = true;
                closedCenterPositionSetup1.Visible = true;
            }
            else
            {
                doubleSolenoidModeSetup1.Visible = true;
                doubleSolenoidPositionSetup1.Visible = true;
                closedCenterModeSetup1.Visible = false;
                closedCenterPositionSetup1.Visible = false;
            }
            SetCheckButtonControls(isJog);
        }

        private void ButtonUpload_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when the setting asks for it, with Cancel as the
            // default. The read covers register 199 and the 48 registers from 1040, which fills
            // the mirror that UploadParameter reads from.
            var dialogResult = true;
            if (Properties.Settings.Default.IsShowUpDownloadMessage)
            {
                dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgConfirmUpload, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            if (dialogResult)
            {
                MessageFrame reader = new ReadMultipleRegisters();
                reader.SetQueryInformation(199, 1);
                reader.SetQueryInformation(1040, 48);
                Client.SendMessages(new MessageFrames(receiveAction: Modbus_UploadCompleted) { reader });
            }
        }

        private void Modbus_UploadCompleted(object sender, ReceiveEventArgs e)
        {
            if (e.ErrorCode == ErrorCode.None)
            {
                UploadParameter();
                if (Properties.Settings.Default.IsShowUpDownloadMessage)
                {
                    TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgCompleted, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // A failed upload reconnects through ReloadClient directly, without the offline
                // flag that other error paths set.
                ReloadClient();
            }
        }

        private void UploadParameter()
        {
            // SetClient re-reads the mirrored registers into the combo and every panel, then cycle
            // times and speed limits are refreshed from the same mirror.
            SetClient(Client);
            doubleSolenoidModeSetup1.UpdateCycleTime();
            closedCenterModeSetup1.UpdateCycleTime();
            SetSpeedParameters();
        }

        /// <summary>
        /// Modbusインストラクション完了伝文受信時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">受信メッセージ</param>
        protected void Modbus_DownloadCompleted(object sender, ReceiveEventArgs e)
        {
            ButtonShowResult.Enabled = false;

            // The committed mode is captured before UploadParameter overwrites it from register
            // 199. The comparison below then shows whether the download changed the device's mode.
            int slaveMode;
            int.TryParse(ComboMode.CommitedValue.ToString(), out slaveMode);

            // 異常応答
            if (e.ErrorCode != ErrorCode.None)
            {
                Client.IsOffline = true;
                Reload();
            }
            else
            {
                UploadParameter();
                // A changed mode clears cycle-time setup and asks the user to reset the device
                // instead of showing the completion message.
                if (Client.Register.ReadWord(199) != slaveMode)
                {
                    ResetCycleTimeSetup();
                    TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgNeedReset, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (Properties.Settings.Default.IsShowUpDownloadMessage)
                    {
                        TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgCompleted, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private bool IsUpdate()
        {
            return 0 < GetChanges().Count;
        }

        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            var dialogResult = true;
            if (Properties.Settings.Default.IsShowUpDownloadMessage)
            {
                dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgConfirmDownload, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            if (dialogResult)
            {
                // Validation runs in order: speed limits, then closed-center position checks,
                // then, if the mode is changing, two separate cautions, each defaulting to Cancel.
                // Declining any of them leaves nothing written.
                if (IsErrorSpeedParameters())
                {
                    //「速度制限超過警告」
                    dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgInvalidSpeed, SELLEZO.p5069_62.Properties.Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.Ignore;
                }
                else if(IsErrorPositionParameters())
                {
                    dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgConfirmPosition, SELLEZO.p5069_62.Properties.Resources.MsgErrorTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK;
                }

                if (dialogResult && ComboMode.IsUpdate)
                {
                    dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgSetMonitorModeCaution1, SELLEZO.p5069_62.Properties.Resources.MsgCautionTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK;
                    if (dialogResult)
                    {
                        dialogResult = TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgSetMonitorModeCaution2, SELLEZO.p5069_62.Properties.Resources.MsgCautionTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK;
                    }
                }

                if (dialogResult)
                {
                    // The operation list is reset before writing. Duplicate changes are removed by
                    // UpdateList's equality, and every change goes out in one
                    // WriteMultipleRegisters frame. With nothing to write, the page just uploads
                    // again and reports completion.
                    SetOperationList();

                    List<UpdateList> saveList = GetChanges().Distinct().ToList();
                    if (0 < saveList.Count)
                    {
                        ButtonShowResult.Enabled = false;
                        WriteMultipleRegisters writer = new WriteMultipleRegisters();
                        foreach (UpdateList update in saveList)
                        {
                            writer.SetQueryInformation(update.WordAddress, update.WordLength, update.Data);
                        }
                        ///表示値
                        Client?.SendMessages(new MessageFrames(receiveAction: Modbus_DownloadCompleted) { writer });
                    }
                    else
                    {
                        UploadParameter();
                        if (Properties.Settings.Default.IsShowUpDownloadMessage)
                        {
                            TopMostMessageBox.Show(SELLEZO.p5069_62.Properties.Resources.MsgCompleted, SELLEZO.p5069_62.Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 操作速度のパラメータが速度制限を超えていないか判定する
        /// </summary>
        private bool IsErrorSpeedParameters()
        {
            // A null selection counts as 0.
            if((int)(ComboMode.SelectedValue ?? 0) == (int)ModeValue.ClosedCenterMode)
            {
                // Any entry returned by the panel's check counts as a speed error, and a null list
                // counts as none.
                return (closedCenterModeSetup1.CheckParameters()?.Count ?? 0) > 0;
            }
            return (doubleSolenoidModeSetup1.CheckParameters()?.Count ?? 0) > 0;
        }

        private bool IsErrorPositionParameters()
        {
            if ((int)(ComboMode.SelectedValue ?? 0) == (int)ModeValue.ClosedCenterMode)
            {
                // Position checks exist only for the closed-center pair; the other modes never
                // block the download here.
                return closedCenterPositionSetup1.CheckParameters() != PageSetupPosition.PositionError.None;
            }
           return false;
        }

        private void PositionSetup_ValueChanged(object sender, PositionChangedEventArgs e)
        {
            if (sender is PageSetupPosition setup)
            {
                // Exact type checks, so only those two concrete panel types pass their positions
                // to the matching mode panel's chart.
                if(setup.GetType() == typeof(ClosedCenterPositionSetup))
                {
                    closedCenterModeSetup1.UpdateChart(e.PositionList);
                }
                if (setup.GetType() == typeof(DoubleSolenoidPositionSetup))
                {
                    doubleSolenoidModeSetup1.UpdateChart(e.PositionList);
                }
            }
        }

        private void ButtonExport_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        public void SaveFile()
        {
            // Writes parameterDataBase, the set given to InitParams, to an .eacbkp file chosen by
            // the user. The dialog is disposed whether or not a file was chosen.
            BackupFile backupFile = new BackupFile();
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Backup File(*.eacbkp) | *.eacbkp;*.EACBKP",
                FilterIndex = 1,
                Title = SELLEZO.p5069_62.Properties.Resources.FileSaveTitle,
                RestoreDirectory = true
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                backupFile.Write(saveFileDialog.FileName, parameterDataBase);
            }
            saveFileDialog.Dispose();
        }

        private void ButtonImport_Click(object sender, EventArgs e)
        {
            LoadFile();
        }

        public void LoadFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Backup File(*.eacbkp) | *.eacbkp;*.EACBKP",
                FilterIndex = 1,
                Title = SELLEZO.p5069_62.Properties.Resources.FileOpenTitle,
                RestoreDirectory = true
            };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                BackupFile backupFile = new BackupFile();
                // The file is applied only if it reads without error and passes the client's read
                // restriction. Loaded values count as unsaved edits, so the result view is
                // disabled until they are downloaded.
                if (backupFile.Read(openFileDialog.FileName,Client))
                {
                    if(backupFile.CheckFileReadRestriction(Client))
                    {
                        SetFileParameter(backupFile);

                        ResetCycleTimeSetup();
                        if (IsUpdate())
                        {
                            ButtonShowResult.Enabled = false;
                        }
                    }
                }
            }
            openFileDialog.Dispose();
        }

        private void SetFileParameter(BackupFile file)
        {
            // Sets the mode first, because the mode decides which panel pair receives the file's
            // values. The visibility handler is called by hand, since setting SelectedValue from
            // code does not count as a committed user choice.
            int mode = 0;
            if (file.GetBaseParameterValue(199, Length.W, ref mode))
            {
                ComboMode.SelectedValue = mode;
                ComboMode_SelectionChangeCommitted(ComboMode,new EventArgs());
            }

            var slaveMode = ComboMode.SelectedValue;
            if (slaveMode is int value && value == (int)ModeValue.ClosedCenterMode)
            {
                closedCenterModeSetup1.SetFileParameter(file);
                closedCenterPositionSetup1.SetFileParameter(file);
            }
            else
            {
                doubleSolenoidModeSetup1.SetFileParameter(file);
                doubleSolenoidPositionSetup1.SetFileParameter(file);
            }
        }

        #region Tooltip for Disabled Control
        /// <summary>
        /// The disabled control whose tooltip is currently shown by hand. Disabled controls get no
        /// mouse events, so the parent panel's MouseMove stands in for them.
        /// </summary>
        protected Control currentDisabledToolTipControl = null;

        /// <summary>無効なコントロールに表示中のツールヒントを非表示にする</summary>
        protected void HideDisabledToolTipControl()
        {
            if (currentDisabledToolTipControl != null)
            {
                ToolHint.Hide(currentDisabledToolTipControl);
                currentDisabledToolTipControl = null;
            }
        }

        /// <summary>
        /// Finds the direct child of PanelTeaching under the pointer. If that child is disabled, it
        /// shows the child's tooltip at the child's centre, with the width and height halved by
        /// shifting right one bit. Moving to another child hides the previous tooltip first.
        /// </summary>
        private void PanelTeaching_MouseMove(object sender, MouseEventArgs e)
        {
            Control child = ((Control)sender).GetChildAtPoint(e.Location);

            if (child != currentDisabledToolTipControl)
            {
                //変更があったなら、直前のコントロールのツールヒントを消す
                HideDisabledToolTipControl();
            }

            if (child != null && !child.Enabled && currentDisabledToolTipControl == null)
            {
                string text = ToolHint.GetToolTip(child);
                ToolHint.Show(text, child, child.Width >> 1, child.Height >> 1);
                currentDisabledToolTipControl = child;
            }
        }

        private void PanelTeaching_MouseLeave(object sender, EventArgs e)
        {
            //ポインターがグループから離れたなら、ツールヒントを非表示にする
            HideDisabledToolTipControl();
        }
        #endregion

        #region "メンテナンス情報"

        private void ButtonWarn_Click(object sender, EventArgs e)
        {
            // 周期通信を停止
            Client.CyclicMessageFrames = null;

            dlgOptionSetup.ShowMainteDialog();

            // 周期通信開始
            Client.CyclicMessageFrames = GetCyclicMessageFrames();
        }
        #endregion

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Guards against running the disposal twice.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        ///IDisposableの実装(Disposeメソッド)
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // monitorData and the designer container are released only on an explicit dispose with
            // a container present. The base disposal runs once, and then the page is marked
            // disposed.
            if (!_disposed)
            {
                if (disposing && (components != null))
                {
                    monitorData.Dispose();
                    components.Dispose();
                }
                base.Dispose(disposing);
                _disposed = true;
            }
        }

        /// <summary>
        /// Designer layout. The ObservationTimer is created inside the components container, so
        /// disposing the container stops and releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageEasySetup));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ButtonUpload = new SELLEZO.Forms.EllipseCheckButton();
            this.ComboMode = new SELLEZO.Forms.ComboBox();
            this.ButtonImport = new SELLEZO.Forms.EllipseCheckButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PanelTeaching = new System.Windows.Forms.Panel();
            this.LabelPositionUnit = new System.Windows.Forms.Label();
            this.LabelPosition = new System.Windows.Forms.Label();
            this.PanelJog = new System.Windows.Forms.Panel();
            this.ButtonJogM = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonJogP = new SELLEZO.Forms.EllipseCheckButton();
            this.PanelSpeed = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.TrackSpeed = new SELLEZO.Forms.TrackBar();
            this.LabelSpeed = new System.Windows.Forms.Label();
            this.PanelMove = new System.Windows.Forms.Panel();
            this.TextDistance = new SELLEZO.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.LabelMoveUnit = new System.Windows.Forms.Label();
            this.RadioManual = new SELLEZO.Forms.RadioButton();
            this.RadioInching = new SELLEZO.Forms.RadioButton();
            this.RadioJog = new SELLEZO.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.PanelPositionSetup = new System.Windows.Forms.Panel();
            this.closedCenterPositionSetup1 = new ClosedCenterPositionSetup();
            this.doubleSolenoidPositionSetup1 = new DoubleSolenoidPositionSetup();
            this.doubleSolenoidModeSetup1 = new DoubleSolenoidModeSetup();
            this.label15 = new System.Windows.Forms.Label();
            this.closedCenterModeSetup1 = new ClosedCenterModeSetup();
            this.label14 = new System.Windows.Forms.Label();
            this.ButtonDownload = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonExport = new SELLEZO.Forms.EllipseCheckButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.ButtonBrakeOff = new SELLEZO.Forms.EllipseToggleButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.ButtonPower = new SELLEZO.Forms.EllipseToggleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ButtonReset = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonReserveEnd = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonOriginEnd = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonOneRound = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonMiddle = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonRound = new SELLEZO.Forms.EllipseCheckButton();
            this.TableLayoutButtons = new System.Windows.Forms.TableLayoutPanel();
            this.ButtonShowResult = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonAlarm = new SELLEZO.Forms.EllipseCheckButtonWithSubText();
            this.ButtonWarn = new SELLEZO.Forms.EllipseCheckButtonWithSubText();
            this.ButtonOption = new SELLEZO.Forms.EllipseCheckButton();
            this.label3 = new System.Windows.Forms.Label();
            this.ObservationTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonImport)).BeginInit();
            this.panel2.SuspendLayout();
            this.PanelTeaching.SuspendLayout();
            this.PanelJog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJogM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJogP)).BeginInit();
            this.PanelSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackSpeed)).BeginInit();
            this.PanelMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioInching)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioJog)).BeginInit();
            this.PanelPositionSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonExport)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBrakeOff)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReserveEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOriginEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOneRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRound)).BeginInit();
            this.TableLayoutButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonShowResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonWarn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOption)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.TabStop = false;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.label14);
            this.splitContainer1.Panel2.Controls.Add(this.ButtonDownload);
            this.splitContainer1.Panel2.Controls.Add(this.ButtonExport);
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            resources.ApplyResources(this.splitContainer3.Panel1, "splitContainer3.Panel1");
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            this.splitContainer3.Panel1.Controls.Add(this.label13);
            this.splitContainer3.Panel1.Controls.Add(this.ButtonUpload);
            this.splitContainer3.Panel1.Controls.Add(this.ComboMode);
            this.splitContainer3.Panel1.Controls.Add(this.ButtonImport);
            // 
            // splitContainer3.Panel2
            // 
            resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
            this.splitContainer3.Panel2.Controls.Add(this.panel2);
            this.splitContainer3.Panel2.Controls.Add(this.label4);
            this.splitContainer3.Panel2.Controls.Add(this.label10);
            this.splitContainer3.Panel2.Controls.Add(this.PanelPositionSetup);
            this.splitContainer3.Panel2.Controls.Add(this.doubleSolenoidModeSetup1);
            this.splitContainer3.Panel2.Controls.Add(this.label15);
            this.splitContainer3.Panel2.Controls.Add(this.closedCenterModeSetup1);
            this.splitContainer3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label2.Name = "label2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label13.Name = "label13";
            // 
            // ButtonUpload
            // 
            this.ButtonUpload.BackColor = System.Drawing.Color.White;
            this.ButtonUpload.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_reada;
            resources.ApplyResources(this.ButtonUpload, "ButtonUpload");
            this.ButtonUpload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonUpload.Checked = false;
            this.ButtonUpload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedBackgroundImage = null;
            this.ButtonUpload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckOnClick = false;
            this.ButtonUpload.DisabledBackgroundImage = null;
            this.ButtonUpload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonUpload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonUpload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.Name = "ButtonUpload";
            this.ButtonUpload.RadiusLeft = 15;
            this.ButtonUpload.RadiusRight = 15;
            this.ButtonUpload.TabStop = false;
            this.ButtonUpload.UseVisualStyleBackColor = false;
            this.ButtonUpload.Click += new System.EventHandler(this.ButtonUpload_Click);
            // 
            // ComboMode
            // 
            this.ComboMode.BackColor = System.Drawing.Color.White;
            this.ComboMode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ComboMode.BorderWeight = 1;
            this.ComboMode.DataSource = null;
            this.ComboMode.DisplayMember = "";
            resources.ApplyResources(this.ComboMode, "ComboMode");
            this.ComboMode.Name = "ComboMode";
            this.ComboMode.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ComboMode.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.ComboMode.UpdatedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ComboMode.ValueMember = "";
            this.ComboMode.SelectionChangeCommitted += new System.EventHandler(this.ComboMode_SelectionChangeCommitted);
            // 
            // ButtonImport
            // 
            this.ButtonImport.BackColor = System.Drawing.Color.White;
            this.ButtonImport.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_readf;
            resources.ApplyResources(this.ButtonImport, "ButtonImport");
            this.ButtonImport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonImport.Checked = false;
            this.ButtonImport.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonImport.CheckedBackgroundImage = null;
            this.ButtonImport.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonImport.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonImport.CheckOnClick = false;
            this.ButtonImport.DisabledBackgroundImage = null;
            this.ButtonImport.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonImport.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonImport.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonImport.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonImport.Name = "ButtonImport";
            this.ButtonImport.RadiusLeft = 15;
            this.ButtonImport.RadiusRight = 15;
            this.ButtonImport.TabStop = false;
            this.ButtonImport.UseVisualStyleBackColor = false;
            this.ButtonImport.Click += new System.EventHandler(this.ButtonImport_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            this.panel2.Controls.Add(this.PanelTeaching);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.TabStop = true;
            // 
            // PanelTeaching
            // 
            this.PanelTeaching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.PanelTeaching.Controls.Add(this.LabelPositionUnit);
            this.PanelTeaching.Controls.Add(this.LabelPosition);
            this.PanelTeaching.Controls.Add(this.PanelJog);
            this.PanelTeaching.Controls.Add(this.PanelSpeed);
            this.PanelTeaching.Controls.Add(this.PanelMove);
            this.PanelTeaching.Controls.Add(this.RadioManual);
            this.PanelTeaching.Controls.Add(this.RadioInching);
            this.PanelTeaching.Controls.Add(this.RadioJog);
            this.PanelTeaching.Controls.Add(this.label5);
            resources.ApplyResources(this.PanelTeaching, "PanelTeaching");
            this.PanelTeaching.Name = "PanelTeaching";
            this.PanelTeaching.TabStop = true;
            this.PanelTeaching.MouseLeave += new System.EventHandler(this.PanelTeaching_MouseLeave);
            this.PanelTeaching.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelTeaching_MouseMove);
            // 
            // LabelPositionUnit
            // 
            resources.ApplyResources(this.LabelPositionUnit, "LabelPositionUnit");
            this.LabelPositionUnit.BackColor = System.Drawing.Color.Transparent;
            this.LabelPositionUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.LabelPositionUnit.Name = "LabelPositionUnit";
            // 
            // LabelPosition
            // 
            this.LabelPosition.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LabelPosition, "LabelPosition");
            this.LabelPosition.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.LabelPosition.Name = "LabelPosition";
            // 
            // PanelJog
            // 
            this.PanelJog.Controls.Add(this.ButtonJogM);
            this.PanelJog.Controls.Add(this.ButtonJogP);
            resources.ApplyResources(this.PanelJog, "PanelJog");
            this.PanelJog.Name = "PanelJog";
            // 
            // ButtonJogM
            // 
            this.ButtonJogM.BackColor = System.Drawing.Color.White;
            this.ButtonJogM.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_movel;
            resources.ApplyResources(this.ButtonJogM, "ButtonJogM");
            this.ButtonJogM.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.ButtonJogM.Checked = false;
            this.ButtonJogM.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonJogM.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_movelc;
            this.ButtonJogM.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonJogM.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonJogM.CheckOnClick = true;
            this.ButtonJogM.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_moveld;
            this.ButtonJogM.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonJogM.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonJogM.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonJogM.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.ButtonJogM.Name = "ButtonJogM";
            this.ButtonJogM.RadiusLeft = 14;
            this.ButtonJogM.RadiusRight = 1;
            this.ButtonJogM.TabStop = false;
            this.ButtonJogM.UseVisualStyleBackColor = false;
            this.ButtonJogM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonJog_MouseDown);
            this.ButtonJogM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonJog_MouseUp);
            // 
            // ButtonJogP
            // 
            this.ButtonJogP.BackColor = System.Drawing.Color.White;
            this.ButtonJogP.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_mover;
            resources.ApplyResources(this.ButtonJogP, "ButtonJogP");
            this.ButtonJogP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.ButtonJogP.Checked = false;
            this.ButtonJogP.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonJogP.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_moverc;
            this.ButtonJogP.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonJogP.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonJogP.CheckOnClick = true;
            this.ButtonJogP.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_moverd;
            this.ButtonJogP.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonJogP.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonJogP.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonJogP.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.ButtonJogP.Name = "ButtonJogP";
            this.ButtonJogP.RadiusLeft = 1;
            this.ButtonJogP.RadiusRight = 14;
            this.ButtonJogP.TabStop = false;
            this.ButtonJogP.UseVisualStyleBackColor = false;
            this.ButtonJogP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonJog_MouseDown);
            this.ButtonJogP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonJog_MouseUp);
            // 
            // PanelSpeed
            // 
            this.PanelSpeed.Controls.Add(this.label9);
            this.PanelSpeed.Controls.Add(this.TrackSpeed);
            this.PanelSpeed.Controls.Add(this.LabelSpeed);
            resources.ApplyResources(this.PanelSpeed, "PanelSpeed");
            this.PanelSpeed.Name = "PanelSpeed";
            this.PanelSpeed.TabStop = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label9.Name = "label9";
            // 
            // TrackSpeed
            // 
            this.TrackSpeed.BarHeight = 10F;
            resources.ApplyResources(this.TrackSpeed, "TrackSpeed");
            this.TrackSpeed.Maximum = 100;
            this.TrackSpeed.Name = "TrackSpeed";
            this.TrackSpeed.ThumbCornerRadiusL = 10F;
            this.TrackSpeed.ThumbCornerRadiusR = 10F;
            this.TrackSpeed.ThumbSize = new System.Drawing.Size(20, 20);
            this.TrackSpeed.TickFrequency = 0;
            this.TrackSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TrackSpeed.Value = 30;
            this.TrackSpeed.Scroll += new System.EventHandler(this.TrackSpeed_Scroll);
            // 
            // LabelSpeed
            // 
            resources.ApplyResources(this.LabelSpeed, "LabelSpeed");
            this.LabelSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.LabelSpeed.Name = "LabelSpeed";
            // 
            // PanelMove
            // 
            this.PanelMove.Controls.Add(this.TextDistance);
            this.PanelMove.Controls.Add(this.label11);
            this.PanelMove.Controls.Add(this.LabelMoveUnit);
            resources.ApplyResources(this.PanelMove, "PanelMove");
            this.PanelMove.Name = "PanelMove";
            this.PanelMove.TabStop = true;
            // 
            // TextDistance
            // 
            this.TextDistance.BackColor = System.Drawing.Color.White;
            this.TextDistance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.TextDistance.BorderWeight = 1;
            this.TextDistance.DecimalPlaces = 2;
            this.TextDistance.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.TextDistance.IsShowEditColor = false;
            resources.ApplyResources(this.TextDistance, "TextDistance");
            this.TextDistance.MaxLength = 32767;
            this.TextDistance.Name = "TextDistance";
            this.TextDistance.Unit = SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            this.TextDistance.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label11.Name = "label11";
            // 
            // LabelMoveUnit
            // 
            resources.ApplyResources(this.LabelMoveUnit, "LabelMoveUnit");
            this.LabelMoveUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.LabelMoveUnit.Name = "LabelMoveUnit";
            // 
            // RadioManual
            // 
            resources.ApplyResources(this.RadioManual, "RadioManual");
            this.RadioManual.Diameter = 16F;
            this.RadioManual.InnerDiameter = 9F;
            this.RadioManual.Name = "RadioManual";
            this.RadioManual.TabStop = true;
            this.RadioManual.UseVisualStyleBackColor = true;
            this.RadioManual.CheckedChanged += new System.EventHandler(this.RadioJog_CheckedChanged);
            // 
            // RadioInching
            // 
            resources.ApplyResources(this.RadioInching, "RadioInching");
            this.RadioInching.Diameter = 16F;
            this.RadioInching.InnerDiameter = 9F;
            this.RadioInching.Name = "RadioInching";
            this.RadioInching.TabStop = true;
            this.RadioInching.UseVisualStyleBackColor = true;
            this.RadioInching.CheckedChanged += new System.EventHandler(this.RadioJog_CheckedChanged);
            // 
            // RadioJog
            // 
            resources.ApplyResources(this.RadioJog, "RadioJog");
            this.RadioJog.Checked = true;
            this.RadioJog.Diameter = 16F;
            this.RadioJog.InnerDiameter = 9F;
            this.RadioJog.Name = "RadioJog";
            this.RadioJog.TabStop = true;
            this.RadioJog.UseVisualStyleBackColor = true;
            this.RadioJog.CheckedChanged += new System.EventHandler(this.RadioJog_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label10.Name = "label10";
            // 
            // PanelPositionSetup
            // 
            this.PanelPositionSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(159)))));
            this.PanelPositionSetup.Controls.Add(this.closedCenterPositionSetup1);
            this.PanelPositionSetup.Controls.Add(this.doubleSolenoidPositionSetup1);
            resources.ApplyResources(this.PanelPositionSetup, "PanelPositionSetup");
            this.PanelPositionSetup.Name = "PanelPositionSetup";
            this.PanelPositionSetup.TabStop = true;
            // 
            // closedCenterPositionSetup1
            // 
            this.closedCenterPositionSetup1.BackColor = System.Drawing.Color.Transparent;
            this.closedCenterPositionSetup1.BorderColor = System.Drawing.Color.Transparent;
            this.closedCenterPositionSetup1.BorderSize = 0;
            this.closedCenterPositionSetup1.Client = null;
            this.closedCenterPositionSetup1.DlgReload = null;
            resources.ApplyResources(this.closedCenterPositionSetup1, "closedCenterPositionSetup1");
            this.closedCenterPositionSetup1.Name = "closedCenterPositionSetup1";
            this.closedCenterPositionSetup1.ValueChanged += new SELLEZO.p5069_62.Ctrl.PageSetupPosition.PositionChangedEventHandler(this.PositionSetup_ValueChanged);
            // 
            // doubleSolenoidPositionSetup1
            // 
            this.doubleSolenoidPositionSetup1.BackColor = System.Drawing.Color.Transparent;
            this.doubleSolenoidPositionSetup1.BorderColor = System.Drawing.Color.Transparent;
            this.doubleSolenoidPositionSetup1.BorderSize = 0;
            this.doubleSolenoidPositionSetup1.Client = null;
            this.doubleSolenoidPositionSetup1.DlgReload = null;
            resources.ApplyResources(this.doubleSolenoidPositionSetup1, "doubleSolenoidPositionSetup1");
            this.doubleSolenoidPositionSetup1.Name = "doubleSolenoidPositionSetup1";
            this.doubleSolenoidPositionSetup1.ValueChanged += new SELLEZO.p5069_62.Ctrl.PageSetupPosition.PositionChangedEventHandler(this.PositionSetup_ValueChanged);
            // 
            // doubleSolenoidModeSetup1
            // 
            this.doubleSolenoidModeSetup1.Client = null;
            this.doubleSolenoidModeSetup1.DlgReload = null;
            resources.ApplyResources(this.doubleSolenoidModeSetup1, "doubleSolenoidModeSetup1");
            this.doubleSolenoidModeSetup1.Name = "doubleSolenoidModeSetup1";
            this.doubleSolenoidModeSetup1.CheckOriginThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.DoubleSolenoidModeSetup1_CheckOriginThrustCheckedChanged);
            this.doubleSolenoidModeSetup1.CheckEndThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.DoubleSolenoidModeSetup1_CheckEndThrustCheckedChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(84)))), ((int)(((byte)(152)))));
            this.label15.Name = "label15";
            // 
            // closedCenterModeSetup1
            // 
            this.closedCenterModeSetup1.BackColor = System.Drawing.Color.Transparent;
            this.closedCenterModeSetup1.Client = null;
            this.closedCenterModeSetup1.DlgReload = null;
            resources.ApplyResources(this.closedCenterModeSetup1, "closedCenterModeSetup1");
            this.closedCenterModeSetup1.Name = "closedCenterModeSetup1";
            this.closedCenterModeSetup1.CheckOriginThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.ClosedCenterModeSetup1_CheckOriginThrustCheckedChanged);
            this.closedCenterModeSetup1.CheckEndThrustCheckedChanged += new SELLEZO.p5069_62.Ctrl.PageSetupMode.ThrustCheckedChangedEventHandler(this.ClosedCenterModeSetup1_CheckEndThrustCheckedChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label14.Name = "label14";
            // 
            // ButtonDownload
            // 
            resources.ApplyResources(this.ButtonDownload, "ButtonDownload");
            this.ButtonDownload.BackColor = System.Drawing.Color.White;
            this.ButtonDownload.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_writea;
            this.ButtonDownload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonDownload.Checked = false;
            this.ButtonDownload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedBackgroundImage = null;
            this.ButtonDownload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckOnClick = false;
            this.ButtonDownload.DisabledBackgroundImage = null;
            this.ButtonDownload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonDownload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonDownload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.RadiusLeft = 15;
            this.ButtonDownload.RadiusRight = 15;
            this.ButtonDownload.TabStop = false;
            this.ButtonDownload.UseVisualStyleBackColor = false;
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // ButtonExport
            // 
            resources.ApplyResources(this.ButtonExport, "ButtonExport");
            this.ButtonExport.BackColor = System.Drawing.Color.White;
            this.ButtonExport.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_writef;
            this.ButtonExport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonExport.Checked = false;
            this.ButtonExport.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonExport.CheckedBackgroundImage = null;
            this.ButtonExport.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonExport.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonExport.CheckOnClick = false;
            this.ButtonExport.DisabledBackgroundImage = null;
            this.ButtonExport.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonExport.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonExport.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonExport.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonExport.Name = "ButtonExport";
            this.ButtonExport.RadiusLeft = 15;
            this.ButtonExport.RadiusRight = 15;
            this.ButtonExport.TabStop = false;
            this.ButtonExport.UseVisualStyleBackColor = false;
            this.ButtonExport.Click += new System.EventHandler(this.ButtonExport_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ButtonReset);
            this.panel1.Controls.Add(this.ButtonReserveEnd);
            this.panel1.Controls.Add(this.ButtonOriginEnd);
            this.panel1.Controls.Add(this.ButtonOneRound);
            this.panel1.Controls.Add(this.ButtonMiddle);
            this.panel1.Controls.Add(this.ButtonRound);
            this.panel1.Controls.Add(this.TableLayoutButtons);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Name = "panel7";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Controls.Add(this.label7);
            this.panel8.Controls.Add(this.ButtonBrakeOff);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ButtonBrakeOff
            // 
            this.ButtonBrakeOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.ButtonBrakeOff.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonBrakeOff.Checked = false;
            this.ButtonBrakeOff.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonBrakeOff.CheckedBackgroundImage = null;
            this.ButtonBrakeOff.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonBrakeOff.CheckedForeColor = System.Drawing.Color.White;
            this.ButtonBrakeOff.CheckedSubBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonBrakeOff.CheckedSubBorderColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.CheckedSubForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonBrakeOff, "ButtonBrakeOff");
            this.ButtonBrakeOff.CheckOnClick = true;
            this.ButtonBrakeOff.DisabledBackgroundImage = null;
            this.ButtonBrakeOff.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.ForeColor = System.Drawing.Color.White;
            this.ButtonBrakeOff.MouseOverBackColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.Name = "ButtonBrakeOff";
            this.ButtonBrakeOff.RadiusLeft = 8;
            this.ButtonBrakeOff.RadiusRight = 8;
            this.ButtonBrakeOff.SubBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonBrakeOff.SubBorderColor = System.Drawing.Color.Empty;
            this.ButtonBrakeOff.SubForeColor = System.Drawing.Color.White;
            this.ButtonBrakeOff.TabStop = false;
            this.ButtonBrakeOff.UseVisualStyleBackColor = false;
            this.ButtonBrakeOff.CheckedChanged += new System.EventHandler(this.ButtonBrakeOff_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Name = "panel5";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.label6);
            this.panel6.Controls.Add(this.ButtonPower);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ButtonPower
            // 
            this.ButtonPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.ButtonPower.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonPower.Checked = false;
            this.ButtonPower.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonPower.CheckedBackgroundImage = null;
            this.ButtonPower.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonPower.CheckedForeColor = System.Drawing.Color.White;
            this.ButtonPower.CheckedSubBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonPower.CheckedSubBorderColor = System.Drawing.Color.Empty;
            this.ButtonPower.CheckedSubForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ButtonPower, "ButtonPower");
            this.ButtonPower.CheckOnClick = true;
            this.ButtonPower.DisabledBackgroundImage = null;
            this.ButtonPower.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonPower.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonPower.ForeColor = System.Drawing.Color.White;
            this.ButtonPower.MouseOverBackColor = System.Drawing.Color.Empty;
            this.ButtonPower.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonPower.Name = "ButtonPower";
            this.ButtonPower.RadiusLeft = 8;
            this.ButtonPower.RadiusRight = 8;
            this.ButtonPower.SubBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonPower.SubBorderColor = System.Drawing.Color.Empty;
            this.ButtonPower.SubForeColor = System.Drawing.Color.White;
            this.ButtonPower.TabStop = false;
            this.ButtonPower.UseVisualStyleBackColor = false;
            this.ButtonPower.CheckedChanged += new System.EventHandler(this.ButtonPower_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label1.Name = "label1";
            // 
            // ButtonReset
            // 
            resources.ApplyResources(this.ButtonReset, "ButtonReset");
            this.ButtonReset.BackColor = System.Drawing.Color.White;
            this.ButtonReset.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_stop;
            this.ButtonReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonReset.Checked = false;
            this.ButtonReset.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonReset.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_stop1;
            this.ButtonReset.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonReset.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.CheckOnClick = false;
            this.ButtonReset.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_stopd;
            this.ButtonReset.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonReset.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonReset.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.Name = "ButtonReset";
            this.ButtonReset.RadiusLeft = 5;
            this.ButtonReset.RadiusRight = 5;
            this.ButtonReset.TabStop = false;
            this.ButtonReset.UseVisualStyleBackColor = false;
            this.ButtonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // ButtonReserveEnd
            // 
            resources.ApplyResources(this.ButtonReserveEnd, "ButtonReserveEnd");
            this.ButtonReserveEnd.BackColor = System.Drawing.Color.White;
            this.ButtonReserveEnd.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_end;
            this.ButtonReserveEnd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonReserveEnd.Checked = false;
            this.ButtonReserveEnd.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonReserveEnd.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_endc;
            this.ButtonReserveEnd.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonReserveEnd.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonReserveEnd.CheckOnClick = true;
            this.ButtonReserveEnd.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_endd;
            this.ButtonReserveEnd.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonReserveEnd.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonReserveEnd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonReserveEnd.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonReserveEnd.Name = "ButtonReserveEnd";
            this.ButtonReserveEnd.RadiusLeft = 5;
            this.ButtonReserveEnd.RadiusRight = 5;
            this.ButtonReserveEnd.TabStop = false;
            this.ButtonReserveEnd.UseVisualStyleBackColor = false;
            this.ButtonReserveEnd.CheckedChanged += new System.EventHandler(this.ButtonReserveEnd_CheckedChanged);
            // 
            // ButtonOriginEnd
            // 
            resources.ApplyResources(this.ButtonOriginEnd, "ButtonOriginEnd");
            this.ButtonOriginEnd.BackColor = System.Drawing.Color.White;
            this.ButtonOriginEnd.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_start;
            this.ButtonOriginEnd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOriginEnd.Checked = false;
            this.ButtonOriginEnd.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOriginEnd.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_startc;
            this.ButtonOriginEnd.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonOriginEnd.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonOriginEnd.CheckOnClick = true;
            this.ButtonOriginEnd.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_startd;
            this.ButtonOriginEnd.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonOriginEnd.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonOriginEnd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonOriginEnd.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonOriginEnd.Name = "ButtonOriginEnd";
            this.ButtonOriginEnd.RadiusLeft = 5;
            this.ButtonOriginEnd.RadiusRight = 5;
            this.ButtonOriginEnd.TabStop = false;
            this.ButtonOriginEnd.UseVisualStyleBackColor = false;
            this.ButtonOriginEnd.CheckedChanged += new System.EventHandler(this.ButtonOriginEnd_CheckedChanged);
            // 
            // ButtonOneRound
            // 
            resources.ApplyResources(this.ButtonOneRound, "ButtonOneRound");
            this.ButtonOneRound.BackColor = System.Drawing.Color.White;
            this.ButtonOneRound.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_once;
            this.ButtonOneRound.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOneRound.Checked = false;
            this.ButtonOneRound.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOneRound.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_once_c;
            this.ButtonOneRound.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonOneRound.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonOneRound.CheckOnClick = true;
            this.ButtonOneRound.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_onced;
            this.ButtonOneRound.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonOneRound.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonOneRound.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonOneRound.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonOneRound.Name = "ButtonOneRound";
            this.ButtonOneRound.RadiusLeft = 5;
            this.ButtonOneRound.RadiusRight = 5;
            this.ButtonOneRound.TabStop = false;
            this.ButtonOneRound.UseVisualStyleBackColor = false;
            this.ButtonOneRound.CheckedChanged += new System.EventHandler(this.ButtonOneRound_CheckedChanged);
            // 
            // ButtonMiddle
            // 
            resources.ApplyResources(this.ButtonMiddle, "ButtonMiddle");
            this.ButtonMiddle.BackColor = System.Drawing.Color.White;
            this.ButtonMiddle.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_mid;
            this.ButtonMiddle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonMiddle.Checked = false;
            this.ButtonMiddle.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonMiddle.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_midc;
            this.ButtonMiddle.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonMiddle.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddle.CheckOnClick = true;
            this.ButtonMiddle.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_midd;
            this.ButtonMiddle.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonMiddle.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddle.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonMiddle.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonMiddle.Name = "ButtonMiddle";
            this.ButtonMiddle.RadiusLeft = 5;
            this.ButtonMiddle.RadiusRight = 5;
            this.ButtonMiddle.TabStop = false;
            this.ButtonMiddle.UseVisualStyleBackColor = false;
            this.ButtonMiddle.CheckedChanged += new System.EventHandler(this.ButtonMiddle_CheckedChanged);
            // 
            // ButtonRound
            // 
            resources.ApplyResources(this.ButtonRound, "ButtonRound");
            this.ButtonRound.BackColor = System.Drawing.Color.White;
            this.ButtonRound.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_loop;
            this.ButtonRound.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonRound.Checked = false;
            this.ButtonRound.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonRound.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_loopc;
            this.ButtonRound.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonRound.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonRound.CheckOnClick = true;
            this.ButtonRound.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_loopd;
            this.ButtonRound.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonRound.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonRound.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonRound.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonRound.Name = "ButtonRound";
            this.ButtonRound.RadiusLeft = 5;
            this.ButtonRound.RadiusRight = 5;
            this.ButtonRound.TabStop = false;
            this.ButtonRound.UseVisualStyleBackColor = false;
            this.ButtonRound.CheckedChanged += new System.EventHandler(this.ButtonRound_CheckedChanged);
            // 
            // TableLayoutButtons
            // 
            resources.ApplyResources(this.TableLayoutButtons, "TableLayoutButtons");
            this.TableLayoutButtons.Controls.Add(this.ButtonShowResult, 0, 0);
            this.TableLayoutButtons.Controls.Add(this.ButtonAlarm, 0, 1);
            this.TableLayoutButtons.Controls.Add(this.ButtonWarn, 0, 2);
            this.TableLayoutButtons.Controls.Add(this.ButtonOption, 0, 5);
            this.TableLayoutButtons.Controls.Add(this.label3, 0, 4);
            this.TableLayoutButtons.Name = "TableLayoutButtons";
            // 
            // ButtonShowResult
            // 
            resources.ApplyResources(this.ButtonShowResult, "ButtonShowResult");
            this.ButtonShowResult.BackColor = System.Drawing.Color.White;
            this.ButtonShowResult.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_graph;
            this.ButtonShowResult.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonShowResult.Checked = false;
            this.ButtonShowResult.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonShowResult.CheckedBackgroundImage = null;
            this.ButtonShowResult.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonShowResult.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonShowResult.CheckOnClick = false;
            this.ButtonShowResult.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_graphd;
            this.ButtonShowResult.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonShowResult.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonShowResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonShowResult.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonShowResult.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonShowResult.Name = "ButtonShowResult";
            this.ButtonShowResult.RadiusLeft = 15;
            this.ButtonShowResult.RadiusRight = 15;
            this.ButtonShowResult.TabStop = false;
            this.ButtonShowResult.UseVisualStyleBackColor = false;
            this.ButtonShowResult.Click += new System.EventHandler(this.ButtonShowResult_Click);
            // 
            // ButtonAlarm
            // 
            resources.ApplyResources(this.ButtonAlarm, "ButtonAlarm");
            this.ButtonAlarm.BackColor = System.Drawing.Color.White;
            this.ButtonAlarm.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_alarm;
            this.ButtonAlarm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(82)))), ((int)(((byte)(152)))));
            this.ButtonAlarm.Checked = false;
            this.ButtonAlarm.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonAlarm.CheckedBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_alarmc;
            this.ButtonAlarm.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonAlarm.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonAlarm.CheckOnClick = false;
            this.ButtonAlarm.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_alarmd;
            this.ButtonAlarm.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonAlarm.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonAlarm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.ButtonAlarm.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonAlarm.Name = "ButtonAlarm";
            this.ButtonAlarm.RadiusLeft = 12;
            this.ButtonAlarm.RadiusRight = 12;
            this.ButtonAlarm.RoundSize = new System.Drawing.Size(20, 20);
            this.ButtonAlarm.SubText = "";
            this.ButtonAlarm.TabStop = false;
            this.ButtonAlarm.UseVisualStyleBackColor = false;
            this.ButtonAlarm.Click += new System.EventHandler(this.ButtonAlarm_Click);
            // 
            // ButtonWarn
            // 
            resources.ApplyResources(this.ButtonWarn, "ButtonWarn");
            this.ButtonWarn.BackColor = System.Drawing.Color.White;
            this.ButtonWarn.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._00_caution_on18;
            this.ButtonWarn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonWarn.Checked = false;
            this.ButtonWarn.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonWarn.CheckedBackgroundImage = null;
            this.ButtonWarn.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonWarn.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonWarn.CheckOnClick = false;
            this.ButtonWarn.DisabledBackgroundImage = SELLEZO.p5069_62.Properties.Resources._00_caution_off18;
            this.ButtonWarn.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.ButtonWarn.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonWarn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonWarn.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonWarn.Name = "ButtonWarn";
            this.ButtonWarn.RadiusLeft = 12;
            this.ButtonWarn.RadiusRight = 12;
            this.ButtonWarn.RoundSize = new System.Drawing.Size(20, 20);
            this.ButtonWarn.SubText = "";
            this.ButtonWarn.TabStop = false;
            this.ButtonWarn.UseVisualStyleBackColor = false;
            this.ButtonWarn.Click += new System.EventHandler(this.ButtonWarn_Click);
            // 
            // ButtonOption
            // 
            resources.ApplyResources(this.ButtonOption, "ButtonOption");
            this.ButtonOption.BackColor = System.Drawing.Color.White;
            this.ButtonOption.BackgroundImage = SELLEZO.p5069_62.Properties.Resources._02_option;
            this.ButtonOption.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(190)))));
            this.ButtonOption.Checked = false;
            this.ButtonOption.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonOption.CheckedBackgroundImage = null;
            this.ButtonOption.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonOption.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonOption.CheckOnClick = false;
            this.ButtonOption.DisabledBackgroundImage = null;
            this.ButtonOption.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonOption.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonOption.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(248)))));
            this.ButtonOption.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonOption.Name = "ButtonOption";
            this.ButtonOption.RadiusLeft = 15;
            this.ButtonOption.RadiusRight = 15;
            this.ButtonOption.TabStop = false;
            this.ButtonOption.UseVisualStyleBackColor = false;
            this.ButtonOption.Click += new System.EventHandler(this.ButtonOption_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.label3.Name = "label3";
            // 
            // ObservationTimer
            // 
            this.ObservationTimer.Tick += new System.EventHandler(this.ObservationTimer_Tick);
            // 
            // PageEasySetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer2);
            this.DoubleBuffered = true;
            this.Name = "PageEasySetup";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonImport)).EndInit();
            this.panel2.ResumeLayout(false);
            this.PanelTeaching.ResumeLayout(false);
            this.PanelTeaching.PerformLayout();
            this.PanelJog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJogM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJogP)).EndInit();
            this.PanelSpeed.ResumeLayout(false);
            this.PanelSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackSpeed)).EndInit();
            this.PanelMove.ResumeLayout(false);
            this.PanelMove.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioInching)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioJog)).EndInit();
            this.PanelPositionSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonExport)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBrakeOff)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReserveEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOriginEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOneRound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRound)).EndInit();
            this.TableLayoutButtons.ResumeLayout(false);
            this.TableLayoutButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonShowResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonWarn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOption)).EndInit();
            this.ResumeLayout(false);
        }

        private SELLEZO.Forms.TrackBar TrackSpeed;
        private System.Windows.Forms.Panel panel1;
        private SELLEZO.Forms.EllipseCheckButtonWithSubText ButtonAlarm;
        private SELLEZO.Forms.EllipseCheckButton ButtonShowResult;
        private System.Windows.Forms.Label label1;
        private SELLEZO.Forms.EllipseCheckButton ButtonReset;
        private SELLEZO.Forms.EllipseCheckButton ButtonReserveEnd;
        private SELLEZO.Forms.EllipseCheckButton ButtonOriginEnd;
        private SELLEZO.Forms.EllipseCheckButton ButtonOneRound;
        private SELLEZO.Forms.EllipseCheckButton ButtonMiddle;
        private SELLEZO.Forms.EllipseCheckButton ButtonRound;
        private System.Windows.Forms.Label label2;
        private SELLEZO.Forms.ComboBox ComboMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label7;
        private SELLEZO.Forms.EllipseToggleButton ButtonBrakeOff;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label6;
        private SELLEZO.Forms.EllipseToggleButton ButtonPower;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label LabelPosition;
        private System.Windows.Forms.Label LabelPositionUnit;
        private System.Windows.Forms.Panel PanelTeaching;
        private SELLEZO.Forms.RadioButton RadioManual;
        private SELLEZO.Forms.RadioButton RadioInching;
        private SELLEZO.Forms.RadioButton RadioJog;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Drives the two wait steps of the step machine. No Interval is set, so it ticks at the
        /// Windows Forms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer ObservationTimer;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private SELLEZO.Forms.EllipseCheckButton ButtonJogP;
        private SELLEZO.Forms.EllipseCheckButton ButtonJogM;
        private System.Windows.Forms.Label LabelSpeed;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label LabelMoveUnit;
        private System.Windows.Forms.Panel PanelMove;
        private System.Windows.Forms.Panel PanelSpeed;
        private System.Windows.Forms.Panel PanelJog;
        public SELLEZO.Forms.NumericUpDown TextDistance;
        private System.Windows.Forms.Label label10;
        private DoubleSolenoidModeSetup doubleSolenoidModeSetup1;
        private DoubleSolenoidPositionSetup doubleSolenoidPositionSetup1;
        private System.Windows.Forms.Label label13;
        private SELLEZO.Forms.EllipseCheckButton ButtonUpload;
        private SELLEZO.Forms.EllipseCheckButton ButtonImport;
        private System.Windows.Forms.Label label14;
        private SELLEZO.Forms.EllipseCheckButton ButtonExport;
        private SELLEZO.Forms.EllipseCheckButton ButtonDownload;
        private System.Windows.Forms.Label label15;
        private ClosedCenterModeSetup closedCenterModeSetup1;
        private System.Windows.Forms.Panel PanelPositionSetup;
        private ClosedCenterPositionSetup closedCenterPositionSetup1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panel2;
        private SELLEZO.Forms.EllipseCheckButtonWithSubText ButtonWarn;
        private System.Windows.Forms.TableLayoutPanel TableLayoutButtons;
        private SELLEZO.Forms.EllipseCheckButton ButtonOption;

        #endregion

        /// <summary>
        /// A jog or inching command: it starts at Initialize with a half cycle and zero legs, and
        /// records the chosen command kind and direction.
        /// </summary>
        internal class TeachingCommand : PageEasySetup.TestCommand
        {
            internal TeachingCommand(MoveCommand moveCommand, MoveDirection moveDirection)
            {
                Command = moveCommand;
                Sequence = MoveMode.Initialize;
                Direction = moveDirection;
                ActionCount = 0;
                Cycle = CycleMode.Half;
            }
        }

        /// <summary>
        /// Mutable state for one move; GetNextCommand copies it rather than changing it in place.
        /// </summary>
        internal class TestCommand
        {
            internal enum MoveCommand
            {
                None, /// なし
                Test, /// テスト動作
                Jog, /// ジョグ動作
                Inching, /// 直値指令
            }

            /// <summary>
            /// The order of these steps is the order of one leg, because the code moves forward
            /// with Sequence++. Inserting or reordering members changes what each step leads to.
            /// </summary>
            internal enum MoveMode
            {
                None, /// なし
                Initialize, // 初期化(出力情報確認)
                Seton, // 直値指令開始
                WaitSetup, // 直値指令動作許可待ち
                InOn, // 内容転送指示
                DriveOn, // テスト動作指示
                WaitInp, // インポジ完了待ち
                DriveOff, // テスト動作停止
                Reset, // リセット
            }

            internal enum MoveDirection
            {
                Origin, // 原点側端
                Middle, // 中間位置
                End, // 予約側端
            }

            /// <summary>
            /// GetNextCommand reads this to decide whether a finished leg ends the move, repeats in
            /// reverse, or starts a fresh OneRound.
            /// </summary>
            internal enum CycleMode
            {
                Half, // ハーフサイクル
                OriginAndOneRound, // 原点側端⇒距離範囲内
                OneRound, // 距離範囲内⇒距離範囲内
                Round, // ラウンドトリップ
            }

            internal MoveCommand Command;
            internal MoveMode Sequence;
            internal CycleMode Cycle;
            internal int ActionCount;
            internal MoveDirection Direction;

            internal TestCommand() { }

            /// <summary>
            /// A test move with command Test, beginning at Initialize with no legs counted.
            /// </summary>
            internal TestCommand(MoveDirection moveDirection, CycleMode cycleMode = CycleMode.Half)
            {
                Command = MoveCommand.Test;
                Sequence = MoveMode.Initialize;
                ActionCount = 0;
                Direction = moveDirection;
                Cycle = cycleMode;
            }

            /// <summary>
            /// Copies every field, so GetNextCommand can change the copy without altering the
            /// command that just finished.
            /// </summary>
            internal TestCommand(TestCommand jogCommand)
            {
                Command = jogCommand.Command;
                Sequence = jogCommand.Sequence;
                ActionCount = jogCommand.ActionCount;
                Direction = jogCommand.Direction;
                Cycle = jogCommand.Cycle;
            }
        }

        /// <summary>
        /// The first word of each teaching record. Jog and inching both send Abs with a computed
        /// target; JogP and JogM only choose which stored end becomes the target.
        /// </summary>
        private enum MoveCommand
        {
            Abs = 1,
            Inch = 2,
            JogP = 9,
            JogM = 10,
        }

        /// <summary>
        /// These numeric values are written to and read from register 199 and used as combo values,
        /// so the order of the members must stay fixed.
        /// </summary>
        private enum ModeValue
        {
            DoubleSolenoidMode,
            ClosedCenterMode,
            SingleSolenoidMode,
        }

        /// <summary>
        /// Its member count sets the size of the cyclic frame set, and its order matches the five
        /// reads queued in GetCyclicMessageFrames.
        /// </summary>
        private enum CyclicData
        {
            ReadStatus,
            ReadAlarm,
            ReadOutput,
            ReadInput,
            ReadWarn,
        }
    }
}
