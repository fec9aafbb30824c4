/*
 * Maps a boolean binding value to an opacity, taking both numbers from a converter parameter
 * written as "disabled|enabled".
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace Jury.WPF.ViewModels
{
    public class IsEnabledToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool enabled = System.Convert.ToBoolean(value);

            string[] myConverterParameter = System.Convert.ToString(parameter).Split('|');

            // Example: the parameter "0.4|1" gives 1.0 when true and 0.4 when false. Invariant
            // culture means the decimal point is a dot. The parameter must contain "|".
            return System.Convert.ToDouble(enabled ? myConverterParameter[1] : myConverterParameter[0], CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
