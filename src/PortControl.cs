/*
 * Connects a serial device to a Form1 window: it opens a fixed port at 9600 baud, 8 data bits and
 * one stop bit, reads incoming text and passes it to the form on the UI thread. Data arrives by
 * two paths: the port's DataReceived event reads one character, and a background thread started by
 * port_connect polls and reads in blocks. Both paths store the latest text in output, which read
 * returns. When that text is exactly "b", "y" or "p", the form's fullHandle is called with it.
 * Closeport clears the receiving flag to end the polling loop and closes the port.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace machineUI
{
    public class PortControl
    {
        /// <summary>
        /// Calls into the form go through Invoke because both receive paths run off the UI thread.
        /// </summary>
        private Form1 existingform; //For displaying data and change something in UI
        public SerialPort myport; //Port I/O

        /// <summary>
        /// port_connect sets this true before starting the thread, and Closeport sets it false so
        /// the loop ends on its next check.
        /// </summary>
        private bool receiving; //Set flag to stop receiving in thread

        private Thread t;


        /// <summary>
        /// Holds the most recent text received by either path; each new read overwrites it.
        /// </summary>
        public string output { get; set; }
        //Constructor
        public PortControl(string text, Form1 existingform)
        {
            this.existingform = existingform;

            myport = new SerialPort();

            myport.BaudRate = 9600; // Set BaudRate to 9600
            myport.PortName = "/dev/ttyUSB0";// Set port name

            myport.DataBits = 8; // Set data byte
            myport.StopBits = StopBits.One;

            // The handler runs on a thread owned by the serial port, not on the UI thread.
            myport.DataReceived += Myport_DataReceived;
        }

        private void Myport_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            try
            {
                // Only one character is taken per event; any further buffered bytes stay in the
                // port for a later event or the polling loop.
                int results = ((SerialPort)sender).ReadChar();
                Console.WriteLine(" __ new");
                if (results == 't')
                {
                    Console.WriteLine("This is t");
                }
                Console.WriteLine("check success");
                // The character just read is kept in output and compared here.
                output = ((char)results).ToString();
                // The three codes take the same action, and fullHandle receives the code so the
                // form can tell them apart.
                if (output == "b")
                {
                    Console.WriteLine("Paper is full");
                    existingform.Invoke((MethodInvoker)delegate
                    {
                        existingform.fullHandle(output);
                    });

                }
                else if (output == "y")
                {
                    Console.WriteLine("Paper is full");
                    existingform.Invoke((MethodInvoker)delegate
                    {
                        existingform.fullHandle(output);
                    });
                }
                else if (output == "p")
                {
                    Console.WriteLine("Paper is full");
                    existingform.Invoke((MethodInvoker)delegate
                    {
                        existingform.fullHandle(output);
                    });
                }
            }
            catch (Exception ex)
            {

                // Any exception, including a failed Invoke, is only logged.
                Console.WriteLine("error");
                Console.WriteLine(ex);
            }
        }




        //Establish Port connection
        public void port_connect()
        {
            try
            {
                // Closing first means that calling this on an open port reopens it before a new
                // receive thread starts.
                if (myport.IsOpen)
                {
                    myport.Close();
                }
                if (!myport.IsOpen)
                {
                    myport.Open();

                    receiving = true;
                    t = new Thread(DoReceive);
                    t.Start();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        //for stopping the port from listening and close the port
        public void Closeport()
        {
            try
            {
                receiving = false;

                myport.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void DoReceive()
        {

            Byte[] InBuffer = new Byte[1024];
            try
            {
                while (receiving)
                {
                    if (myport.BytesToRead > 0)
                    {
                        // Read returns up to 1024 bytes, whatever is buffered at the moment.
                        int nbytes = myport.Read(InBuffer, 0, InBuffer.Length);
                        // Trimming to nbytes makes GetString decode only the bytes just read. For
                        // example, one byte 'b' gives "b" and matches below, while two bytes "bb"
                        // match no code.
                        Array.Resize(ref InBuffer, nbytes);
                        output = System.Text.Encoding.ASCII.GetString(InBuffer);

                        // Every block is logged on the UI thread through the Display delegate,
                        // whether or not it is a code.
                        existingform.Invoke(new Display(existingform.log), new object[] { output });
                        if (output == "b")
                        {
                            Console.WriteLine("Paper is full");
                            existingform.Invoke((MethodInvoker)delegate
                            {
                                existingform.fullHandle(output);
                            });
                            
                        }else if (output == "y")
                        {
                            Console.WriteLine("Paper is full");
                            existingform.Invoke((MethodInvoker)delegate
                            {
                                existingform.fullHandle(output);
                            });
                        }else if (output == "p")
                        {
                            Console.WriteLine("Paper is full");
                            existingform.Invoke((MethodInvoker)delegate
                            {
                                existingform.fullHandle(output);
                            });
                        }
                        // Restores a 1024-byte buffer for the next Read, because the trim above
                        // replaced the array with a shorter one.
                        Array.Resize(ref InBuffer, 1024);
                    }

                }
            }
            catch (Exception e)
            {
                // An exception ends the loop and the thread; port_connect must be called again to
                // resume polling.
                Console.WriteLine(e.Message);
            }

        }

        //Method to Send Data
        public void SendData(Object sendbuffer)
        {

            // A null buffer sends nothing.
            if (sendbuffer != null)
            {
                Byte[] data = sendbuffer as Byte[];
                try
                {
                    myport.Write(data, 0, data.Length);
                }
                catch (Exception e)
                {
                    // A failed write closes the port, which also stops the polling loop.
                    Closeport();
                    Console.WriteLine(e.Message);
                }
            }
        }
        private delegate void Display(string buffer); //to display received data

        /// <summary>
        /// Returns the last received text without touching the port; it is null until something
        /// arrives.
        /// </summary>
        public string read()
        {
            return output;
        }
    }
}
