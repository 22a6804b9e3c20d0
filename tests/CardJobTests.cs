/*
 * Drives the main window's card jobs end to end against the simulated programmer that TheProgram
 * starts. Each test sets controls on the UI thread the way a user would, presses a tab's Start
 * button and waits for the log row that ends the job. It then checks the blocks and keys the
 * simulated card holds, and counts the reports sent. Job gathers these user steps and builds
 * control names from the tab. Fill and Get use the same value kind for each control type, so a
 * value read back can be compared with the one set. Type goes through real X input with xdotool,
 * so the program's own key handling runs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UsbApp.Properties;
using UsbLibrary;
using Xunit;

namespace UsbApp.Tests
{
    /// <summary>
    /// What a user does for a card job on the main window: picks the tab, the radio button and the
    /// operation, fills the fields and presses the tab's Start button.
    /// </summary>
    internal static class Job
    {
        /// <summary>
        /// Names of the tab pages; Suffix turns each into the word used in its controls' names.
        /// </summary>
        public const string Sector = "tabSectorReader", Swipe = "tabSwipeReader", Capacity = "tabCapacityReader";
        public const string NewKey = "FFFFFFFFFFFF";

        /// <summary>
        /// tabSwipeReader gives "Finger", so its button is btnFingerStart; any tab other than
        /// Sector and Swipe gives "Capacity".
        /// </summary>
        private static string Suffix(string tab) => tab == Sector ? "Sector" : tab == Swipe ? "Finger" : "Capacity";

        /// <summary>Selects the tab, its Card or Program radio button and the operation.</summary>
        public static void Choose(TheProgram app, string tab, string radio, Enums.enOperationsOnCards op)
        {
            app.Do(() =>
            {
                app.Get<TabControl>("tabMain").SelectedTab = app.Get<TabPage>(tab);
                app.Get<RadioButton>("rad" + Suffix(tab) + radio).Checked = true;
                ComboBox combo = app.Get<ComboBox>("cmb" + Suffix(tab) + "Operations");
                // The combo's Tag is a SortedList keyed by operation, and the key's index in it is
                // used as the item index, so this relies on the items standing in the list's key
                // order.
                combo.SelectedIndex = ((SortedList)combo.Tag).IndexOfKey(op);
            });
        }

        /// <summary>Fills fields: name, value, name, value ...</summary>
        public static void Set(TheProgram app, params object[] fields)
        {
            app.Do(() =>
            {
                // Fields come in name and value pairs, so the array needs an even length; the last
                // name of an odd one has no value and throws.
                for (int i = 0; i < fields.Length; i += 2)
                    Fill(app.Get<Control>((string)fields[i]), fields[i + 1]);
            });
        }

        /// <summary>Sets a control's value as a user does (on the UI thread).</summary>
        public static void Fill(Control control, object value)
        {
            // The value must match the control: bool for check and radio boxes, any number for
            // NumericUpDown, an int index for a combo (a boxed long fails to unbox) and a string
            // otherwise.
            if (control is CheckBox box) box.Checked = (bool)value;
            else if (control is RadioButton radio) radio.Checked = (bool)value;
            else if (control is NumericUpDown num) num.Value = Convert.ToDecimal(value);
            else if (control is ComboBox combo) combo.SelectedIndex = (int)value;
            else control.Text = (string)value;
        }

        /// <summary>Gives xdotool input for the test's display (clicks, keys).</summary>
        private static void Xdotool(string input)
        {
            // Waiting for exit keeps each piece of X input finished before the next step starts.
            using (Process xdotool = Process.Start("xdotool", input))
                xdotool.WaitForExit();
        }

        /// <summary>Clicks in the control as X input.</summary>
        public static void Click(Control control)
        {
            // The point a third of the way across and halfway down, in screen coordinates, is read
            // on the UI thread; for a 120 by 20 box it lies 40,10 from the box's corner.
            Point at = (Point)control.Invoke(new Func<Point>(() => control.PointToScreen(new Point(control.Width / 3, control.Height / 2))));
            Xdotool($"mousemove {at.X} {at.Y} click 1");
        }

        /// <summary>
        /// Types into a box as a user does: a click in it, once it has the focus all it holds
        /// selected and the keys, then a click on the control named then (such as Start).
        /// </summary>
        public static void Type(TheProgram app, string box, string keys, string then)
        {
            Control field = app.Get<Control>(box);
            // For a control that is not itself a text box, such as a NumericUpDown, its first
            // inner TextBoxBase is the one whose selection is watched.
            TextBoxBase text = field as TextBoxBase ?? app.Do(() => field.Controls.OfType<TextBoxBase>().First());
            Click(field);
            // The keys go to whichever control holds the focus, so nothing is typed until the
            // field has it.
            app.WaitFor(() => field.ContainsFocus);
            // Mono clears a held Ctrl on an X focus-out event, which without a window manager can
            // come between the keys; in long runs Ctrl+A was seen not to take, so it is pressed
            // again until the whole text is selected.
            for (int tries = 1; ; tries++)
            {
                Xdotool("key ctrl+a");
                // Each try waits one second; the first two timeouts retry, and the third is not
                // caught, so it fails the test.
                try { app.WaitFor(() => text.SelectionLength == text.TextLength, 1000); break; }
                catch (TimeoutException) when (tries < 3) { }
            }
            // Keys are sent 50 ms apart, and the pause lets the last of them land before the click
            // on then moves the focus away.
            Xdotool("type --delay 50 " + keys);
            Thread.Sleep(300);
            Click(app.Get<Control>(then));
        }

        /// <summary>The value a field shows, as Set takes it.</summary>
        public static object Get(TheProgram app, string name)
        {
            // Gives the same kinds Fill takes, except that NumericUpDown gives its decimal Value,
            // so tests compare numbers with decimals.
            return app.Do(() =>
            {
                Control control = app.Get<Control>(name);
                if (control is CheckBox box) return box.Checked;
                if (control is RadioButton radio) return radio.Checked;
                if (control is NumericUpDown num) return num.Value;
                if (control is ComboBox combo) return combo.SelectedIndex;
                return (object)control.Text;
            });
        }

        /// <summary>Presses the Start button of the tab (a message box it opens does not block the test).</summary>
        public static void Start(TheProgram app, string tab)
        {
            Button start = app.Get<Button>("btn" + Suffix(tab) + "Start");
            // The click is only queued on the UI thread, so the job's end has to be found from the
            // log (Run) or from the box it raises (Answer).
            app.Form.BeginInvoke(new Action(start.PerformClick));
        }

        /// <summary>Starts the job and waits for the log row that ends it.</summary>
        public static void Run(TheProgram app, string tab, string lastRow, int ms = 30000)
        {
            Start(app, tab);
            app.WaitLogged(lastRow, ms);
        }

        /// <summary>
        /// Ok(Write_Block) gives the Write_Block text, a space and the succeed text, which is the
        /// row logged when a step succeeds.
        /// </summary>
        public static string Ok(string what) => what + " " + StringsResource.succeed;

        public static int CommandsSent(TheProgram app, byte command)
        {
            // Counts every report so far whose second byte is the command, over the app's whole
            // life; tests compare counts taken before and after a job.
            lock (app.Programmer.Reports)
                return app.Programmer.Reports.Count(r => r[1] == command);
        }

        /// <summary>
        /// Bytes first to first + count - 1 of a block, or fewer where the block ends sooner.
        /// </summary>
        public static byte[] Bytes(SimulatedCard card, int block, int first, int count) => card.Blocks[block].Skip(first).Take(count).ToArray();

        /// <summary>
        /// Two hex digits make each of the six key bytes, so "A0A1A2A3A4A5" gives A0 A1 A2 A3 A4
        /// A5; a shorter string throws in Substring.
        /// </summary>
        public static byte[] Key(string hex) => Enumerable.Range(0, 6).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

        public static bool Empty(SimulatedCard card, int block) => card.Blocks[block].All(b => b == 0);
    }

    public class CardJobTests
    {
        private const Enums.enOperationsOnCards ProgramID = Enums.enOperationsOnCards.ProgramIDintoUserCard, ReadID = Enums.enOperationsOnCards.ReadIDfromUserCard;

        [Fact]
        public void ReadsSerialNumberAndCardTypeAndProbesFor4KBeforeHighSectors()
        {
            byte[] uid = { 0x04, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66 };
            using (var app = new TheProgram(p => p.Card = new SimulatedCard(true, uid)))
            {
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.ReadSerialNumberAndCardType);
                Job.Run(app, Job.Sector, StringsResource.Read_serial_number_and_card_type_succeed);
                // The seven UID bytes come back as fourteen hex digits, and this card is taken as
                // a 4K one.
                Assert.Equal("04112233445566", Job.Get(app, "txtSectorSerial"));
                Assert.Equal(true, Job.Get(app, "radMifare4K"));

                // 4K is now chosen: a job on sector 33 first probes the card, then writes block 128 + 16 + 3,
                // also when the probe's answer takes a second (the programmer held meanwhile).
                int reads = Job.CommandsSent(app, 0x9A);
                Job.Choose(app, Job.Sector, "Card", ProgramID);
                Job.Set(app, "txtNewKey", Job.NewKey, "numSector", 33, "numBlock", 3, "numByteNumber", 0, "numSectorCardID", 4242);
                // Start is queued while this lock is held for a second, so the Reports lock stays
                // taken during that second.
                lock (app.Programmer.Reports)
                {
                    Job.Start(app, Job.Sector);
                    Thread.Sleep(1000);
                }
                app.WaitLogged(Job.Ok(StringsResource.Write_Block), 30000);
                // On a 4K card the first 32 sectors have 4 blocks (0 to 127) and later sectors 16,
                // so sector 33 starts at 144 and its block 3 is 147; 4242 is 0x1092, written low
                // byte first as 92 10 00.
                Assert.Equal(new byte[] { 0x92, 0x10, 0 }, Job.Bytes(app.Programmer.Card, 147, 0, 3));
                Assert.Equal(reads + 1, Job.CommandsSent(app, 0x9A));

                // A 1K card is refused by the probe before anything is written.
                app.Programmer.Card = new SimulatedCard(false, new byte[] { 1, 2, 3, 4 });
                Job.Set(app, "radMifare4K", true);
                Job.Run(app, Job.Sector, StringsResource.EnableOnlyOnCardTypeMifare4K);
                // Only one 0x80 report in the whole run, and blocks 1 to 63 of the 1K card stay
                // all zero.
                Assert.Equal(1, Job.CommandsSent(app, 0x80));
                Assert.True(Enumerable.Range(1, 63).All(b => Job.Empty(app.Programmer.Card, b)));
            }
        }

        /// <summary>
        /// Format 0 with separate facility 77 writes id 7 as 7, 0, then facility 77 from byte 3;
        /// format 7 writes seven id bytes low byte first from byte 2, so 0x01020304050607 gives 07
        /// 06 05 04 03 02 01.
        /// </summary>
        [Theory]
        [InlineData(0, 77, 3, 7, new byte[] { 7, 0, 77 })]                                   // Wiegand 26, separate facility 77
        [InlineData(7, 0, 2, 0x01020304050607, new byte[] { 7, 6, 5, 4, 3, 2, 1 })]           // Wiegand 56
        public void ProgramsAnIdIntoAUserCardAndReadsItBack(int format, int facility, int byteNumber, long id, byte[] written)
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Card", ProgramID);
                Job.Set(app, "cmbFormat", format, "txtNewKey", Job.NewKey, "numSector", 2, "numBlock", 1, "numByteNumber", byteNumber);
                if (facility > 0)
                    Job.Set(app, "chkSectorSeparateFacility", true, "numSectorSeparateFacility", facility);
                Job.Type(app, "numSectorCardID", id.ToString(), "btnSectorStart");
                app.WaitLogged(Job.Ok(StringsResource.Write_Block), 30000);
                // Sector 2, block 1 of a 1K card is block 2 * 4 + 1 = 9; block 10 next to it must
                // stay empty.
                Assert.Equal(written, Job.Bytes(app.Programmer.Card, 9, byteNumber, written.Length));
                Assert.True(Job.Empty(app.Programmer.Card, 10));

                Job.Choose(app, Job.Sector, "Card", ReadID);
                // The fields are set to other values first, so the values after the read show what
                // was read from the card.
                Job.Set(app, "numSectorCardID", 1, "numSectorSeparateFacility", 0);
                Job.Run(app, Job.Sector, Job.Ok(StringsResource.Read_Block));
                Assert.Equal((decimal)id, Job.Get(app, "numSectorCardID"));
                Assert.Equal((decimal)facility, Job.Get(app, "numSectorSeparateFacility"));
            }
        }

        [Fact]
        public void ChangesKeyAOnTheSelectedSector()
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.ChangeUserCardKeyA);
                Job.Set(app, "txtOldKey", Job.NewKey, "txtNewKey", "A0A1A2A3A4A5", "txtVerKey", "A0A1A2A3A4A5", "numSector", 2);
                Job.Run(app, Job.Sector, Job.Ok(StringsResource.Change_Card_KeyA));
                Assert.Equal(Job.Key("A0A1A2A3A4A5"), app.Programmer.Card.KeyA[2]);
                // Only sector 2's key changes: Where drops index 2, and all other sectors keep
                // SimulatedCard.NewKey.
                Assert.True(app.Programmer.Card.KeyA.Where((k, s) => s != 2).All(k => k.SequenceEqual(SimulatedCard.NewKey)));
            }
        }

        [Fact]
        public void ChangesKeyAOnAllSectors()
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.ChangeUserCardKeyAallSectors);
                Job.Set(app, "txtOldKey", Job.NewKey, "txtNewKey", "B0B1B2B3B4B5", "txtVerKey", "B0B1B2B3B4B5");
                Job.Run(app, Job.Sector, StringsResource.Change_User_Card_KeyA_to_all_sectors_succeed);
                Assert.All(app.Programmer.Card.KeyA, k => Assert.Equal(Job.Key("B0B1B2B3B4B5"), k));
            }
        }

        [Fact]
        public void ChangesKeyAAndErasesAllSectors()
        {
            using (var app = new TheProgram(p =>
            {
                // All 16 sectors get key B0B1B2B3B4B5, and data goes into block 5 (sector 1) and
                // block 62 (sector 15), so the erase can be checked at both ends.
                for (int s = 0; s < 16; s++) p.Card.KeyA[s] = Job.Key("B0B1B2B3B4B5");
                p.Card.Blocks[5][3] = 7;
                p.Card.Blocks[62][15] = 9;
            }))
            {
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.TestCardKeyAAllSectors);
                Job.Set(app, "txtOldKey", "B0B1B2B3B4B5", "txtNewKey", "C0C1C2C3C4C5", "txtVerKey", "C0C1C2C3C4C5");
                Job.Run(app, Job.Sector, StringsResource.Change_User_Card_KeyA_and_erase_data_all_sectors_succeed);
                Assert.Contains(StringsResource.Change_User_Card_KeyA_and_erase_data_all_sectors_beginning, app.Log());
                Assert.All(app.Programmer.Card.KeyA, k => Assert.Equal(Job.Key("C0C1C2C3C4C5"), k));
                Assert.True(Job.Empty(app.Programmer.Card, 5) && Job.Empty(app.Programmer.Card, 62));
                // One 0x8A report for each of the 16 sectors.
                Assert.Equal(16, Job.CommandsSent(app, 0x8A));
            }
        }

        [Fact]
        public void ErasesTheSelectedBlock()
        {
            // Block 9 is sector 2, block 1, the one erased; block 10 keeps its 2 to show that only
            // the chosen block is cleared.
            using (var app = new TheProgram(p => { p.Card.Blocks[9][0] = 1; p.Card.Blocks[10][0] = 2; }))
            {
                Job.Choose(app, Job.Sector, "Card", Enums.enOperationsOnCards.EraseUserCardBlock);
                Job.Set(app, "txtNewKey", Job.NewKey, "numSector", 2, "numBlock", 1);
                Job.Run(app, Job.Sector, Job.Ok(StringsResource.Erase_User_Card_selected_block));
                Assert.True(Job.Empty(app.Programmer.Card, 9));
                Assert.Equal(2, app.Programmer.Card.Blocks[10][0]);
            }
        }

        [Fact]
        public void AWrongKeyAOrNoCardEndsTheJobWithAMessage()
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Card", ReadID);
                // A0A1A2A3A4A5 is not this card's key A, so the read fails with the wrong key row.
                Job.Set(app, "txtNewKey", "A0A1A2A3A4A5", "numSector", 2, "numBlock", 1);
                Job.Run(app, Job.Sector, StringsResource.Read_Block + " " + StringsResource.fail + ", " + StringsResource.wrong_KeyA);

                SimulatedCard card = app.Programmer.Card;
                // No card at all gives the no_card row for the same job.
                app.Programmer.Card = null;
                Job.Run(app, Job.Sector, StringsResource.Read_Block + " " + StringsResource.fail + ", " + StringsResource.no_card);

                // The program is free again: with the card back and its key, the same job runs.
                app.Programmer.Card = card;
                card.Blocks[9][0] = 0x2A;
                Job.Set(app, "txtNewKey", Job.NewKey);
                Job.Run(app, Job.Sector, Job.Ok(StringsResource.Read_Block));
                // The 0x2A put in block 9 comes back as card id 42.
                Assert.Equal(42m, Job.Get(app, "numSectorCardID"));
            }
        }

        [Fact]
        public void RefusesAKeyBoxThatIsNotTwelveHexDigits()
        {
            using (var app = new TheProgram())
            {
                Job.Choose(app, Job.Sector, "Card", ReadID);
                // A three-byte key and an empty box are each refused with their own message, and
                // Answer is given the text expected in the box.
                foreach (var entry in new[] { Tuple.Create("A0A1A2", StringsResource.KeyA_6_HEX_bytes), Tuple.Create("", StringsResource.Can_t_be_empty) })
                {
                    Job.Set(app, "txtNewKey", entry.Item1);
                    Job.Start(app, Job.Sector);
                    TheProgram.Answer(entry.Item2);
                }
                Job.Set(app, "txtNewKey", "XYZ");   // the box keeps only hex digits
                Assert.Equal("", Job.Get(app, "txtNewKey"));
                // No 0x92 report was sent, so the refused keys never reached the programmer.
                Assert.Equal(0, Job.CommandsSent(app, 0x92));
            }
        }

        [Fact]
        public void AsksBeforeOverwritingACardThatIsNotEmpty()
        {
            // The setting is user-scoped and shared across the process, so it is saved here and
            // put back in finally.
            bool before = Settings.Default.overwriteFinger;
            Settings.Default.overwriteFinger = true;        // Options > Card overwrite
            try
            {
                // Byte 1 of block 5 (sector 1, block 1) is set to 9, so the card is not empty and
                // the program asks before writing.
                using (var app = new TheProgram(p => p.Card.Blocks[5][1] = 9))
                {
                    Job.Choose(app, Job.Sector, "Card", ProgramID);
                    Job.Set(app, "txtNewKey", Job.NewKey, "numSector", 1, "numBlock", 1, "numByteNumber", 0);
                    // The interrupted row is built from the text of cmbFingerOperations, although
                    // the job runs on the Sector tab.
                    string interrupted = app.Do(() => app.Get<ComboBox>("cmbFingerOperations").Text) + " " + StringsResource.interrupted_by_user;
                    // Cancel leaves 0 9 0; OK writes id 5 as 5 0 0; a later Cancel still asks and
                    // keeps 5 0 0.
                    var rounds = new[]
                    {
                        (DialogResult.Cancel, 5, interrupted, new byte[] { 0, 9, 0 }),
                        (DialogResult.OK, 5, Job.Ok(StringsResource.Write_Block), new byte[] { 5, 0, 0 }),
                        (DialogResult.Cancel, 6, interrupted, new byte[] { 5, 0, 0 }),  // asked again after an overwrite
                    };
                    foreach (var (answer, id, row, held) in rounds)
                    {
                        // The same row text repeats between rounds, so the wait is for a count
                        // higher than the one seen before Start.
                        int seen = app.Log().Count(r => r == row);
                        Job.Set(app, "numSectorCardID", id);
                        Job.Start(app, Job.Sector);
                        Assert.Contains(StringsResource.Card_ID_already_programmed, TheProgram.Answer(StringsResource.Do_you_want_to_overwrite, answer));
                        app.WaitFor(() => app.Log().Count(r => r == row) > seen, 20000, direct: true);
                        Assert.Equal(held, Job.Bytes(app.Programmer.Card, 5, 0, 3));
                    }
                }
            }
            finally
            {
                Settings.Default.overwriteFinger = before;
            }
        }
    }
}
