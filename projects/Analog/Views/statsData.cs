/*
 * Holds eleven doubles: ch1 to ch4 and a sum for an A set and a B set, plus opr, set by the
 * constructor and settable afterwards.
 */
namespace Analog.Views
{
    public class statsData
    {
        #region Properties

        public double ch1A { get; set; }
        public double ch2A { get; set; }
        public double ch3A { get; set; }
        public double ch4A { get; set; }
        public double sumA { get; set; }

        public double ch1B { get; set; }
        public double ch2B { get; set; }
        public double ch3B { get; set; }
        public double ch4B { get; set; }
        public double sumB { get; set; }

        public double opr { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Arguments map in order to the properties; nothing checks that a sum matches its four
        /// values, so callers supply consistent sums.
        /// </summary>
        public statsData(double ch1a, double ch2a, double ch3a, double ch4a, double suma,
                          double ch1b, double ch2b, double ch3b, double ch4b, double sumb,
                          double opr)
        {
            ch1A = ch1a;
            ch2A = ch2a;
            ch3A = ch3a;
            ch4A = ch4a;
            sumA = suma;

            ch1B = ch1b;
            ch2B = ch2b;
            ch3B = ch3b;
            ch4B = ch4b;
            sumB = sumb;

            // The this. prefix is needed because the parameter shares the property's name.
            this.opr = opr;
        }

        #endregion Constructor
    }
}
