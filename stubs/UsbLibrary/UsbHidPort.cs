// Stand-in for the outside UsbLibrary that reaches the programmer over Windows HID: the members
// the program calls, joined to the simulated programmer of SimulatedProgrammer.cs.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;
        public DataRecievedEventArgs(byte[] data) { this.data = data; }
    }

    public class UsbHidPort : Component
    {
        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event EventHandler OnDataSend;
        public event DataRecievedEventHandler OnDataRecieved;

        /// <summary>The attached device with VendorId/ProductId, null when none is found.</summary>
        public SpecifiedDevice SpecifiedDevice { get; private set; }

        public UsbHidPort(IContainer container) { container?.Add(this); }

        /// <summary>
        /// Empty in this stub, and so is ParseMessages, so no device notifications are handled;
        /// arrival and removal are seen only when CheckDevicePresent is called.
        /// </summary>
        public void RegisterHandle(IntPtr handle) { }

        public void ParseMessages(ref Message m) { }

        public void CheckDevicePresent()
        {
            SimulatedProgrammer programmer = SimulatedProgrammer.Current;
            bool found = programmer.Attached && programmer.VendorId == VendorId && programmer.ProductId == ProductId;
            if (found && SpecifiedDevice == null)
            {
                SpecifiedDevice = new SpecifiedDevice(this, programmer);
                OnDeviceArrived?.Invoke(this, EventArgs.Empty);
                OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            }
            else if (!found && SpecifiedDevice != null)
            {
                SpecifiedDevice = null;
                OnDeviceRemoved?.Invoke(this, EventArgs.Empty);
                OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Sent() { OnDataSend?.Invoke(this, EventArgs.Empty); }

        internal void Receive(byte[] report) { OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(report)); }
    }

    public class SpecifiedDevice
    {
        private readonly UsbHidPort port;
        private readonly SimulatedProgrammer programmer;

        internal SpecifiedDevice(UsbHidPort port, SimulatedProgrammer programmer)
        {
            this.port = port;
            this.programmer = programmer;
        }

        public void SendData(byte[] data)
        {
            byte[] report = (byte[])data.Clone();
            port.Sent();
            // The replies come from a thread of their own, as from the library's reading thread.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                foreach (byte[] reply in programmer.Handle(report))
                {
                    port.Receive(reply);
                }
            });
        }
    }
}
