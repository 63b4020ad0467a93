// Stand-in for the map library's WPF edition (ThinkGeo.MapSuite.WpfDesktopEdition), which no
// registry serves: the map's current extent and size, and a marker that an overlay places on its
// canvas by its world position.
using System.Windows;
using System.Windows.Controls;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.WpfDesktopEdition
{
    public class MapArguments
    {
        public MapArguments(RectangleShape currentExtent, double actualWidth, double actualHeight)
        {
            CurrentExtent = currentExtent;
            ActualWidth = actualWidth;
            ActualHeight = actualHeight;
        }

        /// <summary>The world rectangle that the map shows.</summary>
        public RectangleShape CurrentExtent { get; private set; }

        /// <summary>The map's size in pixels.</summary>
        public double ActualWidth { get; private set; }

        public double ActualHeight { get; private set; }

        /// <summary>Turns a world point into the map's pixels, the origin at the upper left.</summary>
        public Point ToScreenCoordinate(PointShape worldPoint)
        {
            return new Point(
                (worldPoint.X - CurrentExtent.UpperLeftPoint.X) / CurrentExtent.Width * ActualWidth,
                (CurrentExtent.UpperLeftPoint.Y - worldPoint.Y) / CurrentExtent.Height * ActualHeight);
        }
    }

    /// <summary>
    /// A control centred on its world Position by the overlay that holds it; the overlay hands it the
    /// MapArguments it was placed with, so that it can turn other world points into its own pixels.
    /// </summary>
    public class Marker : ContentControl
    {
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(PointShape), typeof(Marker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static readonly DependencyProperty MapArgumentsProperty =
            DependencyProperty.Register("MapArguments", typeof(MapArguments), typeof(Marker));

        public PointShape Position
        {
            get { return (PointShape)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public MapArguments MapArguments
        {
            get { return (MapArguments)GetValue(MapArgumentsProperty); }
            set { SetValue(MapArgumentsProperty, value); }
        }
    }
}
