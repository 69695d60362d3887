/*
 * Plain data holders: each nested class has a constructor that copies its arguments into public
 * get/set properties, used as rows for per-sample stream values and math-operation results. Lists
 * of MathOp_Pair and MathOp_calib_Pair become JSON arrays in DisassemblePacket's Math_Operation
 * builders, which read these properties by name. None of the classes does anything beyond storing
 * values.
 */
using System;

namespace LogHandlerMultimode
{
#region Packet Data Stream Structures delaration
    class PacketStructureClass
    {
            /// <summary>
            /// Integer raw readings; AdpdClFilter_Pair below uses the same three property names but
            /// as doubles, so the two types do not convert into each other implicitly.
            /// </summary>
            internal class AdpdCl_Pair         // For ADPD4000, Raw Data
            {
            public AdpdCl_Pair(int dark,
                int signal,
                int lit)
                {
                dark_Cl = dark;
                signal_Cl = signal;
                lit_Cl = lit;
                }

                public int dark_Cl { get; set; }

                public int signal_Cl { get; set; }

                public int lit_Cl { get; set; }
             }


            internal class AdpdClFilter_Pair         // For ADPD4000, Filterd Data
            {
                public AdpdClFilter_Pair(double dark,
                double signal,
                double lit)
                {
                    dark_Cl = dark;
                    signal_Cl = signal;
                    lit_Cl = lit;
                }

                public double dark_Cl { get; set; }

                public double signal_Cl { get; set; }

                public double lit_Cl { get; set; }
            }


            internal class AdpdCl_Impulse_Pair         // For ADPD4000, Raw Data
            {
                public AdpdCl_Impulse_Pair(int impulse)
                {
                    impulse_Cl = impulse;
                }

                public int impulse_Cl { get; set; }

            }  


            /// <summary>
            /// Three doubles with Qoffset-suffixed names; EcgQoffset_Pair below keeps only the
            /// signal value.
            /// </summary>
            internal class AdpdClQoffset_Pair         // For ADPD4000 Qoffset data
        {
            public AdpdClQoffset_Pair(
                double dark,
                double signal,
                double lit)
            {
                darkQoffset = dark;
                signalQoffset = signal;
                litQoffset = lit;
            }

            public double darkQoffset { get; set; }
            public double signalQoffset { get; set; }
            public double litQoffset { get; set; }
        }

           internal class EcgQoffset_Pair         // For ADPD4000 Qoffset data
        {
            public EcgQoffset_Pair(double signal)
            {
                signalQoffset = signal;
            }
            
            public double signalQoffset { get; set; }
        }

            internal class ADPDCL_MathPair
        {
            public ADPDCL_MathPair(double mathOpr)
            {
                mathOperation = mathOpr;
            }

            public double mathOperation { get; set; }
        }

        /// <summary>
        /// Timestamp is a double, while each axis is a 16-bit signed value ranging from −32768 to
        /// 32767.
        /// </summary>
        internal class ADXLPair
        {
            public ADXLPair(double t, short x, short y, short z)
            {
                Timestamp = t;
                X = x;
                Y = y;
                Z = z;
            }
            public double Timestamp { get; set; }
            public short X { get; set; }
            public short Y { get; set; }
            public short Z { get; set; }
        }


            internal class SyncADPDADXLPair
        {
            /// <summary>
            /// The constructor's argument order (tadpd, sB, sBFiltered, tadxl, x, y, z) differs
            /// from the order the properties are declared in, so positional calls must follow the
            /// parameters, not the property list.
            /// </summary>
            public SyncADPDADXLPair(double tadpd, int sB, int sBFiltered, double tadxl, short x, short y, short z)
            {
                Tadpd = tadpd;
                Tadxl = tadxl;
                SlotB = sB;
                SlotBFiltered = sBFiltered;
                X = x;
                Y = y;
                Z = z;
            }

            public double Tadpd { get; set; }
            public double Tadxl { get; set; }
            public short X { get; set; }
            public short Y { get; set; }
            public short Z { get; set; }
            /// <summary>
            /// The slot values are full ints, while the axes above are shorts, so slot readings are
            /// not limited to the 16-bit range.
            /// </summary>
            public int SlotB { get; set; }
            public int SlotBFiltered { get; set;}
        }

            internal class ECGPair
        {
            /// <summary>
            /// HR is unsigned, while the raw and filtered signal values are signed ints.
            /// </summary>
            public ECGPair(double t, int v, int vFiltered, uint hr)
            {
                Timestamp = t;
                Value = v;
                ValueFiltered = vFiltered;
                HR = hr;
            }
            public double Timestamp { get; set; }
            public int Value { get; set; }

            public int ValueFiltered { get; set; }

            public uint HR { get; set; }
        }

            /// <summary>
            /// Operation is the label and Result the value; Math_Operation and
            /// MathOperation_Multislot emit them under "Operation" and "Result".
            /// </summary>
            internal class MathOp_Pair
            {
            public MathOp_Pair(string operation,
                double result)
                {
                Operation = operation;
                Result = result;
                }

                public string Operation { get; set; }
                public Double Result { get; set; }
            }
    

        /// <summary>
        /// Math_Operation_calib emits Result_Opr as "Result" and Result_Opr_Calib as
        /// "Result_calib", so the JSON key names differ from these property names.
        /// </summary>
        internal class MathOp_calib_Pair
        {
            public MathOp_calib_Pair(string operation,
                double result_Opr,
                double result_Opr_calib)
            {
                Operation = operation;
                Result_Opr = result_Opr;
                Result_Opr_Calib = result_Opr_calib;
            }

            public string Operation { get; set; }
            public Double Result_Opr { get; set; }
            public Double Result_Opr_Calib { get; set; }
        }
    }   
}
#endregion Packet Data Stream Structures delaration
