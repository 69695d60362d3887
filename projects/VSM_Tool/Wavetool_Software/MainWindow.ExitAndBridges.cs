/*
 * Shuts the application down from the toolbar exit button and wires the connect/disconnect button
 * to the bridge handler. The exit click refuses to close while logging or raw-data saving is
 * active. It lets an in-progress log download be abandoned by an immediate process exit, and
 * otherwise proceeds only when no streams are subscribed. ExitApplication then saves settings,
 * releases views, turns off the optical M3 boost, stops the UDP link and background threads,
 * disconnects the bridge and disposes the form before exiting.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.Register;
using Analog.Views;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using Wavetool_Software.Properties;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroFramework.Forms.MetroForm, IDisposable
    {
        #region Application Closing

      
        /// <summary>
        /// Returns true whether or not a step throws, because the catch only logs and the finally
        /// asks the message loop to exit anyway.
        /// </summary>
        private bool ExitApplication()
        {
         
            try
            {

                Cursor.Current = Cursors.WaitCursor; // Display hour glass for the application
                Settings.Default.Save();
                m_views.CleanUp();
                // Boost handling applies only when the app config marks the device as optical and
                // the connected MCU is the M3 type.
                if ((ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL") && (m2m2UartTransferClass.MCU_Type == MCU_M3))
                {

                    // The flag keeps the boost command from being sent twice: once it is set true,
                    // later calls skip this block.
                    if (!is_M3PowerBoost_off)
                    {
                        m2m2CommandSerializer.Boost_status = 1;
                        m2m2UartTransferClass.ADPD_BOOST();
                        is_M3PowerBoost_off = true;
                    }
                }
                m_udp.Shutdown();
                m2m2UartTransferClass.EQ_Thread_stop();
                UARTIsAliveThreadStop();

                // Clients are destroyed only when the bridge reports a successful disconnect;
                // otherwise they are left as they are.
                if (m_rc.DisconnectBridge())
                {
                     m2m2UartTransferClass.DestroyClients();
               }
                Dispose();

                Application.Exit();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Exception: " + ex1);
                LogMsg = ("Exception in Exiting the application");
                ExceptionPrint.PrintInfo(LogMsg);
            }
            finally
            {
                // Runs even after an exception part-way through cleanup, so a failed step still
                // closes the application.
                Application.Exit();
            }
            return true;
        }

        private void toolStrip_Exit_Click(object sender, EventArgs e)
        {
            try
            {
                // Both logging checks show the same message and abort the exit before any cleanup
                // runs.
                if (m2m2UartTransferClass.is_LogfileOpen)
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (m2m2UartTransferClass.is_save_rawdata)
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop logging to close the application", "Stop Logging", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (m2m2UartTransferClass.is_GetLogOpen)
                {
                    DialogResult DialogResult_GetLogFile_Exit;
                    DialogResult_GetLogFile_Exit = MetroFramework.MetroMessageBox.Show(this, "Are you sure, Do you want to close the VSM WaveTool", "Get log file is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                    if (DialogResult_GetLogFile_Exit == DialogResult.Cancel)
                    {
                        return;

                    }
                    else
                    {
                        // Confirming ends the process at once, skipping ExitApplication and with
                        // it the settings save, thread stops and bridge disconnect.
                        MetroFramework.MetroMessageBox.Show(this, "Please reset the target after closing the application", "Quit VSM WaveTool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Environment.Exit(0);
                    }
                    
                    
                }
                
                
                // A nonzero subscription count means data is still being played, so the exit is
                // refused with a message.
                if (m2m2UartTransferClass.m_no_of_subscribe == 0)
                {
                    try
                    {

                        toolStripStatusLabel1.Text = "Exiting...";
                        ExitApplication();
                        Dispose();
                        // Environment.Exit ends the process even if the Application.Exit request
                        // from ExitApplication has not yet unwound the message loop.
                        Environment.Exit(0);
                    }
                    catch (Exception ex1)
                    {
                        Console.WriteLine(ex1);
                    }
                }
                else
                {
                    MetroFramework.MetroMessageBox.Show(this, "Unable to exit while playing", "Stop playing", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
               
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ex1.Message);
                LogMsg = ("Exception in Exit toolstrip Click");
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        #endregion
        #region ASIC Connection


        /// <summary>
        /// A null list is logged as an error and leaves the button without the connect handler.
        /// </summary>
        private void AddToASICBridgeList(List<string> asicbridgenames)
        {
            try
            {
                if (asicbridgenames == null)
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "asicbridgenames == null", false);
                    return;
                }

                // Each successful call adds another subscription, so calling this twice would run
                // BridgeConnectHandler twice per click.
                toolStrip_Connect_Disconnect.Click += BridgeConnectHandler;
            }
            catch (Exception ex1)
            {
                Console.WriteLine("Inside catch block. Exception: {0}", ex1.Message);
                LogMsg = ("Exception in AddToASICBridgeList");
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }



        #endregion

    
    }
}
