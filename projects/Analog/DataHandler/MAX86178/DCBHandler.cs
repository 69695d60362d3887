/*
 * Wraps the read, write and erase operations of the multiview handler reached through the shared
 * UART transfer singleton, turning each call's outcome into a single bool. A false reply and a
 * thrown exception both give false, each logged to the console. The three methods keep no state of
 * their own and need no call order.
 */
using Analog.NetworkTransferClass;
using System;

namespace DataHandler.MAX86178
{
    class DCBHandler
    {
        /// <summary>
        /// Every method goes through this singleton's multiviewHandler_Inst.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public DCBHandler()
        {

        }
        /// <summary>
        /// Callers cannot tell a failed reply from an exception except by the console text.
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
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Read API = " + e);
            }
            // Reached only after an exception was caught and logged.
            return false;
        }

        /// <summary>
        /// reg_info is handed to the handler unchanged, with no checks here.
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
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Write API = " + e);
            }
            return false;
        }
        /// <summary>
        /// Same pattern as DCB_Read.
        /// </summary>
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
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Erase API = " + e);
            }
            return false;
        }
     }
}
