namespace ChipViewApp
{
    public partial class ChipDesignView
    {
        private static ChipDesignView m_instance;

        /// <summary>
        /// The chip view window the ADPD high-level window (Highlevel.HighlevelParam) keeps; created on first use.
        /// </summary>
        public static ChipDesignView Instance
        {
            get { return m_instance ?? (m_instance = new ChipDesignView()); }
        }
    }
}
