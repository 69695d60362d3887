using System.Collections.Generic;

namespace LogHandlerMultimode
{
    /// <summary>
    /// The slots ("Slot A" ... "Slot L") whose multislot stream belongs to the ECG, PPG or SpO2
    /// application; Get_AppStream names a multislot stream after the list its slot is in.
    /// </summary>
    public class Csv_writerClassMultimode
    {
        static readonly Csv_writerClassMultimode m_instance = new Csv_writerClassMultimode();

        public static Csv_writerClassMultimode Instance
        {
            get { return m_instance; }
        }

        public List<string> ECG_Slots = new List<string>();
        public List<string> PPG_Slots = new List<string>();
        public List<string> SPO2_Slots = new List<string>();
    }
}
