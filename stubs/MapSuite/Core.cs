// Stand-in for the map library's core (ThinkGeo.MapSuite.Core), which no registry serves: the
// shapes and units that the plug-in uses, in planar world coordinates.
using System;

namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit
    {
        Meter
    }

    public enum DistanceUnit
    {
        Meter
    }

    public class PointShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>The planar distance to another point of a map whose unit is the metre.</summary>
        public double GetDistanceTo(PointShape targetShape, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            double dx = targetShape.X - X;
            double dy = targetShape.Y - Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class RectangleShape
    {
        public RectangleShape(double upperLeftX, double upperLeftY, double lowerRightX, double lowerRightY)
        {
            UpperLeftPoint = new PointShape(upperLeftX, upperLeftY);
            LowerRightPoint = new PointShape(lowerRightX, lowerRightY);
        }

        public PointShape UpperLeftPoint { get; private set; }

        public PointShape LowerRightPoint { get; private set; }

        public double Width
        {
            get { return LowerRightPoint.X - UpperLeftPoint.X; }
        }

        public double Height
        {
            get { return UpperLeftPoint.Y - LowerRightPoint.Y; }
        }
    }
}
