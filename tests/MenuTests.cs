using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UsbApp.Properties;
using UsbLibrary;
using Xunit;

namespace UsbApp.Tests
{
    public class MenuTests
    {
        [Fact]
        public void AboutShowsProductNameAndVersion()
        {
            using (var app = new TheProgram())
            {
                app.Click("mnuHelpAbout");
                frmAbout about = app.Find<frmAbout>();
                TheProgram.On(about, () =>
                {
                    Assert.Equal("USB Card Programmer", TheProgram.Get<Label>(about, "lblProductName").Text);
                    Assert.Equal("1.0.0", TheProgram.Get<Label>(about, "lblVersion").Text);
                    TheProgram.Get<Button>(about, "btnOK").PerformClick();
                });
                app.WaitFor(() => !about.Visible);
            }
        }

        [Fact]
        public void CardOverwriteSavesTheSettingAndCancelLeavesIt()
        {
            bool before = Settings.Default.overwriteFinger;
            try
            {
                using (var app = new TheProgram())
                {
                    foreach (string button in new[] { "btnCancel", "btnOK" })
                    {
                        app.Click("mnuCardOverwrite");
                        frmOverwrite dialog = app.Find<frmOverwrite>();
                        TheProgram.On(dialog, () =>
                        {
                            CheckBox box = TheProgram.Get<CheckBox>(dialog, "chkOverwrite");
                            box.Checked = !box.Checked;
                            TheProgram.Get<Button>(dialog, button).PerformClick();
                        });
                        app.WaitFor(() => !dialog.Visible);
                        Settings.Default.Reload();
                        Assert.Equal(button == "btnOK" ? !before : before, Settings.Default.overwriteFinger);
                    }
                }
            }
            finally
            {
                Settings.Default.overwriteFinger = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void ChangePasswordRefusesEachWrongEntryThenSaves()
        {
            string before = Settings.Default.password;
            Settings.Default.password = "old";
            Settings.Default.Save();
            try
            {
                using (var app = new TheProgram())
                {
                    app.Click("mnuChangePassword");
                    frmPassword dialog = app.Find<frmPassword>();
                    Action<string, string, string> enter = (current, next, confirm) => dialog.BeginInvoke(new Action(() =>
                    {
                        TheProgram.Get<TextBox>(dialog, "txtCurrent").Text = current;
                        TheProgram.Get<TextBox>(dialog, "txtNew").Text = next;
                        TheProgram.Get<TextBox>(dialog, "txtConfirm").Text = confirm;
                        TheProgram.Get<Button>(dialog, "btnOK").PerformClick();
                    }));
                    enter("wrong", "new", "new");
                    TheProgram.Answer(StringsResource.Current_password_wrong);
                    enter("old", "", "");
                    TheProgram.Answer(StringsResource.Can_t_be_empty);
                    enter("old", "new", "other");
                    TheProgram.Answer(StringsResource.Confirm_password_wrong);
                    enter("old", "new", "new");
                    app.WaitFor(() => !dialog.Visible);
                    Settings.Default.Reload();
                    Assert.Equal("new", Settings.Default.password);
                }
            }
            finally
            {
                Settings.Default.password = before;
                Settings.Default.Save();
            }
        }

        private static string BinFile(string hardware, int length)
        {
            byte[] image = Enumerable.Range(0, length).Select(i => (byte)(i * 7)).ToArray();
            Encoding.ASCII.GetBytes(hardware).CopyTo(image, 16);
            Encoding.ASCII.GetBytes("CRC").CopyTo(image, 9 * 64);    // the 10th packet begins like a CRC report
            string path = Path.Combine(Path.GetTempPath(), hardware + "-" + length + ".bin");
            File.WriteAllBytes(path, image);
            return path;
        }

        private static frmFirmwareProgramming Program(TheProgram app, string file)
        {
            app.Click("mnuFirmwareProgramming");
            frmFirmwareProgramming form = app.Find<frmFirmwareProgramming>();
            TheProgram.On(form, () =>
            {
                TheProgram.Get<TextBox>(form, "txtFile").Text = file;
                TheProgram.Get<Button>(form, "btnProgram").PerformClick();
            });
            return form;
        }

        [Fact]
        public void FirmwareProgrammingSendsTheImageEndToEnd()
        {
            using (var app = new TheProgram(p => p.FirmwareName = "CPR-25 v2.1"))
            {
                string file = BinFile("CPR-25", 1000);
                frmFirmwareProgramming form = Program(app, file);
                app.WaitLogged(StringsResource.Firmware_programming_complete);
                Assert.Equal(File.ReadAllBytes(file), app.Programmer.FirmwareImage.Take(1000));
                Assert.All(app.Programmer.FirmwareImage.Skip(1000), b => Assert.Equal(0xFF, b));
                Assert.False(form.ProcFirm);
            }
        }

        [Fact]
        public void FirmwareProgrammingRefusesAFileForOtherHardware()
        {
            using (var app = new TheProgram(p => p.FirmwareName = "CPR-26 v1.4"))
            {
                Program(app, BinFile("CPR-25", 1000));
                app.WaitLogged(StringsResource.BINFileSelectedIsNotCompatibleWithHardware);
                Assert.Null(app.Programmer.FirmwareImage);
            }
        }

        [Fact]
        public void ClosingFirmwareProgrammingMidwayReportsItInterrupted()
        {
            using (var app = new TheProgram(p => p.FirmwareName = "CPR-26 v1.4"))
            {
                frmFirmwareProgramming form = Program(app, BinFile("CPR-26", 64 * 20000));
                app.WaitFor(() => TheProgram.Get<ProgressBar>(form, "prgFirmware").Value > 0);
                Job.Click(TheProgram.Get<Button>(form, "btnClose"));
                app.WaitLogged(StringsResource.Firmware_programming_interrupted_by_user);
                // The version is asked again, and the programmer answers it with its name.
                app.WaitFor(() => app.Log().Count(r => r == StringsResource.Firmware_Version + "  CPR-26 v1.4 " + StringsResource.detected) == 2);
                Assert.Equal(2, app.Log().Count(r => r.StartsWith(StringsResource.Firmware_Version)));
                Assert.Null(app.Programmer.FirmwareImage);
            }
        }
    }
}
