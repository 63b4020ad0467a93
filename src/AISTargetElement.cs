/*
 * Draws one AIS target around its Position on the map overlay. The pass track and speed vector are
 * converted from map coordinates to pixels through MapArguments; then the hull, rotated by
 * heading, or a diamond for base stations and AtoNs, is drawn, and finally the label, rotated by
 * LabelRotateAngle. Every property that OnRender reads stores through Set, which invalidates the
 * visual; the tooltip's data and Mmsi are stored without a redraw. A left click runs SelectCommand
 * with the element, and hovering rebuilds the tooltip from the current values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.WpfDesktopEdition;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx.Localization;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// An AIS target on the host's map overlay, centred on its Position: the ship (or the mark of a
    /// base station or AtoN), its heading line with the turn flag, its speed vector, its pass track
    /// and its label, each shown by its flag.
    /// </summary>
    public class AISTargetElement : Marker
    {
        /// <summary>
        /// Side of the flag at the heading line's tip: Starboard draws it toward +x, Port toward
        /// -x, Ahead draws none.
        /// </summary>
        public enum HeadingFlagDirection
        {
            Starboard,
            Port,
            Ahead
        }

        /// <summary>
        /// AffectsRender makes a bound rotation change redraw the label.
        /// </summary>
        public static readonly DependencyProperty LabelRotateAngleProperty =
            DependencyProperty.Register("LabelRotateAngle", typeof(double), typeof(AISTargetElement),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        private readonly PassTrack _passTrack;
        private int _mmsi;
        private bool _isPassTrackVisible;
        private bool _isLostSignal;
        private PointShape _speedVectorEndPoint;
        private bool _isMoving;
        /// <summary>
        /// Negative means no CPA, and the tooltip then leaves out the CPA line.
        /// </summary>
        private int _cpa = -1;
        private TimeSpan _tcpa = TimeSpan.MaxValue;
        private bool _isHeadingAvailable;
        private double _headingAngle;
        private HeadingFlagDirection _headingFlag = HeadingFlagDirection.Ahead;
        private bool _isLargeSize;
        private string _vesselName;
        private string _label;
        private bool _isBaseOrAton;
        private NavStatus _navStatus = NavStatus.Not_defined;
        private ShipAndCargoClassification _shipAndCargo;
        private double _sog;
        private double _cog;
        private DateTime _latestMsgTime;
        private string _dimension;
        private bool _isLabelVisible;
        private bool _isDangerous;
        private bool _isHeadingVisible;
        private bool _isSpeedVectorVisible;
        private Visibility _targetVisibility = Visibility.Visible;
        private bool _isSelectedTarget;

        static AISTargetElement()
        {
            // The drawing is relative to the position and to the map's extent, so either redraws it.
            PositionProperty.OverrideMetadata(typeof(AISTargetElement),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsRender));
            MapArgumentsProperty.OverrideMetadata(typeof(AISTargetElement),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public AISTargetElement()
        {
            // The history length is read once from the plug-in properties; later changes reach
            // this element only through PassTrackHistory.
            _passTrack = new PassTrack(AisPluginProperties.Instance.PassTrackHistory);
            Cursor = Cursors.Hand;
            // An empty tooltip lets it open; its text is built when it opens.
            ToolTip = string.Empty;
            // Reassigned on every opening, so the text reflects the values at hover time.
            ToolTipOpening += (sender, e) => ToolTip = BuildToolTip();
        }

        public AisTargetInfo TargetInfo { get; set; }

        public PassTrack PassTrack
        {
            get { return _passTrack; }
        }

        /// <summary>The minutes of pass track kept.</summary>
        public int PassTrackHistory
        {
            get { return _passTrack.HistoryMinutes; }
            // Old positions are not dropped here; a shorter history trims the track only on the
            // next AddPosition.
            set { _passTrack.HistoryMinutes = value; InvalidateVisual(); }
        }

        public int Mmsi { get { return _mmsi; } set { _mmsi = value; } }
        public bool IsPassTrackVisible { get { return _isPassTrackVisible; } set { Set(ref _isPassTrackVisible, value); } }
        public bool IsLostSignal { get { return _isLostSignal; } set { Set(ref _isLostSignal, value); } }
        public PointShape SpeedVectorEndPoint { get { return _speedVectorEndPoint; } set { Set(ref _speedVectorEndPoint, value); } }
        public bool IsMoving { get { return _isMoving; } set { Set(ref _isMoving, value); } }
        /// <summary>
        /// Read only by the tooltip, so a change needs no redraw.
        /// </summary>
        public int Cpa { get { return _cpa; } set { _cpa = value; } }
        public TimeSpan Tcpa { get { return _tcpa; } set { _tcpa = value; } }
        public bool IsHeadingAvailable { get { return _isHeadingAvailable; } set { Set(ref _isHeadingAvailable, value); } }
        public double HeadingAngle { get { return _headingAngle; } set { Set(ref _headingAngle, value); } }
        public HeadingFlagDirection HeadingFlag { get { return _headingFlag; } set { Set(ref _headingFlag, value); } }
        public bool IsLargeSize { get { return _isLargeSize; } set { Set(ref _isLargeSize, value); } }
        public string VesselName { get { return _vesselName; } set { _vesselName = value; } }
        public string Label { get { return _label; } set { Set(ref _label, value); } }
        public bool IsBaseOrAton { get { return _isBaseOrAton; } set { Set(ref _isBaseOrAton, value); } }
        public NavStatus NavStatus { get { return _navStatus; } set { _navStatus = value; } }
        public ShipAndCargoClassification ShipAndCargo { get { return _shipAndCargo; } set { _shipAndCargo = value; } }
        public double Sog { get { return _sog; } set { _sog = value; } }
        public double Cog { get { return _cog; } set { _cog = value; } }
        public DateTime LatestMsgTime { get { return _latestMsgTime; } set { _latestMsgTime = value; } }
        public string Dimension { get { return _dimension; } set { _dimension = value; } }
        public bool IsLabelVisible { get { return _isLabelVisible; } set { Set(ref _isLabelVisible, value); } }
        public bool IsDangerous { get { return _isDangerous; } set { Set(ref _isDangerous, value); } }
        public bool IsHeadingVisible { get { return _isHeadingVisible; } set { Set(ref _isHeadingVisible, value); } }
        public bool IsSpeedVectorVisible { get { return _isSpeedVectorVisible; } set { Set(ref _isSpeedVectorVisible, value); } }
        public bool IsSelectedTarget { get { return _isSelectedTarget; } set { Set(ref _isSelectedTarget, value); } }

        /// <summary>Whether the target is shown on the map; it sets the element's Visibility.</summary>
        public Visibility TargetVisibility
        {
            get { return _targetVisibility; }
            // The getter returns the last value given here, not the element's current Visibility.
            set { _targetVisibility = value; Visibility = value; }
        }

        /// <summary>Run with this element when the target is clicked.</summary>
        public ICommand SelectCommand { get; set; }

        public double LabelRotateAngle
        {
            get { return (double)GetValue(LabelRotateAngleProperty); }
            set { SetValue(LabelRotateAngleProperty, value); }
        }

        /// <summary>Blinks the target once.</summary>
        public void Flash()
        {
            // 300 ms from 1 to 0 and 300 ms back; the finished animation holds opacity 1,
            // overriding any local Opacity value until another animation replaces it.
            BeginAnimation(OpacityProperty, new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(300)) { AutoReverse = true });
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Handled is set only when the command runs, so an unhandled click still reaches the
            // map.
            if (SelectCommand != null && SelectCommand.CanExecute(this))
            {
                SelectCommand.Execute(this);
                e.Handled = true;
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Position == null)
                return;

            double scale = IsLargeSize ? 1.5 : 1.0;
            // Priority runs dangerous (red), then lost signal (gray), then base station or AtoN
            // (blue), else green.
            Brush fill = IsDangerous ? Brushes.Red : IsLostSignal ? Brushes.Gray : IsBaseOrAton ? Brushes.RoyalBlue : Brushes.LimeGreen;
            Pen outline = IsSelectedTarget ? new Pen(Brushes.DarkOrange, 3) : new Pen(Brushes.Black, 1);
            Pen line = new Pen(Brushes.Black, 1);

            // Drawn first so the target's shape covers it; MapArguments are needed to convert its
            // points to pixels.
            if (IsPassTrackVisible && MapArguments != null)
            {
                Point[] track = PassTrack.Positions.Select(ToLocal).ToArray();
                // Fewer than two positions draw nothing.
                for (int i = 1; i < track.Length; i++)
                    dc.DrawLine(new Pen(Brushes.DimGray, 1) { DashStyle = DashStyles.Dot }, track[i - 1], track[i]);
            }

            // From the element's origin, which is the target's own position, to the end point
            // converted by ToLocal.
            if (IsSpeedVectorVisible && IsMoving && SpeedVectorEndPoint != null && MapArguments != null)
                dc.DrawLine(new Pen(fill, 2) { DashStyle = DashStyles.Dash }, new Point(0, 0), ToLocal(SpeedVectorEndPoint));

            if (IsBaseOrAton)
            {
                double r = 6 * scale;
                // For r = 6 the path is "M0,-6 L-6,0 0,6 6,0Z", a diamond 12 px across, or 18 px
                // when large.
                dc.DrawGeometry(fill, outline, Geometry.Parse(string.Format(CultureInfo.InvariantCulture, "M0,{0} L{0},0 0,{1} {1},0Z", -r, r)));
            }
            else
            {
                // Turns about the target's position, clockwise on screen for a positive heading;
                // without a heading the bow points up, and the Pop below restores the transform
                // before the label.
                dc.PushTransform(new RotateTransform(IsHeadingAvailable ? HeadingAngle : 0));
                // At scale 1: "M0,-10 L5,8 -5,8Z", bow 10 px ahead and a 10 px stern 8 px behind;
                // at 1.5, the invariant culture writes 7.5 rather than "7,5", which the path
                // parser would read as two numbers.
                dc.DrawGeometry(fill, outline, Geometry.Parse(string.Format(CultureInfo.InvariantCulture,
                    "M0,{0} L{1},{2} {3},{2}Z", -10 * scale, 5 * scale, 8 * scale, -5 * scale)));
                if (IsHeadingVisible && IsHeadingAvailable)
                {
                    // The heading line runs from the bow at -10 to -30, scaled, and the flag is a
                    // 6 px stroke sideways from its tip.
                    Point end = new Point(0, -30 * scale);
                    dc.DrawLine(line, new Point(0, -10 * scale), end);
                    if (HeadingFlag != HeadingFlagDirection.Ahead)
                        dc.DrawLine(line, end, new Point((HeadingFlag == HeadingFlagDirection.Starboard ? 6 : -6) * scale, end.Y));
                }
                dc.Pop();
            }

            if (IsLabelVisible && !string.IsNullOrEmpty(Label))
            {
                var text = new FormattedText(Label, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 11, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                // The label turns about the target's position, not about itself; its text starts
                // 12 px (scaled) to the right, centred vertically.
                dc.PushTransform(new RotateTransform(LabelRotateAngle));
                dc.DrawText(text, new Point(12 * scale, -text.Height / 2));
                dc.Pop();
            }
        }

        /// <summary>A world point in this element's pixels, its origin at the target's position.</summary>
        private Point ToLocal(PointShape worldPoint)
        {
            // The target's own screen point is subtracted, so a point 10 px right of and 20 px
            // above it gives (10, -20).
            return (Point)(MapArguments.ToScreenCoordinate(worldPoint) - MapArguments.ToScreenCoordinate(Position));
        }

        private string BuildToolTip()
        {
            var sb = new StringBuilder(VesselName);
            // The status and the class are translated through keys built from the enum names, such
            // as "NavStatus_" followed by the value.
            sb.AppendFormat("\n{0}: {1}", ATranslator<TH>.Localise(TH.T_NAVIGATIONAL_STATUS), ATranslator<TH>.Localise("NavStatus_" + NavStatus));
            sb.AppendFormat("\n{0}: {1}", ATranslator<TH>.Localise(TH.T_SHIP_AND_CARGO_CLASSIFICATION), ATranslator<TH>.Localise("ShipCargo_" + ShipAndCargo));
            sb.AppendFormat("\n{0}: {1:F1}, {2}: {3:F1}", ATranslator<TH>.Localise(TH.SOG_HEADER), Sog, ATranslator<TH>.Localise(TH.COG_HEADER), Cog);
            if (Cpa >= 0)
                sb.Append("\n").AppendFormat(ATranslator<TH>.Localise(TH.C_CPA_TCPA_FORMAT), new DistanceConverter().Convert(Cpa, null, null, null), Tcpa);
            // "T" is the current culture's long time pattern.
            sb.AppendFormat("\n{0}: {1:T}", ATranslator<TH>.Localise(TH.MSG_AGE_HEADER), LatestMsgTime);
            if (!string.IsNullOrEmpty(Dimension))
                sb.AppendFormat("\n{0}: {1}", ATranslator<TH>.Localise(TH.DIM_HEADER), Dimension);
            return sb.ToString();
        }

        /// <summary>
        /// Assigns and invalidates every time, even when the value is unchanged.
        /// </summary>
        private void Set<T>(ref T field, T value)
        {
            field = value;
            InvalidateVisual();
        }
    }
}
