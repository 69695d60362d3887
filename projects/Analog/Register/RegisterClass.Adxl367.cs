namespace Analog.Register
{
    /// <summary>
    /// The ADXL367 windows (the ADXL367 view and its high-level window) name the board's accelerometer register set ADXL367RegInstance: it is the
    /// set the bridge hands to the ADXL (ADXLRegInstance), with the same FILTER_CTL/POWER_CTL registers.
    /// </summary>
    public sealed partial class RegisterClass
    {
        public static RegisterClass ADXL367RegInstance
        {
            get { return ADXLReg_instance; }
        }
    }
}
