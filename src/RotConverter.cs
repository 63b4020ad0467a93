/*
 * Formats an AIS rate-of-turn value for display in degrees per minute.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using WELNEVEL.SystemEx.Localization;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    [ValueConversion(typeof(int), typeof(String))]
    public class RotConverter : IValueConverter
    {
        /// <summary>
        /// Null and values outside −127..127 (such as −128) show '-'. Otherwise the result is
        /// (|rot| / 4.733)² with the sign restored, and a negative sign means port. E.g. 47 gives
        /// about 98.6, shown as '98.6°/' plus the localised minute abbreviation. The value must be
        /// a boxed int, or the cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var notAvailable = "-";

            if (value == null)
                return notAvailable;

            var rot = (int)value;
            if (rot < -127 || rot > 127)
            {
                //abnormal value
                return notAvailable;
            }
            else
            {
                bool isPort = rot < 0;
                double deg = Math.Pow(Math.Abs(rot) / 4.733, 2);
                if (isPort)
                    deg = -deg;

                return String.Format("{0:F1}°/{1}", deg, ATranslator<TH>.Localise("minutes_short"));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return value;
        }
    }
}
