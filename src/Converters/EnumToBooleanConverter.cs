/*
 * Binding converter that reports whether a bound enum value equals the member named by the
 * converter parameter, for example AppTheme with parameter "Dark".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Daltevia.Converters
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public Type EnumType { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value yields null; Enum.Parse throws when the parameter is not a member name
            // of EnumType.
            return value?.Equals(System.Enum.Parse(EnumType, (string)parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Enum.Parse(EnumType, (string)parameter);
        }
    }
}
