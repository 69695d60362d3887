/*
 * Handles the main window's connection lifecycle: tearing down the bridge connection, reading
 * power-supply board identifiers and validating the sensor chip ID. GetBoardInfo copies the IDs
 * returned by PS_BoardInfo into m2m2UartTransferClass fields and shows them in the DebugInfo
 * singleton as hex text. CheckChipID reads the chip ID through driverClass, and on a failed read
 * it either disconnects and returns false or, when skipSensorBoard is set, continues as if the
 * read succeeded.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Controls;
using System.IO.Ports;
using MetroFramework.Forms;
using System.Threading;
using System.Diagnostics;
using Analog.Register;
using System.Reflection;
using static Analog.Generic.LoggingFileClass;
using Analog.ASICBridge.UartBridge;
using Analog.Generic;
using System.Linq;
using Nordic.nRF.DFU;
using MetroFramework;

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm
    {

        #region ResetConnection()
        /// <summary>
        /// Views are disabled before the bridge is dropped, and the stored COM port and bridge name
        /// are cleared so no connection appears active; any exception is only logged.
        /// </summary>
        public void ResetConnection()
        {
            try
            {
                DisableViews();               
                #region Disconnect Bridge
                m_rc.DisconnectBridge();
                #endregion End Disconnect bridge
                Connect.connectedComport = "";
                m_connectedBridgeName = null;
                #region EQ Thread
                // The UART-form-closed flag is reset before the EQ thread is stopped.
                m2m2UartTransferClass.is_UartFormClosed = false;
                m2m2UartTransferClass.EQ_Thread_stop();
                #endregion end of EQ thread   
            }
            catch (Exception)
            {
                LogMsg = "Exception in Reset Connection";
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        #endregion End of ResetConnection()

        #region GetBoardInfo()
        public void GetBoardInfo()
        {
            try
            {
                #region Get PSBoard Info
                // PS_BoardInfo fills all five IDs by ref, and three of them are then copied into
                // the transfer class for other code to use.
                m2m2UartTransferClass.PS_BoardInfo(ref HW_ID, ref BOM_ID, ref BATCH, ref CHIP_ID, ref MAC_ID);
                m2m2UartTransferClass.HW_ID = HW_ID;
                m2m2UartTransferClass.BOM_ID = BOM_ID;
                m2m2UartTransferClass.BATCH = BATCH;
                // The DebugInfo singleton is fetched lazily, the same way CheckChipID does it.
                if (debugInfo == null)
                {
                    debugInfo = VSM_Tool.DebugInfo.Instance;
                }
                debugInfo.Enable_CopyUI(true);
                // A null MAC_ID makes ToUpper throw a NullReferenceException, which the catch
                // block logs with its own message.
                debugInfo.Device_ID = MAC_ID.ToUpper();
                // IDs are shown as lowercase hex without a prefix, so an HW_ID of 26 is shown as
                // "1a".
                debugInfo.Hw_ID = HW_ID.ToString("x");
                debugInfo.Bom_ID = BOM_ID.ToString("x");
                debugInfo.Batch = BATCH.ToString("x");
                #endregion End of Get PSBoard Info

                #region PS Board ID
                m2m2UartTransferClass.hardware_ID = HW_ID;
                m2m2UartTransferClass.ByteOrderMarker_ID = BOM_ID;
                #endregion End
            }   
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine("Exception in showing PSBoard Info");
                if (e is System.NullReferenceException)
                {
                    LogMsg = "NullReference Exception in showing PSBoard Info";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                // A second log line is written only when LogType is "v2".
                if (LogType == "v2")
                {
                    LogMsg = "Exception in showing PSBoard Info ";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                // The file and line come from the last frame of the exception's own stack trace,
                // not from this method.
                StackTrace st = new StackTrace(e, true);
                StackFrame lineNumber = st.GetFrames().Last();
                int line = lineNumber.GetFileLineNumber();
                string filename = lineNumber.GetFileName();
                string ex = "Exception in " + filename + " and Linenumber: " + line + "\n";
                ExceptionPrint.PrintException(ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message, false);
            }
        }
        #endregion End of GetBoardInfo()

        #region CheckChipID()
        /// <summary>
        /// Function to check the Chip id of the sensor board
        /// </summary>
        public bool CheckChipID()
        {
            // The register to read is set to ADP_WHOAMI before checkASICRevision runs, and that
            // call leaves the result in driverClass.chipid.
            driverClass.m_checkRevision = (byte)AdpdRegisters.ADP_WHOAMI;
            driverClass.checkASICRevision();
            #region ChipID
            m2m2UartTransferClass.chipid = driverClass.chipid;
            #endregion End
            #region Application type         
            // The application type is always set to ADPD1080, whatever chip ID is read.
            m2m2CommandSerializer.ApplicationType =
                        Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.ADPD1080;
            #endregion End

            #region CHIP ID READ HERE
            #region CHIPID FAIL CHECK
            // A chip ID of 0, 0xFFFF, 0xFF00 or 0xFF is treated as failed communication with the
            // sensor board.
            if ((driverClass.chipid == 0) ||
                (driverClass.chipid == 0xFFFF) ||
                (driverClass.chipid == 0xFF00) ||
                (driverClass.chipid == 0xFF))
            {
                // If the sensor board is not skipped, a warning is shown, the UDP connection is
                // marked complete, the tool disconnects and pm_version is recorded before
                // returning false.
                if (!skipSensorBoard)
                {
                    LogMsg = "Communication to sensor device fail ";
                    MetroMessageBox.Show(this, LogMsg,
                           "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ExceptionPrint.PrintInfo(LogMsg);
                    m_udp.is_connection_completed = true;
                    disconnect();
                    if (debugInfo == null)
                    {
                        debugInfo = VSM_Tool.DebugInfo.Instance;
                    }
                    debugInfo.PM_Version = pm_version;
                    return false;
                }
                else
                {
                    // When skipSensorBoard is set, a failed read still reaches Set_SensorType and
                    // the method returns true.
                    Set_SensorType();
                }
            }
            else
            {
                Set_SensorType();
            }
            #endregion End of checkchip ID

            #endregion

            // True means either a valid chip ID was read or a failed read was skipped.
            return true;
        }

        #endregion End of CheckChipID()

    }
}
