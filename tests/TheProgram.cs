using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UsbApp;
using UsbLibrary;

namespace UsbApp.Tests
{
    /// <summary>
    /// Starts the program through Program.Main on a UI thread of its own, against a fresh simulated
    /// programmer, and lets a test act on its window the way a user does.
    /// </summary>
    public sealed class TheProgram : IDisposable
    {
        private readonly Thread ui;
        public readonly SimulatedProgrammer Programmer;
        public Sniffer Form { get; private set; }

        // Mono's X input method can crash in native code when windows live on several threads in
        // turn, as each test's program does here (Mono bug 28047).
        static TheProgram() { Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled"); }

        // The UI thread of the program started last: a program starts only once it has ended.
        // With two programs' threads alive at once, Mono's X driver was seen to crash in its
        // handling of one thread's window events (a NullReferenceException in Hwnd.AddInvalidArea).
        private static Thread last;

        public TheProgram(Action<SimulatedProgrammer> setup = null)
        {
            if (last != null && !last.Join(30000))
                throw new TimeoutException("the program started before did not end");
            Programmer = new SimulatedProgrammer();
            setup?.Invoke(Programmer);
            SimulatedProgrammer.Current = Programmer;
            Globals.frmSniffer = null;
            ui = new Thread(() => typeof(Sniffer).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            last = ui;
            WaitFor(() => Globals.frmSniffer != null && Globals.frmSniffer.IsHandleCreated, direct: true);
            Form = Globals.frmSniffer;
            WaitFor(() => Form.Visible);
            // With no window manager each new window opens 22 pixels further down and right, in
            // the end past the screen's edge, where no click reaches it.
            Do(() => Form.Location = System.Drawing.Point.Empty);
            if (Programmer.Attached)
                WaitFor(() => Log().Any(row => row.StartsWith(StringsResource.Firmware_Version)), 20000);
        }

        /// <summary>Runs f on the UI thread.</summary>
        public T Do<T>(Func<T> f) { return (T)Form.Invoke(f); }

        public void Do(Action a) { Form.Invoke(a); }

        /// <summary>A field of the main form (its controls and menu items), by name.</summary>
        public T Get<T>(string name) { return Get<T>(Form, name); }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Clicks a menu item of the main form, without waiting for a dialog it opens.</summary>
        public void Click(string menuItem)
        {
            ToolStripMenuItem item = Get<ToolStripMenuItem>(menuItem);
            Form.BeginInvoke(new Action(item.PerformClick));
        }

        /// <summary>Waits for an open form of type T.</summary>
        public T Find<T>() where T : Form
        {
            T form = null;
            WaitFor(() => (form = OpenForms().OfType<T>().FirstOrDefault(f => f.Visible)) != null, direct: true);
            return form;
        }

        /// <summary>Runs a on the UI thread of form.</summary>
        public static void On(Form form, Action a) { form.Invoke(a); }

        /// <summary>The log rows, newest first.</summary>
        public List<string> Log()
        {
            return Do(() => Get<DataGridView>("lstRep").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToList());
        }

        public bool Logged(string text) { return Log().Contains(text); }

        public void WaitFor(Func<bool> condition, int ms = 10000, bool direct = false)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!(direct ? condition() : Do(condition)))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain; log: " + (direct ? "" : string.Join(" | ", Log())));
                Thread.Sleep(50);
            }
        }

        public void WaitLogged(string text, int ms = 10000) { WaitFor(() => Logged(text), ms); }

        /// <summary>Waits for a message box that holds text and answers it with the given button.</summary>
        public static string Answer(string text, DialogResult answer = DialogResult.OK, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Form box = OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && Get<string>(f, "msgbox_text").Contains(text));
                if (box != null)
                {
                    string shown = Get<string>(box, "msgbox_text");
                    Button button = Get<Button[]>(box, "buttons").First(b => b != null && (b.DialogResult == answer || answer == DialogResult.OK && b.DialogResult == DialogResult.None));
                    box.Invoke(new Action(button.PerformClick));
                    return shown;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no message box with: " + text + "; open: " + string.Join(" | ", OpenForms().Select(f => f.Text)));
        }

        public static List<Form> OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToList(); }
            catch (InvalidOperationException) { return new List<Form>(); }
        }

        public void Dispose()
        {
            // Unplugged first, so that no late report reaches a closing window.
            Programmer.Attached = false;
            foreach (Form box in OpenForms().Where(f => f.Modal))
                box.Invoke(new Action(box.Close));
            WaitFor(() => !OpenForms().Any(f => f.Modal), direct: true);
            Thread.Sleep(500);
            // Closed once the program's loop is idle: Mono's Application.DoEvents takes the quit
            // message that closing the main form posts, so a close in one of the program's
            // DoEvents pauses (such as the one after a disconnect) left its loop running.
            EventHandler close = null;
            close = (sender, e) => { Application.Idle -= close; Form.Close(); };
            Do(() => Application.Idle += close);
            if (!ui.Join(10000))
                throw new TimeoutException("the program did not end");
        }
    }
}
