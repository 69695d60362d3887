using MyDataUtility.RegDef;
using System.ComponentModel.Composition.Hosting;
using System.Xml.Serialization;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Analog.NetTransfer.M2M2;
using System.Windows.Forms;
using ZedGraph;
using Microsoft.Win32;


using M2M2_Core;
using Analog.M2M2Core.Client.Adxl;
using Analog.M2M2Core.Client.PolarRR;

using Analog.BiQuadFilter;



namespace HR_Applications.ECG
{
    /// <summary>
    /// Has no state or members beyond an empty public constructor.
    /// </summary>
    class ADPDCLSource9
    {
        public ADPDCLSource9()
        {
        }
    }
}
