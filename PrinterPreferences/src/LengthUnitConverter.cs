/*
 * Converts a length or speed stored as thousandths of an inch to text in inches or millimetres,
 * and converts that text back. Convert records the display unit and, for speed settings, the
 * minimum, maximum and snap interval in fields, and ConvertBack reuses them, so an instance must
 * convert before it converts back. Speed values are clamped and then snapped in both directions.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace PrinterPreferences
{
    public class LengthUnitConverter : IMultiValueConverter
    {
        MeasurementUnits currentUnit;
        int maxValue;
        int minValue;
        int snapInterval;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Contains(DependencyProperty.UnsetValue))
            {
                return null;
            }

            // values[0] is thousandths of an inch and values[1] the display unit; for speed
            // settings values[2] to values[4] are the minimum, maximum and snap interval, and the
            // interval must be non-zero.
            int inputValue = (int)values[0];  // Inchies*1000
            MeasurementUnits outputUnit = (MeasurementUnits)values[1];


            if (parameter != null)
            { 
                if ((LengthUnitConvertParams)parameter == LengthUnitConvertParams.SpeedSetting)
                {
                    minValue = (int)values[2];
                    maxValue = (int)values[3];
                    snapInterval = (int)values[4];

                    if (inputValue > maxValue)
                    {
                        inputValue = maxValue;
                    }
                    else if (inputValue < minValue)
                    {
                        inputValue = minValue;
                    }

                    // Rounds to the nearest multiple: with interval 50, 1237 becomes 1262 and then
                    // 1250.
                    if (inputValue % snapInterval != 0)  // the inputValue got changed, round to the nearest reasonable number
                    {
                        inputValue += snapInterval / 2;
                        inputValue =  inputValue / snapInterval * snapInterval;
                    }
                }
            }

            // 1250 gives "1.250" in inches; 2000 is 2 inches, shown as "50.8" mm. Formatting uses
            // the current culture.
            float theInches = inputValue / 1000.0F;

            switch (outputUnit)
            {
                case MeasurementUnits.Inches:
                    currentUnit = MeasurementUnits.Inches;
                    return theInches.ToString("F3");
                case MeasurementUnits.Millimeters:
                    currentUnit = MeasurementUnits.Millimeters;
                    return (theInches * App.InchesToMillimeters).ToString("F1");
                default:
                    return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            float theValue = 0;
            // Text that does not parse leaves theValue at 0; parsing uses the current culture.
            float.TryParse((string)value, out theValue);

            int theCvtValue = 0;

            // Uses the unit from the last Convert call. The cast truncates, so 25.4 mm gives 1000
            // and 1.2345 inches gives 1234.
            switch (currentUnit)
            {
                case MeasurementUnits.Inches:
                    theCvtValue = (int)(theValue * 1000.0F);
                    break;
                case MeasurementUnits.Millimeters:
                    theCvtValue = (int)((theValue / App.InchesToMillimeters) * 1000.0F);
                    break;
                default:
                    break;
            }

            if (parameter != null)
            {
                if (((LengthUnitConvertParams)parameter).Equals(LengthUnitConvertParams.SpeedSetting))
                {
                    // Check min and max values
                    if (theCvtValue > maxValue)
                    {
                        theCvtValue = maxValue;
                    }
                    else if (theCvtValue < minValue)
                    {
                        theCvtValue = minValue;
                    }

                    // Snap to the interval
                    if (theCvtValue % snapInterval != 0)  // the inputValue got changed, round to the nearest reasonable number
                    {
                        theCvtValue += snapInterval / 2;
                        theCvtValue = theCvtValue / snapInterval * snapInterval;
                    }
                }
            }

            // One entry per bound source: the converted value, then the unit.
            object[] result = new object[2];
            result[0] = theCvtValue;
            result[1] = currentUnit;
            return result;
        }
    }
}
