// Stand-in for System.IO.Ports.SerialPort's DataReceived event on Mono.
// Mono never raises SerialPort.DataReceived, so this subclass polls the open
// port from a background thread and raises the event through Mono's internal
// SerialPort.OnDataReceived(SerialDataReceivedEventArgs) whenever BytesToRead > 0.
// Compiled in only for non-Windows builds; the designer's unqualified
// "SerialPort" in namespace IntercomProgramSoft picks this class up. The
// variable must have this type (not System.IO.Ports.SerialPort) so that
// Open() below is the one called.
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace IntercomProgramSoft
{
    class SerialPort : System.IO.Ports.SerialPort
    {
        const int PollMs = 15;
        volatile int session;   // bumped by each Open; an older poller then stops

        public SerialPort(IContainer container) : base(container) { }

        public new void Open()
        {
            base.Open();
            // internal void OnDataReceived(SerialDataReceivedEventArgs): there is a second
            // internal overload of the same name taking SerialPinChangedEventArgs.
            MethodInfo m = typeof(System.IO.Ports.SerialPort).GetMethod("OnDataReceived",
                BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(SerialDataReceivedEventArgs) }, null);
            if (m == null) return;   // not Mono: the runtime raises the event itself
            var raise = (Action<SerialDataReceivedEventArgs>)Delegate.CreateDelegate(
                typeof(Action<SerialDataReceivedEventArgs>), this, m);
            var args = (SerialDataReceivedEventArgs)Activator.CreateInstance(
                typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic,
                null, new object[] { SerialData.Chars }, null);
            int mine = ++session;
            new Thread(() => Poll(mine, raise, args)) { IsBackground = true, Name = "SerialPort DataReceived" }.Start();
        }

        void Poll(int mine, Action<SerialDataReceivedEventArgs> raise, SerialDataReceivedEventArgs args)
        {
            while (mine == session)
            {
                int n;
                try { n = IsOpen ? BytesToRead : -1; }
                catch (Exception) { n = -1; }   // port closed or disposed meanwhile
                if (n < 0) return;
                if (n > 0) raise(args);         // runs the handlers on this thread, returns when they do
                Thread.Sleep(PollMs);
            }
        }
    }
}
