/*
 * Window for talking to a machine through PortControl: the button connects, typed text is sent as
 * ASCII bytes, and PortControl, handed this form, can call log to show received text and
 * fullHandle to reveal the panel naming a full bin.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace machineUI
{
    public partial class Form1 : Form
    {
        public PortControl portControl;

        public Form1()
        {
            InitializeComponent();
            // InitializeComponent must run first, so the controls exist and Text already holds the
            // designer's title.
            portControl = new PortControl(Text, this);
        }

        //Show what the machine sent
        public void log(string buffer)
        {
            textBoxLog.AppendText(buffer);
        }

        //The machine reports a bin full: "b", "y" or "p"
        public void fullHandle(string output)
        {
            labelFull.Text = output + " is full";
            extendedPanel1.Visible = true;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            portControl.port_connect();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Encoding.ASCII turns any non-ASCII character into '?' before sending.
            portControl.SendData(Encoding.ASCII.GetBytes(textBoxSend.Text));
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window also closes the port.
            portControl.Closeport();
        }
    }
}
