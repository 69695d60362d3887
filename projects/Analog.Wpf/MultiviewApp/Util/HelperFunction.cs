/*
 * Maps a numeric PSM identifier to the PSM_TYPE member with that underlying value; only ECG, PPG
 * and SPO2 are recognized, and any other ID gives NONE.
 */
using System;

namespace MultiviewApp.Util
{
    public static class HelperFunction
    {
        public static PSM_TYPE GetPSMByID(UInt16 PSM_ID)
        {
            PSM_TYPE enumPSM;

            switch (PSM_ID)
            {
                case (ushort)PSM_TYPE.ECG:
                    enumPSM = PSM_TYPE.ECG;
                    break;

                case (ushort)PSM_TYPE.PPG:
                    enumPSM = PSM_TYPE.PPG;
                    break;

                case (ushort)PSM_TYPE.SPO2:
                    enumPSM = PSM_TYPE.SPO2;
                    break;

                default:
                    enumPSM = PSM_TYPE.NONE;
                    break;
            }

            return enumPSM;
        }
    }
}
