using System;
using System.Threading;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;

namespace ADPD4x00
{
    public class DataPatternClass
    {
        private const int MAX_SLOT = 12;
        private M2M2UARTTransferClass uarttransferclass;
        private DriverClass m_driver;
        public adpd400xDrv_slot_t slot;
        public fifo_data_pattern p_adpd_cl_datapattern;
        private uint nLcmValue = 0;
        private uint highest_slot_num = 0;

        /*#################################Constrcutor######################################*/

        public DataPatternClass()
        {
            this.uarttransferclass = M2M2UARTTransferClass.Instance;
            this.m_driver = DriverClass.Instance;
            slot = new adpd400xDrv_slot_t();
            p_adpd_cl_datapattern = new fifo_data_pattern();
        }

        /**
        * @fn         UpdateDataPatternSettings()
        * @brief      Update data pattern settings
        * @param      None
        * @return     void
        **/
        public void UpdateDataPatternSettings()
        {
            try
            {
                // A short pause before the settings held by the transfer class are read.
                Thread.Sleep(10);
                UpdatePatternProperties();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the pattern may be left half updated.
                Console.WriteLine("Exception in Update_ADPD4x00Settings API = " + ex);
            }
        }
        /**
         * @fn         UpdatePatternProperties()
         * @brief      actual logic of the UpdateDataPatternSettings API
         * @param      None
         * @return     void
         **/
        public void UpdatePatternProperties()
        {
            // Reset before counting so repeated calls do not add up across updates.
            highest_slot_num = 0;
            for (int i = 0; i < MAX_SLOT; i++)
            {
                // Copies the settings held by the transfer class for all twelve slots, active or
                // not.
                slot.decimation[i] = (uint)uarttransferclass.decimationADPDCL[i];
                slot.channelNum[i] = (uint)uarttransferclass.cl_settings.channel_num[i];

                if (uarttransferclass.cl_settings.active_slot[i])
                {
                    highest_slot_num++;
                }
            }
            
            uarttransferclass.activeSlots = highest_slot_num;
            nLcmValue = calculate_lcm(uarttransferclass.activeSlots);
            uarttransferclass.nLcmValue = nLcmValue;
            // Makes the driver fetch the pattern again and restart both sample counters at 1 with
            // the new cycle.
            m_driver.IsGetPattern = true;
            m_driver.IsGetPatternSPO2 = true;
            m_driver.seqNo = 1;
            m_driver.seqNoSPO2 = 1;
        }

        /// <summary>
        /// Returns the least common multiple of the decimations of the first highest_slot_num
        /// slots, starting from 1. Example: {2,3,4} gives 12. The product in _lcmofnumbers is
        /// unchecked uint, so large decimations can wrap before dividing by the gcd.
        /// </summary>
        public uint calculate_lcm(uint highest_slot_num)
        {
            bool equals_slot = true;
            uint GLCM = 1;
            // Only the first activeSlots entries are read, counted from the start, so the slots
            // taken for the cycle are always the lowest-indexed ones, whichever slots are flagged
            // active.
            for (uint i = 0; i < highest_slot_num; ++i)
            {
                // A zero decimation is skipped so it cannot make the cycle 0, but it still takes
                // part in the equality check below.
                if (slot.decimation[i] != 0)
                {
                    GLCM = _lcmofnumbers(GLCM, slot.decimation[i]);
                }
                if (i != 0)
                {
                    if (!(slot.decimation[i] == slot.decimation[i - 1]))
                        equals_slot = false;
                }
            }

            // When every counted slot has the same decimation, all twelve decimations are forced
            // to 1 here and in the transfer class, and the cycle is 1. Example: {4,4,4} gives 1,
            // not 4. With zero or one counted slot this branch always runs.
            if (equals_slot == true)
            {
                for (int i = 0; i < MAX_SLOT; i++)
                {
                    slot.decimation[i] = 1;
                    uarttransferclass.decimationADPDCL[i] = (int)slot.decimation[i];
                }
                GLCM = 1;
            }
            return GLCM;
        }

        private static uint _gcdofnumbers(uint val1, uint val2)
        {
            if (val1 > val2)
            {
                uint temp = val1;
                val1 = val2;
                val2 = temp;
            }

            // See if the smaller number can divide evenly into the greater number.
            if (val2 % val1 == 0) return val1;
            // Recurses on (larger mod smaller, smaller). Example: (12,18) gives 18 % 12 = 6, then
            // 12 % 6 = 0, so 6. A zero argument reaches a modulo by zero and throws.
            return _gcdofnumbers(val2 % val1, val1);
        }

        // Return the least common multiple of two numbers.
        private static uint _lcmofnumbers(uint num1, uint num2)
        {
            // Get the gcd.
            uint gcd = _gcdofnumbers(num1, num2);

            // Return the lcm.
            return ((num1 * num2) / gcd);
        }
    }
    #region fifo_data_pattern
    /*! fifo_data_pattern structure. Big picture to parse the data on user side
    based on format*/
    public class fifo_data_pattern
    {
        /*! Slot Raw data Count. It could be single "SAMPLEDATA" or Multiple of 
            "SAMPLEDATA's" */
        public uint[] slot_info { get; set; }
        /*! Size of a single sample Set. If User has configured ADPD4x00 with 
        2 led & 4 PD SLots then sample_size will be 2 * 4 = 8 Bytes*/
        public uint sample_size { get; set; }
        public fifo_data_pattern()
        {
            slot_info = new uint[12];
            sample_size = 0;
        }
    }
    #endregion
    #region adpd400xDrv_slot_t
    /*! adpd400xDrv_slot_t structure. Basic configuration register which host 
    programmes to setup device */
    public class adpd400xDrv_slot_t
    {
        /*! ADPD4x00 supports 12 Slot. Slot A & Slot B are in Real Time 
        Standard Mode. Slot A-H are in User Init Modes. Slot G & Slot H 
        are in User Init Modes s
        In Real time standard mode Host programs everything. Each Slot can be 
        programmed separately
        In User Init Modes. Host can program this to Unique Registers 
        named "Init" By programming this "Unique" Registers Slot A & Slot B 
        can be Changed to Slot G and H. So In User Init Modes Host has acess to 
        12 Slots
        */
        public uint[] decimation { get; set; }
        /*! Channel count of each of the 12 slots */
        public uint[] channelNum { get; set; }
        /*! ADPD4x00 supports 12 Slot.Each Slot has 
        16 possible values. out ot 16 most common will be listed as ENUM
        out ot 16 0-11 bits are PD out ot 16 0-11 bits are PD
        12-15 bits are LED value*/
        public uint[] slotFormat { get; set; }
        public adpd400xDrv_slot_t()
        {
            decimation = new uint[12];
            channelNum = new uint[12];
            slotFormat = new uint[12];
        }
    }
    #endregion
}
