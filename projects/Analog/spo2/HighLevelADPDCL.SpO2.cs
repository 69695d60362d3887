using System;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// What the SpO2 view (055) calls on the ADPD4x00 high-level window beyond the ADPDCL view: the time step of
    /// each plot, and the periodic DCFG save with its LED currents read again first.
    /// </summary>
    public partial class HighLevelADPDCL
    {
        /// <summary>Seconds between two samples of plot 1 and of plot 2.</summary>
        public double timeinsec_incPlot1, timeinsec_incPlot2;

        /// <summary>Reads the given LED current registers from the device again and shows the slot table anew.</summary>
        public void RefreshLEDCurrent(int[] registers)
        {
            foreach (int register in registers)
            {
                ReadReg(register);
            }
            RefreshViewControl();
        }

        /// <summary>Saves the device configuration (the registers as the device holds them) into the file path.</summary>
        public void SaveDCFG_Timer(string path)
        {
            try
            {
                M2M2CommandSerializer.Instance.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                if (!DevCfgClass.Instance.SaveDevCfg(RegisterClass.ADPDRegInstance, path))
                {
                    Console.WriteLine("Unable to Save Device Configuration File");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
