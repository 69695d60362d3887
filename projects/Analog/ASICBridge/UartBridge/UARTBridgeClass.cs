/*
 * Adapts the M2M2 UART transfer object to the bridge interface, exported through MEF so hosts can
 * discover it. Query reports a fixed name and the cached connection state, and Config opens or
 * tears down the link. The register methods forward to the shared M2M2UARTTransferClass instance,
 * so Config(Connect) or Autoconnect_uart must run first: those are the only places that set that
 * field. All register calls are serialized by one Mutex. Failures are printed, and callers get
 * null or false rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.ComponentModel.Composition;
using MetroFramework;
using System.Windows.Forms;
using System.Reflection;
using Analog.NetworkTransferClass;
using Analog.Generic;


namespace Analog.ASICBridge.UartBridge
{
    #region Bridge Class

    /// <summary>
    /// UART Bridge Class which support the interface defined with IASICBridgeInterface.
    /// All the UART communicatio protocol need to defined in this class 
    /// </summary>

    [Export(typeof(IASICBridgeInterface))]
    /// <summary>
    /// Exports the class through the Managed Extensibility Framework(MEF) so
    /// this utility easily configured to be statically composed into the calling
    /// GUI or colleced in folder any DLLs exporting the IASICBridgeInterface 
    /// interface
    /// </summary>
    public class UartBridgeClass : IASICBridgeInterface, IDisposable
    {
        /// <summary>
        /// Each register method waits on this lock and releases it in finally, so a transfer call
        /// that throws does not leave it held. A Mutex must be released by the thread that took it,
        /// which holds because wait and release happen in the same method.
        /// </summary>
        private readonly Mutex accessMutex = new Mutex();
        /// <summary>
        /// Changed only by Config and returned by Query; it is a cached flag and is not re-checked
        /// against the transport.
        /// </summary>
        private ConnectStateEnum connectState = ConnectStateEnum.Disconnected;
        private const string BridgeName = "UART Bridge";
        /// <summary>
        /// Used only on the Disconnect path to drop the Nordic BLE link.
        /// </summary>
        Connect connect = Connect.Instance;

        /// <summary>
        /// Set to the shared instance by OpenDevice or Autoconnect_uart.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass;
        #region Interface-Defined

        #region  Methods
        /// <summary>
        /// The result is boxed, so callers must cast it: a string for BridgeName and a
        /// ConnectStateEnum for ConnectState. Any other value falls through to null.
        /// </summary>
        public object Query(QueryEnum queryvalue)
        {
            try
            {
                switch (queryvalue)
                {
                    case QueryEnum.BridgeName:
                        return BridgeName;
                    case QueryEnum.ConnectState:
                        return connectState;
                    default:
                        break;
                }
            }
            catch (System.Exception ex) { System.Console.WriteLine(ex.Message); };
            return null;
        }

        public bool Config(ConfigEnum configvalue)
        {
            try
            {
                switch (configvalue)
                {
                    case ConfigEnum.Connect:
                        // connectState follows the outcome of OpenDevice, so a failed open also
                        // resets a previously Connected state to Disconnected.
                        if (OpenDevice())
                        {
                            connectState = ConnectStateEnum.Connected;
                            return true;
                        }
                        else
                        {
                            connectState = ConnectStateEnum.Disconnected;
                            ExceptionPrint.PrintError(this.GetType().Name,
                                 MethodBase.GetCurrentMethod().Name, "Unable to open the bridge", false);
                            return false;
                        }
                    case ConfigEnum.Disconnect:
                        // The steps run in order: drop BLE, destroy the transfer clients, then
                        // mark the link Disconnected. If either call throws, the catch prints the
                        // message and the method returns false with connectState unchanged.
                        connect.DisconnectNordicBLE();
                        uarttransferclass.DestroyClients();
                        connectState = ConnectStateEnum.Disconnected;
                        return true;
                    default:
                        break;
                }
            }
            catch (System.Exception ex) { System.Console.WriteLine(ex.Message); };
            // Reached for unhandled enum values and after any caught exception.
            return false;
        }

        /// <summary>
        /// Only regaddr and width reach the transfer call. The result is the dictionary on success,
        /// and null on a false status or an exception.
        /// </summary>
        public Dictionary<int, int> ReadMultiReg(int device, List<int> regaddr, int width)
        {
            accessMutex.WaitOne();
            try
            {
                bool status = false;
                // Replaced by the out argument of ReadMultiRegister, so this instance is never
                // returned.
                Dictionary<int, int> ADXLSensordata = new Dictionary<int, int>();
                {
                    status = uarttransferclass.ReadMultiRegister(regaddr, width, out ADXLSensordata);
                    if (status == true)
                    {
                        return ADXLSensordata;
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                            "Operation Failed", false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPrint.PrintError(this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                System.Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                accessMutex.ReleaseMutex();
            }
            return null;
        }

        public byte[] I2CReadReg(int device, byte[] regaddr, int width)
        {
            accessMutex.WaitOne();
            try
            {
                bool status = false;
                byte[] ADXLSensordata = new byte[width];
                // On sensor board 3, a read whose first address byte is 0x60 never touches the
                // transport. With width 4 it returns {0,0,0,0}. An empty regaddr throws
                // IndexOutOfRangeException here, which the catch turns into null.
                if (uarttransferclass.is_sensorboard3)
                {
                    if (regaddr[0] == 0x60)
                    {
                        Console.WriteLine("##### Skip FIFO #######");
                        return ADXLSensordata;
                    }
                }
                {
                    // The out argument replaces the zeroed buffer, so the returned array's length
                    // comes from ReadRegister.
                    status = uarttransferclass.ReadRegister(regaddr, width, out ADXLSensordata);
                    if (status == true)
                    {
                        return ADXLSensordata;
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                            "Operation Failed", false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPrint.PrintError(this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                System.Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                accessMutex.ReleaseMutex();
            }
            return null;
        }

        /// <summary>
        /// The write length comes from regvalue.Length, so a 2-byte regvalue writes 2 bytes. The
        /// caller gets no status back; only thrown exceptions are printed.
        /// </summary>
        public void I2CWriteReg(int device, byte[] regaddr, byte[] regvalue)
        {
            accessMutex.WaitOne();
            try
            {
                bool status;
                status = uarttransferclass.WriteRegister(regaddr, regvalue.Length, regvalue);
            }
            
            catch (System.Exception ex)
            {
                ExceptionPrint.PrintError(this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                System.Console.WriteLine(ex.Message);
                
            }
            finally
            {
                accessMutex.ReleaseMutex();
            }
        }

        #endregion

        #region M2M2 Related
        /// <summary>
        /// Binds the shared transfer instance and shows the Connect dialog modally, disposing it
        /// once it closes. connectState is not updated here.
        /// </summary>
        public void Autoconnect_uart()
        {
            try
            {

                uarttransferclass = M2M2UARTTransferClass.Instance;
                using (Connect uartconnection = new Connect())
                {
                    uartconnection.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            };
        }
        #endregion


        #region Internal-Defined
        #region Dispose Pattern Related

        /// <summary>
        /// Standard implementation of IDisposable pattern.  Includes support for
        /// managed and unmanaged object disposal
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Closing releases the Mutex handle. The later Dispose call then runs on the same
            // object in both branches.
            if (disposing)
            {
                accessMutex.Close();

            }

            accessMutex.Dispose();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // No finalizer is shown, so this only guards any finalizer a subclass might add.
            GC.SuppressFinalize(this);
        }


        #endregion

        #region Open  Device
        /// <summary>
        /// Opens the UART connection through the connect dialog.
        /// </summary>
        /// <returns></returns>
        private bool OpenDevice()
        {
            // Decides success by asking a fresh Connect form whether a UART is present. It then
            // checks the same flag again after the dialog or simulated click.
            try
            {
                uarttransferclass = M2M2UARTTransferClass.Instance;
                Connect uartconnection = new Connect();
                if (uartconnection.isUartconnected == true)
                {

                    // A COM link without UDP opens the interactive dialog, unless connectshow says
                    // it was already shown. Any other connection type calls the form's connect
                    // handler directly with null arguments.
                    if ((uarttransferclass.m_ConnectType == M2M2UARTTransferClass.ConnectionType.COM) && (!uarttransferclass.UDP_Connect))
                    {
                        if (!uarttransferclass.connectshow)
                        {
                            uartconnection.ShowDialog();
                            // ShowDialog blocks until the form closes, so this minimize runs only
                            // after the user finishes with it.
                            uartconnection.WindowState = FormWindowState.Minimized;
                        }
                    }
                    else
                    {
                        uartconnection.Btn_Connect_Click(null, null);
                    }
                }
                else
                {
                    MetroMessageBox.Show(uartconnection, "No UART port(s) found\nCheck the port connection");
                    // With no UART port found, the shared transfer object is switched to Bluetooth
                    // after the message box is shown. OpenDevice still returns false unless the
                    // flag below turned true.
                    uarttransferclass.m_ConnectType = M2M2UARTTransferClass.ConnectionType.BT;
                   
                }
                // Success means the form reports a connected UART after the dialog or click.
                // Otherwise, and after any caught exception, the result is false.
                if (uartconnection.isUartconnected == true)
                {
                    return true;
                }
                
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            };
            return false;
        }


        #endregion

        #endregion

        #endregion
}

    #endregion
}
