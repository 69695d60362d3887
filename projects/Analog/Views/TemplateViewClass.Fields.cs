using System.Threading;
using Analog.Register;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The state of the view base that its files use: the graph panes and
    /// curves, the worker thread, the windows it opens and the per-channel Q-offset values.
    /// </summary>
    public partial class TemplateViewClass
    {
        protected const int BIT_POSITION_10 = RegisterClass.BIT_POSITION_10;
        protected const int BIT_POSITION_12 = RegisterClass.BIT_POSITION_12;

        /// <summary>Graph layouts as the overlap selector names them.</summary>
        protected const string OVERLAP = "Overlap";
        protected const string NO_OVERLAP = "No Overlap";
        protected const string OPERATION = "Operation";

        protected GraphPane DataXYPane;
        protected GraphPane DataXYPane_Double_Slot;
        protected GraphPane FFT_Pane_A;
        protected GraphPane FFT_Pane_B;

        protected LineItem x1Line, x2Line, x3Line, x4Line, SumLine_A;
        protected LineItem y1Line, y2Line, y3Line, y4Line, SumLine_B;
        protected LineItem FFT_LineA_Ch1, FFT_LineA_Ch2, FFT_LineA_Ch3, FFT_LineA_Ch4, FFT_Line_SumA;
        protected LineItem FFT_LineB_Ch1, FFT_LineB_Ch2, FFT_LineB_Ch3, FFT_LineB_Ch4, FFT_Line_SumB;

        protected PointPairList pFFTListA_Ch1 = new PointPairList(), pFFTListA_Ch2 = new PointPairList(),
            pFFTListA_Ch3 = new PointPairList(), pFFTListA_Ch4 = new PointPairList(), pFFTList_SumA = new PointPairList();
        protected PointPairList pFFTListB_Ch1 = new PointPairList(), pFFTListB_Ch2 = new PointPairList(),
            pFFTListB_Ch3 = new PointPairList(), pFFTListB_Ch4 = new PointPairList(), pFFTList_SumB = new PointPairList();

        /// <summary>Twice the sampling frequency; the FFT bin width is Effective_SF over the FFT length.</summary>
        protected double Effective_SF;

        /// <summary>Samples shown since play; cleared on stop.</summary>
        protected long SampleCount;

        /// <summary>A channel's value divided by the number of pulses, for the Q-offset.</summary>
        protected double qCH1_A, qCH2_A, qCH3_A, qCH4_A;
        protected double qCH1_B, qCH2_B, qCH3_B, qCH4_B;

        protected volatile bool m_stopThread = true;
        protected volatile bool m_Pause;
        protected bool m_datahandleronly;
        protected Thread m_workerThread;
        protected ThreadStart m_threadDelegate;
        protected volatile bool PowerCalculationThreadActive;
        protected Thread PowerCalculationThreadInstance;

        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        protected Statistics Stats;
        protected MathOperation m_Operation;
        protected SweepMeasurement m_sweep;
        protected HighLevel highlevelwindow;
        protected HighLevelADPDCL highlevelwindow_CL;
        protected Analog.DriverClasses.Calibration m_calibration;
        protected Analog.DriverClasses.TestCommand m_TestCommand;
        protected DCBCommands m_dcb;
    }
}
