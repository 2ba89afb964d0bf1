/*
 * One-way WPF converter that displays an amount with two decimals and shows blank for null, empty
 * or zero.
 */
using System.Windows.Data;
using System;

namespace OLB_Workflow.WPF.View
{
    public class NumberFormatter : IValueConverter
    {
        #region IValueConverter Implementation
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var amount = value == null ? null : value.ToString();
            if (!string.IsNullOrEmpty(amount))
            {
                // Parses with the current thread culture, not the culture argument, and throws
                // FormatException on non-numeric text.
                decimal d = decimal.Parse(amount);
                if (0 != d)
                {
                    string newAmount = string.Empty;
                    // Example: 7.5 gives "7.50" and 1234.5 gives "1,234.50"; negatives are below
                    // 10 too, so -1234.5 gives "-1234.50" with no grouping.
                    if (d < 10)
                    {
                        newAmount = string.Format("{0:0.00}", d);

                    }
                    else
                    {
                        newAmount = string.Format("{0:0,0.00}", d);
                    }
                    return newAmount;
                }
                else
                {
                    return "";
                }
            }
            return "";

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new InvalidOperationException("FormatConverter can only be used OneWay.");
        }
        #endregion
    }
}
