/*
 * Shows a step count in a small window, fed by strings that other code puts on a queue. One shared
 * instance is created when the type loads. ThreadStart launches a background worker that takes
 * each queued string and passes it to PrintConsoleData. PrintConsoleData moves onto the UI thread
 * and sets the label, or shows "--" while the IsADXLStopped flag on the M2M2UARTTransferClass
 * instance is set. Closing the window stops the worker and resets the flags, then hides the form
 * instead of disposing it, so the same instance can be shown and started again.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

namespace Analog.NetworkTransferClass
{
    public class Pedometer : MetroFramework.Forms.MetroForm
    {
        #region Declarations
        /// <summary>
        /// Static flag that Pedometer_Load sets to true, and close_window and Pedometer_FormClosing
        /// set back to false.
        /// </summary>
        public static bool is_pedometer_open = false;
        //Singleton object for Pedometer
        private static readonly Pedometer m_instance = new Pedometer();
        /// <summary>
        /// Written only by the worker loop, which holds each dequeued item here until it has been
        /// printed.
        /// </summary>
        string dequeued_consoledata = "";
        /// <summary>
        /// Producers enqueue step-count strings here. The worker is the only consumer in this
        /// class.
        /// </summary>
        public ConcurrentQueue<string> Pedometer_DataQueue = new ConcurrentQueue<string>();

        //Thread variables
        private volatile bool m_stopThread;
        protected System.Threading.Thread m_workerThread = null;
        private System.Threading.ThreadStart m_threadDelegate = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_stepcount;
        #endregion
        delegate void PrintConsoleDataCallback(string data);
        /*****************************************************************************************************
        * @fn     Pedometer Constructor        
        * @brief  Constructor for pedometer.
        * @param  none
        * @return none
        *****************************************************************************************************/
        public Pedometer()
        {
            InitializeComponent();
        }

        /*****************************************************************************************************
        * @fn     Property for Pedometer Instance                                                                    
        * @brief  Method to get the instance of the pedometer
        * @param  none
        * @return Pedometer instance
        *****************************************************************************************************/
        public static Pedometer Instance
        {
            get
            {
                return m_instance;
            }
        }


        /*****************************************************************************************************
        * @fn     ThreadStart()       
        * @brief  Function call's function to read queue data.
        * @param  none
        * @return none
        *****************************************************************************************************/
        public void ThreadStart()
        {
            try
            {
                m_stopThread = false;
                m_threadDelegate = new System.Threading.ThreadStart(() => Is_Data_available()); 
                m_workerThread = new System.Threading.Thread(m_threadDelegate);
                // IsBackground is set right after Start, so a worker still running at exit does
                // not keep the process alive.
                m_workerThread.Start();
                m_workerThread.IsBackground = true;
                m_workerThread.Priority = System.Threading.ThreadPriority.Highest;
                this.BringToFront();
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /*****************************************************************************************************
        * @fn     Is_Data_available       
        * @brief  Function for reading queue data.
        * @param  none
        * @return none
        *****************************************************************************************************/
        public void Is_Data_available()
        {
            try
            {
                // Polls until stop_thread sets m_stopThread. Each pass handles one item, so a
                // burst of five strings takes five passes, and only the last one stays visible.
                while (!m_stopThread)
                {
                    if (Pedometer_DataQueue.Count > 0) //if Console Data queue is not empty
                    {
                        Pedometer_DataQueue.TryDequeue(out dequeued_consoledata);//Dequeue the next most data 
                        PrintConsoleData(dequeued_consoledata);
                        dequeued_consoledata = "";
                    }
                    else
                    {
                        // Sleeping 1 ms when the queue is empty keeps the loop from spinning a
                        // core at full use.
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /*****************************************************************************************************
        * @fn     PrintConsoleData       
        * @brief  Function for displaying the step count
        * @param  data
        * @return none
        *****************************************************************************************************/
        public void PrintConsoleData(String data)
        {
            M2M2UARTTransferClass obj = M2M2UARTTransferClass.Instance;
            try
            {
                // When called from the worker, the method calls itself again through Invoke on the
                // UI thread. Invoke is synchronous, so the worker waits until the label is
                // updated.
                if (this.lbl_stepcount.InvokeRequired)
                {
                    PrintConsoleDataCallback d = new PrintConsoleDataCallback(PrintConsoleData);
                    this.Invoke(d, new object[] { data });
                }
                else
                {
                    // While IsADXLStopped is set, incoming data is thrown away and the label shows
                    // "--".
                    if(obj.IsADXLStopped)
                    {
                        lbl_stepcount.Text = "--";
                    }
                    else
                    {
                        lbl_stepcount.Text = data;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in trackwindow = " + ex);
            }
        }
        //Function to close step count window
        public void close_window()
        {
            try
            {
                // Gives the same reset as Pedometer_FormClosing, but leaves the form visible.
                lbl_stepcount.Text = "--";
                is_pedometer_open = false;
                stop_thread();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Aborts the worker without setting m_stopThread and without clearing m_workerThread. If
        /// no worker exists, the resulting exception is caught and only logged.
        /// </summary>
        public void stop_playing()
        {
            try
            {
                m_workerThread.Abort();
                m_workerThread.Join();
                lbl_stepcount.Text = "--";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        public void stop_thread()
        {
            try
            { 
                if (m_workerThread != null)
                {
                    m_stopThread = true;

                    // Waits at most 1000 ms for the loop to exit. The limit matters when this runs
                    // on the UI thread while the worker is blocked inside Invoke, waiting for that
                    // same thread.
                    if (!m_workerThread.Join(1000))
                    {
                        Console.WriteLine("--------------");
                        m_workerThread.Abort();
                        m_workerThread.Join();
                    }
                    // Clearing the reference makes a second call skip all of this, and lets
                    // ThreadStart create a fresh worker.
                    m_workerThread = null;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds the fixed layout: a caption label and a large step-count label that starts at
        /// "--", in a non-resizable 347 by 222 window.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_stepcount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(29, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "Step count:";
            // 
            // lbl_stepcount
            // 
            this.lbl_stepcount.AutoSize = true;
            this.lbl_stepcount.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_stepcount.Location = new System.Drawing.Point(193, 93);
            this.lbl_stepcount.Name = "lbl_stepcount";
            this.lbl_stepcount.Size = new System.Drawing.Size(70, 69);
            this.lbl_stepcount.TabIndex = 1;
            this.lbl_stepcount.Text = "--";
            // 
            // Pedometer
            // 
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(347, 222);
            this.Controls.Add(this.lbl_stepcount);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(347, 222);
            this.Name = "Pedometer";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.SystemShadow;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Pedometer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pedometer_FormClosing);
            this.Load += new System.EventHandler(this.Pedometer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Marks the window as open when it first loads.
        /// </summary>
        private void Pedometer_Load(object sender, EventArgs e)
        {
            try
            {
                is_pedometer_open = true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Pedometer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                
                M2M2UARTTransferClass obj = M2M2UARTTransferClass.Instance;
                // Tells the shared transfer instance that the window has closed, before the worker
                // is stopped.
                obj.is_pedometer_close = true;
                lbl_stepcount.Text = "--";
                is_pedometer_open = false;
                stop_thread();
                // Cancelling the close and hiding the form keeps the singleton usable, so Instance
                // later returns a form that can be shown again.
                e.Cancel = true;
                obj.is_pedo_opened = false;
                System.Threading.Thread.Sleep(5);
                this.Hide();
            }
            catch(Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Pedometer_FormClosing ****" + ex.Message);
            }
        }
    }
}
