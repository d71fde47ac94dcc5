/*
 * Shows a grid of device option parameters and moves their values between the grid, a connected
 * Modbus RTU device and backup files. InitParams binds the visible items through a BindingSource
 * and refreshes them. Upload reads every item's registers in one ReadMultipleRegisters frame;
 * download first runs a speed lower-limit check, then writes only the items marked as updated in
 * one WriteMultipleRegisters frame. The download click sets resetFlg and middlePointFlg, which the
 * asynchronous completion handler reads to pick its notice. Load and save go through BackupFile,
 * and FormClosing synchronously checks and, if needed, rewrites a set of coils to report whether
 * communication works.
 */
namespace SELLEZO.p5069_62.Dlg
{
    using SELLEZO.Forms;
    using SELLEZO.p5069_62.Apl;
    using SELLEZO.p5069_62.Ctrl;
    using SELLEZO.p5069_62.Properties;
    using SELLEZO.Serial.Modbus;
    using SELLEZO.Serial.Modbus.Rtu;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PageOptionSetupParameter : SELLEZO.p5069_62.Ctrl.PageSetup
    {
        /// <summary>
        /// Sits between the parameter list and the grid, so ResetBindings(false) on it refreshes
        /// the displayed values without rebuilding the columns.
        /// </summary>
        private readonly BindingSource listDatas = new BindingSource();
        /// <summary>
        /// Shared by every handler here; it stays null until InitParams(param) is called, and
        /// SetClient only forwards the client once it is set.
        /// </summary>
        private SELLEZO.p5069_62.Apl.Parameters parameters;
        private readonly MessageFrames messageList = new MessageFrames(-1, null, null);
        /// <summary>
        /// Set by the download click when any updated item has NeedReset, and read later by
        /// Modbus_DownloadCompleted to choose the notice.
        /// </summary>
        private bool resetFlg;
        /// <summary>
        /// Set by the download click when register 199 reads 1 and the update list has an item at
        /// word address 129 with Length.BH.
        /// </summary>
        private bool middlePointFlg;

        /// <summary>
        /// Raised after a successful write, once the grid has been reloaded from the device-side
        /// parameters.
        /// </summary>
        public event EventHandler<EventArgs> WriteParametersCompleted;

        public PageOptionSetupParameter()
        {
            this.InitializeComponent();
            this.InitToolTip();
            // Runs after InitializeComponent because it scales the grid that the designer code
            // creates.
            this.ApplyDpiScale();
        }

        /// <summary>
        /// Re-runs the binding with the stored parameters and does nothing if none has been set
        /// yet.
        /// </summary>
        public void InitParams()
        {
            if (parameters != null)
            {
                InitParams(parameters);
            }
        }

        public void InitParams(SELLEZO.p5069_62.Apl.Parameters param)
        {
            parameters = param;
            // Only VisibleList is bound, so hidden items never appear in the grid, although upload
            // and file load still process all items.
            listDatas.DataSource = param.Items.VisibleList;
            ParamDataGridView.DataSource = listDatas;
            if (parameters != null)
            {
                // UpdateParameters runs before ResetBindings so that the grid redraws with the
                // refreshed values.
                parameters.UpdateParameters();
                listDatas.ResetBindings(false);
            }
        }

        public override void SetClient(SELLEZO.Serial.Modbus.Rtu.Client client)
        {
            base.SetClient(client);
            if (parameters != null)
            {
                // Passes the new client on so the parameters and this page talk through the same
                // connection.
                parameters.Client = client;
            }
        }

        public override void ApplyCulture()
        {
            base.ApplyCulture();
            // Refreshes the info text and the combo cell values so that both pick up the newly
            // applied culture resources.
            ParamDataGridView.SetInfo();
            ParamDataGridView.UpdateDataGridComboValue();
        }

        public void ApplyDpiScale()
        {
            ParamDataGridView.ApplyDpiScale();
        }

        protected override void InitToolTip()
        {
            this.ToolHint.SetToolTip(ButtonUpload, Resources.ToolTipButtonUpload, Resources.ToolTipButtonUploadTitle);
            this.ToolHint.SetToolTip(ButtonDownload, Resources.ToolTipButtonDownload, Resources.ToolTipButtonDownloadTitle);
            this.ToolHint.SetToolTip(ButtonLoad, Resources.ToolTipButtonLoad, Resources.ToolTipButtonLoadTitle);
            this.ToolHint.SetToolTip(ButtonSave, Resources.ToolTipButtonSave, Resources.ToolTipButtonSaveTitle);
            base.UpdateToolHintSetup();
        }

        /// <summary>
        /// Keeps the title in Tag and shows the HTML info for the grid row that raised the event.
        /// </summary>
        private void ParamDataGridView_SetInfoEvent(object sender, SetInfoEventArgs e)
        {
            TextInfo.Tag = e.Title;
            TextInfo.HtmlText = e.Info;
        }

        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();
            // The refresh work runs only when the page becomes visible, not when it is hidden.
            if (this.Visible)
            {
                parameters?.UpdateUnit();
                UpdateToolHintSetup();
                ParamDataGridView.RefreshVerticalShowScrollBar();
            }
        }

        private void ButtonScreenShot_Click(object sender, EventArgs e)
        {
            ParamDataGridView.GetFullScreenShot(SplitParamList.Panel1);
        }

        private void ButtonUpload_Click(object sender, EventArgs e)
        {
            bool uploadFlg = true;
            // When the setting is on, Cancel (Button2) is the default button, so pressing Enter
            // does not start a read; when it is off, the read starts at once.
            if (Settings.Default.IsShowUpDownloadMessage)
            {
                uploadFlg = TopMostMessageBox.Show(Resources.MsgConfirmUpload, Resources.MsgInfoTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }

            if (uploadFlg)
            {
                // One frame carries a query entry per item, each giving the start address and word
                // count, so all registers are read in a single request.
                MessageFrame frame = new SELLEZO.Serial.Modbus.ReadMultipleRegisters();
                foreach (SELLEZO.p5069_62.Apl.Parameter item in parameters.Items)
                {
                    frame.SetQueryInformation((ushort)item.WordAddressDec, (ushort)item.Word);
                }
                Client.SendMessages(new MessageFrames(-1, Modbus_UploadCompleted, null)
                {
                    frame
                });
            }
        }

        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            bool downLoadFlg = true;
            if (Settings.Default.IsShowUpDownloadMessage)
            {
                downLoadFlg = TopMostMessageBox.Show(Resources.MsgConfirmDownload, Resources.MsgInfoTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            if (downLoadFlg)
            {
                // Only items whose Status is Update are written; if there are none, nothing is
                // sent and no message appears.
                var updateList = parameters.Items.Where(i => i.Status == SELLEZO.p5069_62.Apl.Status.Update).ToList();
                if (updateList != null && 0 < updateList.Count)
                {
                    // The check uses the edited values and runs before ApplyEdit, so a rejected
                    // edit leaves the parameters unapplied.
                    if (IsOutRangeSpeedLowerLimit(updateList))
                    {
                        TopMostMessageBox.Show(Resources.MsgInvalidSpeedLowerLimit,
                            Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Both flags are computed from the pre-send state on every download with
                    // updates, which overwrites any value left from an earlier send.
                    middlePointFlg = Client.Register.ReadWord(199) == 1 &&
                                     0 < updateList.Where(i => i.WordAddressDec == 129 && i.Length == Length.BH).Count();
                    resetFlg = 0 < updateList.Where(i => i.NeedReset).Count();
                    parameters.ApplyEdit();
                    MessageFrame frame = new SELLEZO.Serial.Modbus.WriteMultipleRegisters();
                    foreach (SELLEZO.p5069_62.Apl.Parameter item in updateList)
                    {
                        // The payload for each item is read from Client.Register after ApplyEdit,
                        // using the item's address and word count, not taken from the item itself.
                        frame.SetQueryInformation((ushort)item.WordAddressDec, (ushort)item.Word,
                            Client.Register.Read(item.WordAddressDec, item.Word));
                    }
                    // The derived range registers are added to the same frame, so they go out in
                    // one request with the edited values.
                    AddExtraCommand(frame, updateList);
                    Client.SendMessages(new MessageFrames(-1, Modbus_DownloadCompleted, null)
                    {
                        frame
                    });
                }
            }
        }

        /// <summary>
        /// For each of the three bases 0x412, 0x422 and 0x432 (spaced 0x10), this writes a pair of
        /// dwords eight words above the base: base minus the value at 0x6A, then base plus it. For
        /// example, if 0x412 holds 1000 and 0x6A holds 50, then 0x41A gets 950 and 0x41C gets 1050.
        /// The values are read from the register map after ApplyEdit has run.
        /// </summary>
        private void AddExtraCommand(MessageFrame msg, List<SELLEZO.p5069_62.Apl.Parameter> updateList)
        {
            // The extra writes happen only when the update list contains the item at word address
            // 0x6A.
            var areaWidthList = updateList.Where(i => i.WordAddressDec == 0x6A).ToList();
            if (0 < areaWidthList.Count())
            {
                msg.SetQueryInformation((ushort)0x41A, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x412) - Client.Register.ReadDWord(0x6A)));
                msg.SetQueryInformation((ushort)0x41C, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x412) + Client.Register.ReadDWord(0x6A)));
                msg.SetQueryInformation((ushort)0x42A, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x422) - Client.Register.ReadDWord(0x6A)));
                msg.SetQueryInformation((ushort)0x42C, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x422) + Client.Register.ReadDWord(0x6A)));
                msg.SetQueryInformation((ushort)0x43A, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x432) - Client.Register.ReadDWord(0x6A)));
                msg.SetQueryInformation((ushort)0x43C, (ushort)2,
                    Mac.IntToBytes<int>(Client.Register.ReadDWord(0x432) + Client.Register.ReadDWord(0x6A)));
            }
        }

        /// <summary>
        /// Returns true when the edited value at 0x4E is above any active step speed. Example: if
        /// 0xC7 reads 1, steps 0x411, 0x421 and 0x431 are checked; for the first two, 0x418 or
        /// 0x428 is also checked when 0x416 or 0x426 is nonzero.
        /// </summary>
        private bool IsOutRangeSpeedLowerLimit(List<SELLEZO.p5069_62.Apl.Parameter> updateList)
        {
            var speedLowerLimitList = updateList.Where(i => i.WordAddressDec == 0x4E).ToList();
            if (0 < speedLowerLimitList.Count())
            {
                // RawEdit is the edited value, not the applied one, because ApplyEdit has not run
                // yet at this point.
                long speedLowerLimitVal = speedLowerLimitList[0].RawEdit;
                // Register 0xC7 equal to 1 selects three steps; any other value selects two.
                var stepCount = Client.Register.ReadWord(0xC7) == 1 ? 3 : 2;
                for (int i = 0; i < stepCount; i++)
                {
                    var speedAddress = (ushort)(0x411 + i * 0x10);
                    if (speedLowerLimitVal > Client.Register.ReadWord<uint>((uint)speedAddress))
                    {
                        return true;
                    }
                    // Steps 0x411 and 0x421 have a second speed at offset 8, checked only when the
                    // word at offset 5 is nonzero; the third step (i equal to 2) never has one.
                    if (i < 2 && 0 < Client.Register.ReadWord<uint>((uint)(ushort)(0x416 + i * 0x10)))
                    {
                        speedAddress = (ushort)(0x418 + i * 0x10);
                        if (Client.Register.ReadWord<uint>((uint)speedAddress) < speedLowerLimitVal)
                        {
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        private void Modbus_DownloadCompleted(object sender, ReceiveEventArgs e)
        {
            if (e.ErrorCode == default(ErrorCode))
            {
                // Reloads the grid before raising WriteParametersCompleted, so subscribers see the
                // refreshed values.
                InitParams(parameters);
                WriteParametersCompleted?.Invoke(sender, new EventArgs());
                // At most one notice appears, and the midpoint-and-reset case takes priority over
                // either flag alone. The plain completion message appears only when neither flag
                // is set and the setting allows it.
                if (middlePointFlg && resetFlg)
                {
                    TopMostMessageBox.Show(Resources.MsgNeedResetMidPoint, Resources.MsgInfoTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (middlePointFlg)
                {
                    TopMostMessageBox.Show(Resources.MsgNeedMidPoint, Resources.MsgInfoTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (resetFlg)
                {
                    TopMostMessageBox.Show(Resources.MsgNeedReset, Resources.MsgInfoTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    resetFlg = false;
                }
                else
                {
                    if (Settings.Default.IsShowUpDownloadMessage)
                    {
                        TopMostMessageBox.Show(Resources.MsgCompleted, Resources.MsgInfoTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // Any error code from the write triggers ReloadClient, and the grid is not
                // reloaded.
                ReloadClient();
            }
        }

        public PageBackEventArgs.CommsStatus FormClosing()
        {
            return SetTestMode();
        }

        /// <summary>
        /// Returns Normal if coil 0x30 already reads true or if the coil write batch succeeds. A
        /// null Client or any failed exchange leaves isOffline true, so the result is Offline.
        /// </summary>
        private PageBackEventArgs.CommsStatus SetTestMode()
        {
            bool isOffline = true;
            var commMode = MessageFrame.New(FunctionCode.ReadForcedSingleCoils);
            commMode.SetQueryInformation((ushort)0x30, (ushort)1);

            // With a null Client the null-conditional yields null, which does not equal
            // default(ErrorCode), so readOk is false.
            bool readOk = Client?.SyncDeliverMessage(new MessageFrames(-1, null, null) { commMode }) == default(ErrorCode);

            if (readOk)
            {
                if (Client?.Coils.ReadOutData(0x30, 1)[0] ?? false)
                {
                    isOffline = false;
                }
                else
                {
                    var modeEnable = MessageFrame.New(FunctionCode.WriteForcedSingleCoils);
                    modeEnable.SetQueryInformation((ushort)0x31, false);
                    modeEnable.SetQueryInformation((ushort)0x18, false);

                    var testData = MessageFrame.New(FunctionCode.WriteMultipleForcedSingleCoils);
                    testData.SetQueryInformation((ushort)0x1A, (ushort)8, new List<bool>
                    {
                        false, false, false, false, false, false, false, false
                    });

                    var modeRestore = MessageFrame.New(FunctionCode.WriteForcedSingleCoils);
                    modeRestore.SetQueryInformation((ushort)0x30, true);
                    modeRestore.SetQueryInformation((ushort)0x19, true);

                    // The three frames go in one synchronous batch in this order: the mode coils
                    // are cleared, the eight coils from 0x1A are zeroed, then 0x30 and 0x19 are
                    // set.
                    if (Client?.SyncDeliverMessage(new MessageFrames(-1, null, null) { modeEnable, testData, modeRestore }) == default(ErrorCode))
                    {
                        isOffline = false;
                    }
                }
            }
            return isOffline ? SELLEZO.p5069_62.Ctrl.PageBackEventArgs.CommsStatus.Offline :
                SELLEZO.p5069_62.Ctrl.PageBackEventArgs.CommsStatus.Normal;
        }

        private void Modbus_ReceiveCompleted(object sender, ReceiveEventArgs e)
        {
            if (e.ErrorCode != default(ErrorCode))
            {
                ReloadClient();
            }
        }

        private void Modbus_UploadCompleted(object sender, ReceiveEventArgs e)
        {
            // On success the completion message appears before InitParams reloads the grid from
            // the values just read.
            if (e.ErrorCode == default(ErrorCode))
            {
                if (Settings.Default.IsShowUpDownloadMessage)
                {
                    TopMostMessageBox.Show(Resources.MsgCompleted, Resources.MsgInfoTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                InitParams(parameters);
            }
            else
            {
                ReloadClient();
            }
        }
        /// <summary>
        /// Produces a bracketed header taken from the parent's Text, then one "text=value" line per
        /// visible item.
        /// </summary>
        public List<string> GetExportSource()
        {
            var result = new List<string>
            {
                $"[{Parent.Text}]"
            };
            foreach (SELLEZO.p5069_62.Apl.Parameter item in parameters.Items.VisibleList)
            {
                result.Add($"{item.CurrentText}={item.StrCtrl}");
            }
            return result;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        public void SaveFile()
        {
            SELLEZO.p5069_62.Apl.BackupFile backupFile = new SELLEZO.p5069_62.Apl.BackupFile();
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Backup File(*.eacbkp) | *.eacbkp;*.EACBKP",
                FilterIndex = 1,
                Title = Resources.FileSaveTitle,
                RestoreDirectory = true,
            };
            // Writes only if the user confirms; in every case the dialog is disposed afterwards.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                backupFile.Write(dialog.FileName, parameters);
            }
            dialog.Dispose();
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            LoadFile();
        }

        public void LoadFile()
        {
            OpenFileDialog openDialog = new OpenFileDialog
            {
                Filter = "Backup File(*.eacbkp) | *.eacbkp;*.EACBKP",
                FilterIndex = 1,
                Title = Resources.FileOpenTitle,
                RestoreDirectory = true
            };
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                SELLEZO.p5069_62.Apl.BackupFile backupFile = new SELLEZO.p5069_62.Apl.BackupFile();
                // The && short-circuit skips CheckFileReadRestriction when Read fails, and the
                // values are applied only when both return true.
                if (backupFile.Read(openDialog.FileName, this.Client) && backupFile.CheckFileReadRestriction(this.Client))
                {
                    SetFileParameter(backupFile);
                }
            }
            openDialog.Dispose();
        }

        /// <summary>
        /// Applies file values to every item, including hidden ones. Each lookup starts from an
        /// empty string that GetOptionParameterValue may replace through ref, and a single
        /// ResetBindings then refreshes the grid.
        /// </summary>
        private void SetFileParameter(SELLEZO.p5069_62.Apl.BackupFile file)
        {
            foreach (SELLEZO.p5069_62.Apl.Parameter item in parameters.Items)
            {
                string value = string.Empty;
                file.GetOptionParameterValue(item.WordAddressDec, item.Length, ref value);
                item.SetFileParameter(value);
            }
            listDatas.ResetBindings(false);
        }
    }
}
