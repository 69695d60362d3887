using System.Windows;
using System.Windows.Input;
using MVVM_Framework;
using DataClass;
using DriverClass;
using Analog.Voltage;
using Analog.Current;
using Timer.Timer;
using System.Windows.Threading;
using System.IO.Packaging;
using Analog.Generic;
using System.Data.Common;
using Analog.Clock;
using System.Net.Sockets;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Created with the view model, so it is never null before the first statistics run.
        /// </summary>
        public StatsClass sc = new StatsClass();
        /// <summary>
        /// Starts true, so a statistics run may be started when the window opens.
        /// </summary>
        public bool btn_runstatistics_start = true;
        double statistics_gridWidth;
        double stat_window_width;
        double stat_window_height;
        #region Button_save_Click
        /// <summary>
        /// Backs the save button command.
        /// </summary>
        ICommand _onBtn_save_Click;
        #endregion
    }
}
