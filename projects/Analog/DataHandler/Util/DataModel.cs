/*
 * Plain data holders for sensor samples: per-slot models with two channels for two optical sensor
 * types, accelerometer and capacitance readings, and an ADPD stream record with per-slot channel
 * selections. The classes contain no logic beyond their constructors. Those constructors start
 * every availability and selection flag at false and every timestamp at zero.
 */
namespace DataHandler.Util
{
    /// <summary>
    /// The constructor starts with no data and channel 2 disabled; CH1_data and CH2_data are
    /// structs, so they are never null and start with every value at zero.
    /// </summary>
    public class ADPD4x00DataModel
    {
        public ushort Slot_UID { get; set; }
        public bool isDataAvailable { set; get; }
        public bool isCh2Enabled { get; set; }
        public double TimeStamp { get; set; }
        public ChannelData CH1_data;
        public ChannelData CH2_data;
        public ADPD4x00DataModel()
        {
            this.isDataAvailable = false;
            this.isCh2Enabled = false;
        }
    }
    /// <summary>
    /// Same layout as ADPD4x00DataModel, except that each channel holds a single Signal value.
    /// </summary>
    public class MAX86178DataModel
    {
        public ushort Slot_UID { get; set; }
        public bool isDataAvailable { set; get; }
        public bool isCh2Enabled { get; set; }
        public double TimeStamp { get; set; }
        public ChannelDataMAX86178 CH1_data;
        public ChannelDataMAX86178 CH2_data;
        public MAX86178DataModel()
        {
            this.isDataAvailable = false;
            this.isCh2Enabled = false;
        }
    }
    /// <summary>
    /// There is no constructor, so the timestamp and all three axes start at 0.
    /// </summary>
    public class ADXLDataModel
    {
        public double TimeStamp { get; set; }
        public double Val_X { set; get; }
        public double Val_Y { get; set; }
        public double Val_Z { get; set; }
    }
    /// <summary>
    /// Two capacitance values with one shared timestamp, all starting at 0.
    /// </summary>
    public class AD7156DataModel
    {
        public double TimeStamp { set; get; }
        public double ch1Cap { get; set; }
        public double ch2Cap { get; set; }
    }
    /// <summary>
    /// Holds selection flags for each slot, A and B: four channels plus a sum. SlotA_Data and
    /// SlotB_Data are structs, so they are never null. The constructor's explicit false and zero
    /// values equal the defaults.
    /// </summary>
    public class ADPDStreamData
    {
        public ushort Slot_UID { get; set; }
        public bool isDataAvailable { set; get; }
        public bool isSUM_SlotA_Selected { set; get; }
        public bool isSUM_SlotB_Selected { set; get; }
        public bool isCh1A_Selected { set; get; }
        public bool isCh2A_Selected { set; get; }
        public bool isCh3A_Selected { set; get; }
        public bool isCh4A_Selected { set; get; }
        public bool isCh1B_Selected { set; get; }
        public bool isCh2B_Selected { set; get; }
        public bool isCh3B_Selected { set; get; }
        public bool isCh4B_Selected { set; get; }
        public ADPDChannelData SlotA_Data;
        public ADPDChannelData SlotB_Data;
        public double slotATimeStamp { get; set; }
        public double slotBTimeStamp { get;  set; }

        public ADPDStreamData()
        {
            this.isDataAvailable = false;
            this.isCh1A_Selected = false;
            this.isCh2A_Selected = false;
            this.isCh3A_Selected = false;
            this.isCh4A_Selected = false;
            this.isSUM_SlotA_Selected = false;
            this.isCh1B_Selected = false;
            this.isCh2B_Selected = false;
            this.isCh3B_Selected = false;
            this.isCh4B_Selected = false;
            this.isSUM_SlotB_Selected = false;
            this.slotATimeStamp = 0;
            this.slotBTimeStamp = 0;
        }
    }
    #region ADPD data struct
    /// <summary>
    /// Three readings per channel: dark, signal and lit.
    /// </summary>
    public struct ChannelData
    {
        public double Dark { get; set; }
        public double Signal { get; set; }
        public double Lit { get; set; }
    }
    public struct ChannelDataMAX86178
    {
        public double Signal { get; set; }
    }
    /// <summary>
    /// Being a struct, it is copied on assignment, so editing a local copy taken from SlotA_Data
    /// leaves the field itself unchanged.
    /// </summary>
    public struct ADPDChannelData
    {
        public double CH1Data { get; set; }
        public double CH2Data { get; set; }
        public double CH3Data { get; set; }
        public double CH4Data { get; set; }
        public double SUM16Data { get; set; }
        public double SUM32Data { get; set; }
        public double TimeStamp { get; set; }
    }
    #endregion ADPD data struct
}
