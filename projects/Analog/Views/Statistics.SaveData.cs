using System;
using System.Text;

namespace Analog.Views
{
    public partial class Statistics
    {
        /// <summary>
        /// Appends the statistics shown now to the file chosen with Save: on a new file first the
        /// comment and a header of the channel names, then one line per call with the time and the
        /// mean, standard deviation, SNR, minimum and maximum of every channel column.
        /// </summary>
        private void SaveDataToFile()
        {
            try
            {
                if (!collectRawData || SaveRawDataBuffer == null)
                    return;
                int columns = dgStat.Columns.Count;
                if (savedata_initial)
                {
                    if (!string.IsNullOrEmpty(comment_text))
                        SaveRawDataBuffer.WriteLine("# " + comment_text);
                    StringBuilder header = new StringBuilder("Time");
                    for (int col = 1; col < columns; col++)
                    {
                        string name = Convert.ToString(dgStat.Rows[row_channel].Cells[col].Value);
                        foreach (string stat in new[] { "Mean", "SD", "SNR", "Min", "Max" })
                            header.Append('\t').Append(name).Append(' ').Append(stat);
                    }
                    SaveRawDataBuffer.WriteLine(header.ToString());
                    savedata_initial = false;
                }
                StringBuilder line = new StringBuilder(DateTime.Now.ToString("HH:mm:ss.fff"));
                for (int col = 1; col < columns; col++)
                {
                    foreach (int row in new[] { row_mean, row_sd, row_snr, row_min, row_max })
                        line.Append('\t').Append(Convert.ToString(dgStat.Rows[row].Cells[col].Value));
                }
                SaveRawDataBuffer.WriteLine(line.ToString());
                SaveRawDataBuffer.Flush();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SaveDataToFile: " + ex.Message);
            }
        }
    }
}
