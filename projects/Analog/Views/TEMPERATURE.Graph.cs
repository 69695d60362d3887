using System;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The graph update the temperature view's DataHandler calls: the body (first
    /// channel) and PCB (second channel) temperature of each sample (NTC ADC counts as the board sends
    /// them, turned into Celsius as the log converter does), against the sample
    /// number (or seconds, one sample per second), on the curves of the checked series.
    /// </summary>
    public partial class TEMPERATURE
    {
        /// <summary>Temperature stream rate of the board (one sample a second).</summary>
        private const double TEMP_SAMPLE_RATE = 1.0;

        private void UpdateGraphView_Temperature(double temp, double temp_2)
        {
            try
            {
                if (TempBody_Line == null || TempPCB_Line == null)
                    return;
                temp = M2M2toJSON.Utils.Adc2Celsius((float)temp);
                temp_2 = M2M2toJSON.Utils.Adc2Celsius((float)temp_2);
                pList_BodyTemp = TempBody_Line.Points as IPointListEdit;
                pList_PCBTemp = TempPCB_Line.Points as IPointListEdit;
                double x = zedGraph_TEMP.IsScaleSeconds ? time_TEMP / TEMP_SAMPLE_RATE : time_TEMP;
                time_TEMP++;
                if (cb_body_temp.Checked)
                    pList_BodyTemp.Add(x, temp);
                if (cb_pcb_temp.Checked)
                    pList_PCBTemp.Add(x, temp_2);
                if (exporttoclipboard_TEMP)
                {
                    if (cb_body_temp.Checked)
                        datatoexport_TEMP += x + "\t" + temp + "\t";
                    if (cb_pcb_temp.Checked)
                        datatoexport_TEMP += x + "\t" + temp_2 + "\t";
                    datatoexport_TEMP += Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in UpdateGraphView_Temperature ****" + ex.Message);
            }
        }
    }
}
