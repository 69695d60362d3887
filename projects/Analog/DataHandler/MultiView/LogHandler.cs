/*
 * Wraps a set of low-touch, user-config and file-system commands so that each public method makes
 * one call on the multiview handler held by the shared UART transfer singleton and reduces the
 * outcome to a bool. The class keeps no state between calls. Its only field is the singleton
 * reference captured when the object is built, so the methods can be called in any order and any
 * number of times, and this class enforces no sequence. Arguments pass through unchanged, except
 * that the two write methods first unpack Address and Value from their parameter objects.
 */
using System;
using Analog.Generic;
namespace DataHandler.MultiView
{
    /// <summary>
    /// Every public method here forwards to the same call on
    /// uarttransferclass.multiviewHandler_Inst and has the same contract. Exceptions are caught and
    /// written to the console, so none reach the caller. The method returns the result of the
    /// device call, and false when it threw.
    /// </summary>
    class LogHandler
    {
        /// <summary>
        /// Instance is read once, when a LogHandler is constructed, while multiviewHandler_Inst is
        /// read anew on every call. If multiviewHandler_Inst is null, the dereference throws
        /// NullReferenceException inside the try, and the method returns false.
        /// </summary>
        private Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;

        /// <summary>
        /// There is nothing to initialise here; the only setup is the field initializer above,
        /// which runs before this body.
        /// </summary>
        public LogHandler()
        {
            
        }

        /// <summary>
        /// The device's status reply isn't passed back through this method; callers see only
        /// whether the call succeeded.
        /// </summary>
        public bool Get_Low_Touch_Status()
        {
            try
            {
                // A false result from the device call is only logged, not retried.
                if (uarttransferclass.multiviewHandler_Inst.Get_Low_Touch_Status() == false)
                {
                    Console.WriteLine("Get_Low_Touch_Status API Result Failed");
                    // Because this return sits inside the try, the final return false is reached
                    // only after the catch has run.
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // String concatenation calls e.ToString(), so the exception type, message and
                // stack trace are all printed.
                Console.WriteLine("Exception in Get_Low_Touch_Status API = " + e);
            }
            // The three outcomes trace as follows: a device call that gives true returns true from
            // the try; one that gives false prints the failure line and returns false; one that
            // throws prints the exception line and falls through to this false.
            return false;
        }

        /// <summary>
        /// As with Get_Low_Touch_Status, the capacitance reading itself is not returned here, only
        /// the success flag.
        /// </summary>
        public bool Get_LowTouch_CurrentCapacitance()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.Get_LowTouch_CurrentCapacitance() == false)
                {
                    Console.WriteLine("Get_LowTouch_CurrentCapacitance API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_LowTouch_CurrentCapacitance API = " + e);
            }
            return false;
        }

        public bool LowTouch_Lcfg_ReadRegiser(byte reg_Address)
        {
            try
            {
                // The register address is a single byte, so it ranges from 0 to 255; the value
                // read is not returned by this wrapper.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_Lcfg_ReadRegiser(reg_Address) == false)
                {
                    Console.WriteLine("LowTouch_Lcfg_ReadRegiser API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_ReadRegiser API = " + e);
            }
            return false;
        }

        public bool LowTouch_Lcfg_WriteRegiser(LT_LCFGWriteParams lcfg_write_info)
        {
            try
            {
                // If lcfg_write_info is a null reference, reading Address throws before the device
                // call is made. The exception is caught below, nothing is sent, and the method
                // returns false.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_Lcfg_WriteRegiser(lcfg_write_info.Address, lcfg_write_info.Value) == false)
                {
                    Console.WriteLine("LowTouch_Lcfg_WriteRegiser API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_WriteRegiser API = " + e);
            }
            return false;
        }

        public bool LT_User0_Lcfg_ReadRegiser(byte[] reg_Address)
        {
            try
            {
                // Unlike LowTouch_Lcfg_ReadRegiser, this takes an array of addresses, handed over
                // as is with no length or null check here. Any exception the device layer raises
                // for it becomes a false return.
                if (uarttransferclass.multiviewHandler_Inst.LT_User0_Lcfg_ReadRegiser(reg_Address) == false)
                {
                    Console.WriteLine("LT_User0_Lcfg_ReadRegiser API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + e);
            }
            return false;
        }

        public bool LT_User0_Lcfg_WriteRegiser(LT_LCFG_MultiWriteParams lcfg_write_info)
        {
            try
            {
                // Address and Value are read from the multi-write parameter object before the
                // call, so a null reference fails the same way as in LowTouch_Lcfg_WriteRegiser.
                if (uarttransferclass.multiviewHandler_Inst.LT_User0_Lcfg_WriteRegiser(lcfg_write_info.Address, lcfg_write_info.Value) == false)
                {
                    Console.WriteLine("LT_User0_Lcfg_WriteRegiser API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_WriteRegiser API = " + e);
            }
            return false;
        }

        public bool Set_User0_Config_App_State(ushort state)
        {
            try
            {
                // state goes to the device unchanged; this wrapper places no limit on the ushort
                // value beyond its 0 to 65535 range.
                if (uarttransferclass.multiviewHandler_Inst.Set_User0_Config_App_State(state) == false)
                {
                    Console.WriteLine("Set_User0_Config_App_State API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Set_User0_Config_App_State API = " + e);
            }
            return false;
        }

        public bool Get_User0_Config_App_State()
        {
            try
            {
                // Only success is reported; the app state the device returns is not surfaced
                // through this method.
                if (uarttransferclass.multiviewHandler_Inst.Get_User0_Config_App_State() == false)
                {
                    Console.WriteLine("Get_User0_Config_App_State API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_User0_Config_App_State API = " + e);
            }
            return false;
        }

        public bool Deactivate_LowTouch()
        {
            try
            {
                // No flag records whether low touch is active, so calling Deactivate twice, or
                // before Activate, issues the device call each time.
                if (uarttransferclass.multiviewHandler_Inst.Deactivate_LowTouch() == false)
                {
                    Console.WriteLine("Deactivate_LowTouch API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Deactivate_LowTouch API = " + e);
            }
            return false;
        }

        public bool Activate_LowTouch()
        {
            try
            {
                // Repeated calls are each forwarded; nothing here checks whether low touch is
                // already active.
                if (uarttransferclass.multiviewHandler_Inst.Activate_LowTouch() == false)
                {
                    Console.WriteLine("Activate_LowTouch API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Activate_LowTouch API = " + e);
            }
            return false;
        }

        public bool FS_ConfigLogStream_EOF(byte[] stream)
        {
            try
            {
                // stream is handed to the device layer as the same array reference; this method
                // makes no copy and does not inspect its contents.
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStream_EOF(stream) == false)
                {
                    Console.WriteLine("FS_ConfigLogStream_EOF API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStream_EOF API = " + e);
            }
            return false;
        }

        public bool FS_ConfigLogStream(byte[] stream)
        {
            try
            {
                // This is identical to FS_ConfigLogStream_EOF apart from the device method called.
                // Nothing here decides which of the two a given chunk goes to, so the caller
                // picks.
                if(uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStream(stream) == false)
                {
                    Console.WriteLine("FS_ConfigLogStream API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStream API = " + e);
            }
            return false;
        }

        public bool FS_ConfigLogStop()
        {
            try
            {
                // Start and stop are independent calls, and this class holds no state, so nothing
                // here stops FS_ConfigLogStop from being sent before FS_ConfigLogStart.
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStop() == false)
                {
                    Console.WriteLine("FS_ConfigLogStop API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStop API = " + e);
            }
            return false;
        }

        public bool FS_ConfigLogStart()
        {
            try
            {
                // A second start without a stop is forwarded as well; any rejection shows up only
                // as a false return.
                if (uarttransferclass.multiviewHandler_Inst.FS_ConfigLogStart() == false)
                {
                    Console.WriteLine("FS_ConfigLogStart API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStart API = " + e);
            }
            return false;
        }

        public bool FS_File_Count()
        {
            try
            {
                // The device method is named FS_FileCount, while the log text uses FS_File_Count
                // to match this method. The count itself is not returned, only success.
                if (uarttransferclass.multiviewHandler_Inst.FS_FileCount() == false)
                {
                    Console.WriteLine("FS_File_Count API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_File_Count API = " + e);
            }
            return false;
        }

        public bool FS_Volume_Info()
        {
            try
            {
                // This calls FS_Vol_Info, while the messages use the public name FS_Volume_Info;
                // the volume data is not returned here.
                if (uarttransferclass.multiviewHandler_Inst.FS_Vol_Info() == false)
                {
                    Console.WriteLine("FS_Volume_Info API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Volume_Info API = " + e);
            }
            return false;
        }

        public bool FS_Format()
        {
            try
            {
                // No confirmation step is taken before the device call; one call to this method is
                // enough to issue it.
                if (uarttransferclass.multiviewHandler_Inst.FS_Format() == false)
                {
                    Console.WriteLine("FS_Format API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Format API = " + e);
            }
            return false;
        }

        public bool LowTouch_File_Found()
        {
            try
            {
                // A false here merges a false device answer with an exception, so callers can't
                // tell them apart from the return value alone.
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_File_Found() == false)
                {
                    Console.WriteLine("LowTouch_File_Found API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_File_Found API = " + e);
            }
            return false;
        }

        /// <summary>
        /// The delete is issued unconditionally. It does not depend on a prior LowTouch_File_Found
        /// call.
        /// </summary>
        public bool LowTouch_File_Delete()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.LowTouch_File_Delete() == false)
                {
                    // A false from the delete is reported the same way whatever the device's
                    // reason, since only a bool comes back.
                    Console.WriteLine("LowTouch_File_Delete API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_File_Delete API = " + e);
            }
            return false;
        }
    }
}
