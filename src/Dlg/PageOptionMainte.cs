/*
 * Shows a connected actuator's version details and a grid of maintenance values, keeps that grid
 * current by polling registers over Modbus, and lets the user read, write or reset those values.
 * InitMainte binds a MaintenanceList to the grid. After that, GetCyclicMessageFrames builds read
 * requests from the list's visible items, and Modbus_CyclicCompleted either refreshes the grid or,
 * after repeated failures, takes the client offline. The Upload, Download and Reset buttons each
 * send one message group, and each completion handler moves onto the UI thread and rebinds the
 * list. The mainteList, errorCount and resetFlg fields are shared across these steps, and most of
 * them need InitMainte to have run first because they read mainteList.Items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// Settings page with a read-only version grid (DataGridView) and an editable maintenance grid
    /// (MainteDataGridView) beside a help text box.
    /// </summary>
    public class PageOptionMainte : PageSetup
    {
        /// <summary>
        /// Binding source that feeds versionList into the version grid.
        /// </summary>
        private readonly BindingSource listDatas = new BindingSource();

        /// <summary>メンテナンスリスト BindingSource</summary>
        private readonly BindingSource listMainteDatas = new BindingSource();

        /// <summary>
        /// One entry per GridRow value, listed in enum order, because rows are read and written as
        /// versionList[(int)GridRow.X]. Adding a row means adding it to both places at the same
        /// position.
        /// </summary>
        private readonly List<VersionDefine> versionList = new List<VersionDefine>(Enum.GetValues(typeof(GridRow)).Length)
        {
            // Each entry pairs an English and a Japanese label with an initial Text. SetClient and
            // InitVersionDataGridView overwrite that Text.
            new VersionDefine(new List<string>(){ "* Actuator" ,"・アクチュエータ"}, "Not found"),
            new VersionDefine(new List<string>(){ "* e-Actuator setup tool" ,"・e-Actuator setup tool"}, string.Empty),
            new VersionDefine(new List<string>(){ "* Parameter version" ,"・パラメータ バージョン"}, "1.0"),
            new VersionDefine(new List<string>(){ "* Encoder version" ,"・エンコーダ バージョン"}, "1.0"),
            new VersionDefine(new List<string>(){ "                  Serial No." ,"                  シリアルNo."}, "1234567 1"),
            new VersionDefine(new List<string>(){ "* PCB Serial No." ,"・基板シリアルNo."}, "12345678"),
        };

        /// <summary>
        /// Stays null until InitMainte(MaintenanceList) is called. The polling, export and button
        /// code reads it without a null check.
        /// </summary>
        private MaintenanceList mainteList;

        /// <summary>
        /// Number of consecutive failed cyclic replies. It returns to zero on any success, and also
        /// when the offline threshold is crossed.
        /// </summary>
        private int errorCount = 0;

        /// <summary>
        /// Set by Download when any written item needs a restart. Read and cleared in
        /// Modbus_DownloadCompleted.
        /// </summary>
        private bool resetFlg = false;

        /// <summary>グリッドの行</summary>
        public enum GridRow
        {
            /// <summary>コントローラバージョン</summary>
            ControllerVersion,
            /// <summary>アプリケーションバージョン</summary>
            AppliVersion,
            /// <summary>パラメータバージョン</summary>
            ParamVersion,
            /// <summary>エンコーダバージョン</summary>
            EncoderVersion,
            /// <summary>製造No</summary>
            SerialNo,
            /// <summary>PCB製造No.</summary>
            PCBSerialNo
        };

        /// <summary>グリッドの列</summary>
        public enum GridCol
        {
            /// <summary>
            /// Column indexes into MainteDataGridView.Columns; GetExportSource uses them to pick up
            /// header text.
            /// </summary>
            ItemName = 0,

            CurrentValue = 1,

            SettingValue = 2,
        }

        /// <summary>ライトが完了した時に発生するイベント</summary>
        public event EventHandler<EventArgs> WriteParametersCompleted;

        /// <summary>Initializes a new instance of the <see cref="PageOptionMainte"/> class.</summary>
        public PageOptionMainte()
        {
            // Must run first, because the tooltip and DPI steps below use the controls it creates.
            this.InitializeComponent();

            this.InitToolTip();

            this.ApplyDpiScale();
        }

        /// <summary>Get the message frame needed for cyclic communication.</summary>
        /// <returns></returns>
        protected override MessageFramesList GetCyclicMessageFrames()
        {
            // Sets the polling interval on the client's parent to 1000 every time the frames are
            // rebuilt for this page.
            Client.Parent.Interval = 1000;

            List<UpdateList> updateList = new List<UpdateList>();
            // Only visible rows are polled, and each can contribute a monitor block and a warning
            // block.
            foreach (var item in this.mainteList.Items.VisibleList)
            {
                // Monitors marked FixedValue or NotAvailable are not read, but the warning block
                // is still added for every visible item.
                if (item.Monitor.Attribute != Attributes.FixedValue && item.Monitor.Attribute != Attributes.NotAvailable)
                {
                    updateList.Add(new UpdateList((ushort)item.Monitor.WordAddressDec, (ushort)item.Monitor.Word));
                }
                updateList.Add(new UpdateList((ushort)item.Warning.WordAddressDec, (ushort)item.Warning.Word));
            }
            // Drops entries that UpdateList equality treats as duplicates, so a block shared by
            // several items is requested once.
            updateList = updateList.Distinct().ToList();

            // A single group with one ReadMultipleRegisters request per remaining block. Every
            // reply comes back to Modbus_CyclicCompleted.
            var msg = new MessageFramesList() { new MessageFrames(-1, this.Modbus_CyclicCompleted) };
            foreach (UpdateList item in updateList)
            {
                var req = MessageFrame.New(FunctionCode.ReadMultipleRegisters);
                req.SetQueryInformation(item.WordAddress, item.WordLength);
                msg[0].Add(req);
            }
            return msg;
        }

        /// <summary>Processing at the completion of the receipt of cyclic communication.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SELLEZO.Serial.Modbus.ReceiveEventArgs"/> instance containing the event data.</param>
        protected override void Modbus_CyclicCompleted(object sender, ReceiveEventArgs e)
        {
            // A failed reply only counts toward going offline. For example, with TimeoutCount at
            // 3, the fourth consecutive failure sets IsOffline and reloads.
            if (e.ErrorCode != ErrorCode.Success)
            {
                this.errorCount++;
                if (Settings.Default.TimeoutCount < this.errorCount)
                {
                    this.Client.IsOffline = true;
                    this.errorCount = 0;

                    // The reply may arrive off the UI thread, so the reload is posted to the UI
                    // thread and this call returns without waiting.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() => this.ReloadClient()));
                        return;
                    }
                    this.ReloadClient();
                }
            }
            else
            {
                // Any success clears the failure run, so only unbroken failures reach the
                // threshold.
                this.errorCount = 0;

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => this.SetControls()));
                    return;
                }
                this.SetControls();
            }
        }

        /// <summary>
        /// Updates the monitor value and refresh the DataGridView.
        /// </summary>
        private void SetControls()
        {
            // Pulls the latest monitor values into the list first, then repaints so the grid shows
            // them.
            this.mainteList.UpdateMonitorParameters();
            this.MainteDataGridView.Refresh();
        }

        /// <summary>
        /// Applies the dpi scale.
        /// </summary>
        public void ApplyDpiScale()
        {
            this.MainteDataGridView.ApplyDpiScale();
        }

        /// <summary>Applies the culture.</summary>
        public override void ApplyCulture()
        {
            // Re-reads the help info and the combo display texts in the grid so they follow the
            // new culture.
            base.ApplyCulture();
            this.MainteDataGridView.SetInfo();
            this.MainteDataGridView.UpdateDataGridComboValue();
        }

        /// <summary>Initializes the version information DataGridView.</summary>
        /// <param name="paramVersion">Version of the parameter.</param>
        public void InitVersionDataGridView(string paramVersion)
        {
            // Fills the two rows that do not come from the controller: the application version and
            // the parameter version passed in.
            this.versionList[(int)GridRow.AppliVersion].Text = Mac.AppliVersion;
            this.versionList[(int)GridRow.ParamVersion].Text = paramVersion;

            this.listDatas.DataSource = this.versionList;
            this.DataGridView.DataSource = this.listDatas;
            // A plain List raises no change events, so the bindings are reset to make the grid
            // show the new Text values.
            this.listDatas.ResetBindings(false);


        }

        /// <summary>Initializes the maintenance.</summary>
        public void InitMainte()
        {
            // Rebinds the list already held. It does nothing before the first InitMainte(list)
            // call.
            if (this.mainteList != null)
            {
                this.InitMainte(this.mainteList);
            }
        }

        /// <summary>Initializes the maintenance.</summary>
        /// <param name="mainteList">The maintenance list.</param>
        public void InitMainte(MaintenanceList mainteList)
        {
            this.mainteList = mainteList;

            // メンテナンスリストDataGridViewの設定
            this.listMainteDatas.DataSource = this.mainteList.Items.VisibleList;
            // The grid is bound to the visible-item view through listMainteDatas.
            this.MainteDataGridView.DataSource = this.listMainteDatas;

            // Reloads the parameters, resets the bindings so the rows show the new values, then
            // updates the monitors and repaints.
            if (mainteList != null)
            {
                mainteList.UpdateParameters();
                this.listMainteDatas.ResetBindings(false);
                this.SetControls();
            }
        }

        /// <summary>
        /// Help text setting
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SetInfoEventArgs"/> instance containing the event data.</param>
        private void MainteDataGridView_SetInfoEvent(object sender, SetInfoEventArgs e)
        {
            // The title goes into Tag and the HTML body into HtmlText.
            this.TextInfo.Tag = e.Title;
            this.TextInfo.HtmlText = e.Info;
        }

        /// <summary>
        /// Move to this page at runtime
        /// </summary>
        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();

            // On each show, refreshes units, tooltip hints and the vertical scroll bar, because
            // they may have changed while the page was hidden.
            if (Visible)
            {
                this.mainteList?.UpdateUnit();
                this.UpdateToolHintSetup();
                this.MainteDataGridView.RefreshVerticalShowScrollBar();
            }
        }

        /// <summary>Sets the client.</summary>
        /// <param name="client">The client.</param>
        public override void SetClient(Client client)
        {
            base.SetClient(client);

            // Only an EacClient supplies register values; any other client, or null, puts
            // ControllerNotFound in all four controller rows.
            var eacClient = client as EacClient;
            // Read only when an EacClient is present. Its first three bytes are printed below as a
            // dotted version.
            List<byte> encoderData = eacClient != null ? eacClient.Register.Read(0x9227, 2) : null;
            // The raw word is divided by 100 and shown with two decimals, so a raw 123 is
            // displayed as "1.23".
            this.versionList[(int)GridRow.ControllerVersion].Text = eacClient == null ? Resources.ControllerNotFound : string.Format("{0:0.00}", eacClient.Register.ReadWord<uint>(0x900C) / 100.0f);
            this.versionList[(int)GridRow.EncoderVersion].Text = eacClient == null ? Resources.ControllerNotFound : string.Format("{0}.{1}.{2}", encoderData[0], encoderData[1], encoderData[2]);
            // The DWord is printed as eight hex digits with zero padding, followed by the low byte
            // in decimal. For example, 0x1234 and 5 give "00001234 5".
            this.versionList[(int)GridRow.SerialNo].Text = eacClient == null ? Resources.ControllerNotFound : string.Format("{0:X8} {1}", eacClient.Register.ReadDWord(0x8C), eacClient.Register.ReadLoByte(0x922B));
            // The register bytes are decoded as ASCII and NUL characters are removed, so a shorter
            // serial number is not padded with them.
            this.versionList[(int)GridRow.PCBSerialNo].Text = eacClient == null ? Resources.ControllerNotFound : string.Format("{0}", System.Text.Encoding.ASCII.GetString(client.Register.Read(0x3F0, 16).ToArray()).Replace("\0", string.Empty));

            // Repaints the version grid with the new Text values.
            this.listDatas.ResetBindings(false);
        }

        /// <summary>モニタ監視の有効変更</summary>
        public void UpdateChanges()
        {
        }

        /// <summary>
        /// Initialize Tooltip
        /// </summary>
        protected override void InitToolTip()
        {
            // Sets the tooltip text and title for each of the three action buttons, then applies
            // the current hint setup.
            this.ToolHint.SetToolTip(this.ButtonUpload, Resources.ToolTipButtonUpload, Resources.ToolTipButtonUploadTitle);
            this.ToolHint.SetToolTip(this.ButtonDownload, Resources.ToolTipButtonDownload, Resources.ToolTipButtonDownloadTitle);
            this.ToolHint.SetToolTip(this.ButtonReset, Resources.ToolTipButtonWarnReset, Resources.ToolTipButtonWarnResetTitle);
            UpdateToolHintSetup();
        }

        /// <summary>Visibles the tool tip.</summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        public void VisibleToolTip(bool visible)
        {
        }

        /// <summary>
        /// Rebuilds the version rows from the client's current register contents.
        /// </summary>
        private void Modbus_GetLogCompleted(object sender, ReceiveEventArgs e)
        {
            SetClient(this.Client);
        }

        /// <summary>
        /// Builds lines for export. First comes "[" plus the parent's Text, then one "name=value"
        /// per version row, then one line per visible maintenance item.
        /// </summary>
        public List<string> GetExportSource()
        {
            var source = new List<string>() { "[" + this.Parent.Text + "]" };

            foreach (var item in this.versionList)
            {
                // The bullet and asterisk markers are removed from the label, so "* Parameter
                // version" with Text "1.0" becomes "Parameter version=1.0".
                source.Add(item.DisplayName.Replace("・", string.Empty).Replace("*", string.Empty).Trim() + "=" + item.Text);
            }

            foreach (var item in this.mainteList.Items.VisibleList)
            {
                // The current-value part is included only for items whose monitor is shown, and
                // ends with a comma before the setting part.
                var monitor = item.Monitor.VisibleValue
                    ? this.MainteDataGridView.Columns[(int)GridCol.CurrentValue].HeaderText + "=" + item.Monitor.GetComboEditValue(item.Monitor.RawCtrl) + ","
                    : string.Empty;

                source.Add(item.CurrentText + " " + monitor
                    + this.MainteDataGridView.Columns[(int)GridCol.SettingValue].HeaderText + "=" + item.Setting.GetComboEditValue(item.Setting.RawCtrl));
            }

            return source;
        }

        /// <summary>
        /// Uploadをクリック
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonUpload_Click(object sender, EventArgs e)
        {
            // Starts as true, so when confirmation messages are turned off the upload goes ahead
            // without asking.
            bool isUpdate = true;
            if (Settings.Default.IsShowUpDownloadMessage)
            {
                // アクチュエータから編集値を上書きしますか
                isUpdate = TopMostMessageBox.Show(Resources.MsgConfirmUpload, Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            if (isUpdate)
            {
                // メッセージの作成
                MessageFrame req = new ReadMultipleRegisters();
                // SetQueryInformation is called on the same request frame for every item, visible
                // or not.
                foreach (var item in this.mainteList.Items)
                {
                    req.SetQueryInformation((ushort)item.Setting.WordAddressDec, (ushort)item.Setting.Word);
                }

                var msg = new MessageFrames(-1, this.Modbus_UploadCompleted)
                {
                    req
                };
                // The reply is handled in Modbus_UploadCompleted.
                this.Client.SendMessages(msg);
            }
        }

        /// <summary>
        /// Uploadが完了した時に発生するイベント
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReceiveEventArgs" /> instance containing the event data.</param>
        private void Modbus_UploadCompleted(object sender, ReceiveEventArgs e)
        {
            // As with cyclic replies, the grid and the message box are handled on the UI thread.
            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread with the same arguments, so the code below always
                // runs there.
                this.BeginInvoke(new MethodInvoker(() => this.Modbus_UploadCompleted(sender, e)));
                return;
            }
            if (e.ErrorCode == ErrorCode.Success)
            {
                if (Settings.Default.IsShowUpDownloadMessage)
                {
                    // 完了しました
                    TopMostMessageBox.Show(Resources.MsgCompleted, Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Rebinds so that the values just read appear in the grid.
                this.InitMainte(this.mainteList);
            }
            else
            {
                // On failure the client is reloaded and no message is shown.
                ReloadClient();
            }
        }

        /// <summary>
        /// Downloadをクリック
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            // As with Upload, the write goes ahead without asking when confirmation messages are
            // off.
            bool isUpdate = true;

            if (Settings.Default.IsShowUpDownloadMessage)
            {
                // アクチュエータに編集値を上書きしますか
                isUpdate = TopMostMessageBox.Show(Resources.MsgConfirmDownload, Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            if (isUpdate)
            {
                // メッセージの作成
                var updateList = this.mainteList.Items.Where(i => i.Setting.Status == Status.Update).ToList();
                // ToList never returns null, so in practice this checks the count. With no items
                // in Update status, nothing is sent and resetFlg is left as it was.
                if (updateList != null && updateList.Count > 0)
                {
                    // True if at least one item being written needs a restart. For example, three
                    // updates where one has NeedReset gives true.
                    resetFlg = 0 < updateList.Where(i => i.Setting.NeedReset).Count();

                    // ApplyEdit runs before the payload is read from Client.Register, so each
                    // write carries whatever the register cache holds after the edits are applied.
                    this.mainteList.ApplyEdit();
                    MessageFrame write = new WriteMultipleRegisters();
                    foreach (var item in updateList)
                    {
                        // Only items in Update status are written, each with its own address and
                        // word count.
                        write.SetQueryInformation((ushort)item.Setting.WordAddressDec, (ushort)item.Setting.Word, this.Client.Register.Read(item.Setting.WordAddressDec, item.Setting.Word));
                    }

                    // 書き込み後の拡張処理
                    this.AddExtraCommand(write, updateList);

                    var msg = new MessageFrames(-1, this.Modbus_DownloadCompleted)
                    {
                        write
                    };
                    // The reply is handled in Modbus_DownloadCompleted.
                    this.Client.SendMessages(msg);
                }
            }
        }

        /// <summary>書き込み後の拡張処理</summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="updateList">The update list.</param>
        private void AddExtraCommand(MessageFrame msg, List<Maintenance> updateList)
        {
        }

        /// <summary>
        /// Downloadが完了した時に発生するイベント
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReceiveEventArgs" /> instance containing the event data.</param>
        private void Modbus_DownloadCompleted(object sender, ReceiveEventArgs e)
        {
            // As with cyclic replies, the grid and the message box are handled on the UI thread.
            if (this.InvokeRequired)
            {
                // Moves onto the UI thread before touching the grid or showing a message.
                this.BeginInvoke(new MethodInvoker(() => this.Modbus_DownloadCompleted(sender, e)));
                return;
            }
            if (e.ErrorCode == ErrorCode.Success)
            {
                // Rebinds first, so subscribers to WriteParametersCompleted see the refreshed
                // list.
                this.InitMainte(this.mainteList);

                // Raised only after a successful write, with the reply's sender passed on.
                this.WriteParametersCompleted?.Invoke(sender, new EventArgs());

                // 再アクチュエータ再起動時
                if (this.resetFlg)
                {
                    // 要再起動メッセージ
                    TopMostMessageBox.Show(Resources.MsgNeedReset, Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The restart notice is shown even when confirmation messages are off. It
                    // replaces the completed message, and the flag is cleared so a later download
                    // starts clean.
                    this.resetFlg = false;
                    return;
                }
                if (Settings.Default.IsShowUpDownloadMessage)
                {
                    // 完了しました
                    TopMostMessageBox.Show(Resources.MsgCompleted, Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            else
            {
                // On failure the client is reloaded, and resetFlg keeps its value until a
                // successful download shows the notice.
                ReloadClient();
            }
        }

        /// <summary>
        /// Resetをクリック
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonReset_Click(object sender, EventArgs e)
        {
            // メンテナンス値を出荷時の値に戻しますか
            if (TopMostMessageBox.Show(Resources.MsgConfirmResetMainteValue, Resources.MsgInfoTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // メッセージの作成
                MessageFrame write = MessageFrame.New(FunctionCode.WriteMultipleRegisters);
                // Only items whose monitor has CanDefault are reset. If there are none, an empty
                // write request is still sent.
                foreach (var item in this.mainteList.Items)
                {
                    if (item.Monitor.CanDefault)
                    {
                        // メンテナンス値を出荷時の値に書き込み
                        ParameterCalculator.SetRegister(this.Client, item.Monitor.WordAddressDec, item.Monitor.Length, item.Monitor.Defalut);
                        // The default is first stored in the client's register cache, then read
                        // back from there as the payload. This write uses the monitor address, not
                        // the setting address.
                        write.SetQueryInformation((ushort)item.Monitor.WordAddressDec, (ushort)item.Monitor.Word, this.Client.Register.Read(item.Monitor.WordAddressDec, item.Monitor.Word));
                    }
                }

                // Unlike Upload and Download, Reset always asks for confirmation, whatever
                // IsShowUpDownloadMessage is set to.
                var msg = new MessageFrames(-1, this.Modbus_ResetCompleted)
                {
                    write
                };
                // The reply is handled in Modbus_ResetCompleted.
                this.Client.SendMessages(msg);
            }
        }

        /// <summary>
        /// Resetが完了した時に発生するイベント
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ReceiveEventArgs" /> instance containing the event data.</param>
        private void Modbus_ResetCompleted(object sender, ReceiveEventArgs e)
        {
            // As with cyclic replies, the grid and the message box are handled on the UI thread.
            if (this.InvokeRequired)
            {
                // Moves onto the UI thread before touching the grid or showing a message.
                this.BeginInvoke(new MethodInvoker(() => this.Modbus_ResetCompleted(sender, e)));
                return;
            }
            // ライトが完了したらメンテナンス値を出荷時の値にして再描画
            if (e.ErrorCode == ErrorCode.Success)
            {
                // Rebinds the list, then notifies listeners, so they see the values after the
                // reset.
                this.InitMainte(this.mainteList);

                this.WriteParametersCompleted?.Invoke(sender, new EventArgs());

                // The completed message appears only when confirmation messages are on.
                if (Settings.Default.IsShowUpDownloadMessage)
                {
                    // 完了しました
                    TopMostMessageBox.Show(Resources.MsgCompleted, Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // On failure the client is reloaded and no message is shown.
                ReloadClient();
            }
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it has been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and binds the grid columns. In the maintenance grid, ColumnItem binds
        /// CurrentText, ColumnEep binds StrCtrl and ColumnEdit binds StrEdit, and only ColumnEdit
        /// can be edited. In the version grid, ColumnName binds DisplayName and ColumnText binds
        /// Text. It also wires the three button clicks and SetInfoEvent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageOptionMainte));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SplitMainteList = new System.Windows.Forms.SplitContainer();
            this.MainteDataGridView = new SELLEZO.p5069_62.Ctrl.MainteDataGridView();
            this.ColumnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEdit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TextInfo = new SELLEZO.Forms.HtmlTextBox();
            this.DataGridView = new SELLEZO.Forms.AutoScaleDataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.PictSELLEZO = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ButtonUpload = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonDownload = new SELLEZO.Forms.EllipseCheckButton();
            this.ButtonReset = new SELLEZO.Forms.EllipseCheckButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SplitMainteList)).BeginInit();
            this.SplitMainteList.Panel1.SuspendLayout();
            this.SplitMainteList.Panel2.SuspendLayout();
            this.SplitMainteList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainteDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSELLEZO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReset)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitMainteList
            // 
            resources.ApplyResources(this.SplitMainteList, "SplitMainteList");
            this.SplitMainteList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitMainteList.Name = "SplitMainteList";
            // 
            // SplitMainteList.Panel1
            // 
            this.SplitMainteList.Panel1.BackColor = System.Drawing.Color.White;
            this.SplitMainteList.Panel1.Controls.Add(this.MainteDataGridView);
            // 
            // SplitMainteList.Panel2
            // 
            this.SplitMainteList.Panel2.Controls.Add(this.panel1);
            resources.ApplyResources(this.SplitMainteList.Panel2, "SplitMainteList.Panel2");
            // 
            // MainteDataGridView
            // 
            this.MainteDataGridView.AllowUserToAddRows = false;
            this.MainteDataGridView.AllowUserToDeleteRows = false;
            this.MainteDataGridView.AllowUserToResizeRows = false;
            this.MainteDataGridView.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.MainteDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.MainteDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainteDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.MainteDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainteDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.MainteDataGridView, "MainteDataGridView");
            this.MainteDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnItem,
            this.ColumnEep,
            this.ColumnEdit});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.MainteDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.MainteDataGridView.EnableHeadersVisualStyles = false;
            this.MainteDataGridView.EnclosedWidth = 1;
            this.MainteDataGridView.ForceDisplayScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.MainteDataGridView.GridColor = System.Drawing.Color.FromArgb(220, 221, 221);
            this.MainteDataGridView.HighlightBackColor = System.Drawing.Color.FromArgb(0, 116, 190);
            this.MainteDataGridView.HighlightColumnIndexes = (List<int>)resources.GetObject("MainteDataGridView.HighlightColumnIndexes");
            this.MainteDataGridView.HighlightForeColor = System.Drawing.Color.White;
            this.MainteDataGridView.MultiSelect = false;
            this.MainteDataGridView.Name = "MainteDataGridView";
            this.MainteDataGridView.RowHeaderAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.MainteDataGridView.RowHeaderIncrease = 1;
            this.MainteDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainteDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.MainteDataGridView.RowHeadersIsShowArrow = true;
            this.MainteDataGridView.RowHeaderStartIndex = 1;
            this.MainteDataGridView.RowHeadersVisible = false;
            this.MainteDataGridView.RowTemplate.Height = 26;
            this.MainteDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainteDataGridView.SetInfoEvent += new SELLEZO.p5069_62.Ctrl.SetInfoHandler(this.MainteDataGridView_SetInfoEvent);
            // 
            // ColumnItem
            // 
            this.ColumnItem.DataPropertyName = "CurrentText";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.ColumnItem.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnItem, "ColumnItem");
            this.ColumnItem.Name = "ColumnItem";
            this.ColumnItem.ReadOnly = true;
            this.ColumnItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnEep
            // 
            this.ColumnEep.DataPropertyName = "StrCtrl";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.ColumnEep.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColumnEep, "ColumnEep");
            this.ColumnEep.Name = "ColumnEep";
            this.ColumnEep.ReadOnly = true;
            this.ColumnEep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnEdit
            // 
            this.ColumnEdit.DataPropertyName = "StrEdit";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.ColumnEdit.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColumnEdit, "ColumnEdit");
            this.ColumnEdit.Name = "ColumnEdit";
            this.ColumnEdit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(221, 220, 220);
            this.panel1.Controls.Add(this.TextInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // TextInfo
            // 
            this.TextInfo.BackColor = System.Drawing.Color.White;
            this.TextInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TextInfo, "TextInfo");
            this.TextInfo.Name = "TextInfo";
            this.TextInfo.ReadOnly = true;
            // 
            // DataGridView
            // 
            this.DataGridView.AllowUserToAddRows = false;
            this.DataGridView.AllowUserToDeleteRows = false;
            this.DataGridView.AllowUserToResizeRows = false;
            this.DataGridView.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView.ColumnHeadersVisible = false;
            this.DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnText});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.DataGridView, "DataGridView");
            this.DataGridView.ForceDisplayScrollBar = System.Windows.Forms.ScrollBars.None;
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.RowTemplate.Height = 21;
            this.DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.FromArgb(220, 221, 221);
            this.label3.Name = "label3";
            // 
            // PictSELLEZO
            // 
            this.PictSELLEZO.BackgroundImage = Resources.logo;
            resources.ApplyResources(this.PictSELLEZO, "PictSELLEZO");
            this.PictSELLEZO.Name = "PictSELLEZO";
            this.PictSELLEZO.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Resources.icon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.label4.Name = "label4";
            // 
            // ButtonUpload
            // 
            resources.ApplyResources(this.ButtonUpload, "ButtonUpload");
            this.ButtonUpload.BackColor = System.Drawing.Color.White;
            this.ButtonUpload.BackgroundImage = Resources._02_reada;
            this.ButtonUpload.BorderColor = System.Drawing.Color.FromArgb(0, 116, 190);
            this.ButtonUpload.Checked = false;
            this.ButtonUpload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedBackgroundImage = null;
            this.ButtonUpload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.CheckOnClick = false;
            this.ButtonUpload.DisabledBackgroundImage = null;
            this.ButtonUpload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonUpload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.ForeColor = System.Drawing.Color.FromArgb(0, 116, 190);
            this.ButtonUpload.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            this.ButtonUpload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonUpload.Name = "ButtonUpload";
            this.ButtonUpload.RadiusLeft = 15;
            this.ButtonUpload.RadiusRight = 15;
            this.ButtonUpload.TabStop = false;
            this.ButtonUpload.UseVisualStyleBackColor = false;
            this.ButtonUpload.Click += new System.EventHandler(this.ButtonUpload_Click);
            // 
            // ButtonDownload
            // 
            resources.ApplyResources(this.ButtonDownload, "ButtonDownload");
            this.ButtonDownload.BackColor = System.Drawing.Color.White;
            this.ButtonDownload.BackgroundImage = Resources._02_writea;
            this.ButtonDownload.BorderColor = System.Drawing.Color.FromArgb(0, 116, 190);
            this.ButtonDownload.Checked = false;
            this.ButtonDownload.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedBackgroundImage = null;
            this.ButtonDownload.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.CheckOnClick = false;
            this.ButtonDownload.DisabledBackgroundImage = null;
            this.ButtonDownload.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonDownload.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.ForeColor = System.Drawing.Color.FromArgb(0, 116, 190);
            this.ButtonDownload.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            this.ButtonDownload.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.RadiusLeft = 15;
            this.ButtonDownload.RadiusRight = 15;
            this.ButtonDownload.TabStop = false;
            this.ButtonDownload.UseVisualStyleBackColor = false;
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // ButtonReset
            // 
            resources.ApplyResources(this.ButtonReset, "ButtonReset");
            this.ButtonReset.BackColor = System.Drawing.Color.White;
            this.ButtonReset.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.ButtonReset.Checked = false;
            this.ButtonReset.CheckedBackColor = System.Drawing.Color.Empty;
            this.ButtonReset.CheckedBackgroundImage = null;
            this.ButtonReset.CheckedBorderColor = System.Drawing.Color.Empty;
            this.ButtonReset.CheckedForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.CheckOnClick = false;
            this.ButtonReset.DisabledBackgroundImage = null;
            this.ButtonReset.DisabledBorderColor = System.Drawing.Color.Empty;
            this.ButtonReset.DisabledForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.ButtonReset.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 248);
            this.ButtonReset.MouseOverForeColor = System.Drawing.Color.Empty;
            this.ButtonReset.Name = "ButtonReset";
            this.ButtonReset.RadiusLeft = 15;
            this.ButtonReset.RadiusRight = 15;
            this.ButtonReset.TabStop = false;
            this.ButtonReset.UseVisualStyleBackColor = false;
            this.ButtonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.PictSELLEZO);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Name = "panel2";
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "DisplayName";
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ColumnName.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnText
            // 
            this.ColumnText.DataPropertyName = "Text";
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.ColumnText.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.ColumnText, "ColumnText");
            this.ColumnText.Name = "ColumnText";
            this.ColumnText.ReadOnly = true;
            // 
            // PageOptionMainte
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ButtonReset);
            this.Controls.Add(this.ButtonDownload);
            this.Controls.Add(this.ButtonUpload);
            this.Controls.Add(this.SplitMainteList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DataGridView);
            this.Controls.Add(this.panel2);
            this.Name = "PageOptionMainte";
            this.SplitMainteList.Panel1.ResumeLayout(false);
            this.SplitMainteList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitMainteList)).EndInit();
            this.SplitMainteList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainteDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSELLEZO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonReset)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Never assigned in InitializeComponent, which is why Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Version grid, fed by listDatas from versionList.
        /// </summary>
        private SELLEZO.Forms.AutoScaleDataGridView DataGridView;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox PictSELLEZO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Maintenance grid, fed by listMainteDatas from the visible items of mainteList.
        /// </summary>
        private SELLEZO.p5069_62.Ctrl.MainteDataGridView MainteDataGridView;
        private System.Windows.Forms.SplitContainer SplitMainteList;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Help pane filled by MainteDataGridView_SetInfoEvent.
        /// </summary>
        private SELLEZO.Forms.HtmlTextBox TextInfo;
        private SELLEZO.Forms.EllipseCheckButton ButtonUpload;
        private SELLEZO.Forms.EllipseCheckButton ButtonDownload;
        private SELLEZO.Forms.EllipseCheckButton ButtonReset;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEep;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnText;
    }
}
