/*
 * Drives the easy setup page of the connected main window through its buttons and fields, and
 * checks the simulated controller's registers, coils and inputs afterwards. Buttons that act on a
 * mouse press are pressed by invoking the protected mouse handlers, and typed text is committed by
 * raising LostFocus, as a user's actions would. Messages installs a fresh answerer for each call
 * and returns the list it records into; it can cancel one chosen text to test what a refused
 * caution does. Positions are stored in hundredths on the controller, so the 10000 reached at the
 * far end reads 100 on the page. WaitStop and UploadClosedCenter bring the page to a known state
 * before the checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// <summary>
    /// The jobs of the setup page, started from its controls on the joined program.
    /// </summary>
    public class SetupPageTests
    {
        /// <summary>
        /// The simulated controller shared by all tests; its state carries over from test to test.
        /// </summary>
        static readonly ActuatorController Sim = ActuatorController.Instance;

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every test.
        /// </summary>
        public SetupPageTests()
        {
            // Saved settings outlive a run: the texts and values below are those of mm with messages.
            Settings.Default.IsInch = false;
            Settings.Default.IsShowUpDownloadMessage = true;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The untyped form, for when only Enabled or Visible is needed.
        /// </summary>
        static Control Find(Control parent, string name)
        {
            return Find<Control>(parent, name);
        }

        /// <summary>
        /// Looks up the field inside the named setup control, since both setups have fields with
        /// the same names, such as EndPosition.
        /// </summary>
        static NumericUpDownWithColorHeader Field(Control page, string setup, string name)
        {
            return Find<NumericUpDownWithColorHeader>(Find(page, setup), name);
        }

        /// <summary>
        /// The speed charts are looked up inside the double solenoid mode setup.
        /// </summary>
        static AdvChart Chart(Control page, string name)
        {
            return Find<AdvChart>(Find(page, "doubleSolenoidModeSetup1"), name);
        }

        /// <summary>A left press as the user makes it (check buttons toggle on it).</summary>
        static void Press(Control button, string handler = "OnMouseDown")
        {
            // Invoking the handler directly would run even on a disabled control, so the wait
            // makes the press happen only when a user could make it.
            Assert.True(Connected.WaitFor(() => button.Enabled), button.Name + " stays disabled");
            // The handler name selects OnMouseDown or OnMouseUp. The arguments are one left click
            // at point (1, 1).
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>Text typed into a box, then the focus leaves it.</summary>
        static void Type(System.Windows.Forms.NumericUpDown box, string text)
        {
            box.Text = text;
            // Raising LostFocus makes the page take the typed text, as happens when the user moves
            // on.
            typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        static void Click(Control button)
        {
            Assert.True(Connected.WaitFor(() => button.Enabled), button.Name + " stays disabled");
            ((Button)button).PerformClick();
        }

        /// <summary>Message boxes are recorded and answered OK, or Cancel for the text given.</summary>
        static List<string> Messages(string cancel = null)
        {
            // A new list for each call; a list returned earlier stops receiving texts once another
            // answerer is installed.
            var shown = new List<string>();
            TopMostMessageBox.Answer = (text, caption, buttons) =>
            {
                shown.Add(text);
                // Only the exact cancel text gets Cancel. With no cancel text given, every box
                // gets OK.
                return text == cancel ? DialogResult.Cancel : DialogResult.OK;
            };
            return shown;
        }

        /// <summary>Waits until the stroke buttons are free again with the actuator at position.</summary>
        static void WaitStop(PageEasySetup page, int position)
        {
            // Doubleword 0x9000 is the actual position. The stop counts only when the round button
            // is enabled again, the position matches and the simulator has stopped, all within 15
            // s; a failure reports where the actuator stopped.
            Assert.True(Connected.WaitFor(() => Find(page, "ButtonRound").Enabled && Sim.ReadDWord(0x9000) == position && !Sim.IsMoving, 15000),
                "stopped at " + Sim.ReadDWord(0x9000));
        }

        /// <summary>The controller is put into closed center mode and the page reads it.</summary>
        static void UploadClosedCenter(PageEasySetup page)
        {
            // Mode 1 in word 199 is closed center. Only after the upload does the page show the
            // closed center setup, which the wait confirms.
            Sim.WriteRegister(199, 1);
            Click(Find(page, "ButtonUpload"));
            Assert.True(Connected.WaitFor(() => Find(page, "closedCenterPositionSetup1").Visible));
        }

        /// <summary>
        /// Choosing a mode shows its setups. Its download is refused if the second caution is
        /// cancelled, and when both cautions are accepted it writes the mode and asks for a
        /// restart.
        /// </summary>
        [Fact]
        public void ChoosingAModeShowsItsSetupsAndDownloadsItAfterTwoCautions()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                var combo = Find<SELLEZO.Forms.ComboBox>(page, "ComboMode");
                // Value 1 is closed center.
                combo.SelectedValue = 1;
                // Setting SelectedValue does not raise SelectionChangeCommitted, so the protected
                // raiser is called by reflection to switch the setups.
                typeof(System.Windows.Forms.ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(combo, new object[] { EventArgs.Empty });
                Assert.True(Find(page, "closedCenterModeSetup1").Visible);
                Assert.False(Find(page, "doubleSolenoidPositionSetup1").Visible);
                Assert.True(Find(page, "ButtonMiddle").Enabled);

                // Caution 1 gets OK and caution 2 gets Cancel.
                var shown = Messages(Resources.MsgSetMonitorModeCaution2);
                Click(Find(page, "ButtonDownload"));
                Assert.Contains(Resources.MsgSetMonitorModeCaution1, shown);
                Connected.WaitFor(() => false, 300);
                // After the 300 ms pause, the mode is still 0, so the cancel stopped the write.
                Assert.Equal(0, Sim.ReadRegister(199));

                shown = Messages();
                Click(Find(page, "ButtonDownload"));
                Assert.True(Connected.WaitFor(() => shown.Contains(Resources.MsgNeedReset)));
                Assert.Equal(1, Sim.ReadRegister(199));
                // Closed center mode writes 20 into the high byte of word 256.
                Assert.Equal(20, Sim.ReadRegister(256) >> 8);

                // Single solenoid clears the function of the first input terminal (high byte of 256).
                combo.SelectedValue = 2;
                // This download raises no SelectionChangeCommitted, yet still writes the mode from
                // SelectedValue.
                Click(Find(page, "ButtonDownload"));
                Assert.True(Connected.WaitFor(() => Sim.ReadRegister(199) == 2));
                // The whole word reads 0x04, so its high byte is 0 and its low byte is 4.
                Assert.Equal(0x04, Sim.ReadRegister(256));
            }
        }

        [Fact]
        public void UploadReadsTheSetupFromTheController()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                // 8000 hundredths should read 80 in the end field. The speed in word 1057 is not
                // scaled, so 70 reads 70.
                Sim.WriteDWord(1058, 8000);
                Sim.WriteRegister(1057, 70);
                var shown = Messages();
                Click(Find(page, "ButtonUpload"));

                Assert.True(Connected.WaitFor(() => shown.Contains(Resources.MsgCompleted)));
                Assert.Equal(80M, Field(page, "doubleSolenoidPositionSetup1", "EndPosition").EditValue);
                Assert.Equal(70M, Chart(page, "Chart0").TextVelocity.EditValue);
                // Values just uploaded do not count as changes.
                Assert.Empty(page.GetChanges());
            }
        }

        [Fact]
        public void DownloadWritesTheEditedSetupToTheController()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                // The end of 90 should be written as 9000; the speed goes out unscaled.
                Field(page, "doubleSolenoidPositionSetup1", "EndPosition").Numeric.Value = 90;
                Chart(page, "Chart0").TextVelocity.Numeric.Value = 120;
                var shown = Messages();
                Click(Find(page, "ButtonDownload"));

                Assert.True(Connected.WaitFor(() => shown.Contains(Resources.MsgCompleted)));
                // With messages on, the confirmation comes first.
                Assert.Equal(Resources.MsgConfirmDownload, shown[0]);
                Assert.Equal(9000, Sim.ReadDWord(1058));
                Assert.Equal(120, Sim.ReadRegister(1057));
                // After the download the page holds no pending change.
                Assert.Empty(page.GetChanges());
            }
        }

        [Fact]
        public void AnEndPastTheStrokeMaximumIsClampedToIt()
        {
            using (DlgMain main = Connected.Show())
            {
                var end = Field(main.pageEasySetup, "doubleSolenoidPositionSetup1", "EndPosition");
                // An edit first sets the limits that the two positions put on each other.
                end.Numeric.Value = 90;
                // 150 is past the stroke maximum of 100, so the field holds 100.
                Type(end.Numeric, "150");
                Assert.Equal(100M, end.EditValue);
            }
        }

        [Fact]
        public void DownloadRefusesASpeedBelowTheLowerLimitAndAsksAboutAMiddleOutsideTheStroke()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                // Lower limit: word 78 (50); a speed of 50 passes.
                Chart(page, "Chart0").TextVelocity.Numeric.Value = 49;
                var shown = Messages();
                // 49 is below the lower limit, so the download is refused with a message.
                Click(Find(page, "ButtonDownload"));
                Assert.Contains(Resources.MsgInvalidSpeed, shown);
                Connected.WaitFor(() => false, 300);
                // 100 is the speed the controller already holds.
                Assert.Equal(100, Sim.ReadRegister(1057));

                UploadClosedCenter(page);
                // The middle at 95 lies past the end at 90, so the download asks to confirm the
                // position.
                Field(page, "closedCenterPositionSetup1", "MiddlePosition").Numeric.Value = 95;
                Field(page, "closedCenterPositionSetup1", "EndPosition").Numeric.Value = 90;
                shown = Messages(Resources.MsgConfirmPosition);
                Click(Find(page, "ButtonDownload"));
                Assert.Contains(Resources.MsgConfirmPosition, shown);
                Connected.WaitFor(() => false, 300);
                // That confirmation was cancelled, so word 1074, the middle position, keeps 5000.
                Assert.Equal(5000, Sim.ReadDWord(1074));

                Messages();
                Click(Find(page, "ButtonDownload"));
                // Accepted this time: 95 becomes 9500.
                Assert.True(Connected.WaitFor(() => Sim.ReadDWord(1074) == 9500));
            }
        }

        /// <summary>
        /// An exported backup imports as field edits without writing the controller; only the next
        /// download sends them.
        /// </summary>
        [Fact]
        public void AnExportedBackupImportsIntoTheFieldsAsEdits()
        {
            string file = Path.Combine(Path.GetTempPath(), "setup-page-test.eacbkp");
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                // What the export and import buttons do once their file dialogs are answered.
                var parameters = (Parameters)typeof(PageEasySetup).GetField("parameterDataBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                new BackupFile().Write(file, parameters);

                // The controller is moved away from the file's value and uploaded, so the field
                // reads 70.
                Sim.WriteDWord(1058, 7000);
                Click(Find(page, "ButtonUpload"));
                var end = Field(page, "doubleSolenoidPositionSetup1", "EndPosition");
                Assert.True(Connected.WaitFor(() => end.EditValue == 70M));

                var backup = new BackupFile();
                Assert.True(backup.Read(file, page.Client) && backup.CheckFileReadRestriction(page.Client));
                typeof(PageEasySetup).GetMethod("SetFileParameter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { backup });

                // The field takes the file's 100, but the controller still has 7000 until the
                // download below.
                Assert.Equal(100M, end.EditValue);
                Assert.Equal(7000, Sim.ReadDWord(1058));
                Click(Find(page, "ButtonDownload"));
                Assert.True(Connected.WaitFor(() => Sim.ReadDWord(1058) == 10000));
            }
            File.Delete(file);
        }

        /// <summary>
        /// The power button toggles input 25 and the stroke buttons with it. The brake button turns
        /// coil 51 on and keeps its checked state until pressed again.
        /// </summary>
        [Fact]
        public void PowerAndBrakeReleaseFollowTheirButtons()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                var stroke = Find(page, "ButtonReserveEnd");
                Assert.True(Connected.WaitFor(() => stroke.Enabled));
                Press(Find(page, "ButtonPower"));
                // With input 25 off, the stroke buttons are disabled.
                Assert.True(Connected.WaitFor(() => !Sim.ReadInput(25) && !stroke.Enabled));

                Press(Find(page, "ButtonPower"));
                Assert.True(Connected.WaitFor(() => Sim.ReadInput(25) && stroke.Enabled));

                var brake = Find<EllipseCheckButton>(page, "ButtonBrakeOff");
                Press(brake);
                Assert.True(Connected.WaitFor(() => Sim.ReadCoil(51) && brake.Enabled));
                // After a 400 ms pause the button is still checked, so the release is not undone
                // by a later refresh.
                Connected.WaitFor(() => false, 400);
                Assert.True(brake.Checked);
                Press(brake);
                Assert.True(Connected.WaitFor(() => !Sim.ReadCoil(51)));
            }
        }

        /// <summary>
        /// Each stroke button drives to its end, 10000 or 0, or to the middle at 5000. The middle
        /// stroke is only available in closed center mode.
        /// </summary>
        [Fact]
        public void StrokesGoToTheEndsAndTheMiddleAndRecordTheirRows()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                Press(Find(page, "ButtonReserveEnd"));
                WaitStop(page, 10000);
                // A recorded stroke enables the result button.
                Assert.True(Find(page, "ButtonShowResult").Enabled);

                Press(Find(page, "ButtonOriginEnd"));
                WaitStop(page, 0);

                UploadClosedCenter(page);
                Press(Find(page, "ButtonMiddle"));
                WaitStop(page, 5000);
            }
        }

        [Fact]
        public void OneRoundGoesToTheEndAndBack()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                // One round first reaches 10000, then returns to 0 and stops there.
                Press(Find(page, "ButtonOneRound"));
                Assert.True(Connected.WaitFor(() => Sim.ReadDWord(0x9000) == 10000));
                WaitStop(page, 0);
                Assert.True(Find(page, "ButtonShowResult").Enabled);
            }
        }

        /// <summary>
        /// Round trips continue past the return to 0 until Reset stops them, and the position then
        /// stays put.
        /// </summary>
        [Fact]
        public void ContinuousRoundsRunUntilReset()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                Press(Find(page, "ButtonRound"));
                Assert.True(Connected.WaitFor(() => Sim.ReadDWord(0x9000) == 10000));
                Assert.True(Connected.WaitFor(() => Sim.ReadDWord(0x9000) == 0));
                // Moving again after reaching 0 shows that rounds repeat.
                Assert.True(Connected.WaitFor(() => Sim.IsMoving));

                Click(Find(page, "ButtonReset"));
                Assert.True(Connected.WaitFor(() => Find(page, "ButtonRound").Enabled && !Sim.IsMoving));
                int stopped = Sim.ReadDWord(0x9000);
                // A 700 ms pause; the unchanged position proves that the motion really stopped.
                Connected.WaitFor(() => false, 700);
                Assert.Equal(stopped, Sim.ReadDWord(0x9000));
            }
        }

        [Fact]
        public void JogRunsWhileHeldAtTheSliderSpeed()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                var speed = Find<SELLEZO.Forms.TrackBar>(page, "TrackSpeed");
                // The slider's 30 is the speed the jog writes into word 0x9103.
                speed.Value = 30;
                var jog = Find(page, "ButtonJogP");
                // A release with no jog begun does nothing.
                Press(jog, "OnMouseUp");
                Press(jog);
                Assert.True(Connected.WaitFor(() => Sim.IsMoving));
                Assert.Equal(30, Sim.ReadRegister(0x9103));

                Press(jog, "OnMouseUp");
                Assert.True(Connected.WaitFor(() => !Sim.IsMoving));
                // Released partway, the jog stops strictly between the ends 0 and 10000.
                Assert.InRange(Sim.ReadDWord(0x9000), 1, 9999);
            }
        }

        [Fact]
        public void InchingMovesByTheDistanceEachPress()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                Find<SELLEZO.Forms.RadioButton>(page, "RadioInching").Checked = true;
                // A typed distance is taken when the focus leaves, a corrected one too.
                var distance = Find<SELLEZO.Forms.NumericUpDown>(page, "TextDistance");
                // The second typed value replaces the first, so each press moves 5.00, which is
                // 500 hundredths.
                Type(distance, "2.00");
                Type(distance, "5.00");
                Press(Find(page, "ButtonJogP"));
                WaitStop(page, 500);
                Press(Find(page, "ButtonJogP"));
                WaitStop(page, 1000);
                // The minus button moves back by the same 500.
                Press(Find(page, "ButtonJogM"));
                WaitStop(page, 500);
            }
        }

        [Fact]
        public void GetTakesTheCurrentPositionIntoAPositionField()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                UploadClosedCenter(page);
                // 4200 hundredths shows as "42.00" in the position label.
                Sim.WriteDWord(0x9000, 4200);
                Assert.True(Connected.WaitFor(() => Find(page, "LabelPosition").Text == "42.00"));

                var setup = Find(page, "closedCenterPositionSetup1");
                Click(Find(setup, "ButtonMiddleGetPos"));
                Click(Find(setup, "ButtonOrigGetPos"));
                Assert.Equal(42M, Field(page, "closedCenterPositionSetup1", "MiddlePosition").EditValue);
                Assert.Equal(42M, Field(page, "closedCenterPositionSetup1", "OrigPosition").EditValue);
                // The two taken positions are pending changes at words 1042 and 1074, in that
                // order.
                Assert.Equal(new[] { 1042, 1074 }, page.GetChanges().Select(u => (int)u.WordAddress));
            }
        }

        [Fact]
        public void TheResultShowsTheRecordedStrokeAndCanTurnOnCycleTimeSetup()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                Press(Find(page, "ButtonReserveEnd"));
                WaitStop(page, 10000);

                // The dialog is modal: a timer looks at it, asks for the cycle-time setup and closes it.
                List<DataPoint> points = null;
                // The timer ticks every 50 ms on the UI thread while the result dialog blocks the
                // click below, and it is disposed when the block ends.
                using (var timer = new Timer { Interval = 50, Enabled = true })
                {
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<DlgShowResult>().FirstOrDefault();
                        if (dialog?.Visible == true)
                        {
                            timer.Stop();
                            // The last point of the Position series is the far end, 100.
                            points = dialog.Controls.OfType<Chart>().Single().Series["Position"].Points.ToList();
                            // The dialog's only check box turns on the cycle-time setup.
                            dialog.Controls.OfType<Panel>().Single().Controls.OfType<System.Windows.Forms.CheckBox>().Single().Checked = true;
                            dialog.Close();
                        }
                    };
                    Click(Find(page, "ButtonShowResult"));
                }

                Assert.True(points.Count > 1);
                Assert.Equal(100.0, points.Last().YValues[0]);
                // With cycle-time setup on, the picture box in the double solenoid position setup
                // is disabled.
                Assert.False(Find(Find(page, "doubleSolenoidPositionSetup1"), "PictureBox").Enabled);
            }
        }

        [Fact]
        public void AlarmAndWarningCountsShowAndTheAlarmButtonOpensTheAlarmTab()
        {
            using (DlgMain main = Connected.Show())
            {
                var page = main.pageEasySetup;
                Sim.WriteRegister(896, 0x0102);
                // The warning bits have two bits set, and the warning count reads 2.
                Sim.WriteRegister(0x9059, 0b101);
                var alarm = Find<EllipseCheckButtonWithSubText>(page, "ButtonAlarm");
                var warn = Find<EllipseCheckButtonWithSubText>(page, "ButtonWarn");
                Assert.True(Connected.WaitFor(() => alarm.SubText == "2" && warn.SubText == "2" && alarm.Enabled));

                var tabs = Find<TabPages>(main.pageMonitor, "TabAlarm").TabControl;
                // Another tab is selected first, so a return to index 0 shows that the alarm
                // button chose the alarm tab.
                tabs.SelectedIndex = 1;
                Click(alarm);
                Assert.True(main.pageMonitor.Visible);
                Assert.Equal(0, tabs.SelectedIndex);
            }
        }
    }
}
