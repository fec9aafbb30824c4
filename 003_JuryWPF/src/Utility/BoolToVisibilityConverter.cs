/*
 * Converts between a nullable bool and WPF Visibility for bindings. True maps to Visible, while
 * false, null or a non-bool value maps to Hidden, not Collapsed. Converting back yields true only
 * for Visible.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;


namespace Jury.WPF.Utility
{
	public class BoolToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			var val = value as bool?;

			if (val.HasValue && val.Value)
				return Visibility.Visible;
			else
				return Visibility.Hidden;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			var val = value as Visibility?;

			if (val.HasValue && val.Value == Visibility.Visible)
				return true;
			else
				return false;
		}
	}
}
