/*
 * Turns one double into a Thickness with that value on all four sides. ProvideValue returns a
 * single shared static instance, so XAML can use the class directly as a markup extension, not
 * only as a declared resource.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Jury.WPF.Utility
{
    public class MarginConverter : MarkupExtension, IValueConverter
    {
        private static MarginConverter instance = new MarginConverter();

        public MarginConverter() : base() { }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double, or this cast throws; for example 4.0 gives
            // Thickness(4, 4, 4, 4).
            var d = (double)value;
            return new Thickness(d, d, d, d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Every XAML use receives this same object, so the converter must not keep per-use
            // state.
            return instance;
        }
    }
}
