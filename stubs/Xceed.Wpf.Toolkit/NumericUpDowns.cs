// Stand-in for Xceed.Wpf.Toolkit's SingleUpDown, DoubleUpDown and DecimalUpDown (numeric up-downs): Value kept within Minimum..Maximum, ValueChanged raised on change.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// This stub has no template, spin buttons or text entry, so Value changes only through code or
    /// a binding. Minimum, Maximum and Increment start as null here, so Value is left unclamped
    /// until a bound is set, whereas Xceed's controls give these properties non-null defaults.
    /// </summary>
    public class NumericUpDown<T> : Control where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(NumericUpDown<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(T?), typeof(NumericUpDown<T>), new PropertyMetadata(null));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(T?), typeof(NumericUpDown<T>), new PropertyMetadata(null));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(T?), typeof(NumericUpDown<T>), new PropertyMetadata(null));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(NumericUpDown<T>));

        public T? Value { get { return (T?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public T? Minimum { get { return (T?)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public T? Maximum { get { return (T?)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public T? Increment { get { return (T?)GetValue(IncrementProperty); } set { SetValue(IncrementProperty, value); } }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        static object CoerceValue(DependencyObject d, object value)
        {
            var control = (NumericUpDown<T>)d;
            T? v = (T?)value;
            if (v == null)
            {
                return null;
            }
            if (control.Minimum != null && v.Value.CompareTo(control.Minimum.Value) < 0)
            {
                return control.Minimum;
            }
            if (control.Maximum != null && v.Value.CompareTo(control.Maximum.Value) > 0)
            {
                return control.Maximum;
            }
            return v;
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericUpDown<T>)d).RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }
    }

    public class SingleUpDown : NumericUpDown<float> { }

    public class DoubleUpDown : NumericUpDown<double> { }

    public class DecimalUpDown : NumericUpDown<decimal> { }
}
