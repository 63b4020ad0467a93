/*
 * Tests AisCalculations' two closest-approach routines against hand-worked cases. The planar
 * routine is checked only for distance and bearing. The spherical routine is checked for time and
 * distance of closest approach, validity, range and bearing. The asserted values imply Tcpa in
 * hours, Cpa in metres, Range in nautical miles and bearing in degrees.
 */
using System;
using ThinkGeo.MapSuite.Core;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.NAVIS.Plugins.AisPlugin;
using Xunit;

namespace AisPlugin.Tests
{
    public class CalculationsTests
    {
        [Fact]
        public void MeasuresBearingClockwiseFromNorth()
        {
            var own = new PointShape(0, 0);
            double dist, bearing;
            // Speeds and courses are passed as null and the first two outs are discarded, so only
            // distance and bearing are checked. With y as north, (100, 100) lies 45° clockwise and
            // 100·√2 ≈ 141.421356 away.
            AisCalculations.CalculateCPA_DLS(own, null, null, new PointShape(100, 100), null, null, out _, out _, out dist, out bearing);
            Assert.Equal(45, bearing, 9);
            Assert.Equal(141.421356, dist, 6);
            // Negative y is south, so (100, -100) is south-east at 135° and (-100, -100) is
            // south-west at 225°.
            AisCalculations.CalculateCPA_DLS(own, null, null, new PointShape(100, -100), null, null, out _, out _, out dist, out bearing);
            Assert.Equal(135, bearing, 9);
            AisCalculations.CalculateCPA_DLS(own, null, null, new PointShape(-100, -100), null, null, out _, out _, out dist, out bearing);
            Assert.Equal(225, bearing, 9);
            Assert.Equal(141.421356, dist, 6);
        }

        /// <summary>Own ship at 10.5 E 54 N steering north at 10 kn, against a target.</summary>
        private static (double Tcpa, double Cpa, bool Valid, double Range, double Brg) Approach(
            double lon, double lat, double? speed, double? course)
        {
            // Own speed is 10 kn on course 0. Cpa is compared in metres (hence the division by
            // 1852), while Range is compared directly in nautical miles.
            AisCalculations.CalculateCPA_OCPN(new Coordinate(10.5, 54.0), 10, 0, new Coordinate(lon, lat), speed, course,
                out double tcpa, out double cpa, out bool valid, out double range, out double brg);
            return (tcpa, cpa, valid, range, brg);
        }

        [Fact]
        public void FindsClosestApproachOfHeadOnAndCrossingTargets()
        {
            // Head-on, 3 NM ahead, closing at 20 kn: they meet after 0.15 h.
            var headOn = Approach(10.5, 54.05, 10, 180);
            Assert.True(headOn.Valid);
            Assert.Equal(0.15, headOn.Tcpa, 3);
            Assert.Equal(0, headOn.Cpa / 1852, 2);
            Assert.Equal(3.0, headOn.Range, 1);
            Assert.Equal(0, headOn.Brg, 3);

            // 3 NM east and 2 NM north, steering west at 10 kn: relative motion (-10, -10) kn from (3, 2) NM,
            // closest after (3 * 10 + 2 * 10) / 200 = 0.25 h at (0.5, -0.5) NM = 0.707 NM; range √13 = 3.606 NM at 56.3°.
            var crossing = Approach(10.5 + 3 / (60 * Math.Cos(54 * Math.PI / 180)), 54 + 2 / 60.0, 10, 270);
            Assert.True(crossing.Valid);
            Assert.Equal(0.25, crossing.Tcpa, 3);
            Assert.Equal(0.71, crossing.Cpa / 1852, 2);
            Assert.Equal(3.61, crossing.Range, 2);
            Assert.Equal(56.3, crossing.Brg, 1);
        }

        [Fact]
        public void GivesNoClosestApproachForRecedingOrUnknownTargets()
        {
            // 3 NM ahead on the same course but faster: drawing apart.
            var receding = Approach(10.5, 54.05, 12, 0);
            Assert.False(receding.Valid);
            Assert.True(receding.Tcpa < 0);
            // When Tcpa is negative, the results are Valid false and Cpa NaN, yet Range is still
            // filled.
            Assert.True(double.IsNaN(receding.Cpa));
            Assert.Equal(3.0, receding.Range, 1);

            // Either a missing speed or a missing course alone makes both Cpa and Range NaN.
            foreach (var unknown in new[] { Approach(10.5, 54.05, null, 180), Approach(10.5, 54.05, 10, null) })
            {
                Assert.False(unknown.Valid);
                Assert.True(double.IsNaN(unknown.Cpa));
                Assert.True(double.IsNaN(unknown.Range));
            }
        }
    }
}
