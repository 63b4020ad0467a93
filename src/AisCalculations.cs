/*
 * Computes collision-avoidance figures between own ship and one target: time and distance of
 * closest approach, range and bearing. Two independent methods do this. One works on planar
 * PointShape coordinates and the other on latitude/longitude Coordinate values, and they share
 * only the minSpeed threshold and the logger. Both return every result through out parameters and
 * use NaN for any value that could not be computed. The PointShape method also calls the private
 * bearing helper.
 */
using System;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx;
using ThinkGeo.MapSuite.Core;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public static class AisCalculations
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        static private double minSpeed = 0.0000001;   // 180*60*0.0000001=0.001m ~ 0.1cm
        /// <summary>
        /// Treats X as east and Y as north, with courses in degrees clockwise from north; X and Y
        /// must be metres for tcpa to come out in hours before it is scaled to seconds. TCPA is t =
        /// −(Δp·Δv)/|Δv|², where Δ means own minus target, and CPA is the separation at that t.
        /// Example: own at (0,0) on course 0 at 1 kn, target at (0,3704) on course 180 at 1 kn
        /// gives Δp=(0,−3704) and Δv≈(0,3704) m/h. So tcpa = 1 h, reported as 3600 s, and cpa ≈ 0.
        /// </summary>
        static public void CalculateCPA_DLS(PointShape gpsPosition, double? gpsSpeed, double? gpsCourse,
            PointShape targetPosition, double? targetSpeed, double? targetCourse, out double tcpa, out double cpa,
            out double dist, out double bearing)
        {
            bool cpaNotValid = false;
            if (gpsPosition == null || gpsSpeed == null || gpsCourse == null)
            {
                cpaNotValid = true;
            }
            if (targetPosition == null || targetSpeed == null || targetCourse == null)
            {
                cpaNotValid = true;
            }

            // A comparison with a null speed is false, so this test only catches two nearly
            // stationary ships; null inputs are flagged by the checks above.
            if (gpsSpeed < minSpeed && targetSpeed < minSpeed)
            {
                cpaNotValid = true;
            }

            // return cpa and tcpa with default values
            if (cpaNotValid)
            {
                cpa = double.NaN;
                tcpa = double.NaN;
            }
            else
            {
                // Multiplying speed by 1852, the metres in a nautical mile, turns knots into
                // metres per hour; sine gives the east part and cosine the north part of a compass
                // course.
                double gpsEastCompenent = Math.Sin(gpsCourse.Value * Math.PI / 180) * gpsSpeed.Value * 1852;
                double gpsNorthComponent = Math.Cos(gpsCourse.Value * Math.PI / 180) * gpsSpeed.Value * 1852;
                double targetEastCompenent = Math.Sin(targetCourse.Value * Math.PI / 180) * targetSpeed.Value * 1852;
                double targetNorthCompenent = Math.Cos(targetCourse.Value * Math.PI / 180) * targetSpeed.Value * 1852;
                // Squared length of the relative velocity (own minus target), which is zero when
                // both ships move with identical velocity.
                double denominator =
                            gpsEastCompenent*gpsEastCompenent + targetEastCompenent*targetEastCompenent - 2*gpsEastCompenent*targetEastCompenent
                            + gpsNorthComponent*gpsNorthComponent + targetNorthCompenent*targetNorthCompenent - 2*gpsNorthComponent*targetNorthCompenent;

                if (denominator != 0)
                {
                    tcpa = (-gpsPosition.X * gpsEastCompenent - targetPosition.X * targetEastCompenent + gpsPosition.X * targetEastCompenent + targetPosition.X * gpsEastCompenent
                        - gpsPosition.Y * gpsNorthComponent - targetPosition.Y * targetNorthCompenent + gpsPosition.Y * targetNorthCompenent + targetPosition.Y * gpsNorthComponent)
                        / denominator;
                }
                else
                {
                    // With identical velocities the gap never changes, so tcpa 0 makes cpa equal
                    // to the current separation.
                    tcpa = 0;
                }
                // A negative tcpa puts the closest point in the past, so both cpa and tcpa become
                // NaN.
                if (tcpa >= 0)
                {
                    cpa = Math.Sqrt(((gpsPosition.X + tcpa * gpsEastCompenent - (targetPosition.X + tcpa * targetEastCompenent))
                        * (gpsPosition.X + tcpa * gpsEastCompenent - (targetPosition.X + tcpa * targetEastCompenent)))
                        + ((gpsPosition.Y + tcpa * gpsNorthComponent - (targetPosition.Y + tcpa * targetNorthCompenent))
                        * (gpsPosition.Y + tcpa * gpsNorthComponent - (targetPosition.Y + tcpa * targetNorthCompenent))));
                    tcpa = tcpa * 60 * 60;   // hour to seconds
                }
                else
                {
                    cpa = double.NaN;
                    tcpa = double.NaN;
                }
            }

            // Range and bearing are filled whenever both positions exist, even if the CPA inputs
            // were flagged invalid.
            if (gpsPosition != null && targetPosition != null)
            {
                dist = Math.Abs(gpsPosition.GetDistanceTo(targetPosition, GeographyUnit.Meter, DistanceUnit.Meter));
                bearing = GetAngleFromTwoVertices(gpsPosition, targetPosition);
            }
            else
            {
                dist = double.NaN;
                bearing = double.NaN;
            }
            
            return;
        }

        /// <summary>
        /// Uses a flat-earth approximation around own ship: the target offset becomes metres, and
        /// the two courses give a relative velocity Δv (own minus target). Then tcpa =
        /// (Δp·Δv)/|Δv|², where Δp is target minus own. Both ships are moved along their courses
        /// for tcpa, and the CPA is the haversine distance between the moved positions. cpaValid
        /// becomes true only in that last step. Unlike CalculateCPA_DLS, tcpa is not converted to
        /// seconds.
        /// </summary>
        static public void CalculateCPA_OCPN(Coordinate gpsCoord,  double? gpsSpeed, double? gpsCourse,
            Coordinate targetCoord, double? targetSpeed, double? targetCourse, out double tcpa, out double cpa, 
            out bool cpaValid, out double range, out double brg)
        {
            logger.Trace("start");

            // Every output is set before any early return, so anything not computed reaches the
            // caller as NaN or false.
            range = double.NaN;
            brg = double.NaN;

            cpa = double.NaN;
            tcpa = double.NaN;
            cpaValid = false;

            // validate input params
            bool cpaNotValid = false;
            if (gpsCoord == null || gpsSpeed == null || gpsCourse == null)
            {
                cpaNotValid = true;
            }
            if (targetCoord == null || targetSpeed == null || targetCourse == null)
            {
                cpaNotValid = true;
            }
            
            if (cpaNotValid)
            {
                logger.Trace("skip CPA calculation, not valid data");
                logger.Trace("end");
                
                return;
            }

            logger.Trace("CPA calculation");
            
            range = DistanceConverter.MetersToMiles((gpsCoord.DistanceHaversine(targetCoord)) * 1000);
            brg = gpsCoord.Bearing(targetCoord);
            
            double cog = gpsCourse ?? 0;
            double cogTarget = targetCourse ?? 0;

            // A NaN own course is tolerated only for a near-stationary own ship, where course 0 is
            // substituted. A moving ship with NaN course, or a NaN speed, returns with range and
            // bearing filled but CPA unset.
            if (gpsCourse == null || double.IsNaN(gpsCourse.Value))
            {
                if (gpsSpeed == null || double.IsNaN(gpsSpeed.Value))
                {
                    return;
                }
                if ((gpsSpeed < minSpeed))
                {
                    cog = 0;
                }
                else
                {
                    return;
                }
            }
            
            double speedMhGps = WELNEVEL.NAVIS.Commons.SpeedConverter.KnotsToMh(gpsSpeed.Value);
            double speedMhTarget = WELNEVEL.NAVIS.Commons.SpeedConverter.KnotsToMh(targetSpeed.Value);
            if ((speedMhGps < 0.000001) && (speedMhTarget < 0.000001))
            {
                cpaValid = false;
                return;
            }

            // Degrees times 60 gives arc minutes, and each minute counts as 1852 m. The east
            // offset is scaled by cos(own latitude) because meridians converge. Example: a target
            // 0.01° north lies 0.01·60·1852 = 1111.2 m away.
            double east =
                    (targetCoord.Longitude - gpsCoord.Longitude) * 60 * 1852;
            double north =
                    (targetCoord.Latitude - gpsCoord.Latitude)  * 60 * 1852;
            double predx =
                    (east) * Math.Cos(gpsCoord.Latitude * Math.PI / 180);
            double predy=
                    (north);

            // Subtracting a compass course from 90 gives an angle counter-clockwise from east, so
            // cosine yields the east component and sine the north component.
            double dcogr = 90 - (cog);
            double sa0 = Math.Cos((dcogr) * Math.PI / 180.0);
            double sa1 = Math.Sin((dcogr) * Math.PI / 180.0);

            double dcogrt = 90 - (cogTarget);
            double va0 = Math.Cos((dcogrt) * Math.PI / 180.0);
            double va1 = Math.Sin((dcogrt) * Math.PI / 180.0);

            double sa = speedMhGps * sa0 - speedMhTarget * va0;
            double sb = speedMhGps * sa1 - speedMhTarget * va1;
            double d1 = sa * sa + sb * sb;

            // A near-zero relative speed sets tcpa to 0, which then fails the tcpa > 0 test, so
            // cpa stays NaN instead of taking the current range.
            if (Math.Abs(d1) < 0.000001)
                tcpa = 0.0;
            else
                tcpa = (sa * predx + sb * predy) / d1;

            if (tcpa > 0)
            {
                // The product of speed and tcpa is passed to MilesToMeters as a distance in miles,
                // and each ship is moved that far along its own course.
                Coordinate projGps = gpsCoord.TranslateByDegree(DistanceConverter.MilesToMeters((gpsSpeed.Value * tcpa)), cog);
                Coordinate projTarget = targetCoord.TranslateByDegree(DistanceConverter.MilesToMeters((targetSpeed.Value * tcpa)), cogTarget);
                cpa = (projGps.DistanceHaversine(projTarget))*1000; // in meters
                cpaValid = true;
            }

            logger.Trace("end");
        }

        // find angle
        private static double GetAngleFromTwoVertices(PointShape B, PointShape C)
        {
            // Returns the compass bearing from B to C in degrees, 0 at north and clockwise, in
            // [0,360), with X as east and Y as north. The atan of the slope gives an angle from
            // the x-axis in (−90°,90°). East of B the bearing is 90 minus that angle, and west of
            // B it is 270 minus it. Example: dx = −1 and dy = 1 give atan −45°, so the bearing is
            // 270 + 45 = 315.
            double angle = 0.0f;
            double dy = (C.Y - B.Y);
            double dx = (C.X - B.X);
            double gradient = dy / dx; // slope of line
            double atan = Math.Atan(gradient);
            if (C.X > B.X)
            {
                angle = 90 - (atan * 57.29577951308232); // 180 / Pi
            }
            else if (C.X < B.X)
            {
                angle = 270 - (atan * 57.29577951308232);
            }
            else 
            {
                // Here dx is zero, so the slope result is unused and the bearing comes from dy
                // alone; identical points keep 0.
                if (C.Y > B.Y)
                    angle = 0;
                if (C.Y < B.Y)
                    angle = 180;
            } 

            return angle;
        }

    } // class
} // namespace
