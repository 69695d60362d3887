/*
 * Holds two enums nested in HelperClass and a converter for two-way bool bindings to an enum. The
 * converter compares the bound value with the converter parameter, and when the control becomes
 * true it writes that parameter back.
 */
namespace MultiviewApp.Util
{
    using System;
    using System.Windows.Markup;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// Class to maintain helper methods
    /// </summary>
    public class HelperClass
    {
         /// <summary>
        ///Enumerator for  Filter Type in SWO2 app
        /// </summary>
        public enum SWO2_FILTER
        {
            ACTUAL,
            ROLLING_WINDOW
        };

        public enum XAXIS_SCALE
        {
            SAMPLE,
            SECONDS
        };
    }

    [ValueConversion(typeof(bool), typeof(Enum))]
    public class EnumToBoolExtension : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return parameter.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A false result returns UnsetValue, so an unchecked control leaves the bound value as
            // it is.
            return (bool)value ? parameter : System.Windows.DependencyProperty.UnsetValue;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the converter itself lets XAML use it inline as a markup extension.
            return this;
        }
    }

}
