namespace HighLevelADPD
{
    /// <summary>
    /// The ADPD high-level window's LED and photodiode names (the ADPD view model names a slot's LED by these numbers in
    /// the math plot's titles).
    /// </summary>
    public static class HighlevelParamModel
    {
        public enum LED_Name { Unknown_0, Blue_1, Unknown_2, IR_3 }
        public enum ePD_Name { Unknown_0 }
    }
}
