/*
 * Declares an empty internal class ADPDCLSource9 with only a public parameterless constructor that
 * does nothing.
 */
using System.ComponentModel.Composition.Hosting;
using System.Xml.Serialization;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Windows.Forms;
using ZedGraph;
using Microsoft.Win32;






namespace HR_Applications.ECG
{
    class ADPDCLSource9
    {
        public ADPDCLSource9()
        {
        }
    }
}
