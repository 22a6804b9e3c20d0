using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UsbApp.Properties;
using UsbLibrary;
using Xunit;

namespace UsbApp.Tests
{
    /// <summary>
    /// The fingerprint jobs (ID and template, template and key, enroll, verify, stop) on the swipe tab of a CPR-25 and the capacity tab of a
    /// CPR-26, against the simulated sensor: the same finger gives the same template.
    /// </summary>
    public class FingerprintJobTests : IDisposable
    {
        private const string Old = "FFFFFFFFFFFF", New = "A0A1A2A3A4A5";
        private static readonly byte[] OldKey = SimulatedCard.NewKey, NewKey = { 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5 };
        private readonly bool overwrite = Settings.Default.overwriteFinger;

        public FingerprintJobTests() { Settings.Default.overwriteFinger = true; }

        public void Dispose() { Settings.Default.overwriteFinger = overwrite; }

        private static TheProgram Open(bool swipe, Action<SimulatedProgrammer> setup = null)
        {
            return new TheProgram(p =>
            {
                p.FirmwareName = swipe ? "CPR-25 v2.1" : "CPR-26 v1.4";
                p.SensorDelay = 100;
                setup?.Invoke(p);
            });
        }

        private static string Prefix(TheProgram app) { return app.Programmer.FirmwareName.Contains("CPR-25") ? "Finger" : "Capacity"; }

        private static string Tab(TheProgram app) { return Prefix(app) == "Finger" ? Job.Swipe : Job.Capacity; }

        /// <summary>
        /// Selects the reader tab, the Program or Finger radio and the operation, fills the keys
        /// (old FF.., new newKey) and lets set change further fields, as a user does.
        /// </summary>
        private static void Choose(TheProgram app, string mode, Enums.enOperationsOnCards op, string newKey, Action set = null)
        {
            Job.Choose(app, Tab(app), mode, op);
            Job.Set(app, "txtOldKey", Old, "txtNewKey", newKey, "txtVerKey", newKey);
            if (set != null)
                app.Do(set);
        }

        /// <summary>Presses the tab's Start (or Stop) button; it may open a message box.</summary>
        private static void Press(TheProgram app) { Job.Start(app, Tab(app)); }

        private static void WaitIdle(TheProgram app)
        {
            app.WaitFor(() => !Globals.StatusProgram.StartProgram && app.Form.Cursor == Cursors.Default
                && app.Get<Button>("btn" + Prefix(app) + "Start").Text == StringsResource.Start, 60000);
        }

        /// <summary>The bytes a template takes on the card from sector first on (data blocks only).</summary>
        private static byte[] OnCard(TheProgram app, int first)
        {
            return Enumerable.Range(first, 16 - first).SelectMany(SimulatedCard.DataBlocks)
                .SelectMany(b => app.Programmer.Card.Blocks[b]).Take(app.Programmer.TemplateLength).ToArray();
        }

        /// <summary>Key A of sectors 0..lastNew is the new key, of the others still the old one.</summary>
        private static void AssertKeys(TheProgram app, int lastNew)
        {
            for (int s = 0; s < 16; s++)
                Assert.Equal(s <= lastNew ? NewKey : OldKey, app.Programmer.Card.KeyA[s]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SwipeProgramsIdTemplatesAndKey(bool twoFingers)
        {
            using (var app = Open(swipe: true))
            {
                // One finger: verify, new key on all sectors. Two: duress, verify both, new key on
                // the sectors of the ID and the two templates.
                Choose(app, "Program", Enums.enOperationsOnCards.ProgramIDandTemplate, New, () =>
                {
                    app.Get<NumericUpDown>("numFingerCardID").Value = 1234;
                    app.Get<RadioButton>(twoFingers ? "rad2PerCard" : "rad1PerCard").Checked = true;
                    app.Get<CheckBox>("chkDuress").Checked = twoFingers;
                    app.Get<RadioButton>(twoFingers ? "radRelevantSectors" : "radAllSectors").Checked = true;
                });
                Press(app);
                app.WaitLogged(Job.Ok(StringsResource.Change_Card_KeyA), 60000);
                WaitIdle(app);
                Assert.Contains(Job.Ok(StringsResource.Write_Block), app.Log());
                Assert.Contains(twoFingers ? StringsResource.Second_finger_verified_successfully : StringsResource.Finger_verified_successfully, app.Log());
                SimulatedCard card = app.Programmer.Card;
                Assert.Equal(new byte[] { 0xD2, 0x04, 0x00 }, card.Blocks[1].Take(3));
                Assert.Equal(app.Programmer.Template(1), OnCard(app, 1));
                Assert.Equal(twoFingers ? app.Programmer.Template(1) : new byte[336], OnCard(app, 8));
                Assert.Equal(twoFingers ? new byte[] { 2, 1, 8, 0 } : new byte[] { 0, 1, 0, 0 }, card.Blocks[2].Skip(12));
                AssertKeys(app, twoFingers ? 14 : 15);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CapacityWithMatchProgramsIdTemplateOrIgnoreMarkAndKey(bool ignore)
        {
            using (var app = Open(swipe: false))
            {
                // The template spans 11 sectors here; no verify, new key on the relevant sectors.
                // Ignore: no capture, the mark in the duress block, new key on all sectors.
                Choose(app, "Program", Enums.enOperationsOnCards.ProgramIDandTemplate, New, () =>
                {
                    app.Get<RadioButton>("radMifare4K").Checked = true;
                    app.Get<RadioButton>("radMifare1K").Checked = true;
                    app.Get<NumericUpDown>("numCapacityCardID").Value = 1234;
                    app.Get<CheckBox>("chkIgnore").Checked = ignore;
                    app.Get<CheckBox>("chkVerify").Checked = false;
                    app.Get<RadioButton>(ignore ? "radAllSectors" : "radRelevantSectors").Checked = true;
                });
                // From 4K back to 1K both finger sectors keep within the 1K card (11 sectors from 5 on).
                Assert.Equal(5m, app.Do(() => app.Get<NumericUpDown>("num2FingerSector").Maximum));
                Press(app);
                app.WaitLogged(Job.Ok(StringsResource.Change_Card_KeyA), 60000);
                WaitIdle(app);
                Assert.Equal(!ignore, app.Logged(Job.Ok(StringsResource.Writing_template)));
                Assert.DoesNotContain(StringsResource.Finger_verified_successfully, app.Log());
                SimulatedCard card = app.Programmer.Card;
                Assert.Equal(new byte[] { 0xD2, 0x04, 0x00 }, card.Blocks[1].Take(3));
                Assert.Equal(ignore ? new byte[528] : app.Programmer.Template(1), OnCard(app, 1));
                Assert.Equal(new byte[] { (byte)(ignore ? 1 : 0), 1, 0, 0 }, card.Blocks[2].Skip(12));
                AssertKeys(app, ignore ? 15 : 11);
            }
        }

        [Fact]
        public void SerialNumberModeProgramsTemplateAndKey()
        {
            using (var app = Open(swipe: true))
            {
                app.Do(() => app.Get<RadioButton>("radCardSerialNumber").Checked = true);
                Choose(app, "Program", Enums.enOperationsOnCards.ProgramTemplateAndKey, New,
                    () => app.Get<RadioButton>("radRelevantSectors").Checked = true);
                Press(app);
                app.WaitLogged(Job.Ok(StringsResource.Change_Card_KeyA), 60000);
                WaitIdle(app);
                Assert.Contains(StringsResource.Finger_verified_successfully, app.Log());
                Assert.DoesNotContain(Job.Ok(StringsResource.Write_Block), app.Log());
                Assert.Equal(new byte[16], app.Programmer.Card.Blocks[1]);
                Assert.Equal(app.Programmer.Template(1), OnCard(app, 1));
                AssertKeys(app, 7);
            }
        }

        [Fact]
        public void EnrollsThenVerifiesTheSameFingerAndNotAnother()
        {
            using (var app = Open(swipe: true))
            {
                Choose(app, "Finger", Enums.enOperationsOnCards.EnrollFingerprintsToCard, Old);
                Press(app);
                app.WaitLogged(StringsResource.Finger_verified_successfully, 60000);
                WaitIdle(app);
                Assert.Equal(app.Programmer.Template(1), OnCard(app, 1));
                AssertKeys(app, -1);

                Choose(app, "Finger", Enums.enOperationsOnCards.VerifyLiveFingerprint, Old);
                Press(app);
                app.WaitFor(() => app.Log().Count(r => r == StringsResource.Finger_verified_successfully) == 2, 30000);
                WaitIdle(app);

                app.Programmer.Finger = 2;
                Press(app);
                app.WaitLogged(StringsResource.No_match_finger, 30000);
                WaitIdle(app);
                Assert.Equal(2, app.Log().Count(r => r == StringsResource.Finger_verified_successfully));

                // No card: Cancel on the prompt ends the job.
                app.Programmer.Card = null;
                Press(app);
                TheProgram.Answer(StringsResource.Card_not_found_Place_the_card, DialogResult.Cancel, 30000);
                WaitIdle(app);
            }
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void StartPressedAgainStopsTheJob(bool swipe, bool inThePauseBeforeTheCapture)
        {
            using (var app = Open(swipe, p => p.SensorDelay = 3000))
            {
                Choose(app, "Program", Enums.enOperationsOnCards.ProgramIDandTemplate, New);
                Button start = app.Get<Button>("btn" + Prefix(app) + "Start");
                Press(app);
                // The button says Stop from a second before the first capture prompt.
                string prompt = swipe ? StringsResource.Swipe_finger : StringsResource.Place_finger;
                if (inThePauseBeforeTheCapture)
                    app.WaitFor(() => start.Text == StringsResource.Stop, 30000, direct: true);
                else
                    app.WaitFor(() => app.Log().Any(r => r.StartsWith(prompt + " 1")) && start.Text == StringsResource.Stop, 30000);
                Press(app);
                app.WaitLogged(StringsResource.Process_stopped);
                WaitIdle(app);
                Thread.Sleep(1500);
                Assert.Contains(app.Log(), r => r.EndsWith(StringsResource.interrupted_by_user));
                Assert.Equal(inThePauseBeforeTheCapture ? 0 : 1, app.Log().Count(r => r.StartsWith(prompt)));
                lock (app.Programmer.Reports)
                    Assert.Equal(new byte[] { 0x0C, 1 }, app.Programmer.Reports.Last().Skip(1).Take(2));
                Assert.Equal(inThePauseBeforeTheCapture ? 0 : 1, Job.CommandsSent(app, 0x10));
                Assert.Equal(new byte[app.Programmer.TemplateLength], OnCard(app, 1));
                AssertKeys(app, -1);
            }
        }

        [Fact]
        public void WrongCapturesAreRetriedThreeTimesThenTheJobStops()
        {
            using (var app = Open(swipe: false))
            {
                Choose(app, "Finger", Enums.enOperationsOnCards.EnrollFingerprintsToCard, Old,
                    () => app.Get<CheckBox>("chkVerify").Checked = false);
                app.Programmer.WrongCaptures = 4;
                Press(app);
                app.WaitLogged(StringsResource.Process_stopped, 60000);
                WaitIdle(app);
                Assert.Equal(3, app.Log().Count(r => r.StartsWith(StringsResource.Wrong_capture_Place_finger)));
                Assert.Equal(new byte[528], OnCard(app, 1));

                app.Programmer.WrongCaptures = 1;
                Press(app);
                app.WaitLogged(Job.Ok(StringsResource.Writing_template), 60000);
                WaitIdle(app);
                Assert.Equal(4, app.Log().Count(r => r.StartsWith(StringsResource.Wrong_capture_Place_finger)));
                Assert.Equal(app.Programmer.Template(1), OnCard(app, 1));
            }
        }

        [Fact]
        public void TakenIdAndTemplateSlotsAskBeforeOverwriting()
        {
            using (var app = Open(swipe: true))
            {
                SimulatedCard card = app.Programmer.Card;
                card.Blocks[1][0] = 7;
                foreach (int b in Enumerable.Range(1, 7).SelectMany(SimulatedCard.DataBlocks))
                    card.Blocks[b][5] = 0x55;
                byte[] before = OnCard(app, 1);
                Choose(app, "Program", Enums.enOperationsOnCards.ProgramIDandTemplate, Old, () =>
                {
                    app.Get<NumericUpDown>("numFingerCardID").Value = 1234;
                    app.Get<CheckBox>("chkVerify").Checked = false;
                });
                foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
                {
                    Press(app);
                    string asked = TheProgram.Answer(StringsResource.Do_you_want_to_overwrite, answer, 30000);
                    Assert.Contains(StringsResource.Card_ID_already_programmed, asked);
                    Assert.Contains(StringsResource.Card_Finger1_Template_already_programmed, asked);
                    if (answer == DialogResult.Cancel)
                    {
                        app.WaitFor(() => app.Log().Any(r => r.EndsWith(StringsResource.interrupted_by_user)));
                        WaitIdle(app);
                        Assert.Equal(7, card.Blocks[1][0]);
                        Assert.Equal(before, OnCard(app, 1));
                    }
                }
                app.WaitLogged(Job.Ok(StringsResource.Writing_template), 60000);
                WaitIdle(app);
                Assert.Equal(new byte[] { 0xD2, 0x04, 0x00 }, card.Blocks[1].Take(3));
                Assert.Equal(app.Programmer.Template(1), OnCard(app, 1));
            }
        }
    }
}
