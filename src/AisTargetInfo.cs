/*
 * Holds the live state of one AIS target and merges each decoded AIS message into change-notifying
 * properties. UpdateAisData picks a SetMsg…Data method by message id. That method copies only the
 * fields its message carries, reprojects the target when both latitude and longitude are known,
 * and stamps the update time. SetCpaTcpa and SetBearing take values computed by callers, and
 * UpdateAgeLeft turns elapsed time into a remaining-life percentage. UpdateMapElement then copies
 * the whole state into MapElement, which must already be assigned by the time a position exists.
 */
namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using WELNEVEL.NAVIS.Commons;
    using WELNEVEL.SystemEx;
    using WELNEVEL.SystemEx.Localization;
    using MapSuiteEx.ProjectionExtensions;
    using ThinkGeo.MapSuite.Core;
    using ThinkGeo.MapSuite.WpfDesktopEdition;

    /// <summary>
    /// The wrapper properties read and write the base members and raise PropertyChanged only when
    /// the value actually changes, so a UI bound to this object refreshes just the fields that
    /// moved.
    /// </summary>
    public class AisTargetInfo : AisObjectData, INotifyPropertyChanged
    {
        /// <summary>
        /// Plugin settings read for the speed-vector prediction time, the CPA/TCPA warning
        /// thresholds, the maximum target age and the symbol size. It is set once in the
        /// constructor and used without a null check.
        /// </summary>
        AisPluginProperties _properties;

        // Fields and unfed properties

        private DateTime latestUpdate;

        /// <summary>
        /// Remaining life as an integer percentage from 0 to 100, computed only by UpdateAgeLeft;
        /// it stays 0 until the first call.
        /// </summary>
        private int ageLeft;

        /// <summary>
        /// Geographic longitude/latitude of the last fix, kept unprojected so the speed vector can
        /// be translated in degrees before projection.
        /// </summary>
        private Coordinate coordinate;

        /// <summary>
        /// Projected map point, null until the first message carrying both latitude and longitude;
        /// while it is null, UpdateMapElement does nothing.
        /// </summary>
        private PointShape position;

        private bool isObsolete;

        private bool isImmortal;

        // MMSI number - primary key
        public new int MmsiNbr
        {
            // The property hides the base member rather than overriding it, so writes made through
            // an AisObjectData reference go straight to the base value and raise no event. MmsiNbr
            // also raises NameOrMmsi because that text falls back to the MMSI.
            get { return base.MmsiNbr; }
            set
            {
                if (base.MmsiNbr != value)
                {
                    base.MmsiNbr = value;
                    this.NotifyPropertyChanged("MmsiNbr");
                    this.NotifyPropertyChanged("NameOrMmsi");
                }
            }
        }

        // Channel
        public new char Channel
        {
            get { return base.Channel; }
            set
            {
                if (base.Channel != value)
                {
                    base.Channel = value;
                    this.NotifyPropertyChanged("Channel");
                }
            }
        }

        // AIS Class (A/B)
        public new AisClassType AisClass
        {
            get { return base.AisClass; }
            set
            {
                if (base.AisClass != value)
                {
                    base.AisClass = value;
                    this.NotifyPropertyChanged("AisClass");
                }
            }
        }

        // Lat
        public new double? Lat
        {
            get { return base.Lat; }
            set
            {
                // Nullable comparison: null against a number counts as a change, while two nulls
                // are equal and raise nothing.
                if (base.Lat != value)
                {
                    base.Lat = value;
                    this.NotifyPropertyChanged("Lat");
                }
            }
        }

        // Lon
        public new double? Lon
        {
            get { return base.Lon; }
            set
            {
                if (base.Lon != value)
                {
                    base.Lon = value;
                    this.NotifyPropertyChanged("Lon");
                }
            }
        }

        // SOG
        public new double? Sog
        {
            get { return base.Sog; }
            set
            {
                if (base.Sog != value)
                {
                    base.Sog = value;
                    this.NotifyPropertyChanged("Sog");
                }
            }
        }

        // COG (decimal)
        public new double? Cog
        {
            get { return base.Cog; }
            set
            {
                if (base.Cog != value)
                {
                    base.Cog = value;
                    this.NotifyPropertyChanged("Cog");
                }
            }
        }

        // Heading
        public new int? Heading
        {
            get { return base.Heading; }
            set
            {
                if (base.Heading != value)
                {
                    base.Heading = value;
                    this.NotifyPropertyChanged("Heading");
                }
            }
        }

        // NavigationStatus (enum: underway, at anchor...)
        public new NavStatus NavStatus
        {
            get { return base.NavStatus; }
            set
            {
                if (base.NavStatus != value)
                {
                    base.NavStatus = value;
                    this.NotifyPropertyChanged("NavStatus");
                }
            }
        }

        // Ship&Cargo (enum)
        public new ShipAndCargoClassification ShipAndCargo
        {
            get { return base.ShipAndCargo; }
            set
            {
                if (base.ShipAndCargo != value)
                {
                    base.ShipAndCargo = value;
                    this.NotifyPropertyChanged("ShipAndCargo");
                }
            }
        }

        // Ship's name
        public new string Name
        {
            get { return base.Name; }
            set
            {
                if (base.Name != value)
                {
                    base.Name = value;
                    this.NotifyPropertyChanged("Name");
                    this.NotifyPropertyChanged("NameOrMmsi");
                }
            }
        }

        public string NameOrMmsi
        {
            get
            {
                // Fallback order is name, then call sign, then the MMSI digits; a whitespace-only
                // name or call sign is treated as missing.
                return string.IsNullOrWhiteSpace(Name) ? (string.IsNullOrWhiteSpace(CallSign) ? MmsiNbr.ToString() : CallSign) : Name;
            }
        }

        public string CpaTcpaFormated
        {
            get
            {
                // Empty unless both CPA and TCPA are set. Otherwise the localised format receives
                // the CPA passed through DistanceConverter as the first argument and the TCPA
                // TimeSpan as the second.
                return Cpa.HasValue && Tcpa.HasValue ? string.Format(
                        ATranslator<TH>.Localise("c_cpa_tcpa_format"),
                        new DistanceConverter().Convert(Cpa.Value, null, null, null),
                        Tcpa) : string.Empty;
            }
        }

        public string CallSign
        {
            get { return base.CallSign; }
            set
            {
                if (base.CallSign != value)
                {
                    base.CallSign = value;
                    this.NotifyPropertyChanged("CallSign");
                    this.NotifyPropertyChanged("NameOrMmsi");
                }
            }
        }

        public string Destination
        {
            get { return base.Destination; }
            set
            {
                if (base.Destination != value)
                {
                    base.Destination = value;
                    this.NotifyPropertyChanged("Destination");
                }
            }
        }

        public double? Draught
        {
            get { return base.Draught; }
            set
            {
                if (base.Draught != value)
                {
                    base.Draught = value;
                    this.NotifyPropertyChanged("Draught");
                }
            }
        }

        public int? Rot
        {
            get { return base.Rot; }
            set
            {
                if (base.Rot != value)
                {
                    base.Rot = value;
                    this.NotifyPropertyChanged("Rot");
                }
            }
        }

        public int ImoNbr
        {
            get { return base.ImoNbr; }
            set
            {
                if (base.ImoNbr != value)
                {
                    base.ImoNbr = value;
                    this.NotifyPropertyChanged("ImoNbr");
                }
            }
        }

        /// <summary>
        /// These three are plain auto-properties with no notification of their own; SetCpaTcpa
        /// assigns them and raises the events.
        /// </summary>
        public bool TcpaCpaAvailable { get; set; }

        public TimeSpan? Tcpa { get; set; }

        public int? Cpa { get; set; }

        public DateTime LatestUpdate
        {
            get { return this.latestUpdate; }
            private set { this.latestUpdate = value; }
        }

        public TimeSpan CurrentAge
        {
            // Read from the local clock on every access. Before the first stamp, LatestUpdate is
            // DateTime.MinValue, so the age is enormous and UpdateAgeLeft yields 0.
            get { return DateTime.Now.Subtract(this.LatestUpdate); }
        }

        public int AgeLeft 
        {
            get { return ageLeft; }
            private set { ageLeft = value; }
        }

        public Coordinate Coordinate
        {
            // Set only together with Position in SetPosition, so the two always describe the same
            // fix.
            get { return this.coordinate; }
            private set { this.coordinate = value; }
        }

        /// <summary>
        /// PointShape object in the map spatial reference
        /// </summary>
        public PointShape Position
        {
            get { return this.position; }
            private set { this.position = value; }
        }

        /// <summary>
        /// Distance and Bearing are filled by SetBearing, which also nulls them when given NaN.
        /// </summary>
        public int? Distance { get; set; }

        public double? Bearing { get; set; }

        public bool IsObsolete
        {
            // The setter raises no event; SetIsObsolete and SetLastUpdateTime set this field and
            // notify.
            get { return this.isObsolete; }
            set { this.isObsolete = value; }
        }

        public bool IsImmortal
        {
            get { return this.isImmortal; }
            set { this.isImmortal = value; }
        }

        /// <summary>
        /// Recomputed on every SetCpaTcpa call from the plugin's CPA and TCPA limits.
        /// </summary>
        public bool CollisionWarning { get; set; }

        /// <summary>
        /// Rebuilt by SetMsg5Data from the month, day, hour and minute fields, or null when they do
        /// not form a valid date.
        /// </summary>
        public DateTime? Eta { get; private set; }

        /// <summary>
        /// Length and Beam are sums of the reference-point dimensions, updated only when at least
        /// one summand is positive.
        /// </summary>
        public int? Length { get; private set; }

        public int? Beam { get; private set; }

        // Relative to the map spatial reference only
        public AISTargetElement MapElement { get; set; }

        // Constructor

        public AisTargetInfo(AisPluginProperties properties)
        {
            // A fresh target has no position, CPA, bearing or size. The MinValue timestamp makes
            // it read as maximally old until the first message calls SetLastUpdateTime.
            _properties = properties;
            this.Tcpa = null;
            this.Cpa = null;
            this.TcpaCpaAvailable = false;
            this.Distance = null;
            this.Bearing = null;
            this.IsObsolete = false;
            this.IsImmortal = false;
            this.Length = null;
            this.Beam = null;
            this.LatestUpdate = DateTime.MinValue;
        }

        ~AisTargetInfo()
        {
        }

        // Methods
        public void UpdateMapElement(int mapSRS, MapArguments mapArgs, bool labelsVisible, bool speedVectorsVisible, bool headingVisible, bool passTrackVisible)
        {
            // Without a projected fix there is nothing to draw, so the whole update is skipped and
            // MapElement keeps its previous values.
            if (this.Position != null)
            {
                // 0. link to target info
                this.MapElement.TargetInfo = this;

                // 1. Mmsi
                this.MapElement.Mmsi = this.MmsiNbr;

                // 2. Position & PassTrack
                this.MapElement.Position = this.Position;
                // Each call made while the pass track is visible appends the current position with
                // the current time. Positions received while it is hidden are not recorded.
                this.MapElement.IsPassTrackVisible = passTrackVisible;
                if (passTrackVisible)
                    this.MapElement.PassTrack.AddPosition(this.Position, DateTime.Now, mapArgs);

                // 3. Lost signal?
                this.MapElement.IsLostSignal = IsObsolete;

                // 4. SpeedVector & Moving
                double distance;
                Coordinate endCoord;
                PointShape endPosition;
                // A speed vector is drawn only for a positive SOG with a known COG; a stationary
                // or COG-less target gets no end point and is marked not moving.
                if (this.Sog.HasValue && this.Cog.HasValue && this.Sog.Value > 0)
                {
                    // SOG per hour is converted to metres, divided by 60 to get metres per minute,
                    // then multiplied by the prediction time. With a prediction time of 6, the
                    // vector covers one tenth of the hourly distance.
                    distance = DistanceConverter.MilesToMeters(this.Sog.Value) / 60 * _properties.CogPredictionTime;
                    // The end point is computed geographically from the unprojected coordinate
                    // along COG. It is then projected from 4326 into the map reference so it lines
                    // up with Position.
                    endCoord = this.Coordinate.TranslateByDegree(distance, this.Cog.Value);
                    endPosition = new PointShape(endCoord.Longitude, endCoord.Latitude);
                    endPosition.ProjectMe(4326, mapSRS);
                    this.MapElement.SpeedVectorEndPoint = endPosition;
                    this.MapElement.IsMoving = true;
                }
                else
                {
                    this.MapElement.SpeedVectorEndPoint = null;
                    this.MapElement.IsMoving = false;
                }

                // 5. CPA/TCPA
                if (this.Cpa.HasValue && this.Tcpa.HasValue)
                {
                    this.MapElement.Cpa = this.Cpa.Value;
                    this.MapElement.Tcpa = this.Tcpa.Value;
                }
                else
                {
                    // Sentinels for no CPA/TCPA: a negative distance and the largest TimeSpan.
                    this.MapElement.Cpa = -1;
                    this.MapElement.Tcpa = TimeSpan.MaxValue;
                }

                // 6. IsHeadingAvailable & Image Heading (Ship's heading or COG)
                this.MapElement.IsHeadingAvailable = false;
                // COG stands in for heading only when heading is missing and COG is above 0. For
                // example, heading null with COG 90 gives 90; heading 45 with COG 90 gives 45;
                // heading null with COG 0 leaves heading unavailable.
                if (!this.Heading.HasValue && this.Cog.HasValue && this.Cog > 0)
                {
                    this.MapElement.HeadingAngle = this.Cog.Value;
                    this.MapElement.IsHeadingAvailable = true;
                }
                else if (this.Heading.HasValue)
                {
                    this.MapElement.HeadingAngle = this.Heading.Value;
                    this.MapElement.IsHeadingAvailable = true;
                }

                if (this.MapElement.IsHeadingAvailable)
                {
                    // A positive ROT flags a starboard turn and a negative one a port turn; zero
                    // or missing ROT gives ahead. When no heading is available, the previous flag
                    // is left as it was.
                    if (this.Rot.HasValue && this.Rot.Value != 0)
                        MapElement.HeadingFlag = (this.Rot.Value > 0) ? AISTargetElement.HeadingFlagDirection.Starboard : AISTargetElement.HeadingFlagDirection.Port;
                    else
                        MapElement.HeadingFlag = AISTargetElement.HeadingFlagDirection.Ahead;
                }

                // 7. IsLargeSize
                this.MapElement.IsLargeSize = _properties.LargeSizeSymbol;

                // 8. Label (ship name/mmsi + MTA/CPA)
                this.MapElement.VesselName = $"{NameOrMmsi} ({ATranslator<TH>.Localise("AIS_" + Enum.GetName(typeof(AisClassType), AisClass))})";
                // VesselName uses the localisation key formed from "AIS_" plus the class enum
                // name. The label adds the last update time as H:mm and, on a second line, the
                // CPA/TCPA text only when it is not empty.
                string cpaTcpa = string.IsNullOrEmpty(CpaTcpaFormated) ? string.Empty : "\n" + CpaTcpaFormated;
                this.MapElement.Label = $"{MapElement.VesselName} - { LatestUpdate:H:mm}{ cpaTcpa}";

                // 10. IsAton
                this.MapElement.IsBaseOrAton = this.AisClass == AisClassType.Base || this.AisClass == AisClassType.ATON;

                // 11. NavStatus
                this.MapElement.NavStatus = this.NavStatus;

                // 12. Ship&Cargo
                this.MapElement.ShipAndCargo = this.ShipAndCargo;

                // 13. Sog
                if (this.Sog.HasValue)
                    MapElement.Sog = this.Sog.Value;

                // 14. Cog
                if (this.Cog.HasValue)
                    MapElement.Cog = this.Cog.Value;

                // 15. LastMsgTime
                MapElement.LatestMsgTime = this.LatestUpdate;

                // 16. Dimension
                if (this.DimA > 0)
                {
                    // Written only when DimA is positive, otherwise the previous text stays. A
                    // null Length or Beam formats as an empty part of the string.
                    this.MapElement.Dimension = string.Format("{0} x {1}", Length, Beam);
                }

                //17.
                if (labelsVisible) MapElement.IsLabelVisible = true;

                //18.
                MapElement.IsDangerous = this.CollisionWarning;

                //19.
                MapElement.IsHeadingVisible = headingVisible;

                //20
                MapElement.IsSpeedVectorVisible = speedVectorsVisible;

                //21. visibility
                this.MapElement.TargetVisibility = Visibility.Visible;

                //22. Always notify MapElement change since it is an embedded field
                NotifyPropertyChanged("MapElement");
            }
        }

        // Event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Position report handling: updates position, speed, heading, course, ROT and navigation
        /// status, then repositions and stamps the time. The outer inequality checks only skip
        /// setter calls that would themselves compare and do nothing.
        /// </summary>
        public void SetMsg123Data(AisObjectData aisData, int mapSRS)
        {
            if (this.Lat != aisData.Lat)
            {
                this.Lat = aisData.Lat;
            }

            if (this.Lon != aisData.Lon)
            {
                this.Lon = aisData.Lon;
            }

            if (this.Sog != aisData.Sog)
            {
                this.Sog = aisData.Sog;
            }

            if (this.Heading != aisData.Heading)
            {
                this.Heading = aisData.Heading;
            }

            if (this.Cog != aisData.Cog)
            {
                this.Cog = aisData.Cog;
            }

            if (this.Rot != aisData.Rot)
            {
                this.Rot = aisData.Rot;
            }

            if (this.NavStatus != aisData.NavStatus)
            {
                this.NavStatus = aisData.NavStatus;
            }

            // When the message leaves latitude or longitude null, Lat/Lon become null but the
            // previous Coordinate and Position are kept, so the target stays drawn at its last
            // fix.
            if (this.Lon.HasValue && this.Lat.HasValue)
                this.SetPosition(this.Lon.Value, this.Lat.Value, mapSRS);
            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Static and voyage data: name, ship type, call sign, destination, IMO number, dimensions,
        /// draught and ETA. No position is involved, so no map reference is needed.
        /// </summary>
        public void SetMsg5Data(AisObjectData aisData)
        {
            if (this.Name != aisData.Name)
            {
                this.Name = aisData.Name;
            }

            if (this.ShipAndCargo != aisData.ShipAndCargo)
            {
                this.ShipAndCargo = aisData.ShipAndCargo;
            }

            if (this.CallSign != aisData.CallSign)
            {
                this.CallSign = aisData.CallSign;
            }

            if (this.Destination != aisData.Destination)
            {
                this.Destination = aisData.Destination;
            }

            if (this.ImoNbr != aisData.ImoNbr)
            {
                this.ImoNbr = aisData.ImoNbr;
            }

            // Dimensions are copied unconditionally and raise no event; only the derived Length
            // and Beam are notified.
            this.DimA = aisData.DimA;
            this.DimB = aisData.DimB;
            this.DimC = aisData.DimC;
            this.DimD = aisData.DimD;

            // For example, DimA 100 and DimB 20 give Length 120, and DimC 10 and DimD 8 give Beam
            // 18. All-zero dimensions leave the previous Length and Beam untouched.
            if (this.DimA > 0 || this.DimB > 0)
            {
                this.Length = this.DimA + this.DimB;
                this.NotifyPropertyChanged("Length");
            }

            if (this.DimC > 0 || this.DimD > 0)
            {
                this.Beam = this.DimC + this.DimD;
                this.NotifyPropertyChanged("Beam");
            }

            if (this.Draught != aisData.Draught)
            {
                this.Draught = aisData.Draught;
                this.NotifyPropertyChanged("Draught");
            }

            this.EtaMonth = aisData.EtaMonth;
            this.EtaDay = aisData.EtaDay;
            this.EtaHour = aisData.EtaHour;
            this.EtaMinute = aisData.EtaMinute;

            // A month earlier than the current month is taken as next year. In November, month 2
            // gives February of next year, while month 11 stays in this year even if the day has
            // passed.
            int eta_year = this.EtaMonth < DateTime.Now.Month ? DateTime.Now.Year + 1 : DateTime.Now.Year;
            // The checks run in this order so that DaysInMonth is evaluated only after the month
            // is known to be 1 to 12, since it throws for other months. Day 29 of February passes
            // only when the chosen year is a leap year. Values such as hour 24 or minute 60 fail
            // the range checks and make Eta null.
            if (aisData.EtaMonth != 0 && aisData.EtaDay != 0
                && this.EtaMonth >= 1 && this.EtaMonth <= 12
                && this.EtaDay >= 1 && this.EtaDay <= DateTime.DaysInMonth(eta_year, this.EtaMonth)
                && this.EtaHour >= 0 && this.EtaHour < 24
                && this.EtaMinute >= 0 && this.EtaMinute < 60)
            {
                this.Eta = new DateTime(eta_year, this.EtaMonth, this.EtaDay, this.EtaHour, this.EtaMinute, 0);
            }
            else
            {
                this.Eta = null;
            }

            // Eta is notified on every message 5, whether or not it changed.
            this.NotifyPropertyChanged("Eta");
            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Same as the message 1–3 path but without ROT and navigation status, which this message
        /// does not supply here.
        /// </summary>
        public void SetMsg18Data(AisObjectData aisData, int mapSRS)
        {
            if (this.Lat != aisData.Lat)
            {
                this.Lat = aisData.Lat;
            }

            if (this.Lon != aisData.Lon)
            {
                this.Lon = aisData.Lon;
            }

            if (this.Sog != aisData.Sog)
            {
                this.Sog = aisData.Sog;
            }

            if (this.Heading != aisData.Heading)
            {
                this.Heading = aisData.Heading;
            }

            if (this.Cog != aisData.Cog)
            {
                this.Cog = aisData.Cog;
            }

            if (this.Lon.HasValue && this.Lat.HasValue)
                this.SetPosition(this.Lon.Value, this.Lat.Value, mapSRS);
            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Combines the message 18 kinematic fields with name, ship type and dimensions, then
        /// repositions and stamps the time.
        /// </summary>
        public void SetMsg19Data(AisObjectData aisData, int mapSRS)
        {
            if (this.Lat != aisData.Lat)
            {
                this.Lat = aisData.Lat;
            }

            if (this.Lon != aisData.Lon)
            {
                this.Lon = aisData.Lon;
            }

            if (this.Sog != aisData.Sog)
            {
                this.Sog = aisData.Sog;
            }

            if (this.Heading != aisData.Heading)
            {
                this.Heading = aisData.Heading;
            }

            if (this.Cog != aisData.Cog)
            {
                this.Cog = aisData.Cog;
            }

            if (this.Name != aisData.Name)
            {
                this.Name = aisData.Name;
            }

            if (this.ShipAndCargo != aisData.ShipAndCargo)
            {
                this.ShipAndCargo = aisData.ShipAndCargo;
            }

            this.DimA = aisData.DimA;
            this.DimB = aisData.DimB;
            this.DimC = aisData.DimC;
            this.DimD = aisData.DimD;

            if (this.DimA > 0 || this.DimB > 0)
            {
                this.Length = this.DimA + this.DimB;
                this.NotifyPropertyChanged("Length");
            }

            if (this.DimC > 0 || this.DimD > 0)
            {
                this.Beam = this.DimC + this.DimD;
                this.NotifyPropertyChanged("Beam");
            }

            if (this.Lon.HasValue && this.Lat.HasValue)
                this.SetPosition(this.Lon.Value, this.Lat.Value, mapSRS);
            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Only position is taken from this message; speed, course and identity fields are left as
        /// they were.
        /// </summary>
        public void SetMsg4Data(AisObjectData aisData, int mapSRS)
        {
            if (this.Lat != aisData.Lat)
            {
                this.Lat = aisData.Lat;
            }

            if (this.Lon != aisData.Lon)
            {
                this.Lon = aisData.Lon;
            }

            if (this.Lon.HasValue && this.Lat.HasValue)
                this.SetPosition(this.Lon.Value, this.Lat.Value, mapSRS);
            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Takes position, name, type and dimensions. Speed and course are not touched, so a target
        /// updated only this way draws no speed vector unless they were set earlier.
        /// </summary>
        public void SetMsg21Data(AisObjectData aisData, int mapSRS)
        {
            if (this.Lat != aisData.Lat)
            {
                this.Lat = aisData.Lat;
            }

            if (this.Lon != aisData.Lon)
            {
                this.Lon = aisData.Lon;
            }

            if (this.Name != aisData.Name)
            {
                this.Name = aisData.Name;
            }

            if (this.ShipAndCargo != aisData.ShipAndCargo)
            {
                this.ShipAndCargo = aisData.ShipAndCargo;
            }

            this.DimA = aisData.DimA;
            this.DimB = aisData.DimB;
            this.DimC = aisData.DimC;
            this.DimD = aisData.DimD;

            if (this.DimA > 0 || this.DimB > 0)
            {
                this.Length = this.DimA + this.DimB;
                this.NotifyPropertyChanged("Length");
            }

            if (this.DimC > 0 || this.DimD > 0)
            {
                this.Beam = this.DimC + this.DimD;
                this.NotifyPropertyChanged("Beam");
            }

            if (this.Lon.HasValue && this.Lat.HasValue)
                this.SetPosition(this.Lon.Value, this.Lat.Value, mapSRS);
            this.SetLastUpdateTime();
        }

        public void SetMsg24Data(AisObjectData aisData)
        {
            // An empty name never erases a name already known, and a different non-empty name
            // replaces it.
            if (!string.IsNullOrEmpty(aisData.Name) && this.Name != aisData.Name)
            {
                this.Name = aisData.Name;
            }

            // A null call sign marks the message part that carries only the name. The time is
            // stamped, and type, call sign and dimensions are left alone.
            if (aisData.CallSign == null)
            {
                // part A carries the name alone
                this.SetLastUpdateTime();
                return;
            }

            if (this.ShipAndCargo != aisData.ShipAndCargo)
            {
                this.ShipAndCargo = aisData.ShipAndCargo;
            }

            if (this.CallSign != aisData.CallSign)
            {
                this.CallSign = aisData.CallSign;
            }

            this.DimA = aisData.DimA;
            this.DimB = aisData.DimB;
            this.DimC = aisData.DimC;
            this.DimD = aisData.DimD;

            if (this.DimA > 0 || this.DimB > 0)
            {
                this.Length = this.DimA + this.DimB;
                this.NotifyPropertyChanged("Length");
            }

            if (this.DimC > 0 || this.DimD > 0)
            {
                this.Beam = this.DimC + this.DimD;
                this.NotifyPropertyChanged("Beam");
            }

            this.SetLastUpdateTime();
        }

        /// <summary>
        /// Each input is accepted only when present, not NaN and non-negative; anything else nulls
        /// the value and clears TcpaCpaAvailable. For example, cpa 250.7 and tcpa 300.9 give Cpa
        /// 250 and Tcpa 00:05:00, since both are truncated toward zero.
        /// </summary>
        public void SetCpaTcpa(double? cpa, double? tcpa)
        {           
            this.TcpaCpaAvailable = true;

            if (cpa.HasValue && !double.IsNaN(cpa.Value) && cpa >= 0)
            {
                this.Cpa = (int)cpa.Value;
            }
            else
            {
                this.Cpa = null;
                this.TcpaCpaAvailable = false;
            }

            if (tcpa.HasValue && !double.IsNaN(tcpa.Value) && tcpa >= 0)
            {
                this.Tcpa = new TimeSpan(0, 0, (int)tcpa.Value);
            }
            else
            {
                this.Tcpa = null;
                this.TcpaCpaAvailable = false;
            }

            // A warning needs both values valid, TCPA in minutes below MinTcpa and CPA below
            // MinCpa. With MinTcpa 10 and MinCpa 500, Cpa 250 at 5 minutes warns, while Cpa 600 at
            // 5 minutes does not.
            if (this.TcpaCpaAvailable && this.Tcpa != null && this.Tcpa.Value.TotalSeconds >= 0 && this.Cpa >= 0 && this.Tcpa.Value.TotalMinutes < _properties.MinTcpa && this.Cpa < _properties.MinCpa)
            {
                this.CollisionWarning = true;
            }
            else
                CollisionWarning = false;


            // All five names are raised on every call, so bindings refresh even when nothing
            // changed.
            NotifyPropertyChanged("Cpa");
            NotifyPropertyChanged("Tcpa");
            NotifyPropertyChanged("CpaTcpaFormated");
            NotifyPropertyChanged("TcpaCpaAvailable");
            NotifyPropertyChanged("CollisionWarning");
        }

        /// <summary>
        /// NaN clears the value and always notifies. Otherwise the new double is compared with the
        /// stored int distance: after dist 1234.6 is stored as 1234, another 1234.6 still compares
        /// unequal and notifies again.
        /// </summary>
        public void SetBearing(double dist, double bearing)
        {
            // distance
            if (double.IsNaN(dist) || dist != Distance)
            {
                this.Distance = double.IsNaN(dist) ? null : (int?)dist;
                NotifyPropertyChanged("Distance");
            }
            // bearing
            if (double.IsNaN(bearing) || bearing != Bearing)
            {
                this.Bearing = double.IsNaN(bearing) ? null : (double?)bearing;
                NotifyPropertyChanged("Bearing");
            }
        }

        /// <summary>
        /// Translate lat/lon coordinates to a point within the selected spatial reference (MapSRS)
        /// </summary>
        private void SetPosition(double lon, double lat, int mapSRS)
        {
            // The WGS84 lon/lat pair (EPSG 4326) is kept as is in Coordinate and projected in
            // place into the map reference for Position, with longitude as x and latitude as y.
            this.Coordinate = new Coordinate(lon, lat);
            this.Position = new PointShape(lon, lat);
            this.Position.ProjectMe(4326, mapSRS);
        }

        /// <summary>
        /// Any received message revives an obsolete target. The new timestamp makes the following
        /// UpdateAgeLeft return 100 percent.
        /// </summary>
        public void SetLastUpdateTime()
        {
            IsObsolete = false;
            NotifyPropertyChanged("IsObsolete");
            this.LatestUpdate = DateTime.Now;
            NotifyPropertyChanged("LatestUpdate");
            UpdateAgeLeft();
        }

        public void SetChannel(char aisChannel)
        {
            if (aisChannel != Channel)
            {
                Channel = aisChannel;
            }
        }

        public void SetClass(AisClassType aisClass)
        {
            if (aisClass != AisClass)
            {
                AisClass = aisClass;
            }
        }

        /// <summary>
        /// For example, with MaxAisTargetAge 600 and an age of 150 s, 450 s remain, which is 75
        /// percent. Any age beyond the maximum clamps to 0. Events fire only when the integer
        /// percentage changes, so bindings to CurrentAge refresh at most once per percent step.
        /// </summary>
        public void UpdateAgeLeft() {
            // Right seconds left to clean up 
            int left = _properties.MaxAisTargetAge - (int)CurrentAge.TotalSeconds;
            // Limit by zero
            int val = Math.Max(0, left);
            // Convert to # <0 - 100>  or always 100%
            double pcnt = ((double)val / _properties.MaxAisTargetAge) * 100.0;
            if (AgeLeft != (int)pcnt) {
                AgeLeft = (int)pcnt;
                NotifyPropertyChanged("CurrentAge");
                NotifyPropertyChanged("AgeLeft");
                NotifyPropertyChanged("LatestUpdate");

            }

        }

        /// <summary>
        /// Returns false for message ids it does not handle, leaving channel and class untouched.
        /// For a handled id, the channel and class are applied after the field update.
        /// </summary>
        public bool UpdateAisData(AisObjectData aisData, char aisChannel, int mapSRS)
        {
            switch (aisData.MsgId)
            {
                case 1:
                case 2:
                case 3:
                    this.SetMsg123Data(aisData, mapSRS);
                    break;

                case 4:
                    this.SetMsg4Data(aisData, mapSRS);
                    break;

                case 5:
                    this.SetMsg5Data(aisData);
                    break;

                case 18:
                    this.SetMsg18Data(aisData, mapSRS);
                    break;

                case 19:
                    this.SetMsg19Data(aisData, mapSRS);
                    break;

                case 21:
                    this.SetMsg21Data(aisData, mapSRS);
                    break;

                case 24:
                    this.SetMsg24Data(aisData);
                    break;

                default:
                    return false;
            }

            this.SetChannel(aisChannel);
            this.SetClass(aisData.AisClass);

            return true;
        }

        /// <summary>
        /// Notifies only on the transition to obsolete; SetLastUpdateTime clears the flag again on
        /// the next message.
        /// </summary>
        public void SetIsObsolete()
        {
            if (!IsObsolete)
            {
                IsObsolete = true;
                NotifyPropertyChanged("IsObsolete");
            }
        }

        /// <summary>
        /// Aux method for NotifyPropertyChanged calls
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers, the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
