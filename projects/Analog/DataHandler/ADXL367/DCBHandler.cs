/*
 * Sends configuration-block read, write and erase requests through the multiview handler of the
 * shared M2M2UARTTransferClass singleton. Each method returns true only when that call succeeds. A
 * false result or an exception is written to the console and reported as false, so callers never
 * see the exception. The device's replies do not come back through these methods;
 * MAX86178DataHandler receives them through callbacks it registers on the transfer class.
 */
using System;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace DataHandler.ADXL367
{
    /// <summary>
    /// MAX86178DataHandler creates this class and calls it for the dcb read, write and erase view
    /// commands, ignoring the boolean it returns.
    /// </summary>
    class DCBHandler
    {
        /// <summary>
        /// Instance to send command to subscribe & unsubscribe agent 
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public DCBHandler() { }
       
        /// <summary>
        /// These methods return the result of the device call. Failure is only written to the console.
        /// </summary>
        public bool DCB_Read()
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.DCB_Read())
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
        /// <summary>
        /// reg_info is passed on as given; MAX86178RequestParser takes it from the request's
        /// obj_Params.
        /// </summary>
        public bool DCB_Write(byte[] reg_info)
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.DCB_Write(reg_info))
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
                if (!uarttransferclass.multiviewHandler_Inst.DCB_Erase())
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
    }
}
