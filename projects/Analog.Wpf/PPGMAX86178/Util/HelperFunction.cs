/*
 * Maps a 16-bit ID to a PSM_TYPE through a fixed switch over three known IDs, and every other ID
 * falls back to NONE.
 */
using System;
using System.Collections.Concurrent;
using DataHandler.Util;
using DataHandler;

namespace PPGMAX86178.Util
{
    public static class HelperFunction
    {
        public static PSM_TYPE GetPSMByID(UInt16 PSM_ID)
        {
            switch (PSM_ID)
            {
                
                case 0xA000:
                    return PSM_TYPE.ECG;
                
                case 0xA001:
                    return PSM_TYPE.PPG;
                case 0xA002:
                    return PSM_TYPE.SPO2;
                // Unknown IDs return NONE instead of throwing.
                default:
                    return PSM_TYPE.NONE;
            }

        }
    }
}
