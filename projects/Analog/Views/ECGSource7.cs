/*
 * Declares an empty internal ECGSource7 class in the Analog.Views namespace. It has no fields,
 * methods or behaviour of its own.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using MetroFramework.Controls;
using ZedGraph;
using MetroFramework.Forms;
using static ZedGraph.CurveItem;


using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using static Analog.Views.HighLevelADPDCL;

namespace Analog.Views
{
    internal class ECGSource7
    {
    }
}
