/*
 * Adds one public StatsClass field, created with each instance, to the partial statistics view
 * model.
 */
using System.Windows;
using System.Windows.Input;
using MVVM_Framework;
using Analog.DataClass;
using Analog.DriverClasses;
using System.Windows.Threading;
using System.IO.Packaging;
using Analog.Generic;
using System.Data.Common;
using System.Net.Sockets;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Public and not readonly, so other code may replace this instance.
        /// </summary>
        public StatsClass sc = new StatsClass();
    }
}
