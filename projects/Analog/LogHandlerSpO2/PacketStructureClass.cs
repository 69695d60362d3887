/*
 * Groups plain data holders, one for each kind of decoded sample or computed result, as classes
 * nested inside PacketStructureClass. Each holder only copies its constructor arguments into
 * auto-properties with public getters and setters; nothing is validated, scaled or converted.
 * Several holders have two constructors, a single-value form and a per-channel form, and each one
 * fills only its own properties, so the rest keep their type default of zero. Since the classes
 * are internal and nested, code in the same assembly names them as PacketStructureClass.Name, and
 * creating one needs no outer instance.
 */
namespace LogHandlerSpO2
{
    /// <summary>
    /// Serves only as a container: it declares no fields or methods of its own, and every other
    /// member is a nested type.
    /// </summary>
    class PacketStructureClass
    {
        /// <summary>
        /// Empty constructor; an instance holds nothing, and no nested type reads from or needs an
        /// outer instance.
        /// </summary>
        public PacketStructureClass()
        {

        }

        // PPG data
        internal class ADPDPair
        {
            /// <summary>
            /// Single-value form: sets Timestamp and Ppg only, so Ppg1 through Ppg4 stay 0. For
            /// example, new ADPDPair(1.5, 200) yields Ppg 200 and Ppg1 0. A reader therefore has to
            /// know which constructor built the object.
            /// </summary>
            public ADPDPair(double t, int p)
            {
                Timestamp = t;
                Ppg = p;
            }

            /// <summary>
            /// Four-channel form: p1 to p4 go to Ppg1 to Ppg4 in order, and Ppg stays 0. No
            /// overload sets the single value and the channels together.
            /// </summary>
            public ADPDPair(double t, int p1,int p2, int p3, int p4)
            {
                Timestamp = t;
                Ppg1 = p1;
                Ppg2 = p2;
                Ppg3 = p3;
                Ppg4 = p4;
            }

            /// <summary>
            /// Holds the timestamp exactly as passed in; no unit or offset is applied here.
            /// </summary>
            public double Timestamp { get; set; }
                public int Ppg { get; set; }
                public int Ppg1 { get; set; }
                public int Ppg2 { get; set; }
                public int Ppg3 { get; set; }
                public int Ppg4 { get; set; }

        }

        internal class ADPDQoffsetPair
        {
            /// <summary>
            /// Same split as ADPDPair: this form sets only QOffsetSum and leaves all four channel
            /// properties at 0.0.
            /// </summary>
            public ADPDQoffsetPair(double p)
            {
                QOffsetSum = p;
            }

            /// <summary>
            /// Per-channel form. QOffsetSum is not computed from the channels; it stays 0.0, so new
            /// ADPDQoffsetPair(1, 2, 3, 4) reports a sum of 0, not 10.
            /// </summary>
            public ADPDQoffsetPair(double p1, double p2, double p3, double p4)
            {
                QOffsetCH1 = p1;
                QOffsetCH2 = p2;
                QOffsetCH3 = p3;
                QOffsetCH4 = p4;
                
            }

            public double QOffsetSum { get; set; }
            public double QOffsetCH1 { get; set; }
            public double QOffsetCH2 { get; set; }
            public double QOffsetCH3 { get; set; }
            public double QOffsetCH4 { get; set; }

        }

        internal class CalibDataPair
        {
            /// <summary>
            /// Sets only CalibSum; CalibCH1 to CalibCH4 keep their default 0.0.
            /// </summary>
            public CalibDataPair(double p)
            {
                CalibSum = p;
            }

            /// <summary>
            /// Stores the four channel values in argument order. CalibSum is left at 0.0 rather
            /// than derived from them.
            /// </summary>
            public CalibDataPair(double p1, double p2, double p3, double p4)
            {
                CalibCH1 = p1;
                CalibCH2 = p2;
                CalibCH3 = p3;
                CalibCH4 = p4;

            }

            public double CalibSum { get; set; }
            public double CalibCH1 { get; set; }
            public double CalibCH2 { get; set; }
            public double CalibCH3 { get; set; }
            public double CalibCH4 { get; set; }

        }

        internal class ADPDCtrPair
        {
            /// <summary>
            /// Single-value form that fills CtrSum alone; the channel properties stay 0.0.
            /// </summary>
            public ADPDCtrPair(double p)
            {
                CtrSum = p;
            }

            /// <summary>
            /// Channel form; CtrSum is not the total of p1 to p4 and remains 0.0.
            /// </summary>
            public ADPDCtrPair(double p1, double p2, double p3, double p4)
            {
                CtrCH1 = p1;
                CtrCH2 = p2;
                CtrCH3 = p3;
                CtrCH4 = p4;

            }

            public double CtrSum { get; set; }
            public double CtrCH1 { get; set; }
            public double CtrCH2 { get; set; }
            public double CtrCH3 { get; set; }
            public double CtrCH4 { get; set; }

        }
        internal class ADPDPtrPair
        {
            /// <summary>
            /// Fills PtrSum only, leaving PtrCH1 to PtrCH4 at 0.0.
            /// </summary>
            public ADPDPtrPair(double p)
            {
                PtrSum = p;
            }

            /// <summary>
            /// Channel form: p1 to p4 map to PtrCH1 to PtrCH4 in order, and PtrSum stays 0.0
            /// because nothing adds them up.
            /// </summary>
            public ADPDPtrPair(double p1, double p2, double p3, double p4)
            {
                PtrCH1 = p1;
                PtrCH2 = p2;
                PtrCH3 = p3;
                PtrCH4 = p4;

            }

            public double PtrSum { get; set; }
            public double PtrCH1 { get; set; }
            public double PtrCH2 { get; set; }
            public double PtrCH3 { get; set; }
            public double PtrCH4 { get; set; }

        }
        internal class AdpdCl_Pair
        {
            /// <summary>
            /// Signal-only form: dark_Cl and lit_Cl are not set and read as 0.
            /// </summary>
            public AdpdCl_Pair(int signal)
            {
                signal_Cl = signal;
            }

            /// <summary>
            /// Arguments are taken in the order dark, signal, lit. That order differs from the
            /// signal-first shape of the one-argument overload, so positional calls must follow it.
            /// </summary>
            public AdpdCl_Pair(int dark, int signal, int lit)
            {
                dark_Cl = dark;
                signal_Cl = signal;
                lit_Cl = lit;
            }

            public int dark_Cl { get; set; }

            public int signal_Cl { get; set; }

            public int lit_Cl { get; set; }

        }

        /// <summary>
        /// Has the same three values as AdpdCl_Pair but as doubles, and only the full three-value
        /// constructor exists, so every instance has all three set.
        /// </summary>
        internal class AdpdClFilter_Pair
        {
            public AdpdClFilter_Pair(double dark, double signal, double lit)
            {
                dark_Cl = dark;
                signal_Cl = signal;
                lit_Cl = lit;

            }

            public double dark_Cl { get; set; }
            public double signal_Cl { get; set; }
            public double lit_Cl { get; set; }

        }


        /// <summary>
        /// Wraps a single int; the only constructor sets it.
        /// </summary>
        internal class AdpdCl_Impulse_Pair
        {
            public AdpdCl_Impulse_Pair(int impulse)
            {
                impulse_Cl = impulse;
            }

            public int impulse_Cl { get; set; }

        }

        /// <summary>
        /// Arguments in the order dark, signal, lit map to darkQoffset, signalQoffset and
        /// litQoffset.
        /// </summary>
        internal class AdpdClQoffset_Pair
        {
            public AdpdClQoffset_Pair(double dark, double signal, double lit)
            {
                darkQoffset = dark;
                signalQoffset = signal;
                litQoffset = lit;
            }

            public double darkQoffset { get; set; }
            public double signalQoffset { get; set; }
            public double litQoffset { get; set; }
        }

        /// <summary>
        /// Holds one double, set by the only constructor.
        /// </summary>
        internal class EcgQoffset_Pair
        {
            public EcgQoffset_Pair(double signal)
            {
                signalQoffset = signal;
            }

            public double signalQoffset { get; set; }
        }

        /// <summary>
        /// Carries one double result in mathOperation. It does not record which operation produced
        /// it, unlike MathOp_Pair.
        /// </summary>
        internal class ADPDCL_MathPair
        {
            public ADPDCL_MathPair(double mathOpr)
            {
                mathOperation = mathOpr;
            }

            public double mathOperation { get; set; }
        }

        // Motion data
       
        internal class ADXLPair
        {
            /// <summary>
            /// Each axis is a short, so callers must fit values into -32768 to 32767 before
            /// construction. The timestamp stays a double.
            /// </summary>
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

        // Impedance data

        internal class BCMPair
        {
            /// <summary>
            /// Stores the real and imaginary parts separately with the frequency for that sample.
            /// No magnitude or phase is computed here.
            /// </summary>
            public BCMPair(double t, double real, double imag, double frequency)
            {
                Timestamp = t;
                Real = real;
                Imaginary = imag;
                Frequency = frequency;
            }

            public double Timestamp { get; set; }
            public double Real { get; set; }
            public double Imaginary { get; set; }
            public double Frequency { get; set; }
        }
        internal class BIAAlgoPair
        {
            /// <summary>
            /// The three result values are floats while Timestamp is a double, so passing a double
            /// for ffm, bmi or fp needs an explicit cast.
            /// </summary>
            public BIAAlgoPair(double t, float ffm, float bmi, float fp)
            {
                Timestamp = t;
                FFM = ffm;
                BMI = bmi;
                FP = fp;
                
            }

            public double Timestamp { get; set; }
            public float FFM { get; set; }
            public float BMI { get; set; }
            public float FP { get; set; }

           
        }

        // HRM Data

        internal class HRMPair
        {
            /// <summary>
            /// Heart rate, its confidence and the activity class are all stored as shorts, in that
            /// argument order.
            /// </summary>
            public HRMPair(double t, short hr, short hrconf, short activity)
            {
                Timestamp = t;
                Hr = hr;
                HrConf = hrconf;
                ActivityClass = activity;
            }

            public double Timestamp { get; set; }
            public short Hr { get; set; }
            public short HrConf { get; set; }
            public short ActivityClass { get; set; }
        }


        // SPO2 Data

        internal class SPO2Pair
        {
            /// <summary>
            /// Takes 17 positional doubles of the same type, so swapping two arguments still
            /// compiles and silently puts a value in the wrong property. Flags and states are
            /// carried as doubles too. The parameter spelled oreintationFlag feeds OrientationFlag.
            /// </summary>
            public SPO2Pair(double t, double r, double spo2, double spo2ptr, double spo2conf, double is_spo2_cal, double percentcomplete,  double lowsignalqualityflag, double lowpiflag, double unreliableRflag, double spo2State, double motionflag, double oreintationFlag, double redPi, double irPi, double ptr, double ptr_quality)
            {
                Timestamp = t;
                R = r;
                Spo2 = spo2;
                Spo2Ptr = spo2ptr;
                Spo2Conf = spo2conf;
                IsSpo2Cal = is_spo2_cal;
                PercentComplete = percentcomplete;
                LowSignalQualityFlag = lowsignalqualityflag;
                LowPiFlag = lowpiflag;
                UnreliableRFlag = unreliableRflag;
                Spo2State = spo2State;
                MotionFlag = motionflag;
                OrientationFlag = oreintationFlag;
                RedPi = redPi;
                IrPi = irPi;
                PTR = ptr;
                PtrQuality = ptr_quality;
            }

            public double Timestamp { get; set; }
            public double R { get; set; }
            public double Spo2 { get; set; }
            public double Spo2Ptr { get; set; }
            public double Spo2Conf { get; set; }
            public double IsSpo2Cal { get; set; }
            public double PercentComplete { get; set; }
            public double LowSignalQualityFlag { get; set; }
            public double LowPiFlag { get; set; }
            public double UnreliableRFlag { get; set; }
            public double Spo2State { get; set; }
            public double MotionFlag { get; set; }
            public double OrientationFlag { get; set; }
            public double RedPi { get; set; }
            public double IrPi { get; set; }
            public double PTR { get; set; }
            public double PtrQuality { get; set; }
        }

        // RR and PR Algo data
        internal class RRAlgoPair
        {
            /// <summary>
            /// Fifteen parameters: fourteen doubles followed by a byte motion flag. The last
            /// argument must fit a byte, from 0 to 255, while the others accept any double.
            /// </summary>
            public RRAlgoPair(double t, double _irCardiacRespRmsRatio, double _irRangeRmsRatio, double _irGreenCorrCoefficient, double _greenRrFromIbi, double _irBaselineRr, double _avgHrBpm, double _stdIbiMSec, double _greenRrFromIbiQuality,
                double _irBaselineHighRr, double _irBaselineSqi, double _signalProcessingRr, double _signalProcessingSqi, double _rr_mlp, byte _motionFlag)
            {
                Timestamp = t;
                irCardiacRespRmsRatio = _irCardiacRespRmsRatio;
                irRangeRmsRatio = _irRangeRmsRatio;
                irGreenCorrCoefficient = _irGreenCorrCoefficient;
                greenRrFromIbi = _greenRrFromIbi;
                irBaselineRr = _irBaselineRr;
                avgHrBpm = _avgHrBpm;
                stdIbiMSec = _stdIbiMSec;
                greenRrFromIbiQuality = _greenRrFromIbiQuality;
                irBaselineHighRr = _irBaselineHighRr;
                irBaselineSqi = _irBaselineSqi;
                signalProcessingRr = _signalProcessingRr;
                signalProcessingSqi = _signalProcessingSqi;
                rr_mlp = _rr_mlp;
                motionFlag = _motionFlag;
            }
            public double Timestamp { get; set; }
            public double irCardiacRespRmsRatio { get; set; }
            public double irRangeRmsRatio { get; set; }
            public double irGreenCorrCoefficient { get; set; }
            public double greenRrFromIbi { get; set; }
            public double irBaselineRr { get; set; }
            public double avgHrBpm { get; set; }
            public double stdIbiMSec { get; set; }
            public double greenRrFromIbiQuality { get; set; }
            public double irBaselineHighRr { get; set; }
            public double irBaselineSqi { get; set; }
            public double signalProcessingRr { get; set; }
            public double signalProcessingSqi { get; set; }
            public double rr_mlp { get; set; }
            public byte motionFlag { get; set; }


        }
        internal class PRAlgoPair
        {
            /// <summary>
            /// Eight values in the fixed order shown, each stored unchanged; index and flag fields
            /// are doubles here, not integers.
            /// </summary>
            public PRAlgoPair(double t, double _ppgIirHeartBeatFidIndex, double _ppgFirIirHeartBeatPeakIndex, double _ppgIbiRaw, double _ppgIbiCorrectedFloat, double _greenHr, double _ppgIbiQualityFlag,double _peakIndex)
            {
                Timestamp = t;
                ppgIirHeartBeatFidIndex = _ppgIirHeartBeatFidIndex;
                ppgFirIirHeartBeatPeakIndex = _ppgFirIirHeartBeatPeakIndex;
                ppgIbiRaw = _ppgIbiRaw;
                ppgIbiCorrectedFloat = _ppgIbiCorrectedFloat;
                greenHr = _greenHr;
                ppgIbiQualityFlag = _ppgIbiQualityFlag;
                peakIndex = _peakIndex;
            }
            public double Timestamp { get; set; }
            public double ppgIirHeartBeatFidIndex { get; set; }
            public double ppgFirIirHeartBeatPeakIndex { get; set; }
            public double ppgIbiRaw { get; set; }
            public double ppgIbiCorrectedFloat { get; set; }
            public double greenHr { get; set; }
            public double ppgIbiQualityFlag { get; set; }
            public double peakIndex { get; set; }

        }

        // HRV data
        internal class HRVPair
        {
            /// <summary>
            /// The constructor takes rr_interval before gap, while the properties declare Gap
            /// first. Positional calls must follow the parameter order, for example new HRVPair(t,
            /// 800, 0, 35) sets Rr_interval 800, Gap 0 and RMSSD 35.
            /// </summary>
            public HRVPair(double t, short rr_interval, short gap, short rmssd)
            {
                Timestamp = t;
                Rr_interval = rr_interval;
                Gap = gap;
                RMSSD = rmssd;
            }

            public double Timestamp { get; set; }
            public short Gap { get; set; }
            public short Rr_interval { get; set; }
            public short RMSSD { get; set; }
        }

        //MDPair
        internal class MDPair
        {
            /// <summary>
            /// Pairs a timestamp with one short status value.
            /// </summary>
            public MDPair(double t, short motion_status)
            {
                Timestamp = t;
                Motion_Status = motion_status;
            }

            public double Timestamp { get; set; }
            public short Motion_Status { get; set; }
        }

        //SYNC Data
        internal class SyncADPDADXLPair
        {
            /// <summary>
            /// Keeps two separate timestamps, Tadpd for the slot values and Tadxl for the axes. The
            /// arguments interleave them: tadpd, raw slot B, filtered slot B, tadxl, then x, y, z.
            /// </summary>
            public SyncADPDADXLPair( double tadpd, int sB, int sBFiltered, double tadxl, short x, short y, short z)
            {
                Tadpd = tadpd;
                Tadxl = tadxl;
                SlotB = sB;
                SlotBFiltered = sBFiltered;
                X = x;
                Y = y;
                Z = z;
            }

            /// <summary>
            /// The two timestamps are stored independently; nothing here checks that they match or
            /// are close.
            /// </summary>
            public double Tadpd { get; set; }
            public double Tadxl { get; set; }
            public short X { get; set; }
            public short Y { get; set; }
            public short Z { get; set; }

            public int SlotB { get; set; }
            public int SlotBFiltered { get; set; }
        }

        // SH_ECGPair

        internal class SH_ECGPair
        {
            /// <summary>
            /// Both the lead status and the data sample are plain ints taken in that order.
            /// </summary>
            public SH_ECGPair(double t, int leadstatus, int data)
            {
                Timestamp = t;
                LeadStatus = leadstatus;
                ECGData = data;

            }

            public double Timestamp { get; set; }
            public int LeadStatus { get; set; }
            public int ECGData { get; set; }

        }

        // SH_BIOZPair
        internal class SH_BIOZPair
        {
            /// <summary>
            /// Only Timestamp and BIOZData are set. Imp_Resp and Imp_EDA start at 0.0 and must be
            /// assigned through their setters afterwards if they are used.
            /// </summary>
            public SH_BIOZPair(double t, int bioZdata)
            {
                Timestamp = t;
                BIOZData = bioZdata;
           
            }

            public double Timestamp { get; set; }
            public int BIOZData { get; set; }
            /// <summary>
            /// Settable after construction, since no constructor parameter feeds this or Imp_EDA.
            /// </summary>
            public double Imp_Resp { get; set; }
            public double Imp_EDA { get; set; }

        }

        //Activity

        internal class AMAPair
        {
            /// <summary>
            /// The activity class is a byte and the three running totals are uints, so negative
            /// values cannot be stored.
            /// </summary>
            public AMAPair(double t, byte activity_class, uint total_activity_time, uint total_walk_steps, uint total_distance)
            {
                Timestamp = t;
                ActivityClass = activity_class;
                TotalActivityTime = total_activity_time;
                TotalWalkSteps = total_walk_steps;
                TotalDistance = total_distance;
                
            }

            public double Timestamp { get; set; }
            public byte ActivityClass { get; set; }
            public uint TotalActivityTime { get; set; }
            public uint TotalWalkSteps { get; set; }
            public uint TotalDistance { get; set; }
        }

        // ECG data
        internal class ECGPair
        {
            /// <summary>
            /// Keeps the raw int sample next to its filtered double form and a uint heart rate. No
            /// link between Value and ValueFiltered is enforced.
            /// </summary>
            public ECGPair(double t, int v, double vFiltered, uint hr)
            {
                Timestamp = t;
                Value = v;
                ValueFiltered = vFiltered;
                HR = hr;
            }

            public double Timestamp { get; set; }
            public int Value { get; set; }
            public double ValueFiltered { get; set; }
            public uint HR { get; set; }
        }

        // ECG data
        internal class ECGUnitPair
        {
            /// <summary>
            /// Unlike ECGPair, the value is already a double and no separate raw or filtered copy
            /// is kept.
            /// </summary>
            public ECGUnitPair(double t, double v, uint hr)
            {
                Timestamp = t;
                Value = v;
                HR = hr;
            }

            public double Timestamp { get; set; }
            public double Value { get; set; }
            public uint HR { get; set; }
        }

        // EDA, temperature and ECG data
        internal class AD7689Pair
        {
            /// <summary>
            /// Three sources share one object, each with its own timestamp in the argument list
            /// ahead of its values. The eda_sin parameter is stored in Eda_i.
            /// </summary>
            public AD7689Pair(double t_EDA, uint eda, uint eda_sin, double t_TEMP, uint ntc1, uint ntc2, double t_ECG, uint ecg)
            {
                Timestamp_eda = t_EDA;
                Eda_r = eda;
                Eda_i = eda_sin;
                Timestamp_temp = t_TEMP;
                Ntc1 = ntc1;
                Ntc2 = ntc2;
                Timestamp_ecg = t_ECG;
                Ecg = ecg;
            }

            public double Timestamp_eda { get; set; }
            public uint Eda_r { get; set; }
            public uint Eda_i { get; set; }

            public double Timestamp_temp { get; set; }
            public uint Ntc1 { get; set; }
            public uint Ntc2 { get; set; }
            
            public double Timestamp_ecg { get; set; }
            public uint Ecg { get; set; }
        }

        // EDA data
        internal class EDAPair
        {
            /// <summary>
            /// The two parts are shorts, so they must fit the 16-bit signed range before
            /// construction.
            /// </summary>
            public EDAPair(double t, short r, short i)
            {
                Timestamp = t;
                Eda_r = r;
                Eda_i = i;
            }

            public double Timestamp { get; set; }
            public short Eda_r { get; set; }
            public short Eda_i { get; set; }
        }

        // Pedo data
        internal class PEDOPair
        {
            /// <summary>
            /// Stores a timestamp and one short value.
            /// </summary>
            public PEDOPair(double t, short r)
            {
                Timestamp = t;
                Pedo_r = r;
            }

            public double Timestamp { get; set; }
            public short Pedo_r { get; set; }
        }

        // AD7156 data
        internal class AD7156Pair
        {
            /// <summary>
            /// Arguments come grouped by kind, both CAP values, then both ADC values, then both OUT
            /// bytes, not grouped by channel.
            /// </summary>
            public AD7156Pair(double t, short ch1_cap, short ch2_cap, short ch1_adc, short ch2_adc, byte ch1_out, byte ch2_out)
            {
                Timestamp = t;
                CH1_CAP = ch1_cap;
                CH2_CAP = ch2_cap;
                CH1_ADC = ch1_adc;
                CH2_ADC = ch2_adc;
                CH1_OUT = ch1_out;
                CH2_OUT = ch2_out;
            }

            public double Timestamp { get; set; }
            public short CH1_CAP { get; set; }
            public short CH2_CAP { get; set; }
            public short CH1_ADC { get; set; }
            public short CH2_ADC { get; set; }
            public byte CH1_OUT { get; set; }
            public byte CH2_OUT { get; set; }
        }

        // Math operation result
        internal class MathOp_Pair
        {
            /// <summary>
            /// Pairs an operation label with its numeric result. No check is made on the operation
            /// string.
            /// </summary>
            public MathOp_Pair(string operation, double result)
            {
                Operation = operation;
                Result = result;
            }

            public string Operation { get; set; }
            public double Result { get; set; }
        }

        // Math operation result with its calibrated value
        internal class MathOp_calib_Pair
        {
            /// <summary>
            /// Keeps both the plain result and its calibrated form side by side; the constructor
            /// computes neither from the other.
            /// </summary>
            public MathOp_calib_Pair(string operation, double result_Opr, double result_Opr_calib )
            {
                Operation = operation;
                Result_Opr = result_Opr;
                Result_Opr_Calib = result_Opr_calib;
            }

            public string Operation { get; set; }
            public double Result_Opr { get; set; }
            public double Result_Opr_Calib { get; set; }
        }
    }
}
