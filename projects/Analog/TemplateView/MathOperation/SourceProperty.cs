/*
 * Carries a row index and a string value as the payload of the messages MathSource posts through
 * Mediator, letting receivers tell which row changed and to what.
 */
namespace TemplateView.MathOperation
{
    public class SourceProperty
    {
        private int _index;
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        private string _currentValue;
        public string CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                _currentValue = value;
            }
        }

        public SourceProperty(int i, string val)
        {
            Index = i;
            CurrentValue = val;
        }
    }
}
