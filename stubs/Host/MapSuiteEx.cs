// Stand-in for the host's map extensions (WELNEVEL.MapSuiteEx.ProjectionExtensions): reprojects a
// point in place, from WGS 84 degrees (4326) to spherical Web Mercator metres (3857).
using System;
using ThinkGeo.MapSuite.Core;

namespace WELNEVEL.MapSuiteEx.ProjectionExtensions
{
    public static class PointShapeProjection
    {
        private const double EarthRadius = 6378137.0;

        public static void ProjectMe(this PointShape point, int fromSrid, int toSrid)
        {
            if (fromSrid == toSrid)
                return;
            if (fromSrid != 4326 || toSrid != 3857)
                throw new NotSupportedException(string.Format("Projection from {0} to {1}", fromSrid, toSrid));

            double lon = point.X * Math.PI / 180;
            double lat = point.Y * Math.PI / 180;
            point.X = EarthRadius * lon;
            point.Y = EarthRadius * Math.Log(Math.Tan(Math.PI / 4 + lat / 2));
        }
    }
}
