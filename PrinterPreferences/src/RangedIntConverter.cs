/*
 * Converts an integer to an int or a string and back, clamping it between a minimum and a maximum.
 * Convert takes the value, minimum and maximum from its three bindings and keeps them in fields.
 * ConvertBack clamps with those stored bounds and writes back only the value, so Convert must run
 * first.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;

namespace PrinterPreferences
{
    public class RangedIntConverter : IMultiValueConverter
    {
        int storedMinValue;
        int storedMaxValue;
        int storedLastValue;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Contains(DependencyProperty.UnsetValue))
            {
                return null;
            }

            storedLastValue = (int)values[0];
            storedMinValue = (int)values[1];
            storedMaxValue = (int)values[2];

            // If we're out of bounds, just use the boundary value.
            if (storedLastValue < storedMinValue)
            {
                storedLastValue = storedMinValue;
            }

            // If the minimum exceeds the maximum, this later check wins: with min 5, max 3 and
            // value 4 the result is 3.
            if (storedLastValue > storedMaxValue)
            {
                storedLastValue = storedMaxValue;
            }

            // Nullable targets such as int? are unwrapped so they get the same int or string
            // result; any other target type yields null.
            if (Nullable.GetUnderlyingType(targetType) != null)
            {
                targetType = Nullable.GetUnderlyingType(targetType);
            }

            switch (targetType.Name)
            {
                case "String":
                    return storedLastValue.ToString();
                case "Int32":
                    return storedLastValue;
                default:
                    return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var sourceType = value.GetType();

            if (Nullable.GetUnderlyingType(sourceType) != null)
            {
                sourceType = Nullable.GetUnderlyingType(sourceType);
            }

            int theCvtValue = 0;
            switch (sourceType.Name)
            {
                case "String":
                    // Text that does not parse leaves 0, which is then clamped; with bounds 1 to
                    // 10, "abc" gives 1 and "15" gives 10.
                    int.TryParse((string)value, out theCvtValue);
                    break;
                case "Int32":
                        theCvtValue = (int)value;
                        break;
                default:
                        return null;
            }
            if (theCvtValue < storedMinValue)
            {
                storedLastValue = storedMinValue;
            }
            else if (theCvtValue > storedMaxValue)
            {
                storedLastValue = storedMaxValue;
            }
            else
            {
                storedLastValue = theCvtValue;
            }

            // Only the value is written back; Binding.DoNothing leaves the minimum and maximum
            // sources unchanged.
            object[] result = new object[3];
            result[0] = storedLastValue;
            result[1] = Binding.DoNothing;  // Need to set this independantly.
            result[2] = Binding.DoNothing;  // Need to set this independantly.
            return result;
        }
    }
}
