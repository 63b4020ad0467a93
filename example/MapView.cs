using System;
using System.Windows.Media;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.WpfDesktopEdition;
using WELNEVEL.NAVIS.Commons;

namespace AisPlugin.Example
{
    /// <summary>
    /// A plain map stand-in: no chart, only the overlay on which the plug-in's markers stand, over an
    /// extent in Web Mercator metres (3857).
    /// </summary>
    public class MapView : MapControl, IMapView
    {
        private RectangleShape _extent;

        public MapView(PointShape center, double halfSize)
        {
            GraphicsOverlay = new GraphicsOverlay();
            GraphicsOverlay.OverlayCanvas.Background = Brushes.AliceBlue;
            GraphicsOverlay.OverlayCanvas.ClipToBounds = true;
            Content = GraphicsOverlay.OverlayCanvas;
            SizeChanged += (sender, e) => ShowExtent(_extent);
            _extent = Around(center, halfSize, halfSize);
        }

        public int MapSRS
        {
            get { return 3857; }
        }

        public GraphicsOverlay GraphicsOverlay { get; private set; }

        public MapControl MapControl
        {
            get { return this; }
        }

        public void ZoomTo(RectangleShape extent, bool animate)
        {
            // A margin, so that the targets on its edges stay in sight.
            ShowExtent(new RectangleShape(extent.UpperLeftPoint.X - extent.Width / 5, extent.UpperLeftPoint.Y + extent.Height / 5,
                extent.LowerRightPoint.X + extent.Width / 5, extent.LowerRightPoint.Y - extent.Height / 5));
        }

        public void ZoomTo(PointShape center, bool animate)
        {
            ShowExtent(Around(center, 1000, 1000));
        }

        public void CenterAt(PointShape center)
        {
            ShowExtent(Around(center, _extent.Width / 2, _extent.Height / 2));
        }

        private static RectangleShape Around(PointShape center, double halfWidth, double halfHeight)
        {
            return new RectangleShape(center.X - halfWidth, center.Y + halfHeight, center.X + halfWidth, center.Y - halfHeight);
        }

        /// <summary>Shows the extent, widened to the map's shape so that the map is not stretched.</summary>
        private void ShowExtent(RectangleShape extent)
        {
            _extent = extent;
            if (ActualWidth == 0 || ActualHeight == 0)
                return;
            double metresPerPixel = Math.Max(extent.Width / ActualWidth, extent.Height / ActualHeight);
            var center = new PointShape(extent.UpperLeftPoint.X + extent.Width / 2, extent.LowerRightPoint.Y + extent.Height / 2);
            GraphicsOverlay.MapArguments = new MapArguments(
                Around(center, metresPerPixel * ActualWidth / 2, metresPerPixel * ActualHeight / 2), ActualWidth, ActualHeight);
        }
    }
}
