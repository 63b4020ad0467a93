using System;
using System.Globalization;
using System.Windows.Data;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// The map's rotation angle to the angle that turns a label back, so that it stays upright on screen.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class LabelRotationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? 0.0 : -System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? 0.0 : -System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
