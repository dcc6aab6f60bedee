/*
 * Multi-value converter returning a percentage of a size; the first value must be a double size
 * and the second an int percentage, otherwise 0 is returned.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obsavio.UI
{
    public class PercentageConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            double size;
            int percentage;
            if (value[0] is double)
            {
                size = (double)value[0];
                if (value[1] is int)
                {
                    percentage = (int)value[1];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            // For example size 300 and percentage 25 give 300 * 25 / 100 = 75; the product is a
            // double, so no integer truncation occurs.
            return size * percentage / 100;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
