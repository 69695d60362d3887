/*
 * Bindable row for one slot's saturation option; both flag setters store the value and raise a
 * change notice through the base view model, while SlotName does not notify.
 */
namespace ADPD4x00.Model
{
    public class SlotSaturationSelectionModel : MVVM_Framework.BaseViewModel
    {

        public string SlotName { get; set; }

        private bool _slotSaturationChecked;

        public bool IsSlotSaturationChecked
        {
            set
            {
                _slotSaturationChecked = value; OnPropertyChanged("IsSlotSaturationChecked");
            }

            get { return _slotSaturationChecked; }
        }

        private bool _slotSaturationEnabled;

        public bool IsSlotSaturationEnabled
        {
            set
            {
                _slotSaturationEnabled = value; OnPropertyChanged("IsSlotSaturationEnabled");
            }

            get { return _slotSaturationEnabled; }
        }

    }
}
