/*
 * Declares an empty internal ADPDCLSource9 class in the Analog.Views namespace. It has no fields,
 * methods or behaviour of its own.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using bitmapeditor;
using MetroFramework.Controls;





using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using Analog.CfgSupport;
using static Analog.Views.HighLevelADPDCL;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using ZedGraph; 

namespace Analog.Views
{
    internal class ADPDCLSource9
    {
    }
}
