using NLog;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class AisTargets : DispatchingObservableCollection<AisTargetInfo>
    {

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public bool IsAnyCollisionWarning = false;

        public bool CalculateCPA(AisTargetInfo target, Coordinate gpsCoord, double gpsSpeed, double gpsCourse, int maxAisTargetAge)
        {
           if (target.CurrentAge.TotalSeconds > maxAisTargetAge)
            {
                target.SetIsObsolete();
            }

            double nmCpa;
            double hoursTcpa;
            double bearing;
            double distance;
            if (gpsCoord != null && target.Lon != null && target.Lat != null)
            {
                var targetCoord = new Coordinate((double)target.Lon, (double)target.Lat);
                bool cpaComputeException = false;
                AisCalculations.CalculateCPA_OCPN(gpsCoord, gpsSpeed, gpsCourse, targetCoord, target.Sog, target.Cog, out hoursTcpa, out nmCpa, out cpaComputeException, out distance, out bearing);

            } else {
                bearing = double.NaN;
                distance = double.NaN;
                nmCpa = double.NaN;
                hoursTcpa = double.NaN;
            }
            target.SetCpaTcpa(nmCpa, hoursTcpa * 60 * 60);
            target.SetBearing(DistanceConverter.MilesToMeters(distance), bearing);

            target.UpdateAgeLeft();
            return target.CollisionWarning;
        }
        public bool CalculateCPA(Coordinate gpsCoord, double gpsSpeed, double gpsCourse, int maxAisTargetAge, int i)
        {
            var cpaTcpaChanged = CalculateCPA(this[i], gpsCoord, gpsSpeed, gpsCourse, maxAisTargetAge);
            UpdateItem(i, this[i]);
            return cpaTcpaChanged;
        }

    }
}
