namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Samples received in slots C..L since the last ODR count (A and B: M2M2UARTTransferClass.ViewState.cs); the multiview SwO2 view model reads and clears them.</summary>
        public int SamplesRcvd_C, SamplesRcvd_D, SamplesRcvd_E, SamplesRcvd_F, SamplesRcvd_G, SamplesRcvd_H, SamplesRcvd_I, SamplesRcvd_J, SamplesRcvd_K, SamplesRcvd_L;
    }
}
