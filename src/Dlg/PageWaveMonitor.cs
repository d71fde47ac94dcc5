/*
 * Shows a live waveform of a drive. After Play, a background task polls Modbus registers at a
 * fixed sampling period and appends position, speed, force and each digital I/O bit as one row in
 * a shared table. A UI timer then rescales the axes and filters that table to the visible time
 * window for the two bound charts. The table is the only state both threads touch, so every write,
 * every bind and every read used for scaling goes through lockDataObj. Outside a run the page
 * sends a periodic diagnostics frame to watch the link; a run clears that traffic and
 * StopWaveMonitor restores it, while consecutive errors beyond a configured count take the client
 * offline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Ctrl;
using static SELLEZO.p5069_62.Ctrl.WaveFormChart;
using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus;
using SELLEZO.p5069_62.Properties;
using System.Data;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// Page WaveMonitor
    /// </summary>
    public partial class PageWaveMonitor : PageSetup
    {
        /// <summary>
        /// Statusチャート領域集
        /// </summary>
        enum StatusChartAreaNames
        {
            /// <summary>
            /// チャート最下層
            /// </summary>
            Background,
            /// <summary>
            /// 主グリッド
            /// </summary>
            Grid,
            /// <summary>
            /// 推力軸
            /// </summary>
            ForceAxisChartArea,
            /// <summary>
            /// 速度軸
            /// </summary>
            VelocityAxisChartArea,
            /// <summary>
            /// 位置軸
            /// </summary>
            PositionAxisChartArea,
            /// <summary>
            /// 推力チャート
            /// </summary>
            ForceChartArea,
            /// <summary>
            /// 速度チャート
            /// </summary>
            VelocityChartArea,
            /// <summary>
            /// 位置チャート
            /// </summary>
            PositionChartArea,
        }
        /// <summary>
        /// Statusチャート注釈集
        /// </summary>
        enum StatusAnnotationNames
        {
            /// <summary>
            /// 位置単位
            /// </summary>
            TextPositionUnit,
            /// <summary>
            /// 速度単位
            /// </summary>
            TextVelocityUnit,
        }
        /// <summary>
        /// IOチャート領域集
        /// </summary>
        enum IOChartAreaNames
        {
            /// <summary>
            /// チャート最下層
            /// </summary>
            Background,
            /// <summary>
            /// 主グリッド
            /// </summary>
            Grid,
        }
        /// <summary>
        /// Statusチャート系列集
        /// </summary>
        enum StatusChartSeriesNames
        {
            /// <summary>
            /// 主グリッド
            /// </summary>
            DummyGridAxis,
            /// <summary>
            /// 実位置
            /// </summary>
            SeriesPosition,
            /// <summary>
            /// 速度
            /// </summary>
            SeriesVelocity,
            /// <summary>
            /// 推力
            /// </summary>
            SeriesForce,
            /// <summary>
            /// 位置値軸
            /// </summary>
            SeriesPositionAxis,
            /// <summary>
            /// 速度値軸
            /// </summary>
            SeriesVelocityAxis,
            /// <summary>
            /// 推力値軸
            /// </summary>
            SeriesForceAxis,
        }
        /// <summary>
        /// IOチャート系列集
        /// </summary>
        enum IOChartSeriesNames
        {
            /// <summary>
            /// 主グリッド
            /// </summary>
            DummyGridAxis,
        }

        /// <summary>
        /// 計測中データ排他制御のためのロックオブジェクト
        /// </summary>
        static object lockDataObj = new object();

        /// <summary>
        /// 計測 最大サンプル数
        /// </summary>
        const int MaxPoint = 40000;

        /// <summary>
        /// Name of the time column that every series binds as X and that SetChartFilter filters on;
        /// AutoUpdateAxisX spells the same column as the literal "MAX(Time)", so the two must
        /// change together.
        /// </summary>
        readonly string axisXValueName = "Time";
        /// <summary>
        /// 波形モニタクラスオブジェクト
        /// </summary>
        WaveMonitorItems monitorItems = new WaveMonitorItems();

        /// <summary>
        /// IO Port
        /// </summary>
        readonly int maxIoBytes = 8;

        /// <summary>
        /// 波形モニタサンプリングキャンセルトークン
        /// </summary>
        CancellationTokenSource cancelToken;

        /// <summary>
        /// 軸設定ダイアログオブジェクト
        /// </summary>
        DlgAxisSetup dlgAxisSetup = new DlgAxisSetup();

        /// <summary>
        /// チャートに設定する軸名のディクショナリ（複数軸を同時に描画する用）
        /// </summary>
        readonly Dictionary<StatusChartAreaNames, StatusChartAreaNames> StatusChartAreaRefsDictionary = new Dictionary<StatusChartAreaNames, StatusChartAreaNames>()
        {
            { StatusChartAreaNames.PositionAxisChartArea, StatusChartAreaNames.PositionChartArea },
            { StatusChartAreaNames.VelocityAxisChartArea, StatusChartAreaNames.VelocityChartArea },
            { StatusChartAreaNames.ForceAxisChartArea, StatusChartAreaNames.ForceChartArea }
        };

        /// <summary>
        /// Ioチャート作成に必要なリソースの集まり
        /// </summary>
        List<SeriesIOItem> seriesIOItems = new List<SeriesIOItem>();

        /// <summary>
        /// 計測中フラグ取得プロパティ
        /// </summary>
        public bool DuringWaveMonitor
        {
            // True from ButtonPlay_CheckedChanged, which creates the source, until the run's
            // continuation in StartMonitor sets the field back to null; StopWaveMonitor only
            // cancels, so the flag stays true until the worker task has actually ended.
            get { return cancelToken != null;}
        }

        /// <summary>
        /// 通信エラーカウント
        /// </summary>
        int errorCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageWaveMonitor()
        {
            // Must run first: the designer code creates the chart series that the Tag assignments
            // below look up by name.
            InitializeComponent();
            // The Tag links each box to its series for CheckSeries_CheckedChanged.
            CheckPosition.Tag = StatusChart.Series[StatusChartSeriesNames.SeriesPosition.ToString()];
            CheckVelocity.Tag = StatusChart.Series[StatusChartSeriesNames.SeriesVelocity.ToString()];
            CheckForce.Tag = StatusChart.Series[StatusChartSeriesNames.SeriesForce.ToString()];
        }

        /// <summary>
        /// 単位表示を更新
        /// </summary>
        public override void UpdateUnit()
        {
            ((TextAnnotation)StatusChart.Annotations[StatusAnnotationNames.TextPositionUnit.ToString()]).Text = "[" + Unit.CurrentUnitName + "]";
            ((TextAnnotation)StatusChart.Annotations[StatusAnnotationNames.TextVelocityUnit.ToString()]).Text = "[" + Unit.CurrentUnitName + "/s]";
            // Both value axes are titled in the current length unit, velocity per second.
            StatusChart.ChartAreas[StatusChartAreaNames.PositionAxisChartArea.ToString()].AxisY.Title = Resources.DataGridStatusHeaderPosition + "[" + Unit.CurrentUnitName + "]";
            StatusChart.ChartAreas[StatusChartAreaNames.VelocityAxisChartArea.ToString()].AxisY.Title = Resources.DataGridStatusHeaderSpeed + "[" + Unit.CurrentUnitName + "/s]";
            // Force stays in percent whatever unit is selected.
            StatusChart.ChartAreas[StatusChartAreaNames.ForceAxisChartArea.ToString()].AxisY.Title = Resources.DataGridStatusHeaderForce + "[%]";
            StatusChart.ChartAreas[StatusChartAreaNames.Grid.ToString()].AxisX.Title = Resources.WaveMonitorChartAxisXTitle;
            IOChart.ChartAreas[IOChartAreaNames.Grid.ToString()].AxisX.Title = Resources.WaveMonitorChartAxisXTitle;
            // The open axis dialog shows the unit as well.
            dlgAxisSetup?.UpdateUnit();
            // Rebuilt last because GetLabelText converts to inch only when the current unit is
            // inch, so the labels must follow the unit just applied.
            UpdateCustomLabels();
        }

        /// <summary>
        /// Statusチャートの値軸ラベルを更新
        /// </summary>
        void UpdateCustomLabels()
        {
            // Only the three value-axis areas get custom labels; each data area shares its axis
            // area's limits through LoadAxisYSetup.
            UpdateCustomLabel(StatusChartAreaNames.PositionAxisChartArea.ToString());
            UpdateCustomLabel(StatusChartAreaNames.VelocityAxisChartArea.ToString());
            UpdateCustomLabel(StatusChartAreaNames.ForceAxisChartArea.ToString());
        }

        /// <summary>
        /// 指定した軸領域のY軸ラベルを目盛に合わせて作り直す
        /// </summary>
        /// <param name="chartAreaName">軸領域名称</param>
        void UpdateCustomLabel(string chartAreaName)
        {
            // The automatic labels are replaced by one custom label per major grid line, each
            // centred on its value and spanning just under one interval so neighbouring labels do
            // not overlap.
            Axis axis = StatusChart.ChartAreas[chartAreaName].AxisY;
            axis.CustomLabels.Clear();
            int decimalPlace;
            // The decimal count is parsed from a format such as "F2", giving 2; if the format is
            // not of that form, TryParse leaves 0.
            int.TryParse(axis.LabelStyle.Format.Replace("F", string.Empty), out decimalPlace);
            // Half of each label's span: for interval 10 and two decimals this is max(0.01, 5 −
            // 0.01) = 4.99, and it never drops below one unit of the last displayed digit.
            double halfWidth = Math.Max(Math.Pow(10, -decimalPlace), axis.MajorGrid.Interval / 2 - Math.Pow(10, -decimalPlace));
            // Inch display is allowed only if the first axis setup registered for this area says
            // so; with no setup it stays false.
            List<bool> allowEnterInchList = StatusChart.AxisSetupList.Where(i => i.ChartAreaName == chartAreaName).Select(i => i.AllowEnterInch).ToList();
            bool allowEnterInch = false;
            if (0 < allowEnterInchList.Count())
            {
                allowEnterInch = allowEnterInchList[0];
            }
            // Stops half a label short of the maximum so the maximum is not labelled twice: with
            // minimum 0, maximum 40 and interval 10 the loop labels 0, 10, 20 and 30, and the next
            // line adds 40.
            for (double value = axis.Minimum; value <= axis.Maximum - halfWidth; value += axis.MajorGrid.Interval)
            {
                axis.CustomLabels.Add(value - halfWidth, value + halfWidth, GetLabelText(value, decimalPlace, allowEnterInch), 0, LabelMarkStyle.None, GridTickTypes.TickMark);
            }
            // The maximum always gets its own label, even when it does not fall on the grid.
            axis.CustomLabels.Add(axis.Maximum - halfWidth, axis.Maximum + halfWidth, GetLabelText(axis.Maximum, decimalPlace, allowEnterInch), 0, LabelMarkStyle.None, GridTickTypes.TickMark);
        }

        /// <summary>
        /// 軸ラベルの表示文字列を取得
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="decimalPlaces">小数点以下桁数</param>
        /// <param name="allowEnterInch">インチ表示を許可するか</param>
        /// <returns>表示文字列</returns>
        string GetLabelText(double value, double decimalPlaces, bool allowEnterInch)
        {
            // Inch display needs both the series' permission and inch as the current unit;
            // otherwise the value is printed as is with the axis's decimal count.
            if (allowEnterInch && Unit.CurrentUnit.Equals(Unit.UnitType.Inch))
            {
                // Inch labels show one decimal more, and ten to the minus that count is passed to
                // MmToInch with the value: with two axis decimals the label uses F3 and a step of
                // 0.001.
                decimalPlaces++;
                return Unit.MmToInch(Convert.ToDecimal(Math.Pow(10, -decimalPlaces)), new decimal(value)).ToString(string.Format("F{0}", decimalPlaces));
            }
            return value.ToString(string.Format("F{0}", decimalPlaces));
        }

        /// <summary>
        /// ページが表示されたときのイベント
        /// </summary>
        protected override void OnVisibleChanged()
        {
            // Refreshes the sampling hint and the tool hints only when a client exists, the page
            // is now visible and isFlashing is false; this override does not call the base, whose
            // behaviour is reached through StartCyclicComms.
            if (Client !=null && Visible && isFlashing==false)
            {
                // The hint text comes from the sampling box's current minimum and maximum, so it
                // follows whatever limits InitParams set.
                this.LabelSamplingInfo.Text = string.Format(Resources.LabelSamplingInfo, this.NumericSamplingTime.Minimum, this.NumericSamplingTime.Maximum);
                UpdateToolHintSetup();
            }
        }

        /// <summary>
        /// 電源投入後に一度だけ呼ばれるメソッド（デザイナ表示されているかチェックしたかっただけ）
        /// </summary>
        public void StartCyclicComms()
        {
            // Calls the base visibility handler directly, which this class's own override
            // bypasses.
            base.OnVisibleChanged();
        }

        /// <summary>
        /// サイクリック送信するメッセージフレームを作成します。
        /// </summary>
        /// <returns>メッセージフレームリスト</returns>
        protected override MessageFramesList GetCyclicMessageFrames()
        {
            // The parent's polling interval is set each time these frames are built, including
            // when StopWaveMonitor restores them after a run.
            Client.Parent.Interval = 300;
            // A single diagnostics frame whose completion reports to Modbus_CyclicCompleted, which
            // looks only at the error code of the reply.
            MessageFramesList messageFramesList = new MessageFramesList
            {
                new MessageFrames(-1, Modbus_CyclicCompleted)
                {
                    MessageFrame.New (FunctionCode.Diagnostics),
                }
            };
            // The query data bytes are fixed; the content of the reply is never read.
            messageFramesList[0][0].SetQueryInformation(new List<byte>() { 0x12, 0x34 });
            return messageFramesList;
        }

        /// <summary>
        /// 受信完了イベント
        /// </summary>
        protected override void Modbus_CyclicCompleted(object sender, ReceiveEventArgs e)
        {
            // One success clears the failure streak; each failure adds to it through SetTimeout.
            if (e.ErrorCode == ErrorCode.Success)
            {
                errorCount = 0;
            }
            else
            {
                SetTimeout();
            }
        }

        /// <summary>
        /// Records one failure and, once the configured count is exceeded, takes the client offline
        /// and stops the run; the result tells the caller whether that happened.
        /// </summary>
        bool SetTimeout()
        {
            // The cyclic callback and the sampling loop share this counter, so failures from
            // either count toward the same streak.
            errorCount++;
            // Trips only when the count exceeds the setting: with TimeoutCount 3, the fourth
            // failure in a row takes the client offline.
            if (Settings.Default.TimeoutCount < errorCount)
            {
                Client.IsOffline = true;
                // Reset so the next connection starts a fresh streak.
                errorCount = 0;
                // The sampling loop calls this from a worker thread, so there the stop and reload
                // are posted to the UI thread; on the UI thread they run directly.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        StopWaveMonitor();
                        Reload();
                    }));
                }
                else
                {
                    StopWaveMonitor();
                    Reload();
                }
                // True tells GetMonitorParameters to leave its loop.
                return true;
            }
            return false;
        }

        void Reload()
        {
            // Skips reloading while the reload dialog is already showing, so repeated timeouts do
            // not start another reload.
            if (DlgReload.Visible == false)
            {
                var status = ReloadClient();
                // The axis dialog is hidden whenever the reload did not end with normal
                // communication.
                if (status != PageBackEventArgs.CommsStatus.Normal)
                {
                    dlgAxisSetup?.Hide();
                }
            }
        }

        /// <summary>
        /// パラメータ初期化
        /// </summary>
        /// <param name="param">パラメータのセットデータ</param>
        /// <param name="mainteList">メンテナンスボタンの情報</param>
        public void InitParams(Parameters param, MaintenanceList mainteList)
        {
            // Delegates to the parameterless overload, which does the actual setup.
            InitParams();
        }

        /// <summary>
        /// パラメータ初期化
        /// </summary>
        void InitParams()
        {
            // Limits for the sampling period, which GetMonitorParameters later reads as
            // milliseconds.
            NumericSamplingTime.SetLimit(50, 400, 50, true);
            // Status series are set up before the IO series, and dummy points are cleared only
            // after both exist.
            InitStatusChartSeries();
            InitIOChartSeries();
            ClearDummyPoints();
            // Axes are loaded last so the custom labels use the limits just recalculated.
            InitMonitorAxes();
        }

        /// <summary>
        /// 初期化で表示しているダミーポイントなどを削除する
        /// </summary>
        void ClearDummyPoints()
        {
            // Every series except DummyGridAxis loses its points; in each chart the DummyGridAxis
            // series keeps its points.
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in StatusChart.Series)
            {
                if (series.Name.Equals(StatusChartSeriesNames.DummyGridAxis.ToString()))
                {
                    continue;
                }
                series.Points.Clear();
            }
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in IOChart.Series)
            {
                if (series.Name.Equals(IOChartSeriesNames.DummyGridAxis.ToString()))
                {
                    continue;
                }
                series.Points.Clear();
            }
        }

        /// <summary>
        /// ツールヒントを初期化
        /// </summary>
        protected override void InitToolTip()
        {
            ToolHint.SetToolTip(this.ButtonPlay, Resources.ToolTipButtonPlay, Resources.ToolTipButtonPlayTitle);
            ToolHint.SetToolTip(this.ButtonStop, Resources.ToolTipButtonStop, Resources.ToolTipButtonStopTitle);
            ToolHint.SetToolTip(this.ButtonExportCsv, Resources.ToolTipButtonExportCsv, Resources.ToolTipButtonExportCsvTitle);
            ToolHint.SetToolTip(this.ButtonExportImage, Resources.ToolTipButtonExportImage, Resources.ToolTipButtonExportImageTitle);
            ToolHint.SetToolTip(this.CheckPosition, Resources.ToolTipCheckAxis, Resources.ToolTipCheckAxisTitle);
            ToolHint.SetToolTip(this.CheckVelocity, Resources.ToolTipCheckAxis, Resources.ToolTipCheckAxisTitle);
            ToolHint.SetToolTip(this.CheckForce, Resources.ToolTipCheckAxis, Resources.ToolTipCheckAxisTitle);

            ToolHint.SetToolTip(this.StatusChart, Resources.ToolTipWaveMonitorChart, Resources.ToolTipWaveMonitorChartTitle);
            ToolHint.SetToolTip(this.IOChart, Resources.ToolTipWaveMonitorChart, Resources.ToolTipWaveMonitorChartTitle);
            // IO check boxes are created at runtime by AddCheckBox, so any already present get
            // hints here; boxes added later get theirs in AddCheckBox.
            InitIOChartCheckBoxToolTip();
            UpdateToolHintSetup();
        }

        /// <summary>
        /// IOチャートの系列用CheckBoxのツールヒントを設定
        /// </summary>
        void InitIOChartCheckBoxToolTip()
        {
            foreach (var control in this.IOChart.Controls)
            {
                // Only check boxes are touched; other child controls of the chart are left alone.
                var checkBox = control as SELLEZO.Forms.CheckBox;
                if (checkBox != null)
                {
                    ToolHint.SetToolTip(checkBox, Resources.ToolTipCheckAxis, Resources.ToolTipCheckAxisTitle);
                }
            }
        }

        /// <summary>
        /// StatusChartの系列を初期化
        /// </summary>
        void InitStatusChartSeries()
        {
            // All three status boxes are checked before the scales are recalculated.
            InitStatusCheckBox();
            // The shared X area is recalculated first, then each Y area listed by the chart.
            StatusChart.ScaleXChartArea.RecalculateAxesScale();
            // A null or empty list skips both the recalculation and InitAxisSetup, leaving the
            // axis setups as they were.
            if (0 < (StatusChart.ScaleYChartAreaDefines?.Count ?? 0))
            {
                foreach (var item in StatusChart.ScaleYChartAreaDefines)
                {
                    StatusChart.ChartAreas[item.ChartAreaName].RecalculateAxesScale();
                }
                StatusChart.InitAxisSetup(Client);
            }
        }

        /// <summary>
        /// チェックボックスを初期化
        /// </summary>
        void InitStatusCheckBox()
        {
            CheckPosition.Checked = true;
            CheckVelocity.Checked = true;
            CheckForce.Checked = true;
        }

        /// <summary>
        /// IOチャートの系列を初期化
        /// </summary>
        void InitIOChartSeries()
        {
            // Input and output byte counts are read from device registers and clamped to
            // maxIoBytes, so at most 8 bytes on each side.
            int inBytes = Math.Min(maxIoBytes, Client.Register.ReadWord(148));
            int outBytes = Math.Min(maxIoBytes, Client.Register.ReadWord(149));
            // Bytes are read as whole registers: (bytes + 1) >> 1 rounds up, so 3 bytes read 2
            // words and 8 bytes read 4.
            var ioInput = Client.Register.Read(256, (uint)(inBytes + 1 >> 1));
            var ioOutput = Client.Register.Read(264, (uint)(outBytes + 1 >> 1));
            // The IO series are rebuilt from these values before the chart's axis setup is
            // initialised.
            InitIOSeries(new Inputs(ioInput, ioInput.Count()), new Outputs(ioOutput, ioOutput.Count()));
            IOChart.InitAxisSetup();
        }

        /// <summary>
        /// Ioチャートの系列を入力に合わせて初期化
        /// </summary>
        /// <param name="ins">入力</param>
        /// <param name="outs">出力</param>
        void InitIOSeries(Inputs ins, Outputs outs)
        {
            // Names reported as "-" are dropped and duplicates removed; inputs come before
            // outputs, and this order fixes the chart rows, the check boxes and the order of
            // seriesIOItems.
            List<string> inputNames = ins.ToString().Where(i => !i.Equals("-")).Distinct().ToList();
            List<string> outputNames = outs.ToString().Where(i => !i.Equals("-")).Distinct().ToList();

            int ioCount = inputNames.Count() + outputNames.Count();
            // Each signal gets an equal slice of the X area's plot height: a height of 80 with 8
            // signals gives slices of 10.
            float offSet = IOChart.ScaleXChartArea.InnerPlotPosition.Height / ioCount;

            string alignName = string.Empty;
            int count = 0;

            // Items, check boxes, series and areas from an earlier build are removed first, so the
            // chart holds only the current signals.
            seriesIOItems.Clear();
            ClearIOSeries();
            int inCount = inputNames.Count();
            foreach (string seriesName in inputNames)
            {
                // GetMonitorParameters walks seriesIOItems to read each contact, in this same
                // order.
                seriesIOItems.Add(new SeriesIOItem(MonitorSerialIO.GetContactNo(seriesName), seriesName, seriesName));
                AddSeries(count, offSet, ioCount, inCount, seriesName, alignName);
                // Each area aligns with the one added before it; the first gets an empty name.
                alignName = seriesName;
                count++;
            }
            foreach (string seriesName in outputNames)
            {
                seriesIOItems.Add(new SeriesIOItem(MonitorSerialIO.GetContactNo(seriesName), seriesName, seriesName));
                AddSeries(count, offSet, ioCount, inCount, seriesName, alignName);
                alignName = seriesName;
                count++;
            }
            // The X area's Y axis spans exactly the stacked slices, with a minor grid line at the
            // middle of each slice.
            IOChart.ScaleXChartArea.AxisY.Maximum = offSet * ioCount;
            IOChart.ScaleXChartArea.AxisY.Minimum = 0;
            IOChart.ScaleXChartArea.AxisY.MinorGrid.Interval = offSet / 2;
        }

        /// <summary>
        /// Ioチャートの系列を追加
        /// </summary>
        /// <param name="index">出力回数</param>
        /// <param name="offset">Y軸位置オフセット</param>
        /// <param name="ioCount">入出力総次数</param>
        /// <param name="inCount">入力次数</param>
        /// <param name="name">入出力名称</param>
        /// <param name="alignName">整合を取る軸名。初めの軸設定を整合させる</param>
        void AddSeries(int index, float offset, int ioCount, int inCount, string name, string alignName)
        {
            // The X area's scale is recalculated before each area is added, because AddChartArea
            // copies its position.
            IOChart.ScaleXChartArea.RecalculateAxesScale();
            // Area, series and check box are created in this order: the series names its area, and
            // the box's Tag looks up the series.
            AddChartArea(index, offset, name, alignName);
            AddSeries(name);
            AddCheckBox(index, name, ioCount, inCount);
        }

        /// <summary>
        /// IOチャートの系列をすべて削除
        /// </summary>
        void ClearIOSeries()
        {
            // Removal runs in the reverse of creation: boxes, then series, then areas.
            this.ClearCheckBoxes();
            this.ClearSeries();
            this.ClearChartAreas();
        }

        /// <summary>
        /// IOチャートの系列を削除
        /// </summary>
        void ClearSeries()
        {
            // Walks backwards so removals do not shift indexes still to be visited; index 0 is
            // kept.
            for (int cnt = IOChart.Series.Count - 1; 0 <= cnt; cnt--)
            {
                if (0 < cnt)
                {
                    IOChart.Series.RemoveAt(cnt);
                }
            }
        }

        /// <summary>
        /// IOチャートの軸線領域を削除
        /// </summary>
        void ClearChartAreas()
        {
            // Only areas from index 2 upward are removed, leaving the first two in place.
            for (int cnt = IOChart.ChartAreas.Count - 1; 0 <= cnt; cnt--)
            {
                if (1 < cnt)
                {
                    IOChart.ChartAreas.RemoveAt(cnt);
                }
            }
        }

        /// <summary>
        /// IOチャートの系列用チェックボックスを削除
        /// </summary>
        void ClearCheckBoxes()
        {
            // Walks backwards again, and each removed box is disposed once it leaves the chart's
            // control collection.
            for (int cnt = IOChart.Controls.Count - 1; 0 <= cnt; cnt--)
            {
                var checkBox = IOChart.Controls[cnt] as SELLEZO.Forms.CheckBox;
                if (checkBox != null)
                {
                    IOChart.Controls.RemoveAt(cnt);
                    checkBox.Dispose();
                    checkBox = null;
                }
            }
        }

        /// <summary>
        /// IOチャートの系列用チェックボックスを追加
        /// </summary>
        /// <param name="index">出力回数</param>
        /// <param name="name">入出力名称</param>
        /// <param name="ioCount">入出力総次数</param>
        /// <param name="inCount">入力次数</param>
        void AddCheckBox(int index, string name, int ioCount, int inCount)
        {
            // Colours cycle through the custom palette: with an 8-colour palette, index 9 reuses
            // the second colour.
            var colorIndex = index % IOChart.PaletteCustomColors.Length;
            // Below maxIoBytes signals, all boxes form one column at x 110 stacked by index;
            // otherwise inputs sit at x 30 and outputs at x 110, each column starting at y 30.
            // With 10 signals of which 6 are inputs, index 7 is an output placed at (110, 60).
            int x = ioCount < maxIoBytes ? 110 : index < inCount ? 30 : 110;
            int y = index < inCount || ioCount < maxIoBytes ? 30 + (index * 30) : 30 + ((index - inCount) * 30);
            // Names longer than 8 characters are broken after the fifth character to fit the 80 by
            // 30 box.
            var text = 8 < name.Length ? name.Insert(5, "\r\n") : name;
            var cbox = new SELLEZO.Forms.CheckBox
            {
                BoxBackColor = IOChart.PaletteCustomColors[colorIndex],
                BoxBorderColor = IOChart.PaletteCustomColors[colorIndex],
                BoxCheckedBackColor = IOChart.PaletteCustomColors[colorIndex],
                Location = new Point(x, y),
                Name = string.Format("checkIO{0}", index),
                Checked = true,
                Width = 80,
                Height = 30,
                Text = text,
                ForeColor = Color.Black,
                Tag = IOChart.Series[name],
            };
            // Toggling the box switches the series found in its Tag through
            // CheckSeries_CheckedChanged.
            cbox.CheckedChanged += CheckSeries_CheckedChanged;
            if (!IOChart.Controls.Contains(cbox)) 
            {
                IOChart.Controls.Add(cbox);
                ToolHint.SetToolTip(cbox, Resources.ToolTipCheckAxis, Resources.ToolTipCheckAxisTitle);
            }
        }

        /// <summary>
        /// 系列表示チェックボックスの変更イベント。対応する系列の表示を切り替える
        /// </summary>
        void CheckSeries_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the three status boxes and every IO box; a sender without a series Tag is
            // ignored.
            var checkBox = sender as SELLEZO.Forms.CheckBox;
            if (checkBox != null)
            {
                var series = checkBox.Tag as Series;
                if (series != null)
                {
                    // Disabling hides the series but keeps its points and its binding.
                    series.Enabled = checkBox.Checked;
                }
            }
        }

        /// <summary>
        /// IOチャートの軸線領域を追加
        /// </summary>
        /// <param name="index">出力回数</param>
        /// <param name="offset">Y軸位置オフセット</param>
        /// <param name="name">軸線領域名称</param>
        /// <param name="alignName">整合を取る軸名。初めの軸設定を整合させる</param>
        void AddChartArea(int index, float offset, string name, string alignName)
        {
            // Slices stack downwards from the X area's plot top: index 0 starts there, and index 2
            // with offset 10 starts 20 lower.
            float yPosition = IOChart.ScaleXChartArea.InnerPlotPosition.Y + (offset * index);
            // Each area overlays the X area at the same outer position with a transparent
            // background and border, so only its line shows over the shared grid.
            var chartArea = new ChartArea(name)
            {
                Position = IOChart.ScaleXChartArea.Position,
                InnerPlotPosition = new ElementPosition(25, yPosition, 70, offset),
                BackColor = Color.Transparent,
                BorderColor = Color.Transparent,
                AlignmentOrientation = AreaAlignmentOrientations.Vertical,
                AlignmentStyle = AreaAlignmentStyles.All,
                AlignWithChartArea = alignName,
            };
            // Takes its X limits from the chart's X axis so the signal lines scroll with the time
            // axis; LoadAxisXSetup keeps them in step afterwards.
            chartArea.AxisX.Maximum = IOChart.ScaleAxisX.Maximum;
            chartArea.AxisX.Minimum = IOChart.ScaleAxisX.Minimum;
            chartArea.AxisX.Enabled = AxisEnabled.False;
            // A fixed range of −1 to 1 puts a 0 bit at mid-height of the slice and a 1 bit at its
            // top.
            chartArea.AxisY.Maximum = 1;
            chartArea.AxisY.Minimum = -1;
            chartArea.AxisY.Enabled = AxisEnabled.False;
            // An area whose name is already present is not added again.
            if (IOChart.ChartAreas.FindByName(chartArea.Name) == null)
            {
                IOChart.ChartAreas.Add(chartArea);
            }
        }

        /// <summary>
        /// IOチャートの系列を追加
        /// </summary>
        void AddSeries(string name)
        {
            // Step lines draw each bit as a square wave, and the series is placed in the area of
            // the same name.
            var series = new Series(name)
            {
                ChartType = SeriesChartType.StepLine,
                BorderDashStyle = ChartDashStyle.Solid,
                BorderWidth = 3,
                MarkerStyle = MarkerStyle.Square,
                MarkerSize = 3,
                ChartArea = name,
                Name = name
            };
            if (IOChart.Series.FindByName(series.Name) == null)
            {
                IOChart.Series.Add(series);
            }
        }

        /// <summary>
        /// Statusチャート軸尺のダブルクリックイベント
        /// </summary>
        void StatusChart_DoubleClickAxisY(object sender, AxisDoubleClickEventArgs e)
        {
            // A Y-axis double-click edits the setup of the clicked area; changes go through
            // StatusChart_AxisYValueChanged.
            OnDoubleClickAxis(StatusChart.GetAxisSetup(e.ChartAreaName), StatusChart.ChartAreas[e.ChartAreaName].Axes[(int)e.AxisName].Title, StatusChart_AxisYValueChanged, ConvertEventArgsToPoint(StatusChart, e.MouseEventArgs));
        }

        /// <summary>
        /// Statusチャート軸尺のダブルクリックイベント
        /// </summary>
        void StatusChart_DoubleClickAxisX(object sender, AxisDoubleClickEventArgs e)
        {
            // An X-axis double-click edits the status chart's X setup, whose changes are then
            // mirrored to the IO chart.
            OnDoubleClickAxis(StatusChart.AxisXSetup, StatusChart.ChartAreas[e.ChartAreaName].Axes[(int)e.AxisName].Title, new EventHandler(StatusChart_AxisXValueChanged), ConvertEventArgsToPoint(StatusChart, e.MouseEventArgs));
        }

        /// <summary>
        /// IOチャート軸尺のダブルクリックイベント
        /// </summary>
        void IOChart_DoubleClickAxisX(object sender, AxisDoubleClickEventArgs e)
        {
            // Same for the IO chart, with changes mirrored back to the status chart.
            OnDoubleClickAxis(IOChart.AxisXSetup, IOChart.ChartAreas[e.ChartAreaName].Axes[(int)e.AxisName].Title, IOChart_AxisXValueChanged, ConvertEventArgsToPoint(IOChart, e.MouseEventArgs));
        }

        Point ConvertEventArgsToPoint(Control c, MouseEventArgs e)
        {
            // Converts the click from chart client coordinates to screen coordinates for placing
            // the dialog.
            return c.PointToScreen(e.Location);
        }

        #region グラフの軸その２
        /// <summary>
        /// グラフの軸がダブルクリックされたときのイベントハンドラ
        /// </summary>
        /// <param name="setup">軸設定</param>
        /// <param name="axisName">軸名称</param>
        /// <param name="eventHandler">設定変更時のイベントハンドラ</param>
        /// <param name="hitPoint">ダブルクリック位置</param>
        void OnDoubleClickAxis(WaveFormChart.AxisSetup setup, string axisName, EventHandler eventHandler, Point hitPoint)
        {
            // Only one axis dialog at a time; a double-click while one is visible is ignored.
            if (dlgAxisSetup.Visible)
            {
                return;
            }
            // A new dialog per double-click carries only this axis's handler; the field keeps it
            // for unit updates and the timer refresh.
            dlgAxisSetup = new DlgAxisSetup()
            {
                Text = (axisName + " " + Resources.DlgAxisSetupTitle),
            };
            dlgAxisSetup.ValueChanged += eventHandler;

            Point mainPosition = this.PointToScreen(this.Location);
            // The dialog opens at the click but is pulled left and up so it does not extend past
            // the page's right and bottom edges.
            dlgAxisSetup.Left = Math.Min(mainPosition.X + this.Width - dlgAxisSetup.Width, hitPoint.X);
            dlgAxisSetup.Top = Math.Min(mainPosition.Y + this.Height - dlgAxisSetup.Height, hitPoint.Y);
            dlgAxisSetup.ShowDialog(setup);
        }
        #endregion グラフの軸その２

        /// <summary>
        /// StatusチャートのX軸の設定変更イベント
        /// </summary>
        void StatusChart_AxisXValueChanged(object sender, EventArgs e)
        {
            // The status X setup is copied onto the IO setup so both charts show the same time
            // window.
            CopyAxis(StatusChart.AxisXSetup, IOChart.AxisXSetup);
            // 各チャートのX軸の設定内容を同じとする
            LoadAxisXSetup();
            // チャートにフィルタを掛ける
            SetChartFilter(StatusChart.AxisXSetup.MaximumSetup.CurrentValue, StatusChart.AxisXSetup.MinimumSetup.CurrentValue);
        }

        /// <summary>
        /// IOチャートのX軸の設定変更イベント
        /// </summary>
        void IOChart_AxisXValueChanged(object sender, EventArgs e)
        {
            // Mirror of the status handler, in the other direction.
            CopyAxis(IOChart.AxisXSetup, StatusChart.AxisXSetup);
            LoadAxisXSetup();
            SetChartFilter(IOChart.AxisXSetup.MaximumSetup.CurrentValue, IOChart.AxisXSetup.MinimumSetup.CurrentValue);
        }

        /// <summary>
        /// Statusチャートの軸尺が変更したイベント
        /// </summary>
        void StatusChart_AxisYValueChanged(object sender, EventArgs e)
        {
            // New Y limits are pushed to each axis area and its data area, then the labels are
            // rebuilt for the new grid.
            LoadAxisYSetup();
            UpdateCustomLabels();
        }

        /// <summary>
        /// 計測開始ボタン押下時処理
        /// </summary>
        void ButtonPlay_CheckedChanged(object sender, EventArgs e)
        {
            // Axes and the table are rebuilt before the token exists and sampling starts, so the
            // worker never writes into a half-built table.
            StatusChart.InitAxisSetup(Client);
            InitMonitorAxes();
            InitMonitorItems();
            SetMonitorStateButtons();
            // A new source for each run; StartMonitor's continuation releases it when the run
            // ends.
            cancelToken = new CancellationTokenSource();
            // The timer drives axis fitting and redraws on the UI thread, while the worker only
            // fills the table.
            ChartUpdateTimer.Start();
            StartMonitor(cancelToken.Token);

        }

        /// <summary>
        /// 計測用の軸を初期化
        /// </summary>
        void InitMonitorAxes()
        {
            LoadAxisXSetup();
            LoadAxisYSetup();
            UpdateCustomLabels();
        }

        /// <summary>
        /// 計測に必要なテーブルと系列バインドなどなどを初期化
        /// </summary>
        void InitMonitorItems()
        {
            // A fresh table per run, so rows from an earlier run are dropped from both the charts
            // and the export.
            monitorItems = new WaveMonitorItems();
            // Each SetSeries adds a double column named after the series; position, velocity and
            // force come first, the same order in which the worker appends their values.
            SetSeries(StatusChart, StatusChartSeriesNames.SeriesPosition.ToString());
            SetSeries(StatusChart, StatusChartSeriesNames.SeriesVelocity.ToString());
            SetSeries(StatusChart, StatusChartSeriesNames.SeriesForce.ToString());
            // The value-axis series and the grid dummy are bound to the data columns too, so their
            // areas follow the same data.
            SetValueMember(StatusChart.Series[StatusChartSeriesNames.SeriesPositionAxis.ToString()], StatusChartSeriesNames.SeriesPosition.ToString());
            SetValueMember(StatusChart.Series[StatusChartSeriesNames.SeriesVelocityAxis.ToString()], StatusChartSeriesNames.SeriesVelocity.ToString());
            SetValueMember(StatusChart.Series[StatusChartSeriesNames.SeriesForceAxis.ToString()], StatusChartSeriesNames.SeriesForce.ToString());
            SetValueMember(StatusChart.Series[StatusChartSeriesNames.DummyGridAxis.ToString()], StatusChartSeriesNames.SeriesPosition.ToString());
            
            // Each IO series gets one column, in chart order, which matches seriesIOItems; the IO
            // grid dummy is rebound on every pass and ends on the last signal.
            foreach (var series in IOChart.Series)
            {
                if (series.Name.Equals(IOChartSeriesNames.DummyGridAxis.ToString()))
                {
                    continue;
                }
                SetSeries(IOChart, series.Name);
                SetValueMember(IOChart.Series[IOChartSeriesNames.DummyGridAxis.ToString()], series.Name);
            }
        }

        /// <summary>
        /// 系列をテーブルにバインド
        /// </summary>
        void SetSeries(System.Windows.Forms.DataVisualization.Charting.Chart chart, string seriesName)
        {
            // Adds the column, then binds the chart to the table's default view; the view's
            // RowFilter later limits what is drawn.
            monitorItems.AddSeries(seriesName, typeof(double));
            chart.DataSource = monitorItems.Table.DefaultView;
            SetValueMember(chart.Series[seriesName], seriesName);
        }

        /// <summary>
        /// 系列に値をセット
        /// </summary>
        void SetValueMember(System.Windows.Forms.DataVisualization.Charting.Series series, string valueMember)
        {
            // Every series uses the Time column as X.
            series.XValueMember = axisXValueName;
            series.YValueMembers = valueMember;
        }

        /// <summary>
        /// データ収集用メッセージフレームを作成します。
        /// </summary>
        /// <returns>メッセージフレームリスト</returns>
        MessageFrames GetMonitorMessageFrames()
        {
            // No completion handler: GetMonitorParameters sends these frames itself and reads the
            // results from the client's register and coil images.
            var monitorFrames = new MessageFrames(-1, null, null)
            {
                MessageFrame.New (FunctionCode.ReadHoldingRegister),
                MessageFrame.New (FunctionCode.ReadInputStatus),
            };
            // The four holding registers from 0x9000 cover the values read below: position as a
            // double word at 0x9000, speed at 0x9002 and force at 0x9003.
            monitorFrames[0].SetQueryInformation(0x9000, 4);
            // Input status block from which the IO contacts are read.
            monitorFrames[1].SetQueryInformation(64, 64);
            // Each frame is addressed to the client's station before sending.
            foreach (var item in monitorFrames)
            {
                item.SetQueryMessage(Client.StationAddress);
            }
            return monitorFrames;
        }

        /// <summary>
        /// データ収集開始
        /// </summary>
        void StartMonitor(CancellationToken token)
        {
            // Periodic frames are cleared for the run; StopWaveMonitor sets them again.
            Client.CyclicMessageFrames = null;
            var source = cancelToken;
            Task.Run(() =>
            {
                GetMonitorParameters(token);
            }, token).ContinueWith(task =>
            {
                // ContinueWith runs after success, fault or cancellation alike, so
                // DuringWaveMonitor returns to false, unless a new run has already taken the
                // field: only this run's source is released.
                Interlocked.CompareExchange(ref cancelToken, null, source);
                source.Dispose();
            });
        }

        /// <summary>
        /// 計測開始
        /// </summary>
        void GetMonitorParameters(CancellationToken token)
        {
            // The period in milliseconds, compared with stopwatch milliseconds below.
            var sampling = int.Parse(this.NumericSamplingTime.Value.ToString());
            var monitorFrames = GetMonitorMessageFrames();
            // The loop ends at MaxPoint rows, on a timeout, or on cancellation.
            int rowCount = 0;
            double before = -1;
            Stopwatch sw = Stopwatch.StartNew();
            // With MaxPoint 40000 and a period of 50, a full run lasts about 2000 seconds.
            while (rowCount < MaxPoint)
            {
                // Cancellation throws here and ends the task as cancelled.
                token.ThrowIfCancellationRequested();
                // Waits for any other transfer on the parent to finish before sending.
                while (Client.Parent.IsBusy)
                {
                    System.Threading.Thread.Sleep(1);
                }
                ErrorCode result = Client.MonitorDeliverMessage(monitorFrames);
                if (result == ErrorCode.Success)
                {
                    errorCount = 0;
                }
                else if (SetTimeout())
                {
                    // Once SetTimeout has taken the client offline and posted the stop, sampling
                    // ends without the auto-stop message.
                    break;
                }
                // Time of this sample slot: with period 50 and 123.4 ms elapsed this is 100.
                before = Math.Floor(sw.Elapsed.TotalMilliseconds / sampling) * sampling;
                // Position is stored in hundredths and scaled to two decimals; speed and force are
                // read as raw words.
                var position = Math.Round(Client.Register.ReadDWord(0x9000) / 100.0f, 2);
                var speed = Client.Register.ReadWord<uint>(0x9002);
                var force = Client.Register.ReadWord<uint>(0x9003);
                var values = new List<double>() { position, speed, force };
                foreach (var item in seriesIOItems)
                {
                    // Each contact is read as one bit, inverted when the item is marked negative,
                    // and stored as 0 or 1.
                    var io = item.IsNegative ? !Client.Coils.ReadInData(item.ContactNo, 1)[0] : Client.Coils.ReadInData(item.ContactNo, 1)[0];
                    values.Add(Convert.ToDouble(io));
                }
                // The table is written under the lock because the UI timer reads and filters the
                // same table.
                lock (lockDataObj)
                {
                    // Both the raw elapsed time and the slot time go into the row.
                    monitorItems.AddValues(sw.Elapsed.TotalMilliseconds, before, values);
                    rowCount = monitorItems.Table.Rows.Count;
                }
                Thread.Sleep(1);
                //　次のサンプリング時間まで待機
                double after = Math.Floor(sw.Elapsed.TotalMilliseconds / sampling) * sampling;
                while (before.Equals(after))
                {
                    after = Math.Floor(sw.Elapsed.TotalMilliseconds / sampling) * sampling;
                    Thread.Sleep(1);
                }
            }
            sw.Stop();
            //　データ収集が最大数になったら自動終了
            if (MaxPoint <= rowCount)
            {
                // The worker cannot touch controls, so the stop and the message are posted to the
                // UI thread.
                BeginInvoke(new MethodInvoker(() =>
                {
                    StopWaveMonitor();
                    TopMostMessageBox.Show(Resources.MsgWaveMonitorAutoStop, Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
        }

        /// <summary>
        /// チャート軸を自動で入力に合わせて更新
        /// </summary>
        void AutoUpdateAxis()
        {
            // X is updated first from the live table; the Y fit then works on a copy.
            AutoUpdateAxisX();
            DataTable data;
            lock (lockDataObj)
            {
                // Copies the filtered rows under the lock so the min/max scans below run without
                // holding it; only rows inside the current window count.
                data = (DataTable)Common.DeepCopy(monitorItems.Table.DefaultView.ToTable());
            }
            // With no rows, the Y axes keep their limits.
            if (data != null && 0 < data.Rows.Count)
            {
                AutoUpdateAxisY(data, StatusChartSeriesNames.SeriesPosition.ToString(), StatusChartAreaNames.PositionAxisChartArea);
                AutoUpdateAxisY(data, StatusChartSeriesNames.SeriesVelocity.ToString(), StatusChartAreaNames.VelocityAxisChartArea);
                AutoUpdateAxisY(data, StatusChartSeriesNames.SeriesForce.ToString(), StatusChartAreaNames.ForceAxisChartArea);
                LoadAxisYSetup();
                UpdateCustomLabels();
            }
        }

        /// <summary>
        /// チャート更新タイマ
        /// </summary>
        void ChartUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Any error is shown in a message box and the timer keeps running.
                AutoUpdateAxis();
                dlgAxisSetup?.AutoReloadSetup();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// チャートのX軸を最新の収集データに合わせて更新
        /// </summary>
        void AutoUpdateAxisX()
        {
            object maxX = DBNull.Value;
            lock (lockDataObj)
            {
                // Returns DBNull when the table is empty, which is treated as 0 below.
                maxX = monitorItems.Table.Compute("MAX(Time)", null);
            }
            // In auto mode the window ends at the latest sample; with an auto minimum it reaches
            // back one configured span, so maximum 5000 and span 1000 give minimum 4000.
            var maximum = StatusChart.AxisXSetup.MaximumSetup.IsAuto ? Convert.ToDouble(DBNull.Value == maxX ? 0 : maxX) : StatusChart.AxisXSetup.MaximumSetup.CurrentValue;
            var minimum = StatusChart.AxisXSetup.MinimumSetup.IsAuto ? maximum - StatusChart.AxisXSetup.GetRangeFromUnits() : StatusChart.AxisXSetup.MinimumSetup.CurrentValue;
            SetChartFilter(maximum, minimum);
            // The minimum passed on is floored at zero, and the first argument is the larger of
            // the configured span and the latest time.
            var mergedMonitorRange = new WaveFormChart.Range(Math.Max(StatusChart.AxisXSetup?.GetRangeFromUnits()??0, maximum), Math.Max(0, minimum), maximum);
            AutoUpdateAxisRange(mergedMonitorRange, StatusChart.AxisXSetup);
            // The status X setup is the master; it is copied to the IO setup, and both are applied
            // to every area.
            CopyAxis(StatusChart.AxisXSetup, IOChart.AxisXSetup);
            LoadAxisXSetup();
        }

        void AutoUpdateAxisY(DataTable table, string seriesName, StatusChartAreaNames axisChartAreaName)
        {
            // Scans every row of the copy for this column; the range then gets a margin of
            // MajorGridDivision in data units on each side, so data from 2 to 30 with division 10
            // becomes −8 to 40 before fitting.
            double max = table.AsEnumerable().Max(i => i.Field<double>(seriesName));
            double min = table.AsEnumerable().Min(i => i.Field<double>(seriesName));
            WaveFormChart.AxisSetup setup = StatusChart.GetAxisSetup(axisChartAreaName.ToString());
            AutoUpdateAxisRange(new WaveFormChart.Range(max + setup.MajorGridDivision, min - setup.MajorGridDivision), setup);
        }

        /// <summary>
        /// データ更新フィルタ設定
        /// </summary>
        /// <param name="maximum">表示範囲の最大値</param>
        /// <param name="minimum">表示範囲の最小値</param>
        void SetChartFilter(double maximum, double minimum)
        {
            if (monitorItems != null)
            {
                //レイアウト停止
                StatusChart.SuspendLayout();
                // Layout of both charts is held over the rebind, so each is laid out once
                // afterwards.
                IOChart.SuspendLayout();

                lock (lockDataObj)
                {
                    // Keeps one interval beyond each edge so lines reach the borders: a window of
                    // 4000 to 5000 with interval 100 gives "3900 <= Time AND Time <= 5100", and
                    // InvariantCulture keeps '.' as the decimal mark in any locale.
                    monitorItems.Table.DefaultView.RowFilter = string.Format(CultureInfo.InvariantCulture, "{0} <= {1} AND {2} <= {3}", minimum - StatusChart.AxisXSetup.IntervalSetup.CurrentValue, axisXValueName, axisXValueName, maximum + StatusChart.AxisXSetup.IntervalSetup.CurrentValue);
                    //描画更新
                    StatusChart.DataBind();
                    // Binding reads the table, so it stays inside the lock.
                    IOChart.DataBind();
                }
                //レイアウト再開
                StatusChart.ResumeLayout();
                IOChart.ResumeLayout();
            }
        }

        /// <summary>
        /// X軸設定値からもろもろ設定値を読み込む
        /// </summary>
        void LoadAxisXSetup()
        {
            // Every area of each chart, the IO signal areas included, takes that chart's X setup.
            foreach (ChartArea chartArea in StatusChart.ChartAreas)
            {
                CopyAxis(StatusChart.AxisXSetup, chartArea, AxisName.X);
            }
            foreach (ChartArea chartArea in IOChart.ChartAreas)
            {
                CopyAxis(IOChart.AxisXSetup, chartArea, AxisName.X);
            }
        }

        /// <summary>
        /// Y軸設定値からもろもろ設定値を読み込む
        /// </summary>
        void LoadAxisYSetup()
        {
            try
            {
                // Each value-axis area and its data area get the same Y limits, so a series lines
                // up with its scale; an exception ends the loop silently, and later pairs keep
                // their old limits.
                foreach (var item in StatusChartAreaRefsDictionary)
                {
                    var setup = StatusChart.GetAxisSetup(item.Key.ToString());
                    CopyAxis(setup, StatusChart.ChartAreas[item.Key.ToString()], AxisName.Y);
                    CopyAxis(setup, StatusChart.ChartAreas[item.Value.ToString()], AxisName.Y);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// チャート値が自動設定用値に該当するなら更新する
        /// </summary>
        /// <param name="mergedMonitorRange">計測値の範囲</param>
        /// <param name="setup">軸設定</param>
        void AutoUpdateAxisRange(WaveFormChart.Range mergedMonitorRange, WaveFormChart.AxisSetup setup)
        {
            // Without a setup, nothing changes.
            if (setup == null)
            {
                return;
            }
            // Auto limits take the measured range; manual ones keep their values.
            double newMaximum = setup.MaximumSetup.IsAuto ? mergedMonitorRange.Maximum : setup.MaximumSetup.CurrentValue;
            double newMinimum = setup.MinimumSetup.IsAuto ? mergedMonitorRange.Minimum : setup.MinimumSetup.CurrentValue;
            // The interval is clamped to ManualRange in every case. A manual interval is kept, and
            // an auto one comes from GetUnitsFromLimit, rounded to DecimalPlace.
            double newInterval = Math.Min(setup.IntervalSetup.ManualRange.Maximum, Math.Max(setup.IntervalSetup.ManualRange.Minimum, setup.IntervalSetup.Status.Equals(WaveFormChart.Setup.StatusType.Manual) ? setup.IntervalSetup.CurrentValue : Math.Round(setup.GetUnitsFromLimit(newMaximum, newMinimum), setup.DecimalPlace, MidpointRounding.AwayFromZero)));
            double autoSetpointInterval = newInterval;
            // Limits are refitted to whole grid lines only when at least one of them is auto; with
            // both manual, only the set-point interval is worked out.
            if (setup.MaximumSetup.IsAuto || setup.MinimumSetup.IsAuto)
            {
                // A flat range would have zero width, so it is opened by MajorGridDivision
                // intervals below the maximum, or above the minimum if the minimum is manual.
                if (newMaximum.Equals(newMinimum))
                {
                    if (setup.MinimumSetup.IsAuto)
                    {
                        newMinimum = newMaximum - (newInterval * setup.MajorGridDivision);
                    }
                    else
                    {
                        newMaximum = newMinimum + (newInterval * setup.MajorGridDivision);
                    }
                }
                // Width rounded to whole grid lines; the manual limit stays fixed and the auto one
                // moves.
                double range = GetMergedRange(newMaximum, newMinimum, newInterval, setup);
                // maxとminを調整
                if (setup.MinimumSetup.IsAuto)
                {
                    // With data from −8 to 37, division 10 and an auto interval, the width of 45
                    // rounds up to 50, so the minimum becomes 37 − 50 = −13.
                    newMinimum = newMaximum - range;
                }
                else
                {
                    newMaximum = newMinimum + range;
                }
                if (setup.IntervalSetup.IsAuto)
                {
                    // An auto interval is the width split into MajorGridDivision steps, 50 / 10 =
                    // 5 in that example, and is never below ManualRange.Minimum.
                    newInterval = Math.Max(setup.IntervalSetup.ManualRange.Minimum, range / setup.MajorGridDivision);
                    // An interval above ManualRange.Maximum is capped, and the auto limit is
                    // recomputed so the grid still divides evenly.
                    if (setup.IntervalSetup.ManualRange.Maximum < newInterval)
                    {
                        newInterval = setup.IntervalSetup.ManualRange.Maximum;
                        if (setup.MinimumSetup.IsAuto)
                        {
                            newMinimum = newMaximum - (newInterval * setup.MajorGridDivision);
                        }
                        else
                        {
                            newMaximum = newMinimum + (newInterval * setup.MajorGridDivision);
                        }
                    }
                    autoSetpointInterval = newInterval;
                }
            }
            else
            {
                // With both limits manual, the interval is not refitted; only the set point is
                // worked out from the measured range.
                autoSetpointInterval = Math.Min(setup.IntervalSetup.ManualRange.Maximum, Math.Round(setup.GetUnitsFromLimit(mergedMonitorRange.Maximum, mergedMonitorRange.Minimum), setup.DecimalPlace, MidpointRounding.AwayFromZero));
            }
            // Results are written back to the setup; chart areas pick them up through
            // LoadAxisXSetup or LoadAxisYSetup.
            setup.MaximumSetup.CurrentValue = newMaximum;
            setup.MinimumSetup.CurrentValue = newMinimum;
            // Any status other than manual is stored as auto.
            setup.IntervalSetup.Status = setup.IntervalSetup.Status.Equals(WaveFormChart.Setup.StatusType.Manual) ? WaveFormChart.Setup.StatusType.Manual : WaveFormChart.Setup.StatusType.Auto;
            setup.IntervalSetup.CurrentValue = newInterval;
            // Set points are recorded only for Y axes: auto limits store the fitted values, manual
            // ones the measured range.
            if (setup.AxisName == AxisName.Y)
            {
                setup.MaximumSetup.AutoSetPoint = setup.MaximumSetup.IsAuto ? newMaximum : mergedMonitorRange.Maximum;
                setup.MinimumSetup.AutoSetPoint = setup.MinimumSetup.IsAuto ? newMinimum : mergedMonitorRange.Minimum;
                setup.IntervalSetup.AutoSetPoint = autoSetpointInterval;
            }
        }
        /// <summary>
        /// マージされたチャート値を取得する
        /// </summary>
        /// <param name="maximum">最大値</param>
        /// <param name="minimum">最小値</param>
        /// <param name="interval">目盛間隔</param>
        /// <param name="setup">軸設定</param>
        /// <returns>表示範囲の幅</returns>
        double GetMergedRange(double maximum, double minimum, double interval, WaveFormChart.AxisSetup setup)
        {
            // With an auto interval the width is rounded up to a multiple of MajorGridDivision:
            // width 37 with division 10 gives 37 % 10 = 7, so (3 + 1) × 10 = 40, while 40 stays
            // 40.
            if (setup.IntervalSetup.IsAuto)
            {
                var range = Math.Abs(maximum - minimum);
                int hasRemainder = 0 < range % setup.MajorGridDivision ? 1 : 0;
                return (((int)(range / setup.MajorGridDivision)) + hasRemainder) * setup.MajorGridDivision;
            }
            // With a manual interval the width is exactly MajorGridDivision intervals, such as 5 ×
            // 10 = 50.
            return interval * setup.MajorGridDivision;
        }

        /// <summary>
        /// 軸の設定をコピーする
        /// </summary>
        /// <param name="copyFrom">コピー元の軸設定</param>
        /// <param name="copyToChartarea">コピー先の領域</param>
        /// <param name="axisName">コピー先の軸</param>
        void CopyAxis(WaveFormChart.AxisSetup copyFrom, ChartArea copyToChartarea, AxisName axisName)
        {
            try
            {
                // Picks the X axis unless Y is asked for; exceptions are swallowed, so one failing
                // area does not stop the caller's loop.
                var copyTo = copyToChartarea.AxisX;
                if (axisName == AxisName.Y)
                {
                    copyTo = copyToChartarea.AxisY;
                }
                CopyAxis(copyFrom, copyTo);
                // Recalculating applies the new limits before the next layout.
                copyToChartarea.RecalculateAxesScale();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 軸の設定をコピーする
        /// </summary>
        /// <param name="copyFrom">コピー元の軸設定</param>
        /// <param name="copyTo">コピー先の軸</param>
        void CopyAxis(WaveFormChart.AxisSetup copyFrom, Axis copyTo)
        {
            if (copyFrom != null)
            {
                double maximum = copyFrom.MaximumSetup.CurrentValue;
                double minimum = copyFrom.MinimumSetup.CurrentValue;
                // Inverted limits are swapped: a setup with maximum 0 and minimum 10 is applied as
                // 0 to 10.
                if (maximum < minimum)
                {
                    var temp = minimum;
                    minimum = maximum;
                    maximum = temp;
                }
                copyTo.Maximum = maximum;
                copyTo.Minimum = minimum;
                // Major grid, labels and ticks share the setup interval; the minor grid takes its
                // own value.
                copyTo.MajorGrid.Interval = copyFrom.IntervalSetup.CurrentValue;
                copyTo.MinorGrid.Interval = copyFrom.MinorGridInterval;
                copyTo.LabelStyle.Interval = copyFrom.IntervalSetup.CurrentValue;
                copyTo.MajorTickMark.Interval = copyFrom.IntervalSetup.CurrentValue;
            }
        }

        /// <summary>
        /// 自動更新フラグとかを同じにしよう
        /// </summary>
        /// <param name="copyFrom">コピー元の軸設定</param>
        /// <param name="copyTo">コピー先の軸設定</param>
        void CopyAxis(WaveFormChart.AxisSetup copyFrom, WaveFormChart.AxisSetup copyTo)
        {
            // The auto/manual flags are copied along with the values, so both charts fit their X
            // axes the same way.
            copyTo.MaximumSetup.Status = copyFrom.MaximumSetup.Status;
            copyTo.MinimumSetup.Status = copyFrom.MinimumSetup.Status;
            copyTo.IntervalSetup.Status = copyFrom.IntervalSetup.Status;
            copyTo.MaximumSetup.CurrentValue = copyFrom.MaximumSetup.CurrentValue;
            copyTo.MinimumSetup.CurrentValue = copyFrom.MinimumSetup.CurrentValue;
            copyTo.IntervalSetup.CurrentValue = copyFrom.IntervalSetup.CurrentValue;
        }

        /// <summary>
        /// 計測停止ボタン押下時処理
        /// </summary>
        void ButtonStop_Click(object sender, EventArgs e)
        {
            StopWaveMonitor();
        }

        /// <summary>
        /// 計測停止
        /// </summary>
        public void StopWaveMonitor()
        {
            // The timer is stopped first, then one last axis update runs so the final data is
            // shown fitted.
            ChartUpdateTimer.Stop();
            AutoUpdateAxis();
            SetNormalStateButtons();
            // Cancel only signals the worker, which stops at its next check; DuringWaveMonitor
            // turns false once the continuation runs.
            if (cancelToken != null)
            {
                cancelToken.Cancel();
            }
            // Restores the periodic diagnostics frame that StartMonitor cleared.
            Client.CyclicMessageFrames = GetCyclicMessageFrames();
        }

        /// <summary>
        /// サンプリング中のボタン状態
        /// </summary>
        void SetMonitorStateButtons()
        {
            // Export and the sampling period are locked while data is being written.
            ButtonPlay.Enabled = false;
            ButtonStop.Enabled = true;
            ButtonExportCsv.Enabled = false;
            ButtonExportImage.Enabled = false;
            NumericSamplingTime.Enabled = false;
        }

        /// <summary>
        /// 待機中のボタン状態
        /// </summary>
        void SetNormalStateButtons()
        {
            // Unchecks Play so it can be pressed again.
            ButtonPlay.Checked = false;
            ButtonPlay.Enabled = true;
            ButtonStop.Enabled = false;
            ButtonExportCsv.Enabled = true;
            ButtonExportImage.Enabled = true;
            NumericSamplingTime.Enabled = true;
        }

        /// <summary>
        /// CSVエクスポートボタン押下イベント
        /// </summary>
        void ButtonExportCsv_Click(object sender, EventArgs e)
        {
            SaveCsvFile();
        }

        /// <summary>
        /// 画像エクスポートボタン押下イベント
        /// </summary>
        void ButtonExportImage_Click(object sender, EventArgs e)
        {
            CaptureChart();
        }

        /// <summary>
        /// チャートのキャプチャ取得
        /// </summary>
        public void CaptureChart()
        {
            // A null image skips the dialog; the bitmap is disposed whether or not it is saved.
            using (var bitmap = CaptureWindow())
            {
                if (bitmap != null)
                {
                    using (var dialog = new SaveFileDialog()
                    {
                        Filter = "Monitor Image(*.bmp) | *.bmp",
                        FilterIndex = 1,
                        Title = Resources.FileSaveTitle,
                        RestoreDirectory = true,
                    })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // A write failure shows an error box instead of propagating.
                                bitmap.Save(dialog.FileName, ImageFormat.Bmp);
                            }
                            catch (Exception)
                            {
                                TopMostMessageBox.Show(Resources.MsgErrorFileWrite, Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Windowのキャプチャを取得
        /// </summary>
        /// <returns>チャート部分の画像</returns>
        Bitmap CaptureWindow()
        {
            // The panel, then its children, are drawn into one bitmap of the panel's size.
            Rectangle rcChart = new Rectangle(0, 0, this.PanelChartBase.Width, this.PanelChartBase.Height);
            Bitmap bitmap = new Bitmap(this.PanelChartBase.Width, this.PanelChartBase.Height);
            this.PanelChartBase.DrawToBitmap(bitmap, rcChart);
            // Mono's DrawToBitmap paints the control without its children, so each child is
            // painted over it at its place.
            DrawChildren(bitmap, this.PanelChartBase, Point.Empty);
            return bitmap;
        }

        void DrawChildren(Bitmap bitmap, Control parent, Point origin)
        {
            foreach (Control child in parent.Controls)
            {
                // Child bounds are offset by the accumulated origin: a child at (10, 20) inside
                // one at (5, 5) lands at (15, 25).
                Rectangle bounds = new Rectangle(origin.X + child.Left, origin.Y + child.Top, child.Width, child.Height);
                child.DrawToBitmap(bitmap, bounds);
                // Recurses so nested controls land at their place in the panel.
                DrawChildren(bitmap, child, bounds.Location);
            }
        }

        /// <summary>
        /// データをCSV形式で保存
        /// </summary>
        public void SaveCsvFile()
        {
            using (var sfDialog = new SaveFileDialog()
            {
                Filter = "Monitor File(*.csv) | *.csv",
                FilterIndex = 1,
                Title = Resources.FileSaveTitle,
                RestoreDirectory = true,
            })
            {
                // The rows are built before FileDriver receives the dialog.
                FileDriver.WriteSelectCsvFile(GetExportSource(), sfDialog, null);
            }
        }

        /// <summary>
        /// エクスポートソース取得
        /// </summary>
        /// <returns>CSV出力行のリスト</returns>
        List<List<string>> GetExportSource()
        {
            // IO series names joined with a trailing comma, placed as one cell after the fixed
            // column titles.
            string names = string.Empty;
            foreach (var series in IOChart.Series)
            {
                if (series.Name.Equals(IOChartSeriesNames.DummyGridAxis.ToString()))
                {
                    continue;
                }
                names = names + series.Name + ",";
            }

            // Four header rows: creation time, the product number decoded as ASCII with NULs
            // removed, the serial number as an eight-digit hex double word plus a low byte, and
            // the column titles.
            List<List<string>> csv = new List<List<string>>()
            {
                new List<string>(){ Resources.FileHeaderCreationDate, DateTime.Now.ToString(Resources.DateFormatSec) },
                new List<string>(){ Resources.FileHeaderProductNumber, Encoding.ASCII.GetString(Client.Register.Read(0x03DC, 16).ToArray()).Replace("\0", string.Empty) },
                new List<string>(){ Resources.FileHeaderSerialNo, string.Format("{0:X8} {1}",Client.Register.ReadDWord(0x008C),Client.Register.ReadLoByte(0x9213)) },
                new List<string>(){ "#",Resources.WaveMonitorChartAxisXTitle,Resources.ChartResultPositionTitle.Replace("\r\n", "") + "[" + Unit.CurrentUnitName + "]",Resources.ChartResultSpeedTitle.Replace("\r\n", "") + "[" + Unit.CurrentUnitName + "/s]",Resources.ChartResultThrustTitle.Replace("\r\n", "") + "[%]" ,names },
            };

            if (monitorItems != null)
            {
                // Each data row becomes a single cell holding all its values comma-joined with a
                // trailing comma.
                for (int rows = 0; rows < monitorItems.Table.Rows.Count; rows++)
                {
                    string value = string.Empty;
                    for (int cols = 0; cols < monitorItems.Table.Rows[rows].ItemArray.Length; cols++)
                    {
                        string export = string.Format("{0}", monitorItems.Table.Rows[rows].ItemArray[cols]);
                        // When the assembly build number is 0, the first column is replaced by a
                        // 1-based row number.
                        if ((Assembly.GetExecutingAssembly().GetName().Version.Build == 0) && (0 == cols))
                        {
                            export = (rows+1).ToString();
                        }
                        // In inch mode, position and velocity columns are converted; the value is
                        // parsed back from its text form, so it follows the current culture.
                        if (Unit.CurrentUnit == Unit.UnitType.Inch && IsAllowEnterInchSeries(monitorItems.Table.Rows[rows].Table.Columns[cols].ColumnName))
                        {
                            export = Unit.MmToInch(0.01M, decimal.Parse(export)).ToString();
                        }
                        value = value + export + ",";
                    }
                    csv.Add(new List<string>() { value});
                }
            }
            return csv;
        }

        /// <summary>
        /// 選択した系列はインチ単位にエンコードを許可しているか
        /// </summary>
        /// <param name="seriesName">系列名</param>
        /// <returns>許可していればtrue</returns>
        bool IsAllowEnterInchSeries(string seriesName)
        {
            // Only position and velocity are converted; force is a percentage and never changes
            // unit.
            if (seriesName.Equals(StatusChartSeriesNames.SeriesPosition.ToString()))
            {
                return true;
            }
            if (seriesName.Equals(StatusChartSeriesNames.SeriesVelocity.ToString()))
            {
                return true;
            }
            return false;
        }

    }
}
