using System;
using System.IO;

namespace M2M2toJSON
{
    /// <summary>
    /// What the Wavetool_Software window and its log converter (M2M2toJSONForm) ask of the CSV writer: the shared instance, the
    /// converter's running and stop flags, the progress of the file being read, the sensor and view whose log it is,
    /// the separator and the verbose setting.
    /// </summary>
    public partial class csv_writerClass
    {
        public enum SEPARATOR_TYPE { COMMA, SEMICOLON };

        private static csv_writerClass m_instance;

        /// <summary>The writer the main window and its settings share.</summary>
        public static csv_writerClass Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new csv_writerClass();
                return m_instance;
            }
        }

        /// <summary>The converter window runs a conversion; a stop ends the read loop of Compute_Json.</summary>
        public bool isConvertorEnabled = false;
        public bool isConversionStopped = false;

        public string Sensor_Type { get; set; }
        public string View_Type { get; set; }
        public SEPARATOR_TYPE SeparatorType { get; set; }
        public bool verbose { get; private set; }

        StreamReader csv_reader;

        /// <summary>How far Compute_Json has read its file, in percent (0 before it starts, 100 once it is read).</summary>
        public double CSVProgressValue()
        {
            try
            {
                StreamReader reader = csv_reader;
                if (reader == null)
                    return 0;
                if (reader.BaseStream == null)
                    return 100;
                long length = reader.BaseStream.Length;
                return length == 0 ? 100 : reader.BaseStream.Position * 100.0 / length;
            }
            catch (ObjectDisposedException)
            {
                return 100;
            }
        }

        public void verbose_true()
        {
            verbose = true;
        }

        public void verbose_false()
        {
            verbose = false;
        }
    }
}
