/*
 * Implements the UART version of IASICBridgeInterface. Query reports the fixed bridge name and the
 * last connect state, Config connects or tears down the link, and the register methods pass reads
 * and writes to the shared M2M2UARTTransferClass singleton. Each register call first re-reads that
 * singleton, then chooses one of two routes from its isMultiView flag. The single-view route takes
 * accessMutex so only one thread uses the transfer class at a time, and it returns early when
 * is_not_responding is set. The multi-view route passes the request to multiviewHandler_Inst
 * without the mutex. Failures are mostly logged through ExceptionPrint rather than thrown.
 */
using System;

using Analog.NetworkTransferClass;
using System.ComponentModel.Composition;
using Analog.Generic.Interfaces;

namespace Analog.ASICBridge.UartBridge
{
    /// <summary>
    /// Exported through MEF under the interface type; BridgeFactory also builds instances directly
    /// with new.
    /// </summary>
    [Export(typeof(IASICBridgeInterface))]

    public class UartBridgeClass : IASICBridgeInterface, IDisposable
    {
        /// <summary>
        /// Returned by Query(BridgeName). BridgeFactory and BridgeMEFHandler.GetBridge find this
        /// bridge by comparing against the same literal text, so the three must change together.
        /// </summary>
        private const string BridgeName = "UART Bridge";
        /// <summary>
        /// Serialises single-view register access across threads. A Mutex is owned by the thread
        /// that acquired it, so every WaitOne must be paired with ReleaseMutex on that same thread;
        /// the finally blocks below provide this.
        /// </summary>
        private readonly System.Threading.Mutex accessMutex = new System.Threading.Mutex();
        /// <summary>
        /// Only Config writes this, and Query returns it so callers can check the outcome of the
        /// last Connect or Disconnect.
        /// </summary>
        private ConnectStateEnum connectState = ConnectStateEnum.Disconnected;
        /// <summary>
        /// Reassigned from Instance at the start of Config and of each register method, so it
        /// follows whatever the singleton currently is rather than the object captured at
        /// construction.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        ConnectionHandler connectHandler = ConnectionHandler.Instance;
        public object Query(QueryEnum queryvalue)
        {
            try
            {
                // Any other enum value falls out of the switch and yields null, so callers must
                // handle a null result.
                switch (queryvalue)
                {
                    case QueryEnum.BridgeName:
                        return BridgeName;
                    case QueryEnum.ConnectState:
                        return connectState;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns true for a successful Connect or for a Disconnect that completes without an
        /// exception; unlisted values and exceptions give false.
        /// </summary>
        public bool Config(ConfigEnum configvalue)
        {
            try
            {
                uarttransferclass = M2M2UARTTransferClass.Instance;
                switch (configvalue)
                {
                    case ConfigEnum.Connect:
                        if (OpenDevice())
                        {
                            connectState = ConnectStateEnum.Connected;
                            return true;
                        } else
                        {
                            connectState = ConnectStateEnum.Disconnected;
                            Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to open the bridge", false);
                            return false;
                        }
                    case ConfigEnum.Disconnect:
                        // The BLE link is dropped before the UART clients are destroyed; the
                        // null-conditional skips client teardown when Instance returned null.
                        connectHandler.DisconnectNordicBLE();
                        uarttransferclass?.DestroyClients();
                        connectState = ConnectStateEnum.Disconnected;
                        return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Result: the filled dictionary on success, an empty dictionary when the transfer class is
        /// flagged not responding, and null after a failed read or an exception. The device
        /// argument is not used.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, int> ReadMultiReg(int device, System.Collections.Generic.List<int> regaddr, int width)
        {
            uarttransferclass = M2M2UARTTransferClass.Instance;
             System.Collections.Generic.Dictionary<int, int> multiReadData = new System.Collections.Generic.Dictionary<int, int>();

            Boolean status = false;
            if (!uarttransferclass.isMultiView)
            {
                accessMutex.WaitOne();
                try
                {
                    if (uarttransferclass.is_not_responding)
                    {
                        // Returning inside try still runs finally, so the mutex is released on
                        // this early exit.
                        return multiReadData;
                    }

                    status = uarttransferclass.ReadMultiRegister(regaddr, width, ref multiReadData);
                    if (status)
                    {
                        return multiReadData;
                    }
                    else
                        Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                }
                catch (Exception e)
                {
                    Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                {
                    accessMutex.ReleaseMutex();
                }
            } 
            else
            {       
                    try
                    {
                        // Multi-view reads ignore width and run without accessMutex.
                        status = uarttransferclass.multiviewHandler_Inst.Multi_ReadRegister(regaddr, ref multiReadData);
                        if (status)
                        {
                            return multiReadData;
                        }
                        else
                            Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                    }
                  catch (Exception e)
                  {
                          Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                          Console.WriteLine(e.Message);
                          return null;
                  }
            }

            return null;
        }

        /// <summary>
        /// Data is allocated up front as width zero bytes, so the FIFO skip below can return a
        /// buffer of the right size without a transfer. Null means not responding, a failed read or
        /// an exception.
        /// </summary>
        public byte[] I2CReadReg(int device, byte[] regaddr, int width)
        {
            uarttransferclass = M2M2UARTTransferClass.Instance;
            Boolean status = false;
            byte [] Data = new byte[width];

            if (!uarttransferclass.isMultiView)
            {
                accessMutex.WaitOne();
                try
                {
                    if (uarttransferclass.is_not_responding)
                    {
                        return null;
                    }
                    if(uarttransferclass.is_sensorboard3)
                    {
                        // Example: on sensor board 3 with width 4 and regaddr[0] equal to the FIFO
                        // address, the caller receives four zero bytes and the UART is not used.
                        // An empty regaddr throws here, and the catch returns null.
                        if(regaddr[0] == 0x60) //FIFO address
                        {
                            Console.WriteLine("##### Skip FIFO #######");  
                            return Data;
                        }
                    }
                     status = uarttransferclass.ReadRegister(regaddr, width, ref Data );
                    if (status)
                    {
                        return Data;
                    }
                    else
                    Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                }
                catch (Exception e)
                {
                    Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                {
                    accessMutex.ReleaseMutex();
                }
            } 
            else
            {
                        // This branch has no try block, so exceptions from the multi-view handler
                        // reach the caller instead of being logged.
                        status = uarttransferclass.multiviewHandler_Inst.ReadRegister(regaddr, ref Data);
                        if (status)
                        {
                            return Data;
                        }
                        else
                        Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
            }
            return null;
        }


        /// <summary>
        /// The status from either route is discarded, so a false result from the transfer layer
        /// goes unreported and only exceptions are logged. The byte count is regvalue.Length, so a
        /// null regvalue throws and is caught.
        /// </summary>
        public void I2CWriteReg(int device, byte[] regaddr, byte[] regvalue)
        {
            uarttransferclass = M2M2UARTTransferClass.Instance;
            if (!uarttransferclass.isMultiView)
            {
                accessMutex.WaitOne();
                // This check comes before the try/finally, so it has to release the mutex itself
                // before returning.
                if (uarttransferclass.is_not_responding)
                {
                    accessMutex.ReleaseMutex();
                    return;

                }
                try
                {
                    Boolean status = uarttransferclass.WriteRegister(regaddr, regvalue.Length, regvalue);
                   
                }
                catch (Exception e)
                {
                    Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    accessMutex.ReleaseMutex();
                }
            } else
            {
         
                try
                {
                   Boolean status =  uarttransferclass.multiviewHandler_Inst.WriteRegister(regaddr, regvalue);
                }
                catch (Exception e)
                {
                    Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
                    Console.WriteLine(e.Message);
                }

            }
        }

        /// <summary>
        /// Releases the handle behind accessMutex; register calls must not run on this instance
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                accessMutex.Close();
            }
            accessMutex.Dispose();
        }


        private bool OpenDevice()
        {
            return false;
            
        }
    }
}
