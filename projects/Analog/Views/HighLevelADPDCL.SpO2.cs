using System;
using System.IO;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// What the SpO2 view calls on the ADPD4x00 high-level window beyond the ADPDCL view: the periodic DCFG
    /// save with its LED currents read again first.
    /// </summary>
    public partial class HighLevelADPDCL
    {
        /// <summary>Reads the given LED current registers from the device again and shows the slot table anew.</summary>
        public void RefreshLEDCurrent(int[] registers)
        {
            foreach (int register in registers)
            {
                ReadReg(register);
            }
            RefreshViewControl();
        }

        /// <summary>
        /// Saves the device configuration (the registers as the ADPD4x00 application holds them) into the file
        /// path; the application the view plays stays set.
        /// </summary>
        public void SaveDCFG_Timer(string path)
        {
            M2M2CommandSerializer.APPLICATION_TYPE playing = M2M2CommandSerializer.Instance.ApplicationType;
            try
            {
                M2M2CommandSerializer.Instance.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!DevCfgClass.Instance.SaveDevCfg(RegisterClass.ADPDRegInstance, path))
                {
                    Console.WriteLine("Unable to Save Device Configuration File");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                M2M2CommandSerializer.Instance.ApplicationType = playing;
            }
        }
    }
}
