namespace Analog.Generic
{
    /// <summary>
    /// The streams of a multi-view application the handler subscribes one by one; the value is
    /// the stream's number (1 up), as the configuration windows compute it from a slot index.
    /// </summary>
    public enum StreamInfo
    {
        spo2 = 1,
        Pr,
        Rr,
        MDStream,
        SHRegConfigStream
    }
}
