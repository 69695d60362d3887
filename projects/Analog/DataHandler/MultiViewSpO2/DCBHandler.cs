/*
 * Wraps device configuration block read, write and erase requests as boolean results by forwarding
 * each one to the multiview handler held on the UART transfer object. Every method has the same
 * shape: it returns true when the forwarded call returns true. Otherwise it writes a console
 * message and returns false, whether the call returned false or threw, so callers never see an
 * exception from here.
 */
using System;
using Analog.NetworkTransferClass;
using Analog.Generic;
using DataHandler.MultiViewSpO2;

namespace DataHandler.MultiViewSpO2
{
    class DCBHandler
    {
        /// <summary>
        /// Set once, when each DCBHandler is constructed, from M2M2UARTTransferClass.Instance.
        /// multiviewHandler_Inst is read again on every call, so a null handler throws
        /// NullReferenceException inside the try and yields false.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public DCBHandler()
        {
        }

        public bool DCB_Read()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.DCB_Read() != true)
                {
                    Console.WriteLine("DCB_Read API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DCB_Read API = " + ex);
            }
            return false;
        }

        public bool DCB_Write(byte[] reg_info)
        {
            try
            {
                // reg_info is handed on unchanged, with no null or length check here.
                if (uarttransferclass.multiviewHandler_Inst.DCB_Write(reg_info) != true)
                {
                    Console.WriteLine("DCB_Write API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DCB_Write API = " + ex);
            }
            return false;
        }

        public bool DCB_Erase()
        {
            try
            {
                if (uarttransferclass.multiviewHandler_Inst.DCB_Erase() != true)
                {
                    Console.WriteLine("DCB_Erase API Result Failed");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DCB_Erase API = " + ex);
            }
            return false;
        }
    }//end of class
}//end of namespace
