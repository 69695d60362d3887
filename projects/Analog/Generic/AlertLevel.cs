namespace Analog.Generic
{
    /// <summary>The level of a message the WPF configuration windows show (DisplayMessage).</summary>
    public enum AlertLevel
    {
        WARNING,
        ERROR
    }
}
