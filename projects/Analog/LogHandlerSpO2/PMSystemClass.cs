namespace LogHandlerSpO2
{
    /// <summary>
    /// Which extra outputs the conversion writes: Qoffset columns, math operations and LIT data
    /// (CheckStatus.CHECKED or CommonLogSystem.enable.ENABLE turns one on).
    /// </summary>
    public static class PMSystemClass
    {
        public static int QoffsetStatus = 0;
        public static int MathOpStatus = 0;
        public static int LitStatus = 0;

        public enum CheckStatus
        {
            UNCHECKED = 0,
            CHECKED = 1
        }
    }
}
