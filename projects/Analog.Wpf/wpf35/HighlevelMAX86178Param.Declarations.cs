using System;

namespace HighlevelMAX86178
{
    /// <summary>
    /// LeadStatus's register control: Read reads the lead bit, Write sets it and reads it back.
    /// </summary>
    public enum RegisterAccess
    {
        Read,
        Write
    }
}
