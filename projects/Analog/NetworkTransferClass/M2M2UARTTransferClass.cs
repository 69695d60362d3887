/*
 * Declares the shared state of M2M2UARTTransferClass. This includes public response callbacks,
 * concurrent queues that hold decoded stream samples, and per-slot offset and statistics fields.
 * It also defines the UInt16 mailbox addresses and byte response codes that incoming packets are
 * compared against. Every member here is a field or a compile-time constant, so behaviour depends
 * on how code holding an instance assigns the delegates, fills and drains the queues, and matches
 * incoming bytes against the constants. Queues, lists and StatsClass objects are created with the
 * instance. Delegates, byte arrays and handler references start as null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Analog.Generic;
using static Analog.Generic.DataPacketClass;
using Analog.NetworkTransferClass;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {
        #region Action

        /// <summary>
        /// Retry ceiling fixed at 3. As a private const it is inlined at each use, and it cannot be
        /// changed at run time.
        /// </summary>
        private const int Max_Retry_Limit = 3;

        #region COMMAND

        /// <summary>
        /// These response callbacks are public delegate fields, not events, so any holder of the
        /// instance can replace them with = or chain handlers with +=. Each starts null, and
        /// invoking a null Action throws NullReferenceException, so every call needs a null check
        /// or ?.Invoke. The payload is an untyped List&lt;object&gt;, so a handler must cast each
        /// item back to the type the sender put in.
        /// </summary>
        public Action<List<object>> OnCommandResp_Received;
        public Action<List<object>> OnDCBStatusResp_Received;
        public Action<List<object>> OnDCBReadResp_Received;
        public Action<List<object>> OnDCBWriteResp_Received;
        public Action<List<object>> OnDCBEraseResp_Received;
        public Action<List<object>> OnFSFileCountResp_Received;
        public Action<List<object>> OnFSVolumeInfoResp_Received;
        public Action<List<object>> OnLowTouch_User0_Lcfg_ReadRegiser_Resp_Received;
        public Action<List<object>> OnLowTouch_User0_Config_AppState_Resp_Received;
        #endregion
        #endregion

        #region Stream Data

        #region Array Data Content

        /// <summary>
        /// Eight private string constants in SLOTA/SLOTB pairs. Within each pair the texts differ
        /// only in the A or B letter, and the tail of each text matches the SUM or 4CH and 16b or
        /// 32b part of the constant's name.
        /// </summary>
        const String ADPD_SUM32_SLOTA = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b";
        const String ADPD_SUM32_SLOTB = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b";

        const String ADPD_SUM16_SLOTA = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b";
        const String ADPD_SUM16_SLOTB = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b";

        const String ADPD_4CH16_SLOTA = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b";
        const String ADPD_4CH16_SLOTB = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b";

        const String ADPD_4CH32_SLOTA = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b";
        const String ADPD_4CH32_SLOTB = "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b";

        /// <summary>
        /// Values fixed at compile time: SEQUENCE_INDEX is 0, _4CH_SAMPLELENGTH is 4 and MAX_TSDIFF
        /// is 250. Each is substituted into every expression that uses it.
        /// </summary>
        const int SEQUENCE_INDEX = 0;
        const int _4CH_SAMPLELENGTH = 4;
        const int MAX_TSDIFF = 250;
        #endregion Array Data Content

        bool isFSLSResponseReceived = false;

        /// <summary>
        /// These follow the same rule as the response delegates above: null until assigned, and
        /// assigning with = drops every handler attached earlier. ReadUICR_Callback is a
        /// parameterless Action, so its handler receives no data through the call itself.
        /// </summary>
        public Action<SYS_ALERT_MESSAGE> System_Alert_Callback;
        public Action<Status> Status_Callback;

        public Action ReadUICR_Callback;

        /// <summary>
        /// Each ConcurrentQueue below is created with the instance and has no capacity limit.
        /// Enqueue always succeeds and the queue grows until a consumer removes items, while
        /// TryDequeue returns false instead of blocking when the queue is empty. Producers and
        /// consumers on different threads can use a queue at once without a lock, and Count is only
        /// a snapshot that may change before the next call.
        /// </summary>
        public ConcurrentQueue<double> RSSIQueue = new ConcurrentQueue<double>();
        /// <summary>
        /// PRM_DATA_VALUE_MASK keeps the low 14 bits of a 16-bit value, so 0xC123 &amp; 0x3FFF
        /// gives 0x0123. PRM_SIGN_EXTENSION_MASK selects only bits 12 and 13: 0x3FFF &amp; 0x3000
        /// gives 0x3000, and 0x0123 &amp; 0x3000 gives 0. Neither mask sets bit 15, so both fit in
        /// Int16.
        /// </summary>
        const Int16 PRM_DATA_VALUE_MASK = 0x3FFF;
        const Int16 PRM_SIGN_EXTENSION_MASK = 0x3000;
        #region ADPD Coolidge
        /// <summary>
        /// Four double queues suffixed I, D, S and L. The blocks that follow repeat the same four
        /// suffixes for Stream2 and for _CH2, giving sixteen double queues in this region.
        /// </summary>
        public ConcurrentQueue<double> ADPDCL_Queue_I = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_D = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_S = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_L = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_I = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_D = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_S = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_L = new ConcurrentQueue<double>();
        #region Coolidge CH2
        /// <summary>
        /// Mirrors the two blocks above with _CH2 appended, once for the unprefixed set and once
        /// for the Stream2 set.
        /// </summary>
        public ConcurrentQueue<double> ADPDCL_Queue_I_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_D_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_S_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_L_CH2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_I_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_D_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_S_CH2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ADPDCL_Queue_Stream2_L_CH2 = new ConcurrentQueue<double>();
        #endregion Coolidge CH2
        #endregion ADPD Coolidge
        #region ADPD

        /// <summary>
        /// Slot A and slot B queues use different element types, ADPDDataSlotA and ADPDDataSlotB.
        /// Enqueuing a sample of one slot's type into the other slot's queue is therefore a compile
        /// error.
        /// </summary>
        public ConcurrentQueue<ADPDDataSlotA> ADPD_QueueSlotA = new ConcurrentQueue<ADPDDataSlotA>();
        public ConcurrentQueue<ADPDDataSlotB> ADPD_QueueSlotB = new ConcurrentQueue<ADPDDataSlotB>();
        #endregion ADPD
        /// <summary>
        /// Typed queues hold one object of the named type per element, so a single dequeue gives a
        /// consumer every field of a sample at once. The queues of double further down carry one
        /// scalar per element.
        /// </summary>
        public ConcurrentQueue<ADXLStreamData> ADXL_DataQueue = new ConcurrentQueue<ADXLStreamData>();
        public ConcurrentQueue<AD7156StreamData> AD7156_DataQueue = new ConcurrentQueue<AD7156StreamData>();
        public ConcurrentQueue<EDAStreamData> EDA_Queue = new ConcurrentQueue<EDAStreamData>();
        public ConcurrentQueue<ECGStreamData> ECG_Queue = new ConcurrentQueue<ECGStreamData>();
        public ConcurrentQueue<PPGStreamData> PPG_Queue = new ConcurrentQueue<PPGStreamData>();
        public ConcurrentQueue<TempStreamData> Temp_Queue = new ConcurrentQueue<TempStreamData>();
        public ConcurrentQueue<SQIStreamData> SQI_Queue = new ConcurrentQueue<SQIStreamData>();

        /// <summary>
        /// Only slots C, J, K and L have a dedicated temperature queue; the same four letters
        /// appear in the RALDAREN_MAIL_ADDR_SLOT*_TEMPERATURE_STREAM addresses below. All four use
        /// TempStreamData, like Temp_Queue.
        /// </summary>
        public ConcurrentQueue<PedoStreamData> Pedo_Queue = new ConcurrentQueue<PedoStreamData>();
        public ConcurrentQueue<TempStreamData> Temp_Queue_SlotC = new ConcurrentQueue<TempStreamData>();
        public ConcurrentQueue<TempStreamData> Temp_Queue_SlotJ = new ConcurrentQueue<TempStreamData>();
        public ConcurrentQueue<TempStreamData> Temp_Queue_SlotK = new ConcurrentQueue<TempStreamData>();
        public ConcurrentQueue<TempStreamData> Temp_Queue_SlotL = new ConcurrentQueue<TempStreamData>();

        /// <summary>
        /// Queues of plain double keep no timestamp per element. BCM_TimeStampQueue is a separate
        /// queue, and ConcurrentQueue keeps no link between queues. If a value and a time are meant
        /// to correspond, they must be enqueued into and dequeued from BCM_Queue and
        /// BCM_TimeStampQueue in step.
        /// </summary>
        public ConcurrentQueue<double> EDA_Queue_1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> BCM_Queue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> BCM_TimeStampQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<BCMData> BCMData_Queue = new ConcurrentQueue<BCMData>();
        public ConcurrentQueue<BIAAlgoStreamData> BIAAlgoData_Queue = new ConcurrentQueue<BIAAlgoStreamData>();
        public ConcurrentQueue<PPGADPDData> PPG_AdpdQueue = new ConcurrentQueue<PPGADPDData>();
        public ConcurrentQueue<PPGADXLData> PPG_AdxlQueue = new ConcurrentQueue<PPGADXLData>();
        public ConcurrentQueue<double> PPG_HRQueue = new ConcurrentQueue<double>();
        /// <summary>
        /// Elements are double arrays, and the queue stores only the array reference. A producer
        /// that rewrites the same array after enqueueing it changes what the consumer later reads.
        /// </summary>
        public ConcurrentQueue<double[]> PPG_DebugInfo_Queue = new ConcurrentQueue<double[]>();

        public ConcurrentQueue<HRVStreamData> HRV_Queue = new ConcurrentQueue<HRVStreamData>();
        public ConcurrentQueue<MDStreamData> MD_Queue = new ConcurrentQueue<MDStreamData>();
        public ConcurrentQueue<RRStreamData> RR_Queue = new ConcurrentQueue<RRStreamData>();
        public ConcurrentQueue<SWO2StreamData> SWO2_Queue = new ConcurrentQueue<SWO2StreamData>();

        /// <summary>
        /// ECG values are spread over separate double queues, with separate MONITOR and SPORT
        /// heart-rate queues and a separate SPORT data queue. Draining one of them leaves the
        /// others untouched.
        /// </summary>
        public ConcurrentQueue<double> ECG_Info_Queue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ECG_HR_MONITORQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ECG_HR_SPORTQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ECG_LOQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ECG_DataQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> ECG_DataQueue_SPORT = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> TEMP_DataQueue_1 = new ConcurrentQueue<double>();
        #region Coolidge Algorithm
        /*****Cooldige QUEUE*****/
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_A_Ch1 = new ConcurrentQueue<CoolidgeData>();
        /// <summary>
        /// Twelve slots, A through L, each with a Ch1 and a Ch2 queue, make 24 CoolidgeData queues.
        /// The same twelve letters index the sc_A to sc_L statistics objects and the per-slot
        /// offset fields below.
        /// </summary>
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_A_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_B_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_B_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_C_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_C_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_D_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_D_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_E_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_E_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_F_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_F_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_G_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_G_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_H_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_H_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_I_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_I_Ch2 = new ConcurrentQueue<CoolidgeData>();


        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_J_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_J_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_K_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_K_Ch2 = new ConcurrentQueue<CoolidgeData>();

        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_L_Ch1 = new ConcurrentQueue<CoolidgeData>();
        public ConcurrentQueue<CoolidgeData> ADPDCL_Slot_L_Ch2 = new ConcurrentQueue<CoolidgeData>();

        /// <summary>
        /// ADPDCL_Int_Status is a single double queue. It is not split per slot or channel like the
        /// 24 queues above it.
        /// </summary>
        public ConcurrentQueue<double> ADPDCL_Int_Status = new ConcurrentQueue<double>();
        #endregion Coolidge Algorithm

        #region  SPO2 Algorithm
        /*******SPO2 QUEUES******/
        public ConcurrentQueue<SPO2Data> SPO2_Slot_A_Ch1 = new ConcurrentQueue<SPO2Data>();
        /// <summary>
        /// Repeats the A to L, Ch1 and Ch2 layout with SPO2Data elements, another 24 queues. The
        /// SPO2 stream addresses below are also twelve, running from STREAM1 at 0xC21E to STREAM12
        /// at 0xC229.
        /// </summary>
        public ConcurrentQueue<SPO2Data> SPO2_Slot_A_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_B_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_B_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_C_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_C_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_D_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_D_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_E_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_E_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_F_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_F_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_G_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_G_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_H_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_H_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_I_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_I_Ch2 = new ConcurrentQueue<SPO2Data>();


        public ConcurrentQueue<SPO2Data> SPO2_Slot_J_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_J_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_K_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_K_Ch2 = new ConcurrentQueue<SPO2Data>();

        public ConcurrentQueue<SPO2Data> SPO2_Slot_L_Ch1 = new ConcurrentQueue<SPO2Data>();
        public ConcurrentQueue<SPO2Data> SPO2_Slot_L_Ch2 = new ConcurrentQueue<SPO2Data>();

        /// <summary>
        /// Three queues outside the per-slot layout. Two carry single doubles, while
        /// SPO2_DEBUGQueue_Multimode carries whole double arrays, so one dequeue from it yields a
        /// full record whose length is whatever the producer allocated.
        /// </summary>
        public ConcurrentQueue<double> SPO2_DEBUGQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> SPO2_MotionQueue = new ConcurrentQueue<double>();
        public ConcurrentQueue<double[]> SPO2_DEBUGQueue_Multimode = new ConcurrentQueue<double[]>();
        #endregion SPO2 Algorithm

        /// <summary>
        /// Fixed lengths of 68 and 372. Any array sized from these constants has a length set at
        /// compile time.
        /// </summary>
        const int TOTAL_CTR_LEN = 68;
        const int TOTAL_CTR_ADPDCL_LEN = 372;
        #region Byte Arrays

        /// <summary>
        /// None of these reference fields has an initializer. The byte array, the two UTC strings
        /// and every handler reference read as null until assigned, and calling a member on any of
        /// them before then throws NullReferenceException.
        /// </summary>
        private byte[] Retransmit_Data;
        public string utcdate;
        public string utctime;
        public PSMHandler psmHandler_Inst;
        public LoggingHandler loggingHandler_Inst;
        public PPGLoggingHandler ppgLogging_Inst;
        public ADXLLoggingHandler adxlLogging_Inst;
        public AD7156LoggingHandler ad7156Logging_Inst;
        public MultiviewSpO2Handler multiviewHandler_Inst;
        #endregion Byte Arrays

        #region General Variables
        /// <summary>
        /// Starts null like the handler references above.
        /// </summary>
        public GetLogWindowClass m_fsget;

        #endregion
        /// <summary>
        /// Takes the default value of ConnectionType until it is assigned.
        /// </summary>
        public ConnectionType m_ConnectType;

        /// <summary>
        /// Private string constant. As a const, its exact text is compiled into each use and cannot
        /// change at run time.
        /// </summary>
        const String PLAY_FROM_FILE_KEY = "d976c21d-55f9-4522-874b-cc9dce0bc428";
        /// <summary>
        /// Private byte arrays, all null at construction. Because arrays are references, passing
        /// one out lets the receiver see any later writes made through this field.
        /// </summary>
        byte[] buff;
        byte[] parsedData;
        byte[] MD_AlgoVersion_parsedData;
        byte[] SWO2_AlgoVersion_parsedData;
        byte[] RR_AlgoVersion_parsedData;
        byte[] PSBoardInfo_parsedData;
        byte[] PMFirmwareVersion_parsedData;

        /// <summary>
        /// Thirteen StatsClass objects, one for each slot letter A to L plus sc_MathOp, each
        /// allocated once with the instance. Being public fields, they can be replaced, and code
        /// still holding the old reference keeps using the old object.
        /// </summary>
        public StatsClass sc_A = new StatsClass();
        public StatsClass sc_B = new StatsClass();
        public StatsClass sc_C = new StatsClass();
        public StatsClass sc_D = new StatsClass();
        public StatsClass sc_E = new StatsClass();
        public StatsClass sc_F = new StatsClass();
        public StatsClass sc_G = new StatsClass();
        public StatsClass sc_H = new StatsClass();
        public StatsClass sc_I = new StatsClass();
        public StatsClass sc_J = new StatsClass();
        public StatsClass sc_K = new StatsClass();
        public StatsClass sc_L = new StatsClass();
        public StatsClass sc_MathOp = new StatsClass();

        #region offset
        /// <summary>
        /// is_Math starts false. Every double below starts at 0 through its explicit initializer,
        /// which is the same as the default a double field would have anyway.
        /// </summary>
        public bool is_Math = false;
        /// <summary>
        /// Slots A and B each get four channel offsets plus a sum offset, five per slot. The
        /// _calibrated block below repeats the same ten names plus MathOffset, so raw and
        /// calibrated values are kept side by side and writing one set does not touch the other.
        /// </summary>
        public double chA1offset = 0;
        public double chA2offset = 0;
        public double chA3offset = 0;
        public double chA4offset = 0;
        public double sumAoffset = 0;

        public double chB1offset = 0;
        public double chB2offset = 0;
        public double chB3offset = 0;
        public double chB4offset = 0;
        public double sumBoffset = 0;

        public double MathOffset = 0;

        /// <summary>
        /// Calibrated counterparts of the eleven fields above: chA1 to sumA, chB1 to sumB, and
        /// MathOffset. Each starts at 0.
        /// </summary>
        public double chA1offset_calibrated = 0;
        public double chA2offset_calibrated = 0;
        public double chA3offset_calibrated = 0;
        public double chA4offset_calibrated = 0;
        public double sumAoffset_calibrated = 0;

        public double chB1offset_calibrated = 0;
        public double chB2offset_calibrated = 0;
        public double chB3offset_calibrated = 0;
        public double chB4offset_calibrated = 0;
        public double sumBoffset_calibrated = 0;

        public double MathOffset_calibrated = 0;

        /// <summary>
        /// Six offsets per slot, named d1, s1, d2, s2, l1 and l2, for each slot letter A to L, 72
        /// fields in all. The slot letter ends each name, so the six fields of one slot form one
        /// block.
        /// </summary>
        public double d1OffsetA = 0;
        public double s1OffsetA = 0;
        public double d2OffsetA = 0;
        public double s2OffsetA = 0;
        public double l1OffsetA = 0;
        public double l2OffsetA = 0;

        public double d1OffsetB = 0;
        public double s1OffsetB = 0;
        public double d2OffsetB = 0;
        public double s2OffsetB = 0;
        public double l1OffsetB = 0;
        public double l2OffsetB = 0;

        public double d1OffsetC = 0;
        public double s1OffsetC = 0;
        public double d2OffsetC = 0;
        public double s2OffsetC = 0;
        public double l1OffsetC = 0;
        public double l2OffsetC = 0;

        public double d1OffsetD = 0;
        public double s1OffsetD = 0;
        public double d2OffsetD = 0;
        public double s2OffsetD = 0;
        public double l1OffsetD = 0;
        public double l2OffsetD = 0;

        public double d1OffsetE = 0;
        public double s1OffsetE = 0;
        public double d2OffsetE = 0;
        public double s2OffsetE = 0;
        public double l1OffsetE = 0;
        public double l2OffsetE = 0;

        public double d1OffsetF = 0;
        public double s1OffsetF = 0;
        public double d2OffsetF = 0;
        public double s2OffsetF = 0;
        public double l1OffsetF = 0;
        public double l2OffsetF = 0;

        public double d1OffsetG = 0;
        public double s1OffsetG = 0;
        public double d2OffsetG = 0;
        public double s2OffsetG = 0;
        public double l1OffsetG = 0;
        public double l2OffsetG = 0;

        public double d1OffsetH = 0;
        public double s1OffsetH = 0;
        public double d2OffsetH = 0;
        public double s2OffsetH = 0;
        public double l1OffsetH = 0;
        public double l2OffsetH = 0;

        public double d1OffsetI = 0;
        public double s1OffsetI = 0;
        public double d2OffsetI = 0;
        public double s2OffsetI = 0;
        public double l1OffsetI = 0;
        public double l2OffsetI = 0;

        public double d1OffsetJ = 0;
        public double s1OffsetJ = 0;
        public double d2OffsetJ = 0;
        public double s2OffsetJ = 0;
        public double l1OffsetJ = 0;
        public double l2OffsetJ = 0;

        public double d1OffsetK = 0;
        public double s1OffsetK = 0;
        public double d2OffsetK = 0;
        public double s2OffsetK = 0;
        public double l1OffsetK = 0;
        public double l2OffsetK = 0;

        public double d1OffsetL = 0;
        public double s1OffsetL = 0;
        public double d2OffsetL = 0;
        public double s2OffsetL = 0;
        public double l1OffsetL = 0;
        public double l2OffsetL = 0;
        #endregion
        #endregion Stream Data


        #region Addressing
        /// <summary>
        /// UInt16 mailbox addresses. Many command addresses have a stream counterpart exactly
        /// 0x0100 higher: SENSOR_ADPD 0xC101 pairs with 0xC201, MED_PPG 0xC300 with 0xC400, and
        /// SYS_PM 0xC500 with 0xC600. The rule does not hold everywhere, so each address must come
        /// from its own constant rather than be computed from another.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_UNDEFINED = 0;
        public const UInt16 RALDAREN_MAIL_ADDR_POST_OFFICE = 0xC000;
        public const UInt16 RALDAREN_MAIL_ADDR_EXTERNAL = 0xC001;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPD = 0xC101;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADXL = 0xC102;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7689 = 0xC103;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD5940 = 0xC104;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADP5360 = 0xC106;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL = 0xC110;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7156 = 0xC80B;

        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM = 0xC201;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM = 0xC202;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7689_STREAM = 0xC203;

        /// <summary>
        /// Thirteen ADPDCL stream addresses run consecutively, with STREAMn equal to 0xC210 + n.
        /// For example, STREAM10 is 0xC210 + 10 = 0xC21A, and STREAM13 is 0xC21D.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM1 = 0xC211;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM2 = 0xC212;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM3 = 0xC213;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM4 = 0xC214;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM5 = 0xC215;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM6 = 0xC216;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM7 = 0xC217;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM8 = 0xC218;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM9 = 0xC219;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM10 = 0xC21A;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM11 = 0xC21B;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM12 = 0xC21C;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM13 = 0xC21D;

        /// <summary>
        /// PSM stream addresses sit outside the 0xCxxx range, with STREAMn equal to 0xB000 + n - 1.
        /// So STREAM1 is 0xB000 and STREAM12 is 0xB00B.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1 = 0xB000;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM2 = 0xB001;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM3 = 0xB002;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM4 = 0xB003;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM5 = 0xB004;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM6 = 0xB005;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM7 = 0xB006;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM8 = 0xB007;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM9 = 0xB008;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM10 = 0xB009;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM11 = 0xB00A;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM12 = 0xB00B;

        /// <summary>
        /// SPO2 streams continue right after ADPDCL STREAM13 (0xC21D), with STREAMn equal to 0xC21D
        /// + n. So STREAM1 is 0xC21E and STREAM12 is 0xC21D + 12 = 0xC229.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM1 = 0xC21E;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM2 = 0xC21F;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM3 = 0xC220;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM4 = 0xC221;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM5 = 0xC222;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM6 = 0xC223;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM7 = 0xC224;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM8 = 0xC225;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM9 = 0xC226;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM10 = 0xC227;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM11 = 0xC228;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM12 = 0xC229;



        /// <summary>
        /// Medical command addresses 0xC300 to 0xC308 keep the 0x0100 step to their streams for
        /// PPG, ECG, EDA, MC, PED, SYNC_ADPD_ADXL, TEMPERATURE, BCM and SPO2. For example, BCM
        /// 0xC307 pairs with BCM_STREAM 0xC407.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_MED_PPG = 0xC300;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_ECG = 0xC301;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_EDA = 0xC302;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_MC = 0xC303;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_PED = 0xC304;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL = 0xC305;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_TEMPERATURE = 0xC306;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_BCM = 0xC307;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SPO2 = 0xC308;
        /// <summary>
        /// SQI, MD and SWO2 use the 0xC80x to 0xC81x range instead, with each stream one above its
        /// command address: 0xC80C/0xC80D, 0xC810/0xC811 and 0xC812/0xC813.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SQI = 0xC80C;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_MD = 0xC810;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SWO2 = 0xC812;

        public const UInt16 RALDAREN_MAIL_ADDR_MED_PPG_STREAM = 0xC400;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_ECG_STREAM = 0xC401;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_EDA_STREAM = 0xC402;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_MC_STREAM = 0xC403;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_PED_STREAM = 0xC404;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM = 0xC405;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_TEMPERATURE_STREAM = 0xC406;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_AD7156_STREAM = 0xC815;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_BCM_STREAM = 0xC407;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SPO2_STREAM = 0xC408;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SPO2_MOTION_STREAM = 0xC409;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SQI_STREAM = 0xC80D;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_MD_STREAM = 0xC811;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_SWO2_STREAM = 0xC813;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_BIAALGO_STREAM = 0xC814;
        public const UInt16 RALDAREN_MAIL_ADDR_MED_RR_STREAM = 0xC409;

        /// <summary>
        /// 0xD500 lies outside every other address range declared in this list.
        /// </summary>
        public const UInt16 RALDAREN_ADPD_LOG_SETTINGS_SIMULATE = 0xD500;

        /// <summary>
        /// PM, FS and LED_0 take 0xC500 to 0xC502, PS takes 0xC580 and WDT takes 0xC590. Each of
        /// their streams is again 0x0100 higher: 0xC600, 0xC601, 0xC602, 0xC680 and 0xC690.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_PM = 0xC500;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_FS = 0xC501;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_LED_0 = 0xC502;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_PS = 0xC580;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_WDT = 0xC590;

        public const UInt16 RALDAREN_MAIL_ADDR_SYS_PM_STREAM = 0xC600;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_FS_STREAM = 0xC601;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_LED_0_STREAM = 0xC602;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_PS_STREAM = 0xC680;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_WDT_STREAM = 0xC690;
        /// <summary>
        /// The BATT, DBG, AGC, STATIC_AGC and HRV streams have no command address of their own in
        /// this list.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_BATT_STREAM = 0xC691;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_DBG_STREAM = 0xC6A0;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_AGC_STREAM = 0xC6B0;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_STATIC_AGC_STREAM = 0xC6B1;
        public const UInt16 RALDAREN_MAIL_ADDR_SYS_HRV_STREAM = 0xC6C0;
        /// <summary>
        /// App addresses 0xC700 to 0xC705 pair with streams 0xC800 to 0xC805, again 0x0100 apart.
        /// APP_WT_BLE at 0xC808 shares the 0xC8xx range with those streams and with several sensor
        /// and medical addresses.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_APP_DROID = 0xC700;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_IOS = 0xC701;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_VS = 0xC702;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_WT = 0xC703;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_NFE = 0xC704;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_CLI = 0xC705;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_WT_BLE = 0xC808;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_DROID_STREAM = 0xC800;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_IOS_STREAM = 0xC801;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_VS_STREAM = 0xC802;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_WT_STREAM = 0xC803;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_NFE_STREAM = 0xC804;
        public const UInt16 RALDAREN_MAIL_ADDR_APP_CLI_STREAM = 0xC805;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_LOWTOUCH = 0xC80A;
        public const UInt16 RALDAREN_MAIL_ADDR_SENSOR_USER0_LOWTOUCH = 0xC80F;
        /// <summary>
        /// Slot C uses 0xC818, while slots J, K and L use 0xC81F, 0xC820 and 0xC821. J to L are
        /// consecutive, but C is not adjacent to them.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_SLOTC_TEMPERATURE_STREAM = 0xC818;
        public const UInt16 RALDAREN_MAIL_ADDR_SLOTJ_TEMPERATURE_STREAM = 0xC81F;
        public const UInt16 RALDAREN_MAIL_ADDR_SLOTK_TEMPERATURE_STREAM = 0xC820;
        public const UInt16 RALDAREN_MAIL_ADDR_SLOTL_TEMPERATURE_STREAM = 0xC821;
        /// <summary>
        /// 0xFFFF is UInt16.MaxValue, the highest address this type can hold.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_GLOBAL = 0xFFFF;
        #endregion

        /// <summary>
        /// Raw-data packet types for slot A take 0x00 to 0x07, and slot B repeats the same order
        /// with bit 3 set, so B = A | 0x08. For example, A_SUM_32b 0x03 gives B_SUM_32b 0x0B.
        /// Within a slot each 32b type is its 16b type + 1, as with A_4CH_16b 0x00 and A_4CH_32b
        /// 0x01.
        /// </summary>
        const byte M2M_PKT_RAW_DATA_ADPD_A_4CH_16b = 0x00;
        const byte M2M_PKT_RAW_DATA_ADPD_A_4CH_32b = 0x01;
        const byte M2M_PKT_RAW_DATA_ADPD_A_SUM_16b = 0x02;
        const byte M2M_PKT_RAW_DATA_ADPD_A_SUM_32b = 0x03;
        const byte M2M_PKT_RAW_DATA_ADPD_A_DI1_16b = 0x04;
        const byte M2M_PKT_RAW_DATA_ADPD_A_DI1_32b = 0x05;
        const byte M2M_PKT_RAW_DATA_ADPD_A_DI2_16b = 0x06;
        const byte M2M_PKT_RAW_DATA_ADPD_A_DI2_32b = 0x07;

        const byte M2M_PKT_RAW_DATA_ADPD_B_4CH_16b = 0x08;
        const byte M2M_PKT_RAW_DATA_ADPD_B_4CH_32b = 0x09;
        const byte M2M_PKT_RAW_DATA_ADPD_B_SUM_16b = 0x0A;
        const byte M2M_PKT_RAW_DATA_ADPD_B_SUM_32b = 0x0B;
        const byte M2M_PKT_RAW_DATA_ADPD_B_DI1_16b = 0x0C;
        const byte M2M_PKT_RAW_DATA_ADPD_B_DI1_32b = 0x0D;
        const byte M2M_PKT_RAW_DATA_ADPD_B_DI2_16b = 0x0E;
        const byte M2M_PKT_RAW_DATA_ADPD_B_DI2_32b = 0x0F;

        /// <summary>
        /// The 24b types do not follow that layout. A_SUM_24b is 0x10 and B_SUM_24b is 0x11, so
        /// here slot B differs from slot A in bit 0, not bit 3.
        /// </summary>
        const byte M2M_PKT_RAW_DATA_ADPD_A_SUM_24b = 0x10;
        const byte M2M_PKT_RAW_DATA_ADPD_B_SUM_24b = 0x11;

        /// <summary>
        /// Sample-size and ID fields are plain ints that read 0 until assigned.
        /// </summary>
        public int samplesize;
        public int samplesize_A;
        public int samplesize_B;
        public int hardware_ID;
        public int ByteOrderMarker_ID;
        #region Math
        /// <summary>
        /// Seven math lists, each created empty with the instance. Until items are added, Count is
        /// 0 and indexing any of them throws ArgumentOutOfRangeException. They are independent List
        /// objects, so keeping positions aligned across them is up to whatever fills them.
        /// </summary>
        public List<double> mathConstant = new List<double>();
        public List<double> mathExponent = new List<double>();
        public List<double> mathtapCount = new List<double>();
        public List<string> mathSource = new List<string>();
        public List<int> mathSourceFilter = new List<int>();
        public List<string> mathOperation = new List<string>();
        public List<string> mathexpressions_list = new List<string>();
        #endregion Math

        /// <summary>
        /// This constant is public. Constants in this block declared without an access modifier
        /// default to private, so only this class can refer to them.
        /// </summary>
        public const byte M2M2_APP_COMMON_CMD_ALARM_NOTIFICATION = 0x1C;
        const byte GET_VERSION_RESP = 0x01;
        const byte CFG_LOAD_COMMAND = 0x08;
        const byte INFO_COMMAND = 0x18;
        const byte INFO = 0x00;
        const byte XCFG_COMMAND = 0x10;
        const byte CFG_LOAD_SYNC = 0x05;
        const byte READ_WRITE_COMMAND = 0x12;
        const byte SLOT_MODE_COMMAND = 0x14;
        const byte CLK_CALIB_COMMAND = 0x0A;
        const byte LABVIEW_SELECT_COMMAND = 0x18;
        /// <summary>
        /// Register read and write codes pair up: ONE is 0x00/0x01, TWO is 0x02/0x03 and THREE is
        /// 0x04/0x05. Every read code is even and its write code is the next odd value.
        /// </summary>
        const byte ONE_REGREAD_COMMAND = 0x00;
        const byte TWO_REGREAD_COMMAND = 0x02;
        const byte THREE_REGREAD_COMMAND = 0x04;

        const byte ONE_REGWRITE_COMMAND = 0x01;
        const byte TWO_REGWRITE_COMMAND = 0x03;
        const byte THREE_REGWRITE_COMMAND = 0x05;

        /// <summary>
        /// ADPDDrv mode bytes combine two nibbles. The high nibble is 0x0 for 4CH, 0x1 for SUM, 0x4
        /// for DIM1 and 0x8 for DIM2, and the low nibble is 0x1 for 16 and 0x4 for 32. For example,
        /// SUM_32 is 0x10 | 0x04 = 0x14 and DIM2_16 is 0x80 | 0x01 = 0x81. SLOT_OFF 0x00 and
        /// PROXIMITY 0x08 fall outside this pattern.
        /// </summary>
        const byte ADPDDrv_SLOT_OFF = 0x00;
        const byte ADPDDrv_PROXIMITY = 0x08;
        const byte ADPDDrv_4CH_16 = 0x01;
        const byte ADPDDrv_4CH_32 = 0x04;
        const byte ADPDDrv_SUM_16 = 0x11;
        const byte ADPDDrv_SUM_32 = 0x14;
        const byte ADPDDrv_DIM1_16 = 0x41;
        const byte ADPDDrv_DIM1_32 = 0x44;
        const byte ADPDDrv_DIM2_16 = 0x81;
        const byte ADPDDrv_DIM2_32 = 0x84;
        const byte ADPDDRV_WRITE_COMMAND = 0x01;
        const byte ALGO_INFO_RESP = 0x0F;
        private const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_CLK_CALIB_RESP = 0x45;
        const byte CHANNEL_CALIB_RESP = 0x07;
        const byte GET_DCFG_RESP = 0x26;
        const byte LED_CALIB_RESP = 0x09;
        const byte LCFG_REG_READ_RESP = 0x17;
        const byte LCFG_REG_WRITE_RESP = 0x19;

        const byte MULTIMODE_CMD_CLK_CALIB_RESP = 0x2D;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_BATINFO_RESP = 0x28;

        /// <summary>
        /// This block mixes decimal and hex notation. BATINFO_RESP_1 is 20, which is 0x14, while
        /// the constant above it is 0x28, which is 40. Compare numeric values, not spellings, when
        /// checking codes against each other.
        /// </summary>
        const byte BATINFO_RESP_1 = 20;

        /// <summary>
        /// Several response names share one value. FS_FORMAT_RESP, SLOTMODE_RESP,
        /// SENSOR_AD5940_COMMAND_SET_WG_FREQ_RESP and EDA_DFTNUM_RESP are all 71. A byte of 71 on
        /// its own therefore matches all of them, and no two of them can appear as case labels in
        /// the same switch.
        /// </summary>
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_VOL_INFO_RESP = 79;
        const byte FIRMWARE_RESP = 66;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_LIST_RESP = 73;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_STREAM_RESP = 77;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_FORMAT_RESP = 71;
        /// <summary>
        /// GEN4 and non-GEN4 forms of a response are separate constants with no fixed gap between
        /// them. FS_STATUS is 83 against 81 for GEN4, TEST_COMMAND_A is 98 against 97,
        /// FLOATMODE_CFG is 78 against 79, and Zero_DC_Offset is 96 against 75. Neither form can be
        /// derived from the other by arithmetic.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_STATUS_RESP_GEN4 = 81;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_STATUS_RESP = 83;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_FIND_CONFIG_RESP = 109;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_FS_CONFIG_DELETE_RESP = 111;
        const byte FS_STREAM_CANCEL_RESP = 85;
        /// <summary>
        /// ECG_TYPE_BOTH 0x03 equals ECG_SPORT | ECG_MONITOR, that is 0x01 | 0x02.
        /// </summary>
        const byte ECG_SPORT = 0x01;
        const byte ECG_MONITOR = 0x02;
        const byte ECG_TYPE_BOTH = 0x03;
        const byte FS_VALUE = 0;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_REG_WRITE_RESP = 36;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_REG_READ_RESP = 34;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SUB_RESP = 13;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_UNSUB_RESP = 15;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_START_RESP = 5;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STOP_RESP = 7;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_BATTERY_INFO_RESP = 69;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SLOTMODE_RESP = 71;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_LOAD_CONFIG_RESP = 67;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_DATE_TIME_RESP = 67;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_TURN_OFF_RESP = 73;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_USB_PWR_RESP = 81;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_SLOT_ACTIVE_RESP = 108;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SLOT_ACTIVE_RESP = 111;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_SLOT_ACTIVE_RESP_GEN4 = 107;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SLOT_ACTIVE_RESP_GEN4 = 109;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SYSTEM_RESET_RESP = 119;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DUT_POWER_ON_RESP = 121;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DUT_POWER_OFF_RESP = 123;
        const byte SET_DATE_RESP = 83;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_AD5940_COMMAND_SET_WG_FREQ_RESP = 71;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_AD5940_COMMAND_GEY_WG_FREQ_RESP = 46;
        /// <summary>
        /// These two are defined from LCFG_REG_WRITE_RESP (0x19) and LCFG_REG_READ_RESP (0x17). The
        /// compiler keeps them equal to those constants if either is edited.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_RESP = LCFG_REG_WRITE_RESP;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_RESP = LCFG_REG_READ_RESP;
        /// <summary>
        /// EDA LOAD, WRITE and READ DCFG responses are 81, 83 and 85. The matching BIA responses
        /// are 80, 82 and 84, each one below its EDA value.
        /// </summary>
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_LOAD_DCFG_RESP = 81;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_WRITE_DCFG_RESP = 83;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_READ_DCFG_RESP = 85;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_IMPEDANCE_CMD_WRITE_LCFG_RESP = 77;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_IMPEDANCE_CMD_RESET_LCFG_RESP = 79;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_IMPEDANCE_CMD_READ_LCFG_RESP = 87;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_RTIA_FLASH_READ_LCFG_RESP = 89;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_RTIA_RAM_READ_LCFG_RESP = 91;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_RTIA_RECAL_READ_LCFG_RESP = 75;
        const byte RALDAREN_MAIL_SENSOR_APP_EDA_RTIA_DELETE_READ_LCFG_RESP = 93;
        const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_LOAD_DCFG_RESP = 80;
        const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_WRITE_DCFG_RESP = 82;
        const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_READ_DCFG_RESP = 84;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_AD5940_READ_DCFG_RESP = 46;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_AD5940_WRITE_DCFG_RESP = 48;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_LOAD_EDA_CONFIG_RESP = 73;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_EDA_DFTNUM_RESP = 71;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_TEST_CTR_RESP = 76;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_TEST_CTR_RESP_GEN4 = 77;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_CTR_RESP = 77;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_METRICS_RESP = 79;
        /// <summary>
        /// 170 still fits the byte range of 0 to 255. A byte constant above 255 would fail to
        /// compile.
        /// </summary>
        const byte LENGTH_RESP = 170;
        const byte FS_ECG_RESP = 0x01;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DECIMATION_RESP = 44;
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SYS_INFO_RESP = 75;
        const byte PING_RESP = 25;

        const byte ADPD_LOG_SETTING_RESP = 112;
        const byte FLOATMODE_CFG_RESP = 78;
        const byte FLOATMODE_CFG_RESP_GEN4 = 79;
        const byte Zero_DC_Offset_RESP = 96;
        const byte Zero_DC_Offset_RESP_GEN4 = 75;

        const byte GET_MCU_VERSION_RESP = 89;
        const byte BLUETOOTH_RESP = 95;
        const byte SET_BOOST_RESP = 91;
        const byte SET_POWERBOOST_RESP = 93;
        const byte CHECK_POWER_RESP = 97;
        const byte CHECK_POWER_RDAC_RESP = 101;
        /// <summary>
        /// The A, B and C test responses step by 2 in both sets: 98, 100 and 102, and for GEN4 97,
        /// 99 and 101.
        /// </summary>
        const byte TEST_COMMAND_A_RESP = 98;
        const byte TEST_COMMAND_B_RESP = 100;
        const byte TEST_COMMAND_C_RESP = 102;

        const byte TEST_COMMAND_A_RESP_GEN4 = 97;
        const byte TEST_COMMAND_B_RESP_GEN4 = 99;
        const byte TEST_COMMAND_C_RESP_GEN4 = 101;

        const byte DISABLE_USER_CONFIG_LOG_RESP = 99;
        const byte COOLIDGE_SENSOR_PAUSE_UNPAUSE_RESP = 104;
        const byte COOLIDGE_SENSOR_PAUSE_UNPAUSE_RESP_GEN4 = 103;
        const byte EEPROM_WRITE_RESP = 105;
        const byte SENSOR_GET_COMMUNICATION_TYPE_RESP = 106;
        const byte SENSOR_GET_COMMUNICATION_TYPE_RESP_GEN4 = 105;
        const byte EEPROM_READ_RESP = 107;
        const byte EFUSE_EEPROM_READ_RESP = 113;

        /// <summary>
        /// M3POWER_READ_RESP 111 and M4POWER_READ_RESP 113 are two apart. M4POWER_READ_RESP has the
        /// same value as EFUSE_EEPROM_READ_RESP, 113.
        /// </summary>
        const byte M3POWER_WRITE_RESP = 109;
        const byte M3POWER_READ_RESP = 111;
        const byte M4POWER_READ_RESP = 113;
        const byte POWER_OVP_RESP = 115;
        /// <summary>
        /// PING_REQ is 26, and RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_RESP below is 0x1B, or 27,
        /// one higher.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_REQ = 26;

        /// <summary>
        /// DCB read, write, erase and status responses step by 2 from 152 to 158. These and the DCB
        /// result codes are public, so code outside the class can compare against them.
        /// </summary>
        public const byte DCB_COMMAND_READ_CONFIG_RESP = 152;
        public const byte DCB_COMMAND_WRITE_CONFIG_RESP = 154;
        public const byte DCB_COMMAND_ERASE_CONFIG_RESP = 156;
        public const byte DCB_COMMAND_STATUS_RESP = 158;

        const byte SET_DCB_LCFG_RESP = 0x15;

        public const byte DCB_COMMAND_SUCCESS_RESP = 151;
        public const byte DCB_COMMAND_FAILURE_RESP = 152;

        /// <summary>
        /// Two separate status pairs: SUCCESS_RESP 0x00 with FAILURE_RESP 0x01, and
        /// PM_SYS_SUCCESS_RESP 0x41 with PM_SYS_FAILURE_RESP 0x42. A byte of 0x00 matches
        /// SUCCESS_RESP but not PM_SYS_SUCCESS_RESP.
        /// </summary>
        const byte SUCCESS_RESP = 0x00;
        const byte FAILURE_RESP = 0x01;
        const byte PM_SYS_SUCCESS_RESP = 0x41;
        const byte PM_SYS_FAILURE_RESP = 0x42;
        const byte SET_ECG_ELECTRODE_SWITCH_RESP = 121;

        const byte SET_AGC_RESP = 119;
        const byte GET_AGC_STATUS_RESP = 125;
        const byte SET_SLOT_SQI_RESP = 95;

        public const byte M2M2_LT_COMMAND_RD_CH2_CAP_RESP = 71;
        public const byte SET_UC_HR_ENABLE_RESP = 131;
        public const byte SET_SATURATION_ENABLE_RESP = 133;

        const byte GET_LOW_TOUCH_LOGGING_STATUS_RESP = 103;
        const byte GET_LOW_TOUCH_AUTO_LOGGING_STOP_RESP = 99;
        /// <summary>
        /// The ACTIVATE and DEACTIVATE low-touch responses are 135 and 137. The DEACTIVATE request
        /// is 0x4C, which is 76, so this request and its response are not one apart.
        /// </summary>
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_ACTIVATE_LOW_TOUCH_RESP = 135;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_DEACTIVATE_LOW_TOUCH_REQ = 0x4C;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_DEACTIVATE_LOW_TOUCH_RESP = 137;

        #region string
        /// <summary>
        /// Each algorithm vendor-version request has its response one higher: ECG 94/95, PPG 70/71,
        /// PED 92/93, MD 106/107, SWO2 100/101 and RR 102/103.
        /// </summary>
        private const byte RALDAREN_MAIL_ECG_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 94;
        private const byte RALDAREN_MAIL_ECG_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 95;

        private const byte RALDAREN_MAIL_PPG_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 70;
        private const byte RALDAREN_MAIL_PPG_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 71;

        private const byte RALDAREN_MAIL_PED_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 92;
        private const byte RALDAREN_MAIL_PED_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 93;

        private const byte RALDAREN_MAIL_MD_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 106;
        private const byte RALDAREN_MAIL_MD_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 107;

        private const byte RALDAREN_MAIL_SWO2_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 100;
        private const byte RALDAREN_MAIL_SWO2_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 101;

        private const byte RALDAREN_MAIL_RR_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = 102;
        private const byte RALDAREN_MAIL_RR_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = 103;

        /// <summary>
        /// 0x8B is 139.
        /// </summary>
        private const byte RALDAREN_MAIL_PM_SYS_COMMAND_FS_RESET_RESP = 0x8B;
        #endregion

        /// <summary>
        /// 77 is also the value of FS_STREAM_RESP and GET_CTR_RESP.
        /// </summary>
        const byte M2M2_FILE_SYS_CMD_FILE_TRANSFER_COMPLETE_RESP = 77;

        /// <summary>
        /// CONNECTED_COMMAND 0xAA and QUIT_COMMAND 0x55 are bitwise complements: 0xAA ^ 0xFF =
        /// 0x55, so every bit differs between the two.
        /// </summary>
        const byte CONNECTED_QUIT_COMMAND = 0x13;
        const byte CONNECTED_COMMAND = 0xAA;
        const byte QUIT_COMMAND = 0x55;


        #region Application Commom Commands
        /// <summary>
        /// In this region every request code is even and its response is the next value. Examples
        /// are GET_VERSION 0x00/0x01, STREAM_SUBSCRIBE 0x0C/0x0D, LOG_STREAM 114/115 and
        /// DOWNLOAD_LOG 0xA4/0xA5 for BLE. For each pair here, response = request + 1.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ = 0x00;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_RESP = 0x01;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_STATUS_REQ = 0x02;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_STATUS_RESP = 0x03;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ = 0x04;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_RESP = 0x05;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ = 0x06;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_RESP = 0x07;
        /// <summary>
        /// FORCE_STOP_LOG_RESP 0x5B has no request constant in this list, and it equals
        /// CALIBRATION_SHIFT_RESP, also 0x5B.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_FORCE_STOP_LOG_RESP = 0x5B;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_PAUSE_REQ = 0x08;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_PAUSE_RESP = 0x09;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_REQ = 0x0A;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_RESP = 0x0B;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ = 0x0C;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_RESP = 0x0D;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ = 0x0E;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_RESP = 0x0F;

        public const byte M2M2_FILE_SYS_CMD_LOG_STREAM_REQ = 114;

        public const byte M2M2_FILE_SYS_CMD_LOG_STREAM_RESP = 115;

        public const byte M2M2_FILE_SYS_CMD_STOP_STREAM_REQ = 116;

        public const byte M2M2_FILE_SYS_CMD_STOP_STREAM_RESP = 117;

        public const byte M2M2_FILE_SYS_CMD_START_LOGGING_REQ = 118;

        public const byte M2M2_FILE_SYS_CMD_START_LOGGING_RESP = 119;

        public const byte M2M2_FILE_SYS_CMD_STOP_LOGGING_REQ = 120;

        public const byte M2M2_FILE_SYS_CMD_STOP_LOGGING_RESP = 121;

        public const byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_REQ = 122;

        public const byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_RESP = 123;

        public const byte M2M2_FILE_SYS_CMD_CANCEL_DOWNLOAD_LOG_REQ = 124;

        public const byte M2M2_FILE_SYS_CMD_CANCEL_DOWNLOAD_LOG_RESP = 125;

        public const byte M2M2_FILE_SYS_CMD_GET_BAD_BLOCKS_REQ = 126;

        public const byte M2M2_FILE_SYS_CMD_GET_BAD_BLOCKS_RESP = 127;

        public const byte M2M2_FILE_SYS_CMD_DISPLAY_VOL_INFO_REQ = 130;

        public const byte M2M2_FILE_SYS_CMD_DISPLAY_VOL_INFO_RESP = 131;

        public const byte M2M2_FILE_SYS_CMD_CHUNK_RETRANSMIT_REQ = 132;

        public const byte M2M2_FILE_SYS_CMD_CHUNK_RETRANSMIT_RESP = 133;

        /// <summary>
        /// START_LOGGING_APPEND_RESP 161 has no request constant in this list.
        /// </summary>
        public const byte M2M2_FILE_SYS_CMD_START_LOGGING_APPEND_RESP = 161;

        public const byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_REQ_BLE = 0xa4;
        public const byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_RESP_BLE = 0xa5;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_STATUS_QUERY_REQ = 0x10;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_STATUS_QUERY_RESP = 0x11;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_GET_LCFG_REQ = 0x12;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_GET_LCFG_RESP = 0x13;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ = 0x14;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_RESP = 0x15;
        /// <summary>
        /// 0x45 is shared with SWEEP_FREQ_DISABLE_RESP, M2M2_USERO_CONFIG_APP_CMD_GET_STATE_RESP
        /// and the private CLK_CALIB_RESP.
        /// </summary>
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_RESP = 0x45;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_RESP = 0x1B;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_KEY_VALUE_PAIR_REQ = 0x64;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_KEY_VALUE_PAIR_RESP = 0x65;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DCFG_START_LOG_REQ = 0x66;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DCFG_START_LOG_RESP = 0x67;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DCFG_STOP_LOG_REQ = 0x68;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_DCFG_STOP_LOG_RESP = 0x69;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_LOG_USER_CONFIG_DATA_REQ = 0x6A;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_LOG_USER_CONFIG_DATA_RESP = 0x6B;

        const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_NUMBER_OF_FILE_RESP = 0x71;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_ENABLE_REQ = 0x42;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_ENABLE_RESP = 0x43;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_DISABLE_REQ = 0x44;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_DISABLE_RESP = 0x45;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SET_DFT_NUM_REQ = 0x46;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SET_DFT_NUM_RESP = 0x47;

        /// <summary>
        /// These responses are odd and step by 2: INITIAL_SPO2 0x51, WINDOW_SIZE 0x53,
        /// MOTION_THRESHOLD 0x55, PD_SELECT 0x57, CALIBRATION_SLOPE 0x59 and CALIBRATION_SHIFT
        /// 0x5B.
        /// </summary>
        const byte RALDAREN_MAIL_APPLICATION_CMD_SET_INITIAL_SPO2_RESP = 0x51;

        const byte RALDAREN_MAIL_APPLICATION_CMD_SET_WINDOW_SIZE_SPO2_RESP = 0x53;

        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_MOTION_THRESHOLD_RESP = 0x55;

        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_PD_SELECT_RESP = 0x57;

        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_CALIBRATION_SLOPE_RESP = 0x59;

        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_CALIBRATION_SHIFT_RESP = 0x5B;

        /// <summary>
        /// In the DATARATE, DEC and AGC pairs the SET response is the lower value (0x25/0x27,
        /// 0x29/0x2B, 0x2F/0x31). For PSM_INFO the GET response is the lower one (0x1F against
        /// 0x21).
        /// </summary>
        const byte RALDAREN_CMD_SWITCH_TO_TYPE_RESP = 0x41;

        const byte RALDAREN_CMD_GET_PSM_COUNT_RESP = 0x1D;

        const byte RALDAREN_CMD_GET_PSM_INFO_RESP = 0x1F;

        const byte RALDAREN_CMD_SET_PSM_INFO_RESP = 0x21;

        const byte RALDAREN_CMD_GET_PSM_DEC_RESP = 0x2B;

        const byte RALDAREN_CMD_SET_PSM_DEC_RESP = 0x29;

        const byte RALDAREN_CMD_GET_SYS_DATARATE_RESP = 0x27;

        const byte RALDAREN_CMD_SET_SYS_DATARATE_RESP = 0x25;

        const byte RALDAREN_CMD_GET_PSM_AGC_RESP = 0x31;

        const byte RALDAREN_CMD_SET_PSM_AGC_RESP = 0x2F;

        const byte RALDAREN_CMD_SET_DEFAULT_DCFG_RESP = 0x33;
        /// <summary>
        /// The AGC RESET 0x5D and ONOFF 0x5F responses continue the odd step-by-2 run after
        /// CALIBRATION_SHIFT_RESP 0x5B.
        /// </summary>
        public const byte M2M2_SPO2_APP_CMD_SET_AGC_RESET_RESP = 0x5D;
        public const byte M2M2_SPO2_APP_CMD_SET_AGC_ONOFF_RESP = 0x5F;

        /// <summary>
        /// 0x43 is also the value of LOAD_ADP5360_CONFIG_RESP and SWEEP_FREQ_ENABLE_RESP.
        /// </summary>
        public const byte M2M2_USERO_CONFIG_APP_CMD_SET_STATE_RESP = 0x43;
        public const byte M2M2_USERO_CONFIG_APP_CMD_GET_STATE_RESP = 0x45;
        /// <summary>
        /// The UICR write and read responses are 0xA4 and 0xA6, and the sync timer start-stop and
        /// enable responses are 0xA8 and 0xAA, each two apart.
        /// </summary>
        public const byte M2M2_PM_SYS_WRITE_UICR_CUST_REG_RESP = 0xA4;
        public const byte M2M2_PM_SYS_READ_UICR_CUST_REG_RESP = 0xA6;
        public const byte M2M2_SENSOR_COMMON_CMD_SYNC_TIMER_START_STOP_RESP = 0xA8;
        public const byte M2M2_SENSOR_COMMON_CMD_SYNC_TIMER_ENABLE_RESP = 0xAA;
        public const byte M2M2_LOAD_ADP5360_CONFIG_RESP = 0x43;
        public const byte M2M2_FILE_SYS_CMD_STREAM_CONTINUE_DEBUG_RESP = 0xB3;

        /// <summary>
        /// 0x99 is 153.
        /// </summary>
        public const byte M2M2_PM_SYS_GET_MANUFACTURE_DATE_RESP = 0x99;
        /// <summary>
        /// Starts empty. The indexer setter adds a key or overwrites an existing one, while Add
        /// throws ArgumentException on a duplicate key. Reading a missing key through the indexer
        /// throws KeyNotFoundException, whereas TryGetValue returns false instead of throwing.
        /// </summary>
        public Dictionary<int, int> multipleReg = new Dictionary<int, int>();
        /// <summary>
        /// Has no initializer and stays null until assigned.
        /// </summary>
        byte[] regDateTime;
        #endregion Application Commom Commands

    }
}
