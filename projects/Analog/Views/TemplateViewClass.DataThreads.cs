/*
 * Runs a background worker that drains sensor data queues and passes the results to the form's
 * DataHandler overloads. Start picks a ThreadProc_ loop for the requested view, launches it on a
 * background thread, and raises its priority. Stop sets the shared m_stopThread flag, aborts and
 * joins that thread, then tells m_driver to stop raw data. Each loop has two modes, chosen by
 * m_datahandleronly: a 100 ms tick that calls DataHandler with null arguments, or a polling mode.
 * In polling mode the loop reads packets from m_driver into the shared m_datapacket fields, but
 * only while m_state is PLAY or PAUSE. Start overwrites m_workerThread without ending a thread
 * already stored there, so Stop must run between two Start calls.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MathNet.Filtering.FIR;
using MathNet.Filtering.IIR;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Generic;

namespace Analog.Views
{
    /// <summary>
    /// Main Common Template form.
    /// </summary>
    public partial class TemplateViewClass : MetroForm
    {
        // ALL Multithreading Support Classes and Variables in Views
        #region Multithreading Variable and Methods

        /// <summary>
        /// Start Multithraed Function in Common Template class.
        /// </summary>
        /// <param name="currentview"> It represents the current running view.</param>
        private bool Start(DriverClass.CurrentView currentview)
        {
            // Writes the form's runtime type name to the trace listeners before a worker is
            // chosen, so each Start attempt leaves a trace entry.
            Trace.TraceInformation(GetType().Name);

            try
            {
                // Clears the stop flag before anything else; a flag left true by an earlier Stop
                // would make the new loop return on its first test. If no branch below matches,
                // m_threadDelegate keeps whatever it already held. If that is null, the Thread
                // constructor throws ArgumentNullException and the method ends in the failure path
                // and returns false.
                m_stopThread = false;
                // check which view is going to be called and call the thread 

                if (currentview == DriverClass.CurrentView.ADPD)
                {
                    // Each lambda wraps a parameterless ThreadProc_ method to fit the ThreadStart
                    // that the Thread constructor takes. The chosen method runs for the whole life
                    // of the thread and returns only when m_stopThread is seen as true or an
                    // exception escapes its outer try.
                    m_threadDelegate = () => ThreadProc_ADPD();
                }
                else if (currentview == DriverClass.CurrentView.LRP)
                {
                    m_threadDelegate = () => ThreadProc_LRP();
                }
                else if (currentview == DriverClass.CurrentView.SMOKE)
                {
                    m_threadDelegate = () => ThreadProc_SMOKE();
                }
                else if (currentview == DriverClass.CurrentView.ADXL)
                {
                    m_threadDelegate = () => ThreadProc_ADXL();
                }
                else if (currentview == DriverClass.CurrentView.ANGLE)
                {
                    m_threadDelegate = () => ThreadProc_ANGLE();
                }
                else if (currentview == DriverClass.CurrentView.EDA)
                {
                    m_threadDelegate = () => ThreadProc_EDA();
                }
                else if (currentview == DriverClass.CurrentView.ECG)
                {
                    currentview = DriverClass.CurrentView.PPG_ECG;
                    m_threadDelegate = () => ThreadProc_ECG();
                }
                else if (currentview == DriverClass.CurrentView.PPG)
                {
                    currentview = DriverClass.CurrentView.PPG_ECG;
                    m_threadDelegate = () => ThreadProc_PPG();
                }
                else if (currentview == DriverClass.CurrentView.PPG_ECG)
                {
                    currentview = DriverClass.CurrentView.PPG_ECG;
                    m_threadDelegate = () => ThreadProc_PPG_ECG();
                }
                else if (currentview == DriverClass.CurrentView.ECG_EDA)
                {
                    m_stopThread = false;
                    m_threadDelegate = () => ThreadProc_ECG_EDA();
                }
                else if (currentview == DriverClass.CurrentView.GESTURE)
                {
                    m_threadDelegate = () => ThreadProc_GESTURE();
                }
                else if (currentview == DriverClass.CurrentView.BCM)
                {
                    m_threadDelegate = () => ThreadProc_BCM();
                }
                else if (currentview == DriverClass.CurrentView.TEMPERATURE)
                {
                    m_stopThread = false;
                    m_threadDelegate = () => ThreadProc_TEMPERATURE();
                }
                else if (currentview == DriverClass.CurrentView.HR_VIEW)
                {
                    // the ADPDCL view: its slot streams are read as the SpO2 view's
                    m_threadDelegate = () => ThreadProc_SPO2();
                }
                else if (currentview == DriverClass.CurrentView.SPO2)
                {
                    m_stopThread = false;
                    m_threadDelegate = () => ThreadProc_SPO2();
                }

                // IsBackground lets the process exit while the loop is still running, so closing
                // the application does not wait for Stop. The Name makes the worker easy to pick
                // out in a debugger's thread list.
                m_workerThread = new Thread(m_threadDelegate)
                {
                    Name = "workerThread",
                    IsBackground = true,
                };
                // The thread starts before its priority is raised. The 1 ms sleep that follows
                // yields the CPU once before the priority change, so the loop is already running
                // when it is promoted to Highest, above normal-priority threads such as the form's
                // UI thread.
                m_workerThread.Start();
                Thread.Sleep(1);
                m_workerThread.Priority = ThreadPriority.Highest;
                // True means only that the thread was created and started; it says nothing about
                // whether any data has arrived.
                return true;
            }
            catch (Exception exception)
            {
                // Any failure while choosing, creating, starting or re-prioritising the thread is
                // logged here and falls through to the reset below instead of reaching the caller.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
            }
            // Setting the flag makes a worker that did start before the failure leave its loop at
            // its next test. Nulling the reference tells a later Stop that there is nothing to
            // end.
            m_stopThread = true;
            m_workerThread = null;
            return false;
        }

        /// <summary>
        /// Stop Function in Common template Class.
        /// </summary>
        private bool Stop()
        {
            try
            {
                // With no worker stored, Stop returns true at once and StopRawData is not sent.
                // The driver is told to stop only when a thread was running.
                if (m_workerThread != null)
                {
                    // The flag is set first so a loop between iterations can return on its own;
                    // the 1 ms sleep gives it that chance before Abort is raised in the thread.
                    m_stopThread = true;
                    Thread.Sleep(1);
                    // Abort raises ThreadAbortException in the worker, and it also wakes the
                    // worker from a Thread.Sleep. The ThreadProc_ catch (Exception) blocks log it,
                    // but the runtime re-raises it at the end of each catch block, so it still
                    // ends the thread.
                    m_workerThread.Abort();
                    if (m_workerThread.IsAlive)
                    {
                        // Join waits at most m_ThreadKillTimeoutMS milliseconds. Stop carries on
                        // with the reset and StopRawData even if the thread has not ended by then.
                        m_workerThread.Join(m_ThreadKillTimeoutMS);
                    }
                    // Because the reference is cleared before StopRawData, a second Stop call
                    // returns true at once without sending the stop command again.
                    m_workerThread = null;
                    // At the end of all exception stop raw data request to firmware
                    // Common block which Stops the stream of Register, LCFG, SQ and FS commands
                    m_driver.StopRawData();
                    return true;
                }
                return true;
            }
            catch (Exception e)
            {
                // If Abort or Join throws, m_workerThread stays set and StopRawData is not
                // reached, so a later Stop call repeats the whole sequence. If StopRawData itself
                // throws, the reference is already null. In both cases the caller gets false.
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "m_workerThread != null", false);
                Console.WriteLine("Stop() method catched" + e);
            }
            return false;
        }

        /// <summary>
        /// ADPD Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_ADPD()
        {
            try
            {
                // These driver fields are written before the first read, so each run starts with
                // IsGetPattern true and seqNo at 1 whatever an earlier run left behind. An
                // exception here skips both loops and lands in the outer handler.
                m_driver.IsGetPattern = true;
                m_driver.seqNo = 1;
                // When m_datahandleronly is true, the loop never reads a queue and calls
                // DataHandler on a 100 ms tick. Otherwise it polls the driver queues.
                if (m_datahandleronly == true)
                {
                    // The stop flag is tested only between ticks, so after Stop sets it this mode
                    // can take up to one 100 ms sleep to notice. The Abort in Stop ends it sooner.
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                // On each tick the overload depends on
                                // GenerateM2M2Commands.ApplicationType. SENSORADXL_APPLICATION
                                // gets the one-argument DataHandler and SYNC_DATA_ADXL_APPLICATION
                                // gets the two-argument one. Any other type only sleeps.
                                if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                                {
                                    DataHandler(null);
                                }
                                else if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                                {
                                    DataHandler(null, null);
                                }
                            }
                            catch (Exception exception)
                            {
                                // A failure in one tick is logged and the loop continues with the
                                // next tick instead of ending the thread.
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }
                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        // Work is done only in PLAY or PAUSE. In any other state the iteration
                        // does nothing and the loop tests m_stopThread again at once, without
                        // sleeping.
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // The three chip ids listed here take the multi-slot path with two
                                // output packets. Any other chip id uses the slot A and slot B
                                // queues in the else branch.
                                if ((m_driverclass.chipid == uarttransferclass.CHIP400x) || (m_driverclass.chipid == uarttransferclass.CHIP410x) || (m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                                {
                                    // The read is tried only if at least one of the 24 slot fields
                                    // (slots A to L, channels 1 and 2) is non-null. If all 24 are
                                    // null, nothing is read and the loop comes straight back here.
                                    if ((uarttransferclass.ADPDCL_Slot_A_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_A_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_B_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_B_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_C_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_C_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_D_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_D_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_E_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_E_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_F_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_F_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_G_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_G_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_H_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_H_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_I_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_I_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_J_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_J_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_K_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_K_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_L_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_L_Ch2 != null))
                                    {
                                        // Every slot field is passed by ref, so the read can
                                        // replace the fields on uarttransferclass as well as fill
                                        // m_datapacket_CL and m_datapacket_I. Its bool result
                                        // decides below whether DataHandler runs or the loop
                                        // waits.
                                        bool val = m_driver.ReadDriverDataqueue_Coolidge(ref m_datapacket_CL, ref m_datapacket_I, ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2, ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2, ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2, ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2, ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2, ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2, ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2, ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2, ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2, ref uarttransferclass.ADPDCL_Slot_J_Ch1, ref uarttransferclass.ADPDCL_Slot_J_Ch2, ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2, ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2);

                                        // Both packets must be non-null before val is even looked
                                        // at. If either is null there is no handler call and no
                                        // sleep, and the next pass follows at once.
                                        if ((m_datapacket_CL != null) && (m_datapacket_I != null))
                                        {
                                            if (val)
                                            {
                                                // The two-argument overload gets both packet fields
                                                // as they stand after the read. Because the fields
                                                // are shared, the next read can change them after
                                                // DataHandler returns.
                                                DataHandler(m_datapacket_CL, m_datapacket_I);
                                            }
                                            else
                                            {
                                                // A false result with both packets present costs a 1
                                                // ms pause, which keeps the loop from retrying at
                                                // full speed.
                                                Thread.Sleep(1);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // For other chips the read is skipped while both the slot A
                                    // and slot B queue counts are 0. An empty pair of queues costs
                                    // no read call, but also no sleep.
                                    if ((uarttransferclass.ADPD_QueueSlotA.Count != 0) || (uarttransferclass.ADPD_QueueSlotB.Count != 0))
                                    {
                                        // The result travels through the shared m_datapacket
                                        // field. The one-argument DataHandler receives it when val
                                        // is true; with val false and a non-null packet the loop
                                        // sleeps 1 ms instead.
                                        bool val = m_driver.ReadDriverDataqueue_ADPD(ref m_datapacket);

                                        if (m_datapacket != null)
                                        {
                                            if (val)
                                            {
                                                DataHandler(m_datapacket);
                                            }
                                            else
                                            {
                                                Thread.Sleep(1);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Errors inside one poll are logged and the loop continues. Only
                                // an exception outside this block, such as one from the driver
                                // field writes at the top, reaches the outer handler and ends the
                                // thread.
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Anything caught here ends the thread procedure, so the worker stops without Stop
                // having been called. m_workerThread still refers to the ended thread until Stop
                // clears it.
                Console.WriteLine(exception.Message);
            }
        }

        private void ThreadProc_SPO2()
        {
            try
            {
                // Resets seqNo and seqNoSPO2 to 1 and sets IsGetPattern before any read, so a
                // restart does not carry either counter over from an earlier run.
                m_driver.IsGetPattern = true;
                m_driver.seqNo = 1;
                m_driver.seqNoSPO2 = 1;

                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                // In tick mode only SENSORSPO2_APPLICATION calls the one-argument
                                // DataHandler. Any other application type just sleeps 100 ms per
                                // tick.
                                if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORSPO2_APPLICATION)
                                {
                                    DataHandler(null);
                                }
                                else if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORSPO2_APPLICATION)
                                {
                                    DataHandler(null, null);
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }
                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        // As in ThreadProc_ADPD, only PLAY and PAUSE do work. Other states repeat
                        // the stop test without a pause.
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // Only the three listed chip ids are handled, and this loop has no
                                // branch for other chips. For any other chip id it reads nothing
                                // and repeats without sleeping.
                                if ((m_driverclass.chipid == uarttransferclass.CHIP400x) || (m_driverclass.chipid == uarttransferclass.CHIP410x) || (m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                                {
                                    // The gate tests only the ADPDCL slot fields. The SPO2 slot
                                    // fields are not checked before their queue is read, so that
                                    // read runs whenever any ADPDCL slot field is non-null.
                                    if ((uarttransferclass.ADPDCL_Slot_A_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_A_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_B_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_B_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_C_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_C_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_D_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_D_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_E_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_E_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_F_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_F_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_G_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_G_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_H_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_H_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_I_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_I_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_J_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_J_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_K_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_K_Ch2 != null) || (uarttransferclass.ADPDCL_Slot_L_Ch1 != null) || (uarttransferclass.ADPDCL_Slot_L_Ch2 != null))
                                    {
                                        // The first read fills the same packet fields that the
                                        // SPO2 read below also receives by ref. The SPO2 read runs
                                        // second, so DataHandler sees the packets as that second
                                        // read leaves them.
                                        bool val = m_driver.ReadDriverDataqueue_Coolidge(ref m_datapacket_CL, ref m_datapacket_I, ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2, ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2, ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2, ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2, ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2, ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2, ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2, ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2, ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2, ref uarttransferclass.ADPDCL_Slot_J_Ch1,
                                            ref uarttransferclass.ADPDCL_Slot_J_Ch2, ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2, ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2);


                                        // Each of the 24 SPO2 slot fields is passed by ref as
                                        // well, so this read can replace those fields on
                                        // uarttransferclass. Its result is kept apart from val and
                                        // combined with it below.
                                        bool val_SPO2 = m_driver.ReadDriverDataqueue_SPO2(ref m_datapacket_CL, ref m_datapacket_I, ref uarttransferclass.SPO2_Slot_A_Ch1, ref uarttransferclass.SPO2_Slot_A_Ch2, ref uarttransferclass.SPO2_Slot_B_Ch1, ref uarttransferclass.SPO2_Slot_B_Ch2, ref uarttransferclass.SPO2_Slot_C_Ch1, ref uarttransferclass.SPO2_Slot_C_Ch2, ref uarttransferclass.SPO2_Slot_D_Ch1, ref uarttransferclass.SPO2_Slot_D_Ch2, ref uarttransferclass.SPO2_Slot_E_Ch1, ref uarttransferclass.SPO2_Slot_E_Ch2, ref uarttransferclass.SPO2_Slot_F_Ch1, ref uarttransferclass.SPO2_Slot_F_Ch2, ref uarttransferclass.SPO2_Slot_G_Ch1, ref uarttransferclass.SPO2_Slot_G_Ch2, ref uarttransferclass.SPO2_Slot_H_Ch1, ref uarttransferclass.SPO2_Slot_H_Ch2, ref uarttransferclass.SPO2_Slot_I_Ch1, ref uarttransferclass.SPO2_Slot_I_Ch2, ref uarttransferclass.SPO2_Slot_J_Ch1, ref uarttransferclass.SPO2_Slot_J_Ch2, ref uarttransferclass.SPO2_Slot_K_Ch1, ref uarttransferclass.SPO2_Slot_K_Ch2, ref uarttransferclass.SPO2_Slot_L_Ch1, ref uarttransferclass.SPO2_Slot_L_Ch2);

                                        if ((m_datapacket_CL != null) && (m_datapacket_I != null))
                                        {
                                            // DataHandler runs if either read returns true; for
                                            // example, val false and val_SPO2 true still hands
                                            // both packets on. Both pattern flags are set to true
                                            // just before the call, so the next pass of both reads
                                            // starts with them true whatever the reads set.
                                            if (val || val_SPO2)
                                            {
                                                m_driver.IsGetPattern = true;
                                                m_driver.IsGetPatternSPO2 = true;
                                                DataHandler(m_datapacket_CL, m_datapacket_I);
                                            }
                                            else
                                            {
                                                // When neither read returns true but both packets
                                                // exist, the loop waits 2 ms, twice the wait used by
                                                // ThreadProc_ADPD.
                                                Thread.Sleep(2);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // A failure in either read or in DataHandler is logged, and the
                                // loop goes on to the next pass.
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// ANGLE Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_ANGLE()
        {
            try
            {
                // Unlike ThreadProc_ADPD and ThreadProc_SPO2, this procedure resets no driver
                // fields. In tick mode it calls DataHandler(null) every 100 ms regardless of
                // application type.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        // Polling happens only in PLAY or PAUSE, and neither this test nor the
                        // read below is followed by a sleep.
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // The read's bool result is ignored here. The packet is passed on
                                // only when it is non-null and both is_angleopen and
                                // is_angle_playclicked are true.
                                m_driver.ReadDriverDataqueue_ANGLE(ref m_datapacket);
                                // This mode has no sleep on any path. With the view in PLAY or
                                // PAUSE it calls the reader back to back, so its pace is set by
                                // how long ReadDriverDataqueue_ANGLE takes.
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_angleopen && m_driver.is_angle_playclicked)
                                    {
                                        DataHandler(m_datapacket);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// LRP Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_LRP()
        {
            try
            {
                // Tick mode is the same as in ThreadProc_ANGLE: DataHandler(null) every 100 ms,
                // with ApplicationType not consulted.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // LRP uses the same ADPD queue reader as ThreadProc_ADPD and
                                // ThreadProc_SMOKE, but reads without first checking the slot A
                                // and slot B queue counts.
                                bool val = m_driver.ReadDriverDataqueue_ADPD(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    // Nothing happens, not even the sleep, unless is_lrpopen and
                                    // is_lrp_playclicked are both true. With both true, a false
                                    // read waits 2 ms.
                                    if (m_driver.is_lrpopen && m_driver.is_lrp_playclicked)
                                    {
                                        if (val)
                                        {
                                            DataHandler(m_datapacket);
                                        }
                                        else
                                        {
                                            Thread.Sleep(2);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Logged per pass; the loop continues with the next read.
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// SMOKE Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_SMOKE()
        {
            try
            {
                // Tick mode matches the other single-packet views: DataHandler(null) every 100 ms
                // until the flag is set.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // SMOKE runs the non-CL half of the ADPD poll with no chip id
                                // check and no open or play flags. It reads only while slot A or
                                // slot B has items queued.
                                if ((uarttransferclass.ADPD_QueueSlotA.Count != 0) || (uarttransferclass.ADPD_QueueSlotB.Count != 0))
                                {
                                    bool val = m_driver.ReadDriverDataqueue_ADPD(ref m_datapacket);
                                    if (m_datapacket != null)
                                    {
                                        // A true read hands m_datapacket to DataHandler. A false
                                        // read waits 2 ms instead of the 1 ms used in
                                        // ThreadProc_ADPD.
                                        if (val)
                                        {
                                            DataHandler(m_datapacket);
                                        }
                                        else
                                        {
                                            Thread.Sleep(2);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// GESTURE Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_GESTURE()
        {
            try
            {
                // Tick mode calls DataHandler(null) every 100 ms, with the same stop latency of up
                // to one sleep.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // This follows ThreadProc_ANGLE: the read's result is ignored, no
                                // path sleeps, and the packet is handled only when is_gestureopen
                                // and is_gesture_playclicked are both true.
                                m_driver.ReadDriverDataqueue_GESTURE(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_gestureopen && m_driver.is_gesture_playclicked)
                                    {
                                        DataHandler(m_datapacket);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// ADXL Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_ADXL()
        {
            try
            {
                // Tick mode here does not depend on ApplicationType, unlike ThreadProc_ADPD, whose
                // tick also serves ADXL application types.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // ADXL has its own queue reader. As in LRP, the packet must be
                                // non-null and the open and play flags set before the read's
                                // result is used.
                                bool val = m_driver.ReadDriverDataqueue_ADXL(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    // With is_adxlopen or is_adxl_playclicked false, the pass ends
                                    // with no handler call and no sleep.
                                    if (m_driver.is_adxlopen && m_driver.is_adxl_playclicked)
                                    {
                                        if (val)
                                        {
                                            DataHandler(m_datapacket);
                                        }
                                        else
                                        {
                                            // A false read with the view open and playing waits 1
                                            // ms.
                                            Thread.Sleep(1);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// EDA Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_EDA()
        {
            try
            {
                // Tick mode calls DataHandler(null) every 100 ms without consulting
                // ApplicationType.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }

                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // This follows ThreadProc_ANGLE, using the EDA reader and the
                                // is_edaopen and is_eda_playclicked flags. The read's result is
                                // ignored and the polling loop has no sleep.
                                m_driver.ReadDriverDataqueue_EDA(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_edaopen && m_driver.is_eda_playclicked)
                                    {
                                        DataHandler(m_datapacket);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }


        /// <summary>
        /// BCM Thread procedure - It will take process the data read by views and call Data event handles
        /// </summary>
        /// All views to handle and write DataHandler function.
        /// Call base application specfic data handler functions with appropriate data

        private void ThreadProc_BCM()
        {
            try
            {
                // Tick mode is the same as the other single-packet views: DataHandler(null) every
                // 100 ms.
                if (m_datahandleronly == true)
                {
                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {

                        {
                            try
                            {
                                DataHandler(null);
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                                Console.WriteLine("Threadproc() catched");
                            }
                            // Delay the loop
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {

                    while (!m_stopThread) // continue looping until m_stop flag is set to true
                    {
                        if ((m_state == STATE.PLAY) || (m_state == STATE.PAUSE))
                        {
                            try
                            {
                                // This follows ThreadProc_ADXL, using the BCM reader and flags.
                                // The packet must be non-null and both is_bcmopen and
                                // is_bcm_playclicked true before val is used.
                                bool val = m_driver.ReadDriverDataqueue_BCM(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_bcmopen && m_driver.is_bcm_playclicked)
                                    {
                                        // A true result hands m_datapacket to DataHandler; a false
                                        // one waits 1 ms before the next read.
                                        if (val)
                                        {
                                            DataHandler(m_datapacket);
                                        }
                                        else
                                        {
                                            Thread.Sleep(1);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exception.Message, false);
                            }
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                // An exception that escapes the loop, including the re-raised abort from Stop,
                // ends up here, and the worker thread ends after this line.
                Console.WriteLine(exception.Message);
            }
        }

        #endregion

    }
}
