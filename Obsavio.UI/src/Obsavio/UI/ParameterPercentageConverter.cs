/*
 * Value converter that multiplies a double binding value by the converter parameter, parsed as a
 * double with the invariant culture; any non-double value gives 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obsavio.UI
{
    public class ParameterPercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterVal = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            if (value is double)
            {
                var input = (double)value;
                // For example a value of 200 with parameter "0.5" gives 100.
                return input * parameterVal;
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
