/*
 * Holds the decoded fields of one AIS vessel report and converts raw integer message values into
 * usable units. Each Set…FromNmea method maps the field's reserved "not available" code to null
 * and otherwise rescales the value. The private Check… helpers test for that code by exact
 * equality.
 */
using System;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class AisObjectData
    {
        public int MsgId;
        public int MmsiNbr;
        public Char Channel;
        public AisClassType AisClass;
        public double? Lat;
        public double? Lon;
        public double? Sog;
        public int? Heading;
        public double? Cog;
        public NavStatus NavStatus;
        public ShipAndCargoClassification ShipAndCargo;
        public string CallSign;
        public string Name;
        public string Destination;
        public int EtaMonth;
        public int EtaDay;
        public int EtaHour;
        public int EtaMinute;
        public int DimA;
        public int DimB;
        public int DimC;
        public int DimD;
        public double? Draught;
        public int? Rot;
        public PosFixTypes PosFixType;
        public Int32 Utc;
        public Int32 Dte;
        public int ImoNbr;
        public int AisVersion;

        /// <summary>
        /// Position, speed and course start as null, which marks them unknown until a message sets
        /// them.
        /// </summary>
        public AisObjectData()
        {
            this.Lat = null;
            this.Lon = null;
            this.Cog = null;
            this.Sog = null;
            NavStatus = NavStatus.Not_defined; // no data about status
            AisClass = AisClassType.Class_A;   // by default class A assumed
        }
     
        public void SetDraughtFromNmea(int val)
        {
            // A raw 0 marks an unknown draught; other values are tenths, so 75 becomes 7.5.
            Draught = CheckDblValueNotAvailable(val, 0);
            if (Draught != null)
            {
                Draught /= 10.0;
            }
            else
            {
                Draught = null;
            }
        }

        public void SetSogFromNmea(int val)
        {
            // 1023 means speed not available; otherwise the value is in tenths, so 125 gives 12.5.
            Sog = CheckDblValueNotAvailable(val, 1023);
            if (Sog != null)
            {
                Sog /= 10.0;
            }
        }

        public void SetCogFromNmea(int val)
        {
            // 3600 means course not available; otherwise a raw 2705 gives 270.5 degrees.
            Cog = CheckDblValueNotAvailable(val, 3600);
            if (Cog != null)
            {
                Cog /= 10.0;
            }
        }

        public void SetRotFromNmea(int val)
        {
            // Only -128 counts as unknown; any other rate is stored without scaling.
            Rot = CheckIntValueNotAvailable(val, -128);
        }

        public void SetHeadingFromNmea(int val)
        {
            // 511 marks an unknown heading; other values are kept unchanged.
            Heading = CheckIntValueNotAvailable(val, 511);
        }

        public void SetNavStatusFromNmea(int val)
        {
            try
            {
                // The raw number is cast directly to the NavStatus enum.
                NavStatus = (NavStatus)val;
            }
            catch (Exception)
            {
                // value is undefined or has been out of range
                NavStatus = NavStatus.Not_defined;
            }
        }

        /// <summary>
        /// Raw coordinates are in 1/600000 degree, so dividing by 600000 gives degrees; for
        /// example, 30000000 becomes 50.0. The 181° and 91° codes are compared in the same raw
        /// units.
        /// </summary>
        public void SetLonLatFromNmea(double lon, double lat)
        {
            // lon=181 lat=91 indicates, that value is not available
            Lon = CheckDblValueNotAvailable(lon, 181.0 * 600000.0);
            if (Lon != null)
            {
                Lon /= 600000.0;
            }
            Lat = CheckDblValueNotAvailable(lat, 91.0 * 600000.0);
            if (Lat != null)
            {
                Lat /= 600000.0;
            }
        }


        /// <summary>
        /// Check if value is not available , should be converted to null
        /// </summary>
        private double? CheckDblValueNotAvailable(double val, double valueNotAvailable)
        {
            return (val != valueNotAvailable) ? val : (double?)null;
        }

        /// <summary>
        /// Picked by the int setters; the value is widened to double only when it differs from the
        /// code.
        /// </summary>
        private double? CheckDblValueNotAvailable(int val, int valueNotAvailable)
        {
            return (val != valueNotAvailable) ? Convert.ToDouble(val) : (double?)null;
        }

        private int? CheckIntValueNotAvailable(int val, int valueNotAvailable)
        {
            return (val != valueNotAvailable) ? val : (int?)null;
        }
      
    } // class
} // namespace
