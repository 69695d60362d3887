/*
 * Defines the message types passed between model and view model: control commands, stream and
 * response payloads, a family of command requests that pair a ViewCommand with parameters, and
 * settings, slot and logging records. Every request class except PSM_Settings_CommandRequest holds
 * the command and one parameter member. CommandRequest carries an untyped object that must be
 * cast, while the others fix the parameter type in the class. Lists and objects passed to
 * constructors are stored by reference, so the caller and the receiver share them.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// This class is used to define the structure of data send from Model to View Model
/// </summary>

namespace Analog.Generic
{
    /// <summary>
    /// The three PSM-related constructor arguments are optional, so when they are omitted
    /// Lst_Active_PSM_ID and Dec_PSM are null and SysFreq is zero.
    /// </summary>
    public class ViewControlCommand
    {
        #region Public Attributes
        public StreamType StreamType { get; set; }
        public ViewCommand Command { get; set; }

        public IList<int> Lst_Active_PSM_ID { get; set; }
        /// <summary>
        /// Keyed by UInt32 with byte values; a caller that omits it leaves null here, so readers
        /// must check before indexing.
        /// </summary>
        public Dictionary<UInt32, byte> Dec_PSM { get; set; }
        public int SysFreq { get; set; }
        #endregion

        #region Constructor
        public ViewControlCommand(StreamType _streamType, ViewCommand _command,
                            IList<int> lst_active_psm_id = null, Dictionary<UInt32, byte> _dec_PSM = null, int _sysFreq = 0)
        {
            StreamType = _streamType;
            Command = _command;
            Lst_Active_PSM_ID = lst_active_psm_id;
            Dec_PSM = _dec_PSM;
            SysFreq = _sysFreq;
        }
        #endregion
    }

    /// <summary>
    /// The list is stored by reference, not copied, so items the caller adds to it later also
    /// appear here. Items are typed object and must be cast by the reader to their concrete types.
    /// </summary>
    public class StreamData
    {
        #region Public Attributes

        /// <summary>
        /// List of values to be stored.
        /// List can contain a mix of values of variouse ASIC's
        /// List can have different samples of same ASIC
        /// e.g. List contents can be (Sample1, Sample2, Sample3, Sample4) or (Sample1, Sample2, Sample3, Sample50)
        /// </summary>
        public StreamType StreamType { get; set; }
        public List<object> lst_streamValues { get; set; }

        #endregion

        #region Constructor
        public StreamData(StreamType streamType, List<object> lst_data)
        {
            this.StreamType = streamType;
            this.lst_streamValues = lst_data;
        }
        #endregion
    }

    /// <summary>
    /// The response list is held by reference like StreamData's, and its items are object, so each
    /// position must be cast to the type its producer put there.
    /// </summary>
    public class ResponseData
    {
        #region Public Attributes

        /// <summary>
        /// Captures the Command number that was requested
        /// Captures the error code that is generated back after processing the command
        /// </summary>
        public ViewCommand CommandType { get; set; }

        /// <summary>
        /// List of values to be stored.
        /// List can contain a mix of values of variouse ASIC's
        /// List can have different samples of same ASIC
        /// e.g. List contents can be (Sample1, Sample2, Sample3, Sample4) or (Sample1, Sample2, Sample3, Sample50)
        /// 
        /// ***1stIndex = Return Type
        /// ***2ndIndex = Error Code
        /// ***3rdIndex = Any Information like link magnitude
        /// 
        /// </summary>
        public List<object> lst_responseValues { get; set; }

        #endregion

        #region Constructor
        public ResponseData(ViewCommand commandType, List<object> lst_data)
        {
            this.CommandType = commandType;
            this.lst_responseValues = lst_data;
        }
        #endregion
    }

    /// <summary>
    /// obj_Params is untyped, so sender and receiver must agree per command on its runtime type,
    /// and a mismatched cast fails only at run time.
    /// </summary>
    public class CommandRequest
    {
        #region Public Attributes

        /// <summary>
        /// commandReq captures the command type to be request
        /// obj_Params captures the list of indexes
        /// 
        /// Example: If View wants to start PSM sensor then
        /// command = CommonCmd_StartPSMSensors
        /// obj_Params contains list of indexes to be started
        /// </summary>
        public ViewCommand commandReq { get; set; }
        public Object obj_Params { get; set; }

        #endregion

        #region Constructor
        public CommandRequest(ViewCommand cmd_req, Object obj_params)

        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// A typed counterpart to CommandRequest for ID lists; List&lt;Int32&gt; in the constructor is
    /// the same type as List&lt;int&gt;, so the list is kept as given.
    /// </summary>
    public class SensorCommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        /// <summary>
        /// List of identifiers are being sent for the request task
        /// Eg: List of PSM Identifiers
        /// </summary>
        public List<int> obj_Params { get; set; }

        #endregion

        #region Constructor
        public SensorCommandRequest(ViewCommand cmd_req, List<Int32> lst_psm_id)
        {
            this.commandReq = cmd_req;
            this.obj_Params = lst_psm_id;
        }
        #endregion
    }

    public class SystemFreq_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        /// <summary>
        /// Carried as a double, while ViewControlCommand.SysFreq is an int, so moving a value
        /// between them needs a conversion that drops any fraction.
        /// </summary>
        public Double system_freq { get; set; }

        #endregion

        #region Constructor
        public SystemFreq_CommandRequest(ViewCommand cmd_req, double sys_freq)
        {
            this.commandReq = cmd_req;
            this.system_freq = sys_freq;
        }
        #endregion
    }
    /// <summary>
    /// There is no constructor, so PSM_ID, SystemFrequency and SampleRate start at zero until set
    /// through an object initializer or the properties.
    /// </summary>
    public class SettingsParam
    {
        public Int32 PSM_ID { get; set; }
        public double SystemFrequency { get; set; }
        public double SampleRate { get; set; }        
    }

    public class Setting_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public SettingsParam obj_Params { get; set; }

        #endregion

        #region Constructor
        public Setting_CommandRequest(ViewCommand cmd_req, SettingsParam obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }


    public class AGC_Params
    {
        /// <summary>
        /// This is a UInt16, while SettingsParam and PSM_Settings_CommandRequest use Int32 for
        /// PSM_ID, so moving an Int32 ID into it needs an explicit cast.
        /// </summary>
        public UInt16 PSM_ID { get; set; }
        public Byte agcStatusByte { get; set; }
    }
    public class AGC_Setting_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public AGC_Params obj_Params { get; set; }

        #endregion

        #region Constructor
        public AGC_Setting_CommandRequest(ViewCommand cmd_req, AGC_Params obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// One register write: a byte address and a 32-bit value.
    /// </summary>
    public class PPG_LCFGWriteParams
    {
        public Byte Address { get; set; }
        public UInt32 Value { get; set; }
    }

    public class PPGLCFG_Write_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public PPG_LCFGWriteParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public PPGLCFG_Write_CommandRequest(ViewCommand cmd_req, PPG_LCFGWriteParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// Has the same two fields as PPG_LCFGWriteParams but is a separate type, so read and write
    /// requests are not interchangeable at compile time.
    /// </summary>
    public class PPG_LCFGReadParams
    {
        public Byte Address { get; set; }
        public UInt32 Value { get; set; }
    }


    public class PPGLCFG_Read_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public PPG_LCFGReadParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public PPGLCFG_Read_CommandRequest(ViewCommand cmd_req, PPG_LCFGReadParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    public class LT_LCFGWriteParams
    {
        public Byte Address { get; set; }
        public UInt32 Value { get; set; }
    }

    public class LTLCFG_Write_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public LT_LCFGWriteParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public LTLCFG_Write_CommandRequest(ViewCommand cmd_req, LT_LCFGWriteParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// Address and Value are separate arrays of bytes and 32-bit words, and this class does not tie
    /// their lengths together.
    /// </summary>
    public class LT_LCFG_MultiWriteParams
    {
        public Byte[] Address { get; set; }
        public UInt32[] Value { get; set; }
    }

    public class LT_LCFG_MultiWrite_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public LT_LCFG_MultiWriteParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public LT_LCFG_MultiWrite_CommandRequest(ViewCommand cmd_req, LT_LCFG_MultiWriteParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// Unlike the LT and PPG variants, each value is a byte array rather than a UInt32, and both
    /// collections are resizable lists.
    /// </summary>
    public class MD_LCFGWriteParams
    {
        public List<Byte> Address { get; set; }
        public List<byte[]> Value { get; set; }
    }

    public class MD_LCFG_Write_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public MD_LCFGWriteParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public MD_LCFG_Write_CommandRequest(ViewCommand cmd_req, MD_LCFGWriteParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// Here both address and value entries are byte arrays, so the address width is not fixed to
    /// one byte as it is in the other LCFG parameter types.
    /// </summary>
    public class SWO2_LCFGWriteParams
    {
        public List<byte[]> Address { get; set; }
        public List<Byte[]> Value { get; set; }
    }

    public class SWO2_LCFG_Write_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public SWO2_LCFGWriteParams obj_Params { get; set; }

        #endregion

        #region Constructor
        public SWO2_LCFG_Write_CommandRequest(ViewCommand cmd_req, SWO2_LCFGWriteParams obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }

    /// <summary>
    /// Pairs a StreamType with one register byte address and a 32-bit register value.
    /// </summary>
    public class SampleRate_Params
    {
        public StreamType StreamType { get; set; }
        public Byte RegAddress { get; set; }
        public UInt32 RegValue { get; set; }
    }


    public class SampleRate_Setting_CommandRequest
    {
        #region Public Attributes
        public ViewCommand commandReq { get; set; }

        public SampleRate_Params obj_Params { get; set; }

        #endregion

        #region Constructor
        public SampleRate_Setting_CommandRequest(ViewCommand cmd_req, SampleRate_Params obj_params)
        {
            this.commandReq = cmd_req;
            this.obj_Params = obj_params;
        }
        #endregion
    }


    /// <summary>
    /// The only request class here that carries its arguments as direct properties rather than in
    /// an obj_Params member; decimation is unsigned.
    /// </summary>
    public class PSM_Settings_CommandRequest
    {
        #region CommandRequest info to send to UDP
        public ViewCommand commandReq { get; set; }
        public Int32 PSM_ID { get; set; }
        public uint decimation { get; set; }
        #endregion 
        #region Command Request Constructor
        public PSM_Settings_CommandRequest(ViewCommand cmd_req, Int32 psm_id, uint dec )
        {
            this.commandReq = cmd_req;
            this.PSM_ID = psm_id;
            this.decimation = dec;
        }
        #endregion
    }

    /// <summary>
    /// Groups an AppName with the SlotType entries listed for it; the list stays null until
    /// assigned.
    /// </summary>
    public class PSM_Info
    {
        public AppName AppName { get; set; }
        public List<SlotType> lst_SlotType {get; set ;}
    }

    /// <summary>
    /// PSMID is an int here but a UInt16 in PSMDetails, and lst_slotinfo stays null until set
    /// because there is no constructor.
    /// </summary>
    public class PSMInfo
    {
        public String PSM_Name { get; set; }
        public int PSMID { get; set; }
        public Boolean isLibActive { get; set; }
        public SampleType e_sampleType { get; set; }
        public List<SlotInfo> lst_slotinfo { get; set; }
    }

    /// <summary>
    /// Per-slot layout record; the size and decimation fields are plain ints, and this class
    /// enforces no range on them.
    /// </summary>
    public class SlotInfo
    {
        public UInt16 Slot_UID { get; set; }
        public Boolean IsChannel2Enabled { get; set; }
        public int SlotFormat { get; set; }
        public int DarkSize { get; set; }
        public int SignalSize { get; set; }
        public int LitSize { get; set; }
        public int Decimation { get; set; }
        public Boolean isSlotActive { get; set; }
    }

    /// <summary>
    /// Both fields are UInt32, so an ID taken from the Int32 PSM_ID of SettingsParam needs an
    /// explicit conversion.
    /// </summary>
    public class PSMDatarate
    {
        public UInt32 PSM_ID { get; set; }
        public UInt32 Sample_Rate { get; set; }
    }

    public class SystemFrequency
    {
        public Double SysFreq { get; set; }
    }

    /// <summary>
    /// StreamType is an int here rather than the StreamType enum used elsewhere, so it must be
    /// converted before comparing with those members.
    /// </summary>
    public class AGC_ParamStatus
    {
        public int StreamType { get; set; }
        public IList<AGC_Params> lst_streamValues { get; set; }
    }

    /// <summary>
    /// Lighter than PSMInfo: a name, a UInt16 ID and only the slot UIDs instead of full SlotInfo
    /// records.
    /// </summary>
    public class PSMDetails
    {
        public string PSM_Name { get; set; }
        public UInt16 PSMID { get; set; }
        public List<UInt16> lst_slotUID { get; set; }
    }
    public class UDP_NANDLOG_Data
    {
        public Boolean IsEnabled { get; set; }
        public Boolean IsAppend { get; set; }
        public Byte ConfigSel_Index { get; set; }
        public Byte Hardware_ID { get; set; }
        public Int16 Experiment_ID { get; set; }

        /// <summary>
        /// Sets every property explicitly, so a new instance starts with IsEnabled and IsAppend
        /// false and all numeric fields at zero.
        /// </summary>
        public UDP_NANDLOG_Data()
        {
            IsEnabled = false;
            IsAppend = false;
            ConfigSel_Index = 0;
            Hardware_ID = 0;
            Experiment_ID = 0;
        }
    }
}
