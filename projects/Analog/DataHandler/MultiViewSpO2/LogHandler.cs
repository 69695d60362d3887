/*
 * Exposes the device's file system logging, low touch and user0 configuration commands as boolean
 * calls, each forwarded to the multiview handler on the UART transfer object. Every public method
 * repeats one pattern: it calls the matching handler method and returns true only when that
 * returns true. Otherwise it writes a console message naming the API and returns false, and thrown
 * exceptions are caught and reported the same way. No state is kept besides the transfer object
 * reference, and no order is checked between calls such as configuring a stream, starting and
 * stopping a log; each request is sent as asked.
 */
using System;
using Analog.NetworkTransferClass;
using Analog.Generic;

namespace DataHandler.MultiViewSpO2
{
    class LogHandler
    {
        /// <summary>
        /// Captured when the LogHandler is constructed, while multiviewHandler_Inst is looked up
        /// through it on every call. A null handler therefore throws NullReferenceException inside
        /// the try and yields false.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Empty; the only setup is the field initializer, which reads
        /// M2M2UARTTransferClass.Instance.
        /// </summary>
        public LogHandler()
        {
        }

        public bool FS_ConfigLogStream(byte[] stream)
        {
            // The stream bytes pass through unchanged, and a true result only means the handler
            // reported success, not that any data came back to this caller.
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStream(stream) != true)
                {
                    Console.WriteLine("FS_ConfigLogStream API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                // String concatenation uses the exception's ToString, so the message and stack
                // trace go to the console. The exception is then swallowed and execution falls
                // through to the return false below.
                Console.WriteLine("Exception in FS_ConfigLogStream API = " + ex);
            }
            return false;
        }

        public bool Get_Low_Touch_Status()
        {
            try
            {
                // Only whether the request succeeded is returned; the status value itself is not
                // part of this method's result.
                if (uarttransferclass.multiviewHandler_Inst.Get_Low_Touch_Status() != true)
                {
                    Console.WriteLine("Get_Low_Touch_Status API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_Low_Touch_Status API = " + ex);
            }
            return false;
        }

        public bool Get_LowTouch_CurrentCapacitance()
        {
            try
            {
                // As with Get_Low_Touch_Status, the capacitance reading is not returned here; true
                // only signals that the request succeeded.
                if (uarttransferclass.multiviewHandler_Inst.Get_LowTouch_CurrentCapacitance() != true)
                {
                    Console.WriteLine("Get_LowTouch_CurrentCapacitance API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_LowTouch_CurrentCapacitance API = " + ex);
            }
            return false;
        }

        public bool LowTouch_Lcfg_ReadRegiser(byte reg_Address)
        {
            try
            {
                // Takes a single register address byte, unlike LT_User0_Lcfg_ReadRegiser, which
                // takes a byte array.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_Lcfg_ReadRegiser(reg_Address) != true)
                {
                    Console.WriteLine("LowTouch_Lcfg_ReadRegiser API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_ReadRegiser API = " + ex);
            }
            return false;
        }

        public bool LowTouch_Lcfg_WriteRegiser(LT_LCFGWriteParams lcfg_write_info)
        {
            try
            {
                // Address and Value are unpacked from the parameter object. A null lcfg_write_info
                // throws on the property access, is caught below and returns false.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_Lcfg_WriteRegiser(lcfg_write_info.Address, lcfg_write_info.Value) != true)
                {
                    Console.WriteLine("LowTouch_Lcfg_WriteRegiser API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_WriteRegiser API = " + ex);
            }
            return false;
        }

        public bool FS_ConfigLogStream_EOF(byte[] stream)
        {
            try
            {
                // Same forwarding as FS_ConfigLogStream but to the EOF variant; nothing here
                // checks that a stream was configured before this is sent.
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStream_EOF(stream) != true)
                {
                    Console.WriteLine("FS_ConfigLogStream_EOF API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLogStream_EOF API = " + ex);
            }
            return false;
        }

        public bool FS_ConfigLogStop()
        {
            try
            {
                // Stop and start are independent calls with nothing here tracking whether a log is
                // running, so a stop sent before any start is passed straight to the handler.
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStop() != true)
                {
                    Console.WriteLine("FS_ConfigLogStop API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLogStop API = " + ex);
            }
            return false;
        }

        public bool FS_ConfigLogStart()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStart() != true)
                {
                    Console.WriteLine("FS_ConfigLogStart API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLogStart API = " + ex);
            }
            return false;
        }

        public bool FS_File_Count()
        {
            try
            {
                // The public name FS_File_Count maps to the handler's FS_FileCount. The count
                // itself is not returned, only success or failure.
                if (uarttransferclass.multiviewHandler_Inst.FS_FileCount() != true)
                {
                    Console.WriteLine("FS_File_Count API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_File_Count API = " + ex);
            }
            return false;
        }

        public bool FS_Volume_Info()
        {
            try
            {
                // Maps to the handler's FS_Vol_Info under a longer public name, and as with the
                // other query methods the volume data is not part of the boolean result.
                if (uarttransferclass.multiviewHandler_Inst.FS_Vol_Info() != true)
                {
                    Console.WriteLine("FS_Volume_Info API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_Volume_Info API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// A format is destructive on the device; a failure is logged to the console and returns false.
        /// </summary>
        public bool FS_Format()
        {
            try
            {
                // No confirmation or precondition check happens before the handler is asked to
                // format.
                if (uarttransferclass.multiviewHandler_Inst.FS_Format() != true)
                {
                    Console.WriteLine("FS_Format API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_Format API = " + ex);
            }
            return false;
        }

        public bool FS_Reset()
        {
            try
            {
                // Forwarded with no arguments; nothing here checks or records what the reset
                // changed.
                if (uarttransferclass.multiviewHandler_Inst.FS_Reset() != true)
                {
                    Console.WriteLine("FS_Reset API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_Reset API = " + ex);
            }
            return false;
        }

        public bool LowTouch_File_Found()
        {
            try
            {
                // Only the handler's boolean is passed on; no file name or details are returned to
                // the caller.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_File_Found() != true)
                {
                    Console.WriteLine("LowTouch_File_Found API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LowTouch_File_Found API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Deleting goes through the same catch-and-log path, and a failed delete returns false to
        /// the caller.
        /// </summary>
        public bool LowTouch_File_Delete()
        {
            try
            {
                // Nothing calls LowTouch_File_Found first, so the delete request is sent without
                // checking that a file exists.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_File_Delete() != true)
                {
                    Console.WriteLine("LowTouch_File_Delete API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LowTouch_File_Delete API = " + ex);
            }
            return false;
        }

        public bool LT_User0_Lcfg_ReadRegiser(byte[] reg_Address)
        {
            try
            {
                // The whole address array is passed on in one call, and its length and contents
                // are not checked here.
                if (uarttransferclass.multiviewHandler_Inst.LT_User0_Lcfg_ReadRegiser(reg_Address) != true)
                {
                    Console.WriteLine("LT_User0_Lcfg_ReadRegiser API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + ex);
            }
            return false;
        }

        public bool LT_User0_Lcfg_WriteRegiser(LT_LCFG_MultiWriteParams lcfg_write_info)
        {
            try
            {
                // Address and Value come from LT_LCFG_MultiWriteParams. A null parameter throws on
                // access, is caught and gives false.
                if (uarttransferclass.multiviewHandler_Inst.LT_User0_Lcfg_WriteRegiser(lcfg_write_info.Address, lcfg_write_info.Value) != true)
                {
                    Console.WriteLine("LT_User0_Lcfg_WriteRegiser API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_WriteRegiser API = " + ex);
            }
            return false;
        }

        public bool LT_Lcfg_MultiWriteRegiser(LT_LCFG_MultiWriteParams lcfg_write_info)
        {
            try
            {
                // Forwards to the same handler method as LT_User0_Lcfg_WriteRegiser and logs under
                // that name. The two methods therefore behave identically, and their console
                // messages cannot be told apart.
                if (uarttransferclass.multiviewHandler_Inst.LT_User0_Lcfg_WriteRegiser(lcfg_write_info.Address, lcfg_write_info.Value) != true)
                {
                    Console.WriteLine("LT_User0_Lcfg_WriteRegiser API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_WriteRegiser API = " + ex);
            }
            return false;
        }

        public bool Set_User0_Config_App_State(ushort state)
        {
            try
            {
                // The ushort state is passed through with no range check; which values are
                // accepted is decided past this wrapper.
                if (uarttransferclass.multiviewHandler_Inst.Set_User0_Config_App_State(state) != true)
                {
                    Console.WriteLine("Set_User0_Config_App_State API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Set_User0_Config_App_State API = " + ex);
            }
            return false;
        }

        public bool Get_User0_Config_App_State()
        {
            try
            {
                // The current state is not returned; true only means the handler call succeeded.
                if (uarttransferclass.multiviewHandler_Inst.Get_User0_Config_App_State() != true)
                {
                    Console.WriteLine("Get_User0_Config_App_State API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_User0_Config_App_State API = " + ex);
            }
            return false;
        }

        public bool Deactivate_LowTouch()
        {
            try
            {
                // Deactivate and Activate are separate calls with no shared flag here, so
                // repeating either one forwards the request again each time.
                if (uarttransferclass.multiviewHandler_Inst.Deactivate_LowTouch() != true)
                {
                    Console.WriteLine("Deactivate_LowTouch API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Deactivate_LowTouch API = " + ex);
            }
            return false;
        }

        public bool Activate_LowTouch()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.Activate_LowTouch() != true)
                {
                    Console.WriteLine("Activate_LowTouch API Result Failed");
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Activate_LowTouch API = " + ex);
            }
            return false;
        }
    }//end of class


}//end of namespace
