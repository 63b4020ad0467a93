/*
 * Keeps a live list of AIS targets, draws each one on the map overlay and raises collision
 * warnings by comparing the targets with the own ship's GPS fix. Own-ship data comes in through
 * SetGpsData, which stores it under a lock. AIS messages come in through AddOrUpdateAisTarget,
 * which finds or creates the target, updates its CPA and the collision set, and then passes the
 * target to the UI thread to update the list and its map element. A DispatcherTimer started in
 * OnImportsSatisfied alternates between recalculating CPA for every target and removing obsolete
 * ones. The imported properties and map view are only usable after OnImportsSatisfied has run, so
 * updates and timer work depend on that call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.MapSuiteEx.ProjectionExtensions;
using WELNEVEL.SystemEx;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;
using WELNEVEL.SystemEx.WPF;
using WELNEVEL.NAVIS.Commons;
using ThinkGeo.MapSuite.Core;

using NLog;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    [Export]
    public partial class AisWindow : UserControl, WELNEVEL.Framework.Rawe.Core.IPluginWindow, IPartImportsSatisfiedNotification, IDisposable, INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #region IPluginWindow properties
        /// <summary>
        /// Registered with Inherits, so elements below this control in the tree can read the title
        /// without binding to it.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(AisWindow),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public string Description { get { return "AIS targets window"; } }
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            // The constructor binds Title to a translation source, and that binding writes the
            // dependency property directly without going through this setter.
            private set
            {
                SetValue(TitleProperty, value);
                PropertyChanged.Raise(() => Title);
            }
        }

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapSource), typeof(AisWindow),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public BitmapSource Icon
        {
            get { return (BitmapSource)GetValue(IconProperty); }
            private set
            {
                SetValue(IconProperty, value);
                PropertyChanged.Raise(() => Icon);
            }
        }
        public bool CanUserClose { get { return true; } }
        public bool CanFloat { get { return true; } }

        private bool isWindowVisible;
        public bool IsWindowVisible
        {
            get { return isWindowVisible; }
            set
            {
                isWindowVisible = value;
                PropertyChanged.Raise(() => IsWindowVisible);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// MEF fills this field after construction, so it is still null in the constructor and can
        /// first be used in OnImportsSatisfied.
        /// </summary>
        [Import]
        private AisPluginProperties _properties;

        [Import]
        private IMapView _mapView;

        private PointShape _currentPosition;
        public PointShape CurrentPosition
        {
            get { return _currentPosition; }
            private set { _currentPosition = value; }
        }

        /// <summary>
        /// Set by SelectTarget when a target's map element invokes SelectTargetCommand, not by the
        /// grid selection.
        /// </summary>
        private AisTargetInfo _selectedAisTarget;
        /// <summary>
        /// Podaci iz AIS targeta koji se selektovao u listi
        /// </summary>
        public AisTargetInfo SelectedAisTarget
        {
            get { return _selectedAisTarget; }
            set { _selectedAisTarget = value; PropertyChanged.Raise(() => SelectedAisTarget); }
        }

        /// <summary>
        /// Notifies only on a real change, because both AddOrUpdateAisTarget and the timer's CPA
        /// pass set this repeatedly.
        /// </summary>
        public bool IsCollisionWarning
        {
            get { return _isCollisionWarning; }
            set
            {
                if (_isCollisionWarning != value)
                {
                    _isCollisionWarning = value;
                    PropertyChanged.Raise(() => IsCollisionWarning);
                }
            }
        }

        public string CollisionTargetsNames
        {
            get { return _collisionTargetNames; }
            set
            {
                if (_collisionTargetNames != value)
                {
                    _collisionTargetNames = value;
                    PropertyChanged.Raise(() => CollisionTargetsNames);
                }
            }
        }

        /// <summary>
        /// Holds the formatted CPA/TCPA of the warning target with the smallest TCPA, and is empty
        /// once no warning remains.
        /// </summary>
        public string MinCollisionCpaTcpa
        {
            get { return _minCollisionCpaTcpa; }
            set
            {
                if (_minCollisionCpaTcpa != value)
                {
                    _minCollisionCpaTcpa = value;
                    PropertyChanged.Raise(() => MinCollisionCpaTcpa);
                }
            }
        }

        public bool AisTargetsVisible
        {
            get { return _isAisTargetsVisible; }
            set
            {
                _isAisTargetsVisible = value;
                PropertyChanged.Raise(() => AisTargetsVisible);
            }
        }

        public bool LabelsVisible
        {
            get { return _labelsVisible; }
            set
            {
                _labelsVisible = value;
                PropertyChanged.Raise(() => LabelsVisible);
            }
        }

        public bool SpeedVectorsVisible
        {
            get { return _speedVectorsVisible; }
            set
            {
                _speedVectorsVisible = value;
                PropertyChanged.Raise(() => SpeedVectorsVisible);
            }
        }

        public bool HeadingVisible
        {
            get { return _headingVisible; }
            set
            {
                _headingVisible = value;
                PropertyChanged.Raise(() => HeadingVisible);
            }
        }

        /// <summary>
        /// Kept as the raw text the user typed; it is only parsed when ActivateFilter runs.
        /// </summary>
        public string FilterDistance
        {
            get { return _filterDistance; }
            set { _filterDistance = value; PropertyChanged.Raise(() => FilterDistance); }
        }

        public string PassTrackHistoryMinutes
        {
            get { return _passTrackHistoryMinutes; }
            set
            {
                _passTrackHistoryMinutes = value;
                PropertyChanged.Raise(() => PassTrackHistoryMinutes);
            }
        }

        /// <summary>
        /// Also raises IsNotActiveDistanceFilter because that property is derived from the same
        /// field and would otherwise show a stale value.
        /// </summary>
        public bool IsActiveDistanceFilter
        {
            get { return _isActiveDistanceFilter; }
            set
            {
                _isActiveDistanceFilter = value;
                PropertyChanged.Raise(() => IsActiveDistanceFilter);
                PropertyChanged.Raise(() => IsNotActiveDistanceFilter);
            }
        }
        public bool IsNotActiveDistanceFilter { get { return !_isActiveDistanceFilter; } }

        /// <summary>
        /// Also raises PasstrackHidden, the negated view of this flag.
        /// </summary>
        public bool PasstrackVisible
        {
            get { return _isPassTrackVisible; }
            set
            {
                _isPassTrackVisible = value;
                PropertyChanged.Raise(() => PasstrackVisible);
                PropertyChanged.Raise(() => PasstrackHidden);
            }
        }
        public bool PasstrackHidden { get { return !PasstrackVisible; } }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised just before ZoomToTarget or CenterToTarget moves the map, so subscribers learn
        /// that the view was moved by hand.
        /// </summary>
        public event EventHandler OnAutoPanModeTurnOff;
        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first read and cached in its field, so bindings always get
        /// the same instance; zoom and center are enabled only while a grid row is selected.
        /// </summary>
        public ICommand ZoomCommand
        {
            get { return _zoomToTargetCommand = _zoomToTargetCommand ?? new RelayCommand(param => ZoomToTarget(), param => dataGrid1.SelectedItem != null); }
        }

        public ICommand CenterCommand
        {
            get { return _centerToTargetCommand = _centerToTargetCommand ?? new RelayCommand(param => CenterToTarget(), param => dataGrid1.SelectedItem != null); }
        }

        public ICommand SelectTargetCommand
        {
            // Every map element receives this command, and its parameter is the clicked
            // AISTargetElement.
            get { return _selectTargetCommand = _selectTargetCommand ?? new RelayCommand(param => SelectTarget(param), param => dataGrid1.Items != null); }
        }

        public ICommand ClearTargetsCommand
        {
            get { return _clearTargetsCommand = _clearTargetsCommand ?? new RelayCommand(param => ClearTargets()); }
        }

        public ICommand ShowAisTargetsCommand
        {
            get { return _showAisTargetsCommand = _showAisTargetsCommand ?? new RelayCommand(param => ShowAisTargets()); }
        }

        public ICommand ShowLabelsCommand
        {
            // The display toggles are enabled only while targets are shown, because ShowAisTargets
            // hides every element when they are not.
            get { return _showLabelsCommand = _showLabelsCommand ?? new RelayCommand(param => ShowTargetLabels(), (param) => AisTargetsVisible ); }
        }

        public ICommand ShowSpeedVectorCommand
        {
            get { return _showSpeedVectorCommand = _showSpeedVectorCommand ?? new RelayCommand(param => ShowSpeedVectors(), (param) => AisTargetsVisible); }
        }

        public ICommand ShowHeadingCommand
        {
            get { return _showHeadingCommand = _showHeadingCommand ?? new RelayCommand(param => ShowHeading(), (param) => AisTargetsVisible); }
        }

        public ICommand ShowPassTrackCommand
        {
            get { return _showPassTrackCommand = _showPassTrackCommand ?? new RelayCommand(param => ShowPassTrack(), (param) => AisTargetsVisible); }
        }

        public ICommand ActivateDistanceFilterCommand
        {
            // Enabled only while the filter text parses as a double, which also keeps
            // ConvertFilterDistanceValue away from most parse failures.
            get { return _activateDistanceFilterCommand = _activateDistanceFilterCommand ?? new RelayCommand(param => ActivateFilter(), (param) => IsFilterDistanceValid()); }
        }

        public ICommand ClearDistanceFilterCommand
        {
            get { return _clearDistanceFilterCommand = _clearDistanceFilterCommand ?? new RelayCommand(param => ClearFilter()); }
        }
        #endregion

        #region Fields

        private RelayCommand _zoomToTargetCommand;
        private RelayCommand _centerToTargetCommand;
        private RelayCommand _showLabelsCommand;
        private RelayCommand _showSpeedVectorCommand;
        private RelayCommand _showHeadingCommand;
        private RelayCommand _clearTargetsCommand;
        private RelayCommand _showAisTargetsCommand;
        private RelayCommand _activateDistanceFilterCommand;
        private RelayCommand _showPassTrackCommand;
        private RelayCommand _clearDistanceFilterCommand;
        private RelayCommand _selectTargetCommand;

        /// <summary>
        /// Separate locks: GPS state, the collision dictionary with its nearest-target MMSI, and
        /// scans or removals on the target list.
        /// </summary>
        private volatile object _gpsLocker = new object();
        private volatile object _collisionLocker = new object();
        private volatile object _targetsLocker = new object();

        /// <summary>
        /// The collection is taken from the control's XAML resources in the constructor rather than
        /// created here.
        /// </summary>
        private AisTargets _aisTargets = null;

        private LabelRotationConverter _labelRotationConverter = new LabelRotationConverter();

        /// <summary>
        /// Incremented on every timer tick; its parity decides whether that tick recalculates CPA
        /// or removes obsolete targets.
        /// </summary>
        private int _counter = 0;

        private bool _labelsVisible;
        private bool _speedVectorsVisible;
        private bool _headingVisible;
        private string _filterDistance;
        private string _passTrackHistoryMinutes;

        /// <summary>
        /// NaN and null mean no own-ship data yet, and UpdateAllTargetsCPA does nothing while any
        /// of these is missing.
        /// </summary>
        private double _gpsSpeed = double.NaN;
        private double _gpsCourse = double.NaN;
        private PointShape _gpsPosition = null;
        /// <summary>
        /// _gpsCoord keeps the incoming EPSG:4326 coordinate for CPA maths, while _gpsPosition is
        /// the same point projected into the map's SRS for zooming.
        /// </summary>
        private Coordinate _gpsCoord = null;
        private bool _hasFix = false;
        /// <summary>
        /// Limit used by CollectionViewSource_Filter. It is -1 when conversion fails, which rejects
        /// every target that has a distance.
        /// </summary>
        private int _filterDistanceNumValue;
        private bool _isActiveDistanceFilter = false;
        private bool _isPassTrackVisible = false;
        private bool _isAisTargetsVisible = true;
        private bool _isCollisionWarning = false;
        private string _collisionTargetNames = string.Empty;
        private string _minCollisionCpaTcpa = null;
        /// <summary>
        /// Zero means no collision target is currently the nearest.
        /// </summary>
        private int _nearestCollisionTargetMmsi = 0;

        /// <summary>
        /// Keyed by MMSI, so a target appears at most once however often it triggers a warning.
        /// </summary>
        private ConcurrentDictionary<int, AisTargetInfo> _collisionTargets = new ConcurrentDictionary<int, AisTargetInfo>();

        private DispatcherTimer updateAllTimer;
        #endregion

        #region Construction
        public AisWindow()
        {
            // Must run first, because the resources and named elements used below are created by
            // it.
            InitializeComponent();

            _aisTargets = (AisTargets)Resources["targets"];

            // Speed vectors start visible and targets are visible through their field initializer,
            // while labels, heading and pass track start hidden.
            _speedVectorsVisible = true;

            // Dinamicki prevedi natpis na prozoru prilikom promene jezika.
            SetBinding(TitleProperty, new Binding("Value") { Source = new TranslationData("AIS", typeof(TH)) });

            // New Theme management
            WELNEVEL.Framework.Rawe.Core.Theme.ThemeChanged += Theme_ThemeChanged;
        }

        ~AisWindow()
        {
            this.Dispose();
        }

        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Rebuilds mainFrame's resources from the grid style file, fetched for the theme that is
        /// now active.
        /// </summary>
        private void Theme_ThemeChanged(object sender, ThemeChangedEventArgs e)
        {
            mainFrame.Resources.Clear();
            mainFrame.Resources.MergedDictionaries.Add(Theme.GetThemeResourceDictionary("/AisDataGridStyle.xaml", null));
        }

        /// <summary>
        /// MEF calls this once all imports are set, so it is the first place where _properties can
        /// configure the timer.
        /// </summary>
        public void OnImportsSatisfied()
        {
            try
            {
                userControlAis.DataContext = this;
                updateAllTimer = new DispatcherTimer();
                updateAllTimer.Tick += calcDispatcherTimer_Tick;
                // ColRefreshPeriod is taken as whole seconds. With 5, each task runs every 10
                // seconds because ticks alternate between the two.
                updateAllTimer.Interval = new TimeSpan(0, 0, _properties.ColRefreshPeriod);                
                updateAllTimer.Start();
                // Written to the field directly, so no change notification is raised for the
                // initial history value.
                _passTrackHistoryMinutes = _properties.PassTrackHistory.ToString();                
            }
            catch (Exception ex)
            {
                logger.ErrorException(null, ex);                
                // Rethrown after logging so the composition failure still reaches the host.
                throw;
            }
        }

        /// <summary>
        /// Callers may use any thread. The lock keeps the five GPS values consistent for the
        /// snapshot taken in UpdateAllTargetsCPA.
        /// </summary>
        public void SetGpsData(PointShape pos, double gpsSpeed, double gpsCourse, bool hasFix)
        {
            lock (_gpsLocker)
            {
                _gpsSpeed = gpsSpeed;
                _gpsCourse = gpsCourse;
                _hasFix = hasFix;
                if (pos == null)
                {
                    _gpsCoord = null;
                    _gpsPosition = null;
                }
                else
                {
                    _gpsCoord = new Coordinate(pos.X, pos.Y);
                    // A new point is built and projected so that the caller's pos is left
                    // unchanged; ProjectMe converts from EPSG:4326 to the map's SRS in place.
                    _gpsPosition = new PointShape(pos.X, pos.Y);
                    _gpsPosition.ProjectMe(4326, _mapView.MapSRS);
                }
            }
        }

        /// <summary>
        /// Callers may use a non-UI thread. The UI part is handed to AddOrUpdateTarget, which
        /// marshals to the Dispatcher.
        /// </summary>
        public void AddOrUpdateAisTarget(AisObjectData aisData, char aisChannel)
        {
            // Messages carrying the own vessel's MMSI are dropped so the own ship never shows up
            // as a target.
            if (aisData.MmsiNbr == _properties.MyAisMMSI)
                return;

            if (aisData.MsgId > 0)
            {
                int ti = -1;
                AisTargetInfo t = null;
                try
                {
                    // Linear search by MMSI. If it throws, the error is logged and the code goes
                    // on as if no match was found, creating a new target.
                    lock (_targetsLocker)
                    for (int i = 0; i < _aisTargets.Count; i++)
                    {
                        if (_aisTargets[i].MmsiNbr == aisData.MmsiNbr)
                        {
                            t = _aisTargets[i];
                            ti = i;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("", ex);
                }

                if (t == null)
                {
                    t = new AisTargetInfo(_properties);
                    t.MmsiNbr = aisData.MmsiNbr;
                    // The index is only a hint; AddOrUpdateTarget looks the target up again on the
                    // UI thread.
                    ti = -1;
                }

                // CPA, collision state and the UI are touched only when UpdateAisData reports that
                // the target was updated.
                if (t.UpdateAisData(aisData, aisChannel, _mapView.MapSRS))
                {
                    bool isCollisionWarn = _aisTargets.CalculateCPA(t, _gpsCoord, _gpsSpeed, _gpsCourse, _properties.MaxAisTargetAge);

                    bool isUpdateCollisionWaringAlert = false;

                    lock (_collisionLocker)
                    {
                        if (isCollisionWarn)
                        {
                            // A new entry marks the alert text for rebuilding; a target already in
                            // the set only competes for nearest.
                            if (!_collisionTargets.ContainsKey(t.MmsiNbr))
                            {
                                isUpdateCollisionWaringAlert = _collisionTargets.TryAdd(t.MmsiNbr, t);
                            }
                            if (_nearestCollisionTargetMmsi != 0)
                            {
                                // Example: if the stored nearest has TCPA 12 and this target has
                                // 8, this target becomes nearest and its CPA/TCPA text is shown.
                                if (t.Tcpa.Value < _collisionTargets[_nearestCollisionTargetMmsi].Tcpa.Value)
                                {
                                    _nearestCollisionTargetMmsi = t.MmsiNbr;
                                     MinCollisionCpaTcpa = t.CpaTcpaFormated;
                                }
                            }
                            else
                            {
                                  _nearestCollisionTargetMmsi = t.MmsiNbr;
                                  MinCollisionCpaTcpa = t.CpaTcpaFormated;
                            }
                            IsCollisionWarning = true;
                        }
                        else
                        {
                            // A target that no longer warns is removed, and its removal also
                            // triggers a rebuild of the names.
                            if (_collisionTargets.ContainsKey(t.MmsiNbr))
                            {
                                AisTargetInfo tmp;
                                isUpdateCollisionWaringAlert = _collisionTargets.TryRemove(t.MmsiNbr, out tmp);                                
                            }
                            
                            IsCollisionWarning = !_collisionTargets.IsEmpty;

                            // Once the set is empty, all warning fields are reset and the rebuild
                            // is skipped because there is nothing to list.
                            if (!IsCollisionWarning)
                            {
                                _nearestCollisionTargetMmsi = 0;
                                MinCollisionCpaTcpa = string.Empty;
                                CollisionTargetsNames = string.Empty;
                                isUpdateCollisionWaringAlert = false;
                            }
                        }

                        // Rebuilds the names from the whole set and chooses the nearest again by
                        // smallest Tcpa, replacing the choice made above.
                        if (isUpdateCollisionWaringAlert)
                        {
                            StringBuilder sb = new StringBuilder();

                            _collisionTargets.Values.ForEach(v => sb.Append(v.NameOrMmsi + " "));

                            CollisionTargetsNames = sb.ToString();

                            AisTargetInfo nearestTarget = _collisionTargets.Values.MinBy(v => v.Tcpa);

                            _nearestCollisionTargetMmsi = nearestTarget.MmsiNbr;
                            MinCollisionCpaTcpa = nearestTarget.CpaTcpaFormated;
                        }
                    }

                    try
                    {
                        // Exceptions from the UI update are logged here and then passed on to the
                        // caller.
                        AddOrUpdateTarget(t, ti);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorException("", ex);
                        throw;
                    }
                }
            }
        }

        private void ZoomToTarget()
        {
            AisTargetInfo t = dataGrid1.SelectedItem as AisTargetInfo;
            if (t != null && t.Position != null)
            {
                // With a known own position, the zoom covers both ships; without one it zooms to
                // the target alone.
                if (_gpsPosition != null)
                {
                        if (OnAutoPanModeTurnOff != null)
                            OnAutoPanModeTurnOff(this, new EventArgs());

                        double minX = Math.Min(_gpsPosition.X, t.Position.X);
                        double minY = Math.Min(_gpsPosition.Y, t.Position.Y);
                        double maxX = Math.Max(_gpsPosition.X, t.Position.X);
                        double maxY = Math.Max(_gpsPosition.Y, t.Position.Y);
                        // RectangleShape takes upper-left then lower-right. Own (100,50) and
                        // target (120,40) give upper-left (100,50) and lower-right (120,40).
                        RectangleShape r = new RectangleShape(minX, maxY, maxX, minY);
                        _mapView.ZoomTo(r, true);
                        // Flashes the element so the selected target stands out after the view
                        // moves.
                        t.MapElement.Flash();
                }
                else
                {
                    if (OnAutoPanModeTurnOff != null)
                        OnAutoPanModeTurnOff(this, new EventArgs());

                    _mapView.ZoomTo(t.Position, true);
                    t.MapElement.Flash();
                }
            }
        }

        private void CenterToTarget()
        {
            AisTargetInfo t = dataGrid1.SelectedItem as AisTargetInfo;
            if (t != null && t.Position != null)
            {
                if (OnAutoPanModeTurnOff != null)
                    OnAutoPanModeTurnOff(this, new EventArgs());

                _mapView.CenterAt(t.Position);
                t.MapElement.Flash();
            }
        }

        /// <summary>
        /// Non-element parameters, including null, leave SelectedAisTarget unchanged.
        /// </summary>
        private void SelectTarget(object targetElement)
        {
            if (targetElement != null && (targetElement is AISTargetElement))
            {
                SelectedAisTarget = ((AISTargetElement)targetElement).TargetInfo;
            }
        }

        /// <summary>
        /// Elements are taken off the overlay canvas before the list is emptied, because once the
        /// list is cleared the elements can no longer be reached from here.
        /// </summary>
        private void ClearTargets()
        {
            foreach (AisTargetInfo t in _aisTargets)
            {
                _mapView.GraphicsOverlay.OverlayCanvas.Children.Remove(t.MapElement);
            }
            lock (_targetsLocker)
                _aisTargets.Clear();
        }


        /// <summary>
        /// When shown, each element is redrawn with the current label, vector, heading and
        /// pass-track settings. When hidden, each is collapsed.
        /// </summary>
        private void ShowAisTargets()
        {            
            if (AisTargetsVisible)
                _aisTargets.ForEach(t => t.UpdateMapElement(_mapView.MapSRS, _mapView.GraphicsOverlay.MapArguments, LabelsVisible, SpeedVectorsVisible, HeadingVisible, PasstrackVisible));
            else
                _aisTargets.ForEach(t =>
                {
                    t.MapElement.Visibility = System.Windows.Visibility.Collapsed;
                    t.MapElement.TargetVisibility = System.Windows.Visibility.Hidden;
                });            
        }

        private void ShowTargetLabels()
        {
                _aisTargets.ForEach(x => x.MapElement.IsLabelVisible = LabelsVisible);
        }

        private void ShowSpeedVectors()
        {            
            // The flag is read once into a local so every element gets the same value.
            bool speedVectorsVisible = SpeedVectorsVisible;
            _aisTargets.ForEach(x => x.MapElement.IsSpeedVectorVisible = speedVectorsVisible);
        }

        private void ShowHeading()
        {            
                bool headingVisible = HeadingVisible;
                _aisTargets.ForEach(x => x.MapElement.IsHeadingVisible = headingVisible);
        }

        private void ShowPassTrack()
        {
            int history;
            // Nothing changes when the minutes text is not an integer, including the pass-track
            // visibility.
            if (int.TryParse(PassTrackHistoryMinutes, out history))
            {
                    _aisTargets.ForEach(x => x.MapElement.PassTrackHistory = history);

                    _aisTargets.ForEach(x => x.MapElement.IsPassTrackVisible = PasstrackVisible);
            }
        }

        private void ActivateFilter()
        {
            // The view is refreshed after the limit is stored so that CollectionViewSource_Filter
            // runs again on every item with the new value.
            _filterDistanceNumValue = ConvertFilterDistanceValue();            
            CollectionViewSource view = (CollectionViewSource)Resources["cvsTargets"];
            view.View.Refresh();
        }

        private void ClearFilter()
        {
            // Resetting the flag and refreshing makes the filter accept every target again, apart
            // from the known-position rule.
            IsActiveDistanceFilter = false;
            ((CollectionViewSource)Resources["cvsTargets"]).View.Refresh();
        }

        /// <summary>
        /// Returns the limit truncated to int. Metric and missing general properties keep the
        /// number as typed; Nautical converts miles to meters; other units and parse errors give
        /// -1. Example: "150.9" in Metric gives 150.
        /// </summary>
        private int ConvertFilterDistanceValue()
        {
            try
            {
                double fd = double.Parse(_filterDistance);
                GeneralProperties generalProperties = APluginProperties<GeneralProperties>.Instance;
                if (generalProperties == null)
                    return (int)fd;
                switch (generalProperties.BaseUnit)
                {
                    case BaseUnits.Metric:
                        return (int)fd;
                    case BaseUnits.Nautical:
                        return (int)DistanceConverter.MilesToMeters(fd);
                    default:
                        return -1;
                }
            }
            catch (Exception) { return -1; }
        }

        private bool IsFilterDistanceValid()
        {
            double d;
            // Checks that the text is non-empty and parses as a double; Double.TryParse already
            // rejects empty text.
            return !String.IsNullOrEmpty(_filterDistance) && Double.TryParse(_filterDistance, out d);
        }
        
        /// <summary>
        /// The first tick sets _counter to 1 and recalculates CPA, the second cleans up, and so on.
        /// After int overflow the counter turns negative, where % 2 gives -1 or 0, so the
        /// alternation still holds.
        /// </summary>
        private void calcDispatcherTimer_Tick(object sender, EventArgs e)
        {
            logger.Trace("begin");

            _counter++;

            try
            {
                if (_counter % 2 == 0)
                    CleaningObsoleteTargets();
                else
                    UpdateAllTargetsCPA();
            }
            catch (Exception ex)
            {
                logger.ErrorException("", ex);
            }

            logger.Trace("end");
        }

        private void AddOrUpdateMapElement(AisTargetInfo t)
        {
            // Each target gets one element, created the first time it is drawn and only when the
            // map has a graphics overlay.
            if ((t.MapElement == null) && (_mapView.GraphicsOverlay != null))
            {
                t.MapElement = new AISTargetElement();

                t.MapElement.SelectCommand = SelectTargetCommand;

                // Label rotation follows the map's rotation angle through the converter, so labels
                // keep their orientation when the map turns.
                t.MapElement.SetBinding(AISTargetElement.LabelRotateAngleProperty,
                    new Binding("MapControl.RotationAngle")
                    {
                        Source = _mapView,
                        Converter = _labelRotationConverter
                    });

                _mapView.GraphicsOverlay.OverlayCanvas.Children.Add(t.MapElement);
            }

            try
            {
                // Hidden targets keep their element but are not redrawn until ShowAisTargets runs
                // with targets visible.
                if (AisTargetsVisible)
                    t.UpdateMapElement(_mapView.MapSRS, _mapView.GraphicsOverlay.MapArguments, LabelsVisible, SpeedVectorsVisible, HeadingVisible, PasstrackVisible);
            }
            catch (Exception ex)
            {
                logger.ErrorException("UpdateMapElement", ex);
            }
        }

        /// <summary>
        /// Signature used to re-enter AddOrUpdateTarget through Dispatcher.Invoke.
        /// </summary>
        private delegate void AddOrUpdateTargetDelegate(AisTargetInfo t, int ti);
        private void AddOrUpdateTarget(AisTargetInfo t, int ti)
        {
            if (this.Dispatcher.CheckAccess())
            {
                // The grid selection is saved before the collection changes and restored
                // afterwards, so updates do not lose the user's selected row.
                AisTargetInfo it = dataGrid1.SelectedItem as AisTargetInfo;
                ti = _aisTargets.IndexOf(t); // the list may have changed since the worker thread looked

                // Dispatcher processing is paused while the collection and map element change, so
                // no other queued work runs in the middle of the update.
                using (this.Dispatcher.DisableProcessing())
                {
                    if (ti < 0)
                    {
                        _aisTargets.Add(t);
                    }
                    else
                    {
                        _aisTargets.UpdateItem(ti, t);
                    }

                    AddOrUpdateMapElement(t);

                    if (it != null)
                    {
                        dataGrid1.SelectedItem = it;
                    }
                }
            }
            else
            {
                // Invoke is synchronous: the calling thread waits until the UI thread has
                // finished, and exceptions come back to it.
                this.Dispatcher.Invoke(new AddOrUpdateTargetDelegate(AddOrUpdateTarget), t, ti);
            }
        }

        /// <summary>
        /// Runs on the UI thread from the timer and rebuilds the whole collision state from
        /// scratch. Without a full fix it does nothing, so the last warning stays shown.
        /// </summary>
        private void UpdateAllTargetsCPA()
        {
            PointShape gpsPosition;
            Coordinate gpsCoord;
            double gpsSpeed;
            double gpsCourse;
            bool hasFix;

            // A single locked snapshot of the GPS values so that SetGpsData cannot change them
            // partway through the loop.
            lock (_gpsLocker)
            {
                gpsPosition = _gpsPosition;
                gpsCoord = _gpsCoord;
                gpsSpeed = _gpsSpeed;
                gpsCourse = _gpsCourse;
                hasFix = _hasFix;
            }

            if (hasFix && !double.IsNaN(gpsSpeed) && !double.IsNaN(gpsCourse) && gpsPosition != null)
            {
                AisTargetInfo lastSelectedItem = dataGrid1.SelectedItem as AisTargetInfo;

                bool isCollision = false;
                bool isCollisionWarn = false;

                AisTargetInfo collisionTarget = null;

                StringBuilder sb = new StringBuilder();

                // Cleared first because the loop below refills the set with only the targets that
                // are still warning.
                lock (_collisionLocker)
                {
                    _nearestCollisionTargetMmsi = 0;
                    _collisionTargets.Clear();
                }


                for (int i = 0; i < _aisTargets.Count; i++)
                {
                    isCollision = _aisTargets.CalculateCPA(gpsCoord, gpsSpeed, gpsCourse, _properties.MaxAisTargetAge, i);

                    lock (_collisionLocker)
                    {
                        if (isCollision)
                        {
                            _collisionTargets.TryAdd(_aisTargets[i].MmsiNbr, _aisTargets[i]);
                            sb.Append(_aisTargets[i].NameOrMmsi);
                            sb.Append(" ");

                            // A target without Tcpa becomes nearest only when none is chosen yet.
                            // With TCPAs 6 and then 3, the second target wins.
                            if ((collisionTarget == null) || ((_aisTargets[i].Tcpa.HasValue) && (_aisTargets[i].Tcpa.Value < collisionTarget.Tcpa.Value)))
                            {
                                collisionTarget = _aisTargets[i];
                            }
                        }
                    }
                    isCollisionWarn |= isCollision;

                    AddOrUpdateMapElement(_aisTargets[i]);
                }

                // The results are published together under the lock so that AddOrUpdateAisTarget
                // sees a consistent collision state.
                lock (_collisionLocker)
                {
                    _nearestCollisionTargetMmsi = (collisionTarget != null ? collisionTarget.MmsiNbr : 0);
                    IsCollisionWarning = isCollisionWarn;
                    CollisionTargetsNames = isCollisionWarn ? sb.ToString() : string.Empty;
                    MinCollisionCpaTcpa = (isCollisionWarn && (collisionTarget != null)) ? collisionTarget.CpaTcpaFormated : string.Empty;
                }

                // ovako se ne bi gubio selektovani element
                if (lastSelectedItem != null)
                {
                    dataGrid1.SelectedItem = lastSelectedItem;
                }
            }
        }

        private void CleaningObsoleteTargets()
        {
            logger.Trace("start");

            // Obsolete targets are collected first and removed afterwards, because removing them
            // inside the foreach would break the enumeration.
            List<AisTargetInfo> obsoleteTargets = new List<AisTargetInfo>();
            foreach (AisTargetInfo t in _aisTargets)
            {
                // Immortal targets and targets with a collision warning are kept even when
                // obsolete.
                if (t.IsObsolete && !t.IsImmortal && !t.CollisionWarning)
                {
                    obsoleteTargets.Add(t);
                    _mapView.GraphicsOverlay.OverlayCanvas.Children.Remove(t.MapElement);
                }
            }
            lock (_targetsLocker)
            foreach (AisTargetInfo t in obsoleteTargets)
            {
                _aisTargets.Remove(t);
            }

            logger.Trace("end");
        }

        /// <summary>
        /// Mirrors the grid selection onto the map, highlighting the newly selected target and
        /// clearing the highlight on the one that was deselected.
        /// </summary>
        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {                        
            foreach (object removed in e.RemovedItems)
            {
                AisTargetInfo t = (AisTargetInfo)removed;
                t.MapElement.IsSelectedTarget = false;                
            }

            foreach (object added in e.AddedItems)
            {
                AisTargetInfo t = (AisTargetInfo)added;
                t.MapElement.IsSelectedTarget = true;                
            }
        }

        private void dataGrid1_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn column = e.Column;

            ListCollectionView collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(dataGrid1.ItemsSource);

            AisComparer comparer = new AisComparer(column);
            // A column with no direction is first set to Descending so that the flip below turns
            // the first click into Ascending.
            if (!column.SortDirection.HasValue)
            {
                column.SortDirection = ListSortDirection.Descending;
            }

            // Handled only when AisComparer supports the column; otherwise the grid's default sort
            // runs as well.
            e.Handled = comparer.IsAvailable;

            if (comparer.IsAvailable)
                column.SortDirection = (column.SortDirection.GetValueOrDefault() == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            comparer.SetDirection(column.SortDirection.Value);

            collectionView.CustomSort = comparer;            
        }        

        /// <summary>
        /// With the filter active, a target passes when it has no distance or is within the limit.
        /// Example: a limit of 5000 rejects a distance of 6200. When HasFilterKnownPosition is set,
        /// the target also needs both Lon and Lat.
        /// </summary>
        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            AisTargetInfo ti = e.Item as AisTargetInfo;

            if (ti != null)
            {
                if (_isActiveDistanceFilter)
                    e.Accepted = !ti.Distance.HasValue || (ti.Distance <= _filterDistanceNumValue);
                else
                    e.Accepted = true;

                e.Accepted = e.Accepted && (!_properties.HasFilterKnownPosition || (ti.Lon.HasValue && ti.Lat.HasValue));
            }
        }


        /// <summary>
        /// Marks the row's target as immortal, so CleaningObsoleteTargets keeps it even when it is
        /// obsolete.
        /// </summary>
        private void CheckBoxIsImmortal_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            AisTargetInfo target = ((System.Windows.FrameworkElement)sender).DataContext as AisTargetInfo;
            target.IsImmortal = true;
        }

        /// <summary>
        /// Clears the flag, so the target can be removed again once it is obsolete.
        /// </summary>
        private void CheckBoxIsImmortal_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            AisTargetInfo target = ((System.Windows.FrameworkElement)sender).DataContext as AisTargetInfo;
            target.IsImmortal = false;
        }

    }
}
