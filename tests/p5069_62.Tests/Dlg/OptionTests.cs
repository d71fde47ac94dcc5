/*
 * Runs the option dialog against the simulated controller and checks what reaches the controller
 * registers, the main window and the saved settings. Show opens the connected main window and
 * installs a message box answerer that records each text into shown. InOptions queues the test
 * steps on the UI thread before clicking the dialog's open button, so the steps run while the
 * dialog pumps messages. The queued block closes the dialog when the steps end, and any exception
 * is thrown again once the click returns. Tests that change a saved choice (unit, language,
 * messages, hints) put it back in finally, so later tests again see mm, English, messages and
 * hints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Dlg;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Simulation;
using Xunit;
using CheckBox = System.Windows.Forms.CheckBox;
using RadioButton = System.Windows.Forms.RadioButton;

namespace SELLEZO.p5069_62.Tests.Dlg
{
    /// <summary>
    /// The option dialog as the setup page opens it, on the simulated controller.
    /// </summary>
    public class OptionTests
    {
        /// <summary>
        /// The one simulated controller that every test shares. Values written here are what the
        /// dialog uploads, and values the dialog downloads are read back here.
        /// </summary>
        private static ActuatorController Sim => ActuatorController.Instance;

        /// <summary>
        /// Texts of the message boxes answered since the last Clear. Show's answerer adds to it,
        /// and Click clears it before each button press.
        /// </summary>
        private readonly List<string> shown = new List<string>();

        /// <summary>
        /// Opens the dialog with the setup page's button, runs the steps while it is shown, then
        /// closes it as its Close button does.
        /// </summary>
        private static void InOptions(DlgMain main, Action<DlgOptionSetup> steps, string button = "ButtonOption")
        {
            // Starts as null so the finally block skips Close when the wait for the dialog fails.
            DlgOptionSetup dlg = null;
            // Controls.Find searches all descendants, and [0] takes the first control with that
            // name.
            Control open = main.pageEasySetup.Controls.Find(button, true)[0];
            // PerformClick does nothing on a disabled button, so the test waits until the page has
            // enabled it.
            Assert.True(Connected.WaitFor(() => open.Enabled));
            Exception error = null;
            // BeginInvoke only queues the delegate. It runs when the UI thread next pumps
            // messages, which happens inside the dialog opened by the click below.
            main.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Only a visible DlgOptionSetup counts, so a hidden instance left among the
                    // open forms is never taken.
                    Assert.True(Connected.WaitFor(() => (dlg = Application.OpenForms.OfType<DlgOptionSetup>().FirstOrDefault(f => f.Visible)) != null));
                    steps(dlg);
                }
                catch (Exception ex)
                {
                    // The exception is kept rather than thrown, because inside the message loop it
                    // would not reach the test method.
                    error = ex;
                }
                finally
                {
                    // Closing the dialog ends the click's wait, so PerformClick can return even
                    // after a failure.
                    dlg?.Close();
                }
            }));
            ((Button)open).PerformClick();
            // Set only when a step or the wait failed.
            if (error != null)
            {
                // ExceptionDispatchInfo throws the step's exception again with its original stack
                // trace, so the failure points into the test body.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Returns the first descendant with that name. The cast throws if that control is of
        /// another type.
        /// </summary>
        private static T Find<T>(Control page, string name) where T : Control
        {
            return (T)page.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Each option page sits in a TabPage inside a TabControl, so its parent's parent is the
        /// tab control. The wait makes sure the page is shown before its grid is read.
        /// </summary>
        private static void ShowTab(Control page)
        {
            ((TabControl)page.Parent.Parent).SelectedTab = (TabPage)page.Parent;
            Assert.True(Connected.WaitFor(() => page.Visible));
        }

        /// <summary>
        /// Finds the first grid row whose bound item has the given word address. A Parameter row is
        /// used directly, and a Maintenance row by its Setting. For example, address 0x30 gives the
        /// parameter row the tests leave at 10 (jog speed).
        /// </summary>
        private static DataGridViewRow Row(Control page, string grid, uint address)
        {
            return Find<DataGridView>(page, grid).Rows.Cast<DataGridViewRow>().First(r =>
                (r.DataBoundItem as Parameter ?? (r.DataBoundItem as Maintenance)?.Setting).WordAddressDec == address);
        }

        /// <summary>
        /// Answers every box with OK (or Yes) and notes its text.
        /// </summary>
        private DlgMain Show()
        {
            // Opens the main window connected to the simulator.
            DlgMain main = Connected.Show();
            // Replaces any earlier answerer. A Yes/No box gets Yes and any other box gets OK, so
            // every confirmation lets the job go on.
            TopMostMessageBox.Answer = (text, caption, buttons) =>
            {
                shown.Add(text);
                return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            };
            return main;
        }

        /// <summary>
        /// Presses the button and waits until the given message has been shown. On a timeout, the
        /// failure text lists every message seen, joined by " / ".
        /// </summary>
        private void Click(Control page, string button, string message)
        {
            shown.Clear();
            Find<Button>(page, button).PerformClick();
            Assert.True(Connected.WaitFor(() => shown.Contains(message)), string.Join(" / ", shown));
        }

        /// <summary>
        /// Switching the unit to inch relabels the easy setup page at once and shows the parameters
        /// in inches. Switching back to mm restores the label.
        /// </summary>
        [Fact]
        public void InchSwitchesTheSetupPageLabels()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    // Checking the radio button alone is enough; no save or close is needed before
                    // the main window follows.
                    Find<RadioButton>(dlg.pageOptionSetupBasic, "RadioInch").Checked = true;
                    try
                    {
                        Assert.Equal("inch", Find<Label>(main.pageEasySetup, "LabelPositionUnit").Text);

                        // Values rounded to inches are not taken for edits.
                        ShowTab(dlg.pageOptionSetupParameter);
                        // Word 0x6A is the step area that the download test sets with "2.00". Here
                        // column 2 holds the shown value and column 3 its unit.
                        DataGridViewRow area = Row(dlg.pageOptionSetupParameter, "ParamDataGridView", 0x6A);
                        Assert.Equal(new object[] { "0.039", "inch" }, new[] { area.Cells[2].Value, area.Cells[3].Value });
                        // Every row must still be NotChanged, so the conversion to inches marks no
                        // row as edited.
                        Assert.All(Find<DataGridView>(dlg.pageOptionSetupParameter, "ParamDataGridView").Rows.Cast<DataGridViewRow>(),
                            r => Assert.Equal(Status.NotChanged, ((Parameter)r.DataBoundItem).Status));
                    }
                    finally
                    {
                        // Put back in finally, so a failed assertion cannot leave inch saved for
                        // later tests.
                        Find<RadioButton>(dlg.pageOptionSetupBasic, "RadioMm").Checked = true;
                    }
                    Assert.Equal("mm", Find<Label>(main.pageEasySetup, "LabelPositionUnit").Text);
                });
            }
        }

        /// <summary>
        /// Choosing Japanese relabels the dialog, its grids, the export and the main window, and
        /// the choice survives a reload of the settings.
        /// </summary>
        [Fact]
        public void JapaneseChangesTheCaptionsAndIsKeptForTheNextStart()
        {
            // The thread cultures and the saved language are kept here and restored in finally,
            // because the language choice changes them for the whole process.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            string language = Settings.Default.Language;
            try
            {
                using (DlgMain main = Show())
                {
                    InOptions(main, dlg =>
                    {
                        Label header = Find<Label>(dlg.pageOptionSetupBasic, "label1");
                        int width = header.Width;
                        var combo = Find<System.Windows.Forms.ComboBox>(dlg.pageOptionSetupBasic, "CmbLanguage");
                        // Setting SelectedValue does not raise SelectionChangeCommitted (WinForms
                        // raises it only for a user's choice), so the protected raiser is invoked
                        // by reflection.
                        combo.SelectedValue = "ja";
                        typeof(System.Windows.Forms.ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(combo, new object[] { EventArgs.Empty });

                        // The generated Resources class now returns Japanese strings, so the
                        // resource culture itself was switched, not just the shown captions.
                        Assert.Equal("完了しました。", Resources.MsgCompleted);
                        Assert.Equal("単位", header.Text);
                        Assert.Equal("基本設定", dlg.pageOptionSetupBasic.Parent.Text);
                        Assert.Equal("オプション", Find<Button>(main.pageEasySetup, "ButtonOption").Text);
                        // Word 0x81 is the mounting direction row; column 0 shows its name.
                        Assert.Equal("モータ取付方向", Row(dlg.pageOptionSetupParameter, "ParamDataGridView", 0x81).Cells[0].FormattedValue);
                        Assert.Equal("・アクチュエータ", ((VersionDefine)Find<DataGridView>(dlg.pageOptionMainte, "DataGridView").Rows[0].DataBoundItem).DisplayName);
                        // The export is built from the same resources, so its lines change
                        // language too.
                        Assert.Contains("アクチュエータ=1.00", dlg.GetExportSource());

                        // Pages still fill their hosts, and the setup page keeps its mode.
                        Assert.Equal(width, header.Width);
                        Assert.Equal(0, Find<System.Windows.Forms.ComboBox>(main.pageEasySetup, "ComboMode").SelectedIndex);
                    });
                    // Reload reads the stored settings again, so "ja" here proves that the choice
                    // was saved and not only held in memory.
                    Settings.Default.Reload();
                    Assert.Equal("ja", Settings.Default.Language);

                    // An upload ends on the link's thread; its captions keep the chosen language.
                    Settings.Default.IsShowUpDownloadMessage = false;
                    // Word 1057 is the speed that Chart0 shows, so an upload should bring 70 into
                    // its field.
                    Sim.WriteRegister(1057, 70);
                    Find<Button>(main.pageEasySetup, "ButtonUpload").PerformClick();
                    var velocity = Find<AdvChart>(Find<Control>(main.pageEasySetup, "doubleSolenoidModeSetup1"), "Chart0").TextVelocity;
                    // The edit value reaching 70 shows that the upload has finished before its
                    // caption is checked.
                    Assert.True(Connected.WaitFor(() => velocity.EditValue == 70M));
                    Assert.Equal("速度 [mm/s]", velocity.Text);
                }
                // A connect window created after the main window closes also starts in Japanese.
                using (var top = new DlgTop())
                {
                    top.Show();
                    Assert.Equal("接続", top.Controls.OfType<Button>().Single().Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                // With a null Culture, the generated resource class goes back to following the
                // thread's UI culture.
                Resources.Culture = null;
                Settings.Default.Language = language;
                // Saved so the next test and the next run start in the earlier language.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// With messages on, an upload asks for confirmation and reports completion. With messages
        /// off, it shows no box at all.
        /// </summary>
        [Fact]
        public void WithoutMessagesAnUploadAsksNothing()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    ShowTab(dlg.pageOptionSetupParameter);
                    Click(dlg.pageOptionSetupParameter, "ButtonUpload", Resources.MsgCompleted);
                    // The confirmation comes before the completion message.
                    Assert.Equal(Resources.MsgConfirmUpload, shown[0]);

                    // ChkMsg turns the upload and download messages on and off.
                    Find<CheckBox>(dlg.pageOptionSetupBasic, "ChkMsg").Checked = false;
                    try
                    {
                        Sim.WriteRegister(0x30, 25);
                        shown.Clear();
                        Find<Button>(dlg.pageOptionSetupParameter, "ButtonUpload").PerformClick();
                        // Column 1 holds the controller's value. Once it reads the new 25, the
                        // upload is done, so the empty check below is not made too early.
                        Assert.True(Connected.WaitFor(() => "25".Equals(Row(dlg.pageOptionSetupParameter, "ParamDataGridView", 0x30).Cells[1].Value)));
                        Assert.Empty(shown);
                    }
                    finally
                    {
                        Find<CheckBox>(dlg.pageOptionSetupBasic, "ChkMsg").Checked = true;
                    }
                });
            }
        }

        /// <summary>
        /// Turning hints off on the dialog deactivates the tooltips on pages of both the main
        /// window and the dialog.
        /// </summary>
        [Fact]
        public void HintsOffReachTheOtherPages()
        {
            using (DlgMain main = Show())
            {
                // ToolHint is a non-public instance property of the PageSetup base, so the same
                // PropertyInfo reads it from any page.
                PropertyInfo hint = typeof(PageSetup).GetProperty("ToolHint", BindingFlags.NonPublic | BindingFlags.Instance);
                InOptions(main, dlg =>
                {
                    Find<CheckBox>(dlg.pageOptionSetupBasic, "ChkHint").Checked = false;
                    try
                    {
                        Assert.False(((ToolTip)hint.GetValue(main.pageMonitor)).Active);
                        Assert.False(((ToolTip)hint.GetValue(dlg.pageOptionMainte)).Active);
                    }
                    finally
                    {
                        Find<CheckBox>(dlg.pageOptionSetupBasic, "ChkHint").Checked = true;
                    }
                    // Re-checking the box activates the hints again.
                    Assert.True(((ToolTip)hint.GetValue(main.pageMonitor)).Active);
                });
            }
        }

        /// <summary>
        /// Editing the jog speed and the step area, then downloading, writes both and moves the
        /// area limits around each step.
        /// </summary>
        [Fact]
        public void AnEditedParameterIsDownloadedWithTheAreaAroundEachStep()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    PageOptionSetupParameter page = dlg.pageOptionSetupParameter;
                    ShowTab(page);
                    // Column 2 is the edit value, and the text is parsed as typed.
                    Row(page, "ParamDataGridView", 0x30).Cells[2].Value = "20";
                    Row(page, "ParamDataGridView", 0x6A).Cells[2].Value = "2.00";
                    Click(page, "ButtonDownload", Resources.MsgCompleted);
                    Assert.Equal(Resources.MsgConfirmDownload, shown[0]);
                    Assert.Equal(20, Sim.ReadRegister(0x30));
                    // The area is stored in hundredths: "2.00" becomes 200.
                    Assert.Equal(200, Sim.ReadDWord(0x6A));
                    // Each pair is one step's position minus and plus the new 200. For the step at
                    // 10000 that gives 9800 and 10200, and for 5000 it gives 4800 and 5200.
                    Assert.Equal(new[] { -200, 200, 9800, 10200, 4800, 5200 },
                        new[] { 0x41A, 0x41C, 0x42A, 0x42C, 0x43A, 0x43C }.Select(Sim.ReadDWord));
                });
            }
        }

        /// <summary>
        /// An out-of-range edit is shown in red and never written, and a speed lower limit above a
        /// step's speed is refused.
        /// </summary>
        [Fact]
        public void ValuesOutsideTheirLimitsAreNotDownloaded()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    PageOptionSetupParameter page = dlg.pageOptionSetupParameter;
                    ShowTab(page);
                    DataGridViewCell jog = Row(page, "ParamDataGridView", 0x30).Cells[2];
                    // 51 is over the jog speed limit.
                    jog.Value = "51";
                    Assert.Equal(System.Drawing.Color.Red, FormattedColor(jog));
                    Find<Button>(page, "ButtonDownload").PerformClick();
                    // WaitFor with a condition that never holds is a 300 ms pause, giving a
                    // download time to happen if it were going to.
                    Connected.WaitFor(() => false, 300);
                    // The register keeps its default 10.
                    Assert.Equal(10, Sim.ReadRegister(0x30));

                    // The speed lower limit may not exceed a step's speed (100).
                    jog.Value = "10";
                    // Word 0x4E is the speed lower limit, and its default on the controller is 50.
                    Row(page, "ParamDataGridView", 0x4E).Cells[2].Value = "101";
                    Click(page, "ButtonDownload", Resources.MsgInvalidSpeedLowerLimit);
                    Assert.Equal(50, Sim.ReadRegister(0x4E));
                    Row(page, "ParamDataGridView", 0x4E).Cells[2].Value = "100";
                    // A limit equal to the step speed (100) is accepted.
                    Click(page, "ButtonDownload", Resources.MsgCompleted);
                    Assert.Equal(100, Sim.ReadRegister(0x4E));
                });
            }
        }

        /// <summary>
        /// Builds the formatting arguments that painting would use and runs the grid's protected
        /// OnCellFormatting, so its CellFormatting handlers set the colour. The inherited style is
        /// cloned, so a handler changes only this copy.
        /// </summary>
        private static System.Drawing.Color FormattedColor(DataGridViewCell cell)
        {
            var e = new DataGridViewCellFormattingEventArgs(cell.ColumnIndex, cell.RowIndex, cell.Value, typeof(string), cell.InheritedStyle.Clone());
            typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell.DataGridView, new object[] { e });
            return e.CellStyle.ForeColor;
        }

        /// <summary>
        /// The mounting direction row shows its option text. Changing it asks for a restart, or for
        /// a new middle position in closed center mode.
        /// </summary>
        [Fact]
        public void AChoiceShowsItsTextAndAMountingChangeAsksForARestart()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    PageOptionSetupParameter page = dlg.pageOptionSetupParameter;
                    ShowTab(page);
                    DataGridViewCell direction = Row(page, "ParamDataGridView", 0x81).Cells[2];
                    Assert.Equal("Normal", direction.FormattedValue);
                    // ParseFormattedValue maps the shown text back to the stored value, so
                    // "Reverse" becomes "1".
                    direction.Value = direction.ParseFormattedValue("Reverse", direction.InheritedStyle, null, null);
                    Assert.Equal("1", direction.Value);
                    Click(page, "ButtonDownload", Resources.MsgNeedReset);
                    // The direction sits in the high byte of word 0x81.
                    Assert.Equal(1, Sim.ReadRegister(0x81) >> 8);
                    // The cell is still an OptionCell after the download, so the row keeps showing
                    // texts.
                    Assert.IsType<OptionCell>(Row(page, "ParamDataGridView", 0x81).Cells[2]);

                    // In closed center mode the middle position is to be taught again as well.
                    main.pageEasySetup.Client.Register.Write(199, 1, new byte[] { 0, 1 });
                    // Back to "0", which shows as Normal.
                    Row(page, "ParamDataGridView", 0x81).Cells[2].Value = "0";
                    Click(page, "ButtonDownload", Resources.MsgNeedResetMidPoint);
                    Assert.Equal(0, Sim.ReadRegister(0x81) >> 8);
                });
            }
        }

        /// <summary>
        /// A backup written from the dialog's parameters, when imported, fills the edit column and
        /// leaves the controller column alone.
        /// </summary>
        [Fact]
        public void ASavedBackupLoadsAsEditValues()
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                using (DlgMain main = Show())
                {
                    InOptions(main, dlg =>
                    {
                        PageOptionSetupParameter page = dlg.pageOptionSetupParameter;
                        ShowTab(page);
                        // The page's parameter set is private, so it is read by reflection to
                        // write the backup with the current jog speed of 10.
                        var parameters = (Parameters)typeof(PageOptionSetupParameter).GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                        new BackupFile().Write(file, parameters);
                        // The controller now differs from the file: jog speed 25.
                        Sim.WriteRegister(0x30, 25);
                        Click(page, "ButtonUpload", Resources.MsgCompleted);

                        var backup = new BackupFile();
                        // Read loads the file and CheckFileReadRestriction must also accept it for
                        // this controller before the values may be used.
                        Assert.True(backup.Read(file, page.Client) && backup.CheckFileReadRestriction(page.Client));
                        // SetFileParameter is what the import button does once its file dialog is
                        // answered.
                        typeof(PageOptionSetupParameter).GetMethod("SetFileParameter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { backup });
                        DataGridViewRow jog = Row(page, "ParamDataGridView", 0x30);
                        // Column 1 keeps the controller's 25 and column 2 takes the file's 10, so
                        // the row is marked Update as an edit.
                        Assert.Equal(new object[] { "25", "10" }, new[] { jog.Cells[1].Value, jog.Cells[2].Value });
                        Assert.Equal(Status.Update, ((Parameter)jog.DataBoundItem).Status);
                    });
                }
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void TheMaintenancePageShowsTheVersionsOfController()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    var versions = Find<DataGridView>(dlg.pageOptionMainte, "DataGridView").Rows.Cast<DataGridViewRow>()
                        .Select(r => ((VersionDefine)r.DataBoundItem).Text);
                    // Mac.AppliVersion is this program's own version. The other entries are what
                    // the simulator reports.
                    Assert.Equal(new[] { "1.00", Mac.AppliVersion, "1.00", "1.2.3", "00123456 1", "PCB0001" }, versions);
                });
            }
        }

        /// <summary>
        /// Opening the dialog with the warning button shows the maintenance page at once, and its
        /// values refresh while it stays open.
        /// </summary>
        [Fact]
        public void TheWarningButtonShowsLiveMaintenanceValues()
        {
            using (DlgMain main = Show())
            {
                // Set before opening, so the dialog already has these values when it starts.
                Sim.WriteRegister(0x9059, 2);
                Sim.WriteDWord(0x9022, 7);
                InOptions(main, dlg =>
                {
                    // No ShowTab is needed: this button opens the dialog on the maintenance page.
                    Assert.True(dlg.pageOptionMainte.Visible);
                    DataGridView grid = Find<DataGridView>(dlg.pageOptionMainte, "MainteDataGridView");
                    Assert.True(Connected.WaitFor(() => "7 times".Equals(grid.Rows[1].Cells[1].FormattedValue)));
                    Sim.WriteDWord(0x9022, 8);
                    // Nothing here uploads or presses a button, so the new 8 can only come from
                    // the page re-reading the controller; it gets up to 3000 ms.
                    Assert.True(Connected.WaitFor(() => "8 times".Equals(grid.Rows[1].Cells[1].FormattedValue), 3000));
                }, "ButtonWarn");
            }
        }

        /// <summary>
        /// Maintenance settings come from the controller into the edit column on upload and go back
        /// on download.
        /// </summary>
        [Fact]
        public void MaintenanceSettingsAreUploadedAndDownloaded()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    PageOptionMainte page = dlg.pageOptionMainte;
                    ShowTab(page);
                    Sim.WriteDWord(0x72, 1000);
                    Click(page, "ButtonUpload", Resources.MsgCompleted);
                    // Word 0x72 shows its uploaded value in the edit column as text.
                    Assert.Equal("1000", Row(page, "MainteDataGridView", 0x72).Cells[2].Value);

                    Row(page, "MainteDataGridView", 0x74).Cells[2].Value = "500";
                    Click(page, "ButtonDownload", Resources.MsgCompleted);
                    Assert.Equal(500, Sim.ReadDWord(0x74));
                });
            }
        }

        /// <summary>
        /// The maintenance reset asks first, and clears the counter only when the answer is Yes.
        /// </summary>
        [Fact]
        public void MaintenanceValuesGoBackToTheirDefaultsOnlyWhenConfirmed()
        {
            using (DlgMain main = Show())
            {
                Sim.WriteDWord(0x9020, 12);
                InOptions(main, dlg =>
                {
                    PageOptionMainte page = dlg.pageOptionMainte;
                    ShowTab(page);
                    // Every box is answered No, so the reset's confirmation is declined.
                    TopMostMessageBox.Answer = (text, caption, buttons) => { shown.Add(text); return DialogResult.No; };
                    Click(page, "ButtonReset", Resources.MsgConfirmResetMainteValue);
                    // A 300 ms pause, so a reset that wrongly went ahead would have reached the
                    // controller.
                    Connected.WaitFor(() => false, 300);
                    Assert.Equal(12, Sim.ReadDWord(0x9020));

                    // Back to Yes/OK answers so the second reset goes through.
                    TopMostMessageBox.Answer = (text, caption, buttons) => { shown.Add(text); return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK; };
                    Click(page, "ButtonReset", Resources.MsgCompleted);
                    Assert.Equal(0, Sim.ReadDWord(0x9020));
                });
            }
        }

        /// <summary>
        /// The export lists the three tabs as bracketed sections, in this order, followed by
        /// title=value lines.
        /// </summary>
        [Fact]
        public void TheExportListsEachTabAsASection()
        {
            using (DlgMain main = Show())
            {
                InOptions(main, dlg =>
                {
                    List<string> text = dlg.GetExportSource();
                    // Only the section header lines start with "[".
                    Assert.Equal(new[] { "[Basic]", "[Parameter]", "[Maintenance]" }, text.Where(l => l.StartsWith("[")));
                    Assert.Contains(Resources.TooltipsRadioUnitTitle + "=mm", text);
                    Assert.Contains(Resources.TooltipsCmbLanguageTitle + "=English", text);
                    Assert.Contains("Jog speed=10", text);
                    Assert.Contains("Actuator=1.00", text);
                    // A maintenance item exports its current and setting values on one line,
                    // separated by a comma.
                    Assert.Contains("Operation count Current value=0,Setting value=0", text);
                });
            }
        }
    }
}
