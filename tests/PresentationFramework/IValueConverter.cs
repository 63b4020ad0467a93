// Test stand-in for WPF's IValueConverter: the host's DistanceConverter implements it, so CoreCLR needs
// it to load that class when AisCalculations calls its static MetersToMiles.
using System.Globalization;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
