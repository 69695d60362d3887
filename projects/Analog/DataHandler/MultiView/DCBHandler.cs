/*
 * Wraps the read, write and erase calls of the shared UART transfer singleton's multiview handler,
 * turning each into a plain bool. A method returns true only when the underlying call returns
 * true. A false result or an exception is written to the console and reported as false, so callers
 * never see an exception from these methods. The class keeps no state of its own beyond the
 * singleton reference, so the three calls need no set order here.
 */
using System;
using System.Collections.Concurrent;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace DataHandler.MultiView
{
    class DCBHandler
    {
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public DCBHandler()
        {

        }

        /// <summary>
        /// The underlying result goes to a local before it is checked; a false result and a thrown
        /// exception both end in false and differ only in the console message.
        /// </summary>
        public bool DCB_Read()
        {
            try
            {                
                bool Clock_Calib_Status = uarttransferclass.multiviewHandler_Inst.DCB_Read();
                if (!Clock_Calib_Status)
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
        /// reg_info is passed on unchanged, with no check of its length or content here; an
        /// exception it causes further down is caught below and gives false.
        /// </summary>
        public bool DCB_Write(byte[] reg_info)
        {
            try
            {                
                bool api_result = uarttransferclass.multiviewHandler_Inst.DCB_Write(reg_info);

                if (!api_result)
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

        /// <summary>
        /// Same pattern as the other two: true only when the multiview handler's erase returns
        /// true.
        /// </summary>
        public bool DCB_Erase()
        {
            try
            {

                bool api_result = uarttransferclass.multiviewHandler_Inst.DCB_Erase();

                if (!api_result)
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
