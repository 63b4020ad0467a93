// Stand-in for the host program's common library (WELNEVEL.NAVIS.Commons): geodesy on the sphere,
// unit converters, the host's general settings, a sound player, and the map view that the host
// hands to its plug-ins.
using System;
using System.Globalization;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.WpfDesktopEdition;
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Commons
{
    /// <summary>A point on the earth, taken as a sphere, in degrees.</summary>
    public class Coordinate
    {
        private const double EarthRadiusKm = 6371.0;

        public Coordinate(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        public double Longitude { get; private set; }

        public double Latitude { get; private set; }

        /// <summary>The great-circle distance in kilometres.</summary>
        public double DistanceHaversine(Coordinate other)
        {
            double dLat = ToRadians(other.Latitude - Latitude);
            double dLon = ToRadians(other.Longitude - Longitude);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(ToRadians(Latitude)) * Math.Cos(ToRadians(other.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        /// <summary>The initial bearing to the other point, in degrees from north, 0 to 360.</summary>
        public double Bearing(Coordinate other)
        {
            double lat1 = ToRadians(Latitude);
            double lat2 = ToRadians(other.Latitude);
            double dLon = ToRadians(other.Longitude - Longitude);
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
        }

        /// <summary>The point reached after the distance in metres along the bearing in degrees.</summary>
        public Coordinate TranslateByDegree(double meters, double degrees)
        {
            double delta = meters / 1000 / EarthRadiusKm;
            double theta = ToRadians(degrees);
            double lat1 = ToRadians(Latitude);
            double lon1 = ToRadians(Longitude);
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(delta) + Math.Cos(lat1) * Math.Sin(delta) * Math.Cos(theta));
            double lon2 = lon1 + Math.Atan2(Math.Sin(theta) * Math.Sin(delta) * Math.Cos(lat1), Math.Cos(delta) - Math.Sin(lat1) * Math.Sin(lat2));
            return new Coordinate(lon2 * 180 / Math.PI, lat2 * 180 / Math.PI);
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }

    /// <summary>Distances between metres and nautical miles, and metres as text in the host's base unit.</summary>
    public class DistanceConverter : IValueConverter
    {
        private const double MetersPerMile = 1852.0;

        public static double MilesToMeters(double miles)
        {
            return miles * MetersPerMile;
        }

        public static double MetersToMiles(double meters)
        {
            return meters / MetersPerMile;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            double meters = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            GeneralProperties properties = GeneralProperties.Instance;
            if (properties != null && properties.BaseUnit == BaseUnits.Nautical)
                return string.Format(culture ?? CultureInfo.CurrentCulture, "{0:F2} NM", MetersToMiles(meters));
            return string.Format(culture ?? CultureInfo.CurrentCulture, "{0:F0} m", meters);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public static class SpeedConverter
    {
        /// <summary>Knots to metres per hour.</summary>
        public static double KnotsToMh(double knots)
        {
            return knots * 1852.0;
        }
    }

    public enum BaseUnits
    {
        Metric,
        Nautical
    }

    /// <summary>The host's general settings.</summary>
    public class GeneralProperties : APluginProperties<GeneralProperties>
    {
        /// <summary>The WAV file played on an AIS alarm.</summary>
        public string SoundAisAlarm { get; set; }

        public BaseUnits BaseUnit { get; set; }

        public override IPluginInfo GetPluginInfo()
        {
            return null;
        }

        public override UserControl GetControl()
        {
            return null;
        }
    }

    public class SoundFilePlayer
    {
        private SoundPlayer _player;

        private SoundFilePlayer()
        {
        }

        public static SoundFilePlayer Instance { get; } = new SoundFilePlayer();

        public void PlayFile(string path)
        {
            Stop();
            _player = new SoundPlayer(path);
            _player.Play();
        }

        public void Stop()
        {
            if (_player != null)
                _player.Stop();
        }
    }

    /// <summary>The host's map, as its plug-ins see it.</summary>
    public interface IMapView
    {
        /// <summary>The map's spatial reference id, such as 3857.</summary>
        int MapSRS { get; }

        GraphicsOverlay GraphicsOverlay { get; }

        MapControl MapControl { get; }

        void ZoomTo(RectangleShape extent, bool animate);

        void ZoomTo(PointShape center, bool animate);

        void CenterAt(PointShape center);
    }

    /// <summary>The map control; RotationAngle is the map's rotation in degrees.</summary>
    public class MapControl : ContentControl
    {
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.Register("RotationAngle", typeof(double), typeof(MapControl));

        public double RotationAngle
        {
            get { return (double)GetValue(RotationAngleProperty); }
            set { SetValue(RotationAngleProperty, value); }
        }
    }

    /// <summary>
    /// The layer over the map that holds the plug-ins' elements: its canvas centres every Marker on
    /// the pixel of its world Position, and hands it the MapArguments it was placed with.
    /// </summary>
    public class GraphicsOverlay
    {
        private readonly MarkerCanvas _canvas = new MarkerCanvas();

        public Canvas OverlayCanvas
        {
            get { return _canvas; }
        }

        /// <summary>The map's current extent and size; the host sets it when the map moves.</summary>
        public MapArguments MapArguments
        {
            get { return _canvas.MapArguments; }
            set
            {
                _canvas.MapArguments = value;
                _canvas.InvalidateArrange();
            }
        }

        private class MarkerCanvas : Canvas
        {
            public MapArguments MapArguments;

            protected override Size ArrangeOverride(Size arrangeSize)
            {
                base.ArrangeOverride(arrangeSize);
                foreach (UIElement child in InternalChildren)
                {
                    Marker marker = child as Marker;
                    if (marker == null || marker.Position == null || MapArguments == null)
                        continue;
                    marker.MapArguments = MapArguments;
                    Point p = MapArguments.ToScreenCoordinate(marker.Position);
                    Size size = child.DesiredSize;
                    child.Arrange(new Rect(new Point(p.X - size.Width / 2, p.Y - size.Height / 2), size));
                }
                return arrangeSize;
            }
        }
    }
}
