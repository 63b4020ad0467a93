/*
 * Holds the AIS targets on display and refreshes each one's obsolescence, CPA/TCPA, bearing and
 * distance against own ship's position, speed and course. The index overload computes for the item
 * at that index, then writes it back through UpdateItem so that bound views receive a replace
 * notification.
 */
using NLog;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class AisTargets : DispatchingObservableCollection<AisTargetInfo>
    {

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public bool IsAnyCollisionWarning = false;

        /// <summary>
        /// Marks the target obsolete once it is older than maxAisTargetAge seconds, but still
        /// computes its values. Without both own and target position, all four results are NaN.
        /// TCPA arrives in hours and is stored in seconds, e.g. 0.25 h becomes 900 s, and distance
        /// goes through MilesToMeters. Returns the warning state after SetCpaTcpa has applied the
        /// new values.
        /// </summary>
        public bool CalculateCPA(AisTargetInfo target, Coordinate gpsCoord, double gpsSpeed, double gpsCourse, int maxAisTargetAge)
        {
           if (target.CurrentAge.TotalSeconds > maxAisTargetAge)
            {
                target.SetIsObsolete();
            }

            double metersCpa;
            double hoursTcpa;
            double bearing;
            double distance;
            if (gpsCoord != null && target.Lon != null && target.Lat != null)
            {
                var targetCoord = new Coordinate((double)target.Lon, (double)target.Lat);
                bool cpaValid = false;
                AisCalculations.CalculateCPA_OCPN(gpsCoord, gpsSpeed, gpsCourse, targetCoord, target.Sog, target.Cog, out hoursTcpa, out metersCpa, out cpaValid, out distance, out bearing);

            } else {
                bearing = double.NaN;
                distance = double.NaN;
                metersCpa = double.NaN;
                hoursTcpa = double.NaN;
            }
            target.SetCpaTcpa(metersCpa, hoursTcpa * 60 * 60);
            target.SetBearing(DistanceConverter.MilesToMeters(distance), bearing);

            target.UpdateAgeLeft();
            return target.CollisionWarning;
        }
        public bool CalculateCPA(Coordinate gpsCoord, double gpsSpeed, double gpsCourse, int maxAisTargetAge, int i)
        {
            var isCollisionWarning = CalculateCPA(this[i], gpsCoord, gpsSpeed, gpsCourse, maxAisTargetAge);
            UpdateItem(i, this[i]);
            return isCollisionWarning;
        }

    }
}
