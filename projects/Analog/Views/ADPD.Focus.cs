namespace Analog.Views
{
    // IViewsInterface.FocusView of the ADPD view (the view handler calls it when a view that is already
    // open is chosen again), as ADPDCL and the other views do it.
    public partial class ADPD
    {
        public void FocusView()
        {
            this.BringToFront();
        }
    }
}
