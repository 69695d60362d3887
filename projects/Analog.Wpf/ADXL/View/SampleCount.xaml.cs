namespace ADXL.View
{
    /// <summary>
    /// Interaction logic for SampleCount.xaml
    /// </summary>
    public partial class SampleCount
    {
        public SampleCount()
        {
            // Builds num_SysSample from the XAML; until then that field is null.
            InitializeComponent();
        }
    }
}
