/*
 * xUnit builds a new instance for each test, so every test gets its own shown form, closed again
 * in Dispose. Machine writes to the device named by MACHINE_TTY, and Pump runs the message loop
 * until the form shows the expected change.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace machineUI.Tests
{
    // The window as Program makes it, with the machine played on MACHINE_TTY (stubs/machine).
    public class Form1Tests : IDisposable
    {
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
        }

        private Control Find(string name)
        {
            // The search goes into child controls, so labelFull inside extendedPanel1 is found,
            // and indexing throws if nothing matches.
            return form.Controls.Find(name, true)[0];
        }

        private void Connect()
        {
            ((Button)Find("buttonConnect")).PerformClick();
            Assert.True(form.portControl.myport.IsOpen);
        }

        private void Machine(string text)
        {
            // WriteAllText opens, writes and closes the device path on each call.
            File.WriteAllText(Environment.GetEnvironmentVariable("MACHINE_TTY"), text);
        }

        // Lets the receive loop's Invoke calls run, for at most five seconds.
        private bool Pump(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents runs queued messages, including delegates marshalled with Invoke; the
                // test holds the UI thread, so without this the controls would never update.
                Application.DoEvents();
            }
            // Checking once more means a condition met right at the deadline still passes.
            return done();
        }

        [Fact]
        public void WhatTheMachineSendsShowsInTheLog()
        {
            Connect();
            Machine("hello");
            Assert.True(Pump(() => Find("textBoxLog").Text == "hello"));
            // Once the text is logged, read also returns it.
            Assert.Equal("hello", form.portControl.read());
        }

        [Fact]
        public void EachFullSignalAloneShowsThePanelNamingIt()
        {
            Connect();
            // "bb" is logged, but the panel stays hidden: only a signal arriving on its own shows
            // it.
            Machine("bb");
            Assert.True(Pump(() => Find("textBoxLog").Text == "bb"));
            Assert.False(Find("extendedPanel1").Visible);
            foreach (var signal in new[] { "b", "y", "p" })
            {
                Machine(signal);
                Assert.True(Pump(() => Find("labelFull").Text == signal + " is full"));
                Assert.True(Find("extendedPanel1").Visible);
            }
        }

        // Mono never raises DataReceived, so the handler is called as the port would call it.
        [Fact]
        public void AFullSignalRaisedAsDataReceivedShowsThePanelNamingIt()
        {
            // The port is opened directly, not through the Connect button.
            form.portControl.myport.Open();
            Machine("y");
            var handler = typeof(PortControl).GetMethod("Myport_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance);
            // The handler runs on a pool thread, as a port event would, with the port as sender
            // and null event args.
            var raised = Task.Run(() => handler.Invoke(form.portControl, new object[] { form.portControl.myport, null }));
            // Pumping instead of blocking lets any Invoke the handler makes onto this thread
            // complete.
            Assert.True(Pump(() => raised.IsCompleted));
            Assert.Equal("y is full", Find("labelFull").Text);
        }

        [Fact]
        public void SendReachesTheMachine()
        {
            // The machine end is opened before sending, so the bytes can be read back.
            using (var machine = new FileStream(Environment.GetEnvironmentVariable("MACHINE_TTY"), FileMode.Open))
            {
                Connect();
                Find("textBoxSend").Text = "hello";
                ((Button)Find("buttonSend")).PerformClick();
                var buffer = new byte[16];
                // FileStream.Read blocks, so it runs on a task with a five-second limit.
                var read = Task.Run(() => machine.Read(buffer, 0, buffer.Length));
                Assert.True(read.Wait(5000));
                Assert.Equal("hello", Encoding.ASCII.GetString(buffer, 0, read.Result));
            }
        }

        [Fact]
        public void SendingWhatIsNotBytesClosesThePort()
        {
            Connect();
            // A string rather than a byte array goes in, and the port ends up closed.
            form.portControl.SendData("hello");
            Assert.False(form.portControl.myport.IsOpen);
        }

        [Fact]
        public void OpacityOutsideZeroToHundredThrowsAndKeepsTheOldValue()
        {
            var panel = Find("extendedPanel1");
            var opacity = panel.GetType().GetProperty("Opacity");
            foreach (int value in new[] { -1, 101 })
            {
                // Reflection wraps the setter's ArgumentException in TargetInvocationException.
                var e = Assert.Throws<TargetInvocationException>(() => opacity.SetValue(panel, value));
                Assert.IsType<ArgumentException>(e.InnerException);
            }
            Assert.Equal(50, opacity.GetValue(panel));
        }
    }
}
