/*
 * Plain data classes with public properties and no logic: one pairs an application name with a
 * view state, one holds a timestamp and value sample for plotting, and one pairs a PSM identifier
 * with its sample rate.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.ConstrainedExecution;
using System.Windows;
using System.Windows.Threading;
using Analog.Generic;
using CustomMessageBox;
using DataHandler;
using MultimodeView_APP.Model;
using Newtonsoft.Json;


namespace MultimodeView_APP
{
    public class UpdateViewStateParam
    {
        public AppName appName { get; set; }
        public Util.ViewState viewState { get; set; }
    }
    /// <summary>
    /// Defines the data model for this type of real-time display.
    /// </summary>
    public class DataPlotModel
    {
        public double timestamp { get; set; }
        public double Value { get; set; }
    }

    public class PSMDataRate
    {
        public uint PSM_ID { get; set; }
        public uint Sample_Rate { get; set; }
    }
}
