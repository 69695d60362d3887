/*
 * Maps three fixed stream IDs to a PSM_TYPE and provides two WPF value converters: one that binds
 * an enum value to a bool and one that negates a bool.
 */
using MultiviewMAX86178.Model;
using System;
using System.Windows.Data;

namespace MultiviewMAX86178.Util
{
    public static class HelperFunction
    {
        /// <summary>
        /// Any ID other than the three matched below returns PSM_TYPE.NONE, so callers can test for
        /// NONE instead of handling an exception.
        /// </summary>
        public static PSM_TYPE GetPSMByID(ushort PSM_ID)
        {
            switch (PSM_ID)
            {
                case 40960:
                    return PSM_TYPE.ECG;

                case 40961:
                    return PSM_TYPE.PPG;

                case 40962:
                    return PSM_TYPE.SPO2;

                default:
                    return PSM_TYPE.NONE;
            }
        }
    }
    /// <summary>
    /// Two-way converter that checks a control when the bound enum equals ConverterParameter, and
    /// writes the parameter back when the control is checked.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Enum))]
    public class EnumToBoolExtension : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true only when the bound value equals the parameter; parameter must be
            // non-null, or the Equals call throws.
            return parameter.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An unchecked control returns UnsetValue, so WPF leaves the source unchanged, and
            // only the newly checked control's parameter is written back.
            if (!(bool)value)
                return System.Windows.DependencyProperty.UnsetValue;

            return parameter;
        }

        /// <summary>
        /// Returning the instance itself lets XAML use this class directly as a markup extension,
        /// with no resource declaration.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only bool targets are accepted; any other target type throws instead of converting.
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way; a TwoWay binding through this converter throws when it writes
            // back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
