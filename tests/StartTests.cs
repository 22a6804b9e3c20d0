/*
 * Checks start-up and shutdown of the main form: the connection status, the tab set kept for each
 * firmware name, the first command sent, the disconnected state with no programmer attached, and
 * closing through the menu. Each test builds its own TheProgram, and only the last test leaves
 * disposal to the exit command.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbApp.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Tab names are read on the form's thread through app.Do.
        /// </summary>
        private static string[] Tabs(TheProgram app)
        {
            return app.Do(() => app.Get<TabControl>("tabMain").TabPages.Cast<TabPage>().Select(t => t.Name).ToArray());
        }

        [Theory]
        [InlineData("CPR-25 v2.1", new[] { "tabSectorReader", "tabSwipeReader" })]
        [InlineData("CPR-26 v1.4", new[] { "tabSectorReader", "tabCapacityReader" })]
        [InlineData("CPR-30 v1.0", new[] { "tabSectorReader", "tabSwipeReader", "tabCapacityReader", "tabCNReader" })]
        public void StartConnectsAndKeepsTheTabsOfTheFirmware(string firmware, string[] tabs)
        {
            using (var app = new TheProgram(p => p.FirmwareName = firmware))
            {
                // The expected log line puts two spaces before the firmware name.
                app.WaitLogged(StringsResource.Firmware_Version + "  " + firmware + " " + StringsResource.detected);
                Assert.Equal(StringsResource.Connected, app.Do(() => app.Get<ToolStripStatusLabel>("lblStatus").Text));
                // Tabs are compared after sorting, so only the set matters, not the order.
                Assert.Equal(tabs.OrderBy(t => t), Tabs(app).OrderBy(t => t));
                // The Test command (0) goes out to the programmer.
                Assert.True(app.Do(() => SendReceveUSB.SendData(Enums.enCommandLine.Test)));
                app.WaitFor(() => Job.CommandsSent(app, 0) == 1);
            }
        }

        [Fact]
        public void StartWithoutProgrammerShowsDisconnected()
        {
            // With Attached false the program starts with no programmer present.
            using (var app = new TheProgram(p => p.Attached = false))
            {
                app.WaitFor(() => app.Get<ToolStripStatusLabel>("lblStatus").Text == StringsResource.Disconnected);
                Assert.Contains(StringsResource.MiFareProgrammingReader + " " + StringsResource.Disconnected, app.Log());
            }
        }

        [Fact]
        public void FileExitClosesTheProgram()
        {
            // No using block here: File > Exit itself must close the program.
            var app = new TheProgram();
            app.Do(() => app.Get<ToolStripMenuItem>("mnuFileExit").PerformClick());
            // Either a disposed or a hidden form counts as closed.
            app.WaitFor(() => app.Form.IsDisposed || !app.Form.Visible, direct: true);
            Assert.Empty(TheProgram.OpenForms());
        }
    }
}
