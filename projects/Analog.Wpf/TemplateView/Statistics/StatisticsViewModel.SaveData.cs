using System;
using System.Collections.Generic;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel
    {
        /// <summary>
        /// Appends the statistics shown now to the file the save option opened (the transport's SaveRawDataBuffer):
        /// on a new file first the comment and the header of saverawdata_slotnames (saverawdata_slotnames_Efuse with
        /// e-fuse calibration), then one line per call: the time and, per slot A/B, the Ch1..Ch4 and Sum groups of
        /// mean, offset, standard deviation and SNR (saverawdata_Efuse's raw and calibrated blocks with e-fuse
        /// calibration); a channel not selected or a slot off writes "NNN" cells, so the columns keep their places.
        /// </summary>
        private void SaveDataToFile()
        {
            try
            {
                System.IO.StreamWriter file = uarttransferclass.SaveRawDataBuffer;
                if (file == null)
                    return;
                if (uarttransferclass.savedata_initial)
                {
                    if (!string.IsNullOrEmpty(comment_text))
                        file.WriteLine("# " + comment_text);
                    string header = "";
                    if (uarttransferclass.is_efuse_enabled)
                        saverawdata_slotnames_Efuse(ref header);
                    else
                        saverawdata_slotnames(ref header);
                    file.WriteLine(header);
                    uarttransferclass.savedata_initial = false;
                }
                string rawData = String.Format("{0,5}\t", DateTime.Now.ToString("HH:mm:ss.fff"));
                if (uarttransferclass.is_efuse_enabled)
                {
                    saverawdata_Efuse(ref rawData);
                }
                else
                {
                    rawData += SlotRow("SlotA", uarttransferclass.current_modeA, slotA);
                    rawData += SlotRow("SlotB", uarttransferclass.current_modeB, slotB);
                }
                file.WriteLine(rawData);
                file.Flush();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SaveDataToFile: " + ex.Message);
            }
        }

        /// <summary>The 20 cells of one slot: Ch1..Ch4 and Sum, four cells each (mean, offset, SD, SNR).</summary>
        private string SlotRow(string slotName, string mode, int slotIndex)
        {
            SlotSelection_Adpd selection = lst_SlotSelection_Adpd != null && slotIndex < lst_SlotSelection_Adpd.Count ? lst_SlotSelection_Adpd[slotIndex] : null;
            bool on = mode != null && mode != "ADPDDrv_SLOT_OFF" && selection != null;
            string sum = mode == "ADPDDrv_SUM_32" || mode == "ADPDDrv_4CH_32" ? "SUM32" : "SUM16";
            var groups = new List<KeyValuePair<string, bool?>>
            {
                new KeyValuePair<string, bool?>("CH1", on ? selection.CH1_IsChecked : false),
                new KeyValuePair<string, bool?>("CH2", on ? selection.CH2_IsChecked : false),
                new KeyValuePair<string, bool?>("CH3", on ? selection.CH3_IsChecked : false),
                new KeyValuePair<string, bool?>("CH4", on ? selection.CH4_IsChecked : false),
                new KeyValuePair<string, bool?>(sum, on ? (sum == "SUM32" ? selection.SUM32_IsChecked : selection.SUM16_IsChecked) : false),
            };
            string row = "";
            foreach (var group in groups)
            {
                System.Reflection.PropertyInfo column = typeof(StatValueHeader).GetProperty(slotName + "_" + group.Key);
                foreach (int statRow in new[] { row_mean, row_offset, row_sd, row_snr })
                {
                    object value = group.Value != false && StatisticsValue != null && statRow < StatisticsValue.Count ? column.GetValue(StatisticsValue[statRow]) : null;
                    row += String.Format("{0,5}\t", value ?? "NNN");
                }
            }
            return row;
        }
    }
}
