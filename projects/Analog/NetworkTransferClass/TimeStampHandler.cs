/*
 * Tracks two independent timestamp channels, A and B, in static fields. An init call sets a
 * channel's baseline, and each GetTimeStampDiff call returns the difference from the previous
 * value and then stores the new one.
 */
namespace Analog
{
    namespace NetworkTransferClass
    {
        public static class TimeStampHandler
        {
            private static double previouspsticksAdpdA = 0;
            private static double previouspsticksAdpdB = 0;
            public static bool isInitialTSSet_A = false;
            public static bool isInitialTSSet_B = false;
            private static int TS_Diff = 0;

            public static void initPreviousTimeStamp_A(double initialTS_A)
            {
                previouspsticksAdpdA = initialTS_A;

            }

            public static void initPreviousTimeStamp_B(double initialTS_B)
            {
                previouspsticksAdpdB = initialTS_B;

            }

            /// <summary>
            /// The difference is truncated toward zero: previous 1000.0 and current 1032.7 give 32,
            /// and a smaller current value gives a negative result.
            /// </summary>
            public static int GetTimeStampDiff_A(double currentTS)
            {
                TS_Diff = (int)(currentTS - previouspsticksAdpdA);
                previouspsticksAdpdA = currentTS;
                return TS_Diff;
            }

            public static int GetTimeStampDiff_B(double currentTS)
            {
                TS_Diff = (int)(currentTS - previouspsticksAdpdB);
                previouspsticksAdpdB = currentTS;
                return TS_Diff;
            }

        }
    }
}
