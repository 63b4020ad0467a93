/*
 * Receives GPS plugin events, decodes AIS sentences and own-ship position on a background thread,
 * and passes the results to the imported AisWindow. It also wires the ribbon and settings controls
 * to that window's commands and properties. NotifyEvent only enqueues events. A thread started in
 * OnImportsSatisfied drains _queue, calling the decoder and the window for each event in arrival
 * order. When the window reports a change of IsCollisionWarning, the plugin shows or ends a
 * CollisionAlert on the window's dispatcher, may play an alarm file, and publishes a collision
 * event. Dispose stops the worker, closes the alert, releases event handlers and disposes the
 * window.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.NAVIS.Plugins.AisPlugin.Shortcuts;
using WELNEVEL.SystemEx;
using WELNEVEL.SystemEx.Localization;
using GnssTool.NMEA.Sentences;
using System.IO;
using System.Threading;
using ThinkGeo.MapSuite.Core;
using WELNEVEL.SystemEx.WPF;
using NLog;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// Exported through MEF so the host can compose it and fill the [Import] fields below.
    /// </summary>
    [Export]
    public class AisPlugin : SinglePlugin
    {
        #region Constants

        /// <summary>
        /// Event names this plugin listens for; only VDM and position are registered in
        /// OnImportsSatisfied and handled in DoWork.
        /// </summary>
        private const string GPS_NMEA_VDM = "cz.welnevel.navis.plugins.gps:vdm";
        private const string GPS_TIMEOUT = "cz.welnevel.navis.plugins.gps:timeout";
        private const string GPS_POSITION = "cz.welnevel.navis.plugins.gps:position";
        private const string GPS_MOVEMENT = "cz.welnevel.navis.plugins.gps:movement";

        /// <summary>
        /// Event names this plugin raises: the collision status from DoCollisionWarning and the map
        /// mode change from _window_OnAutoPanModeTurnOff.
        /// </summary>
        private const string PUBLISHED_MESSAGE_CollisionWarning = "cz.welnevel.navis.plugins.ais:collisionWarning"; //bool
        private const string PUBLISHED_MESSAGE_MAPCONTROL_MODE = "cz.welnevel.giscore.mapcontrol:mode"; //string

        #endregion

        #region Fields

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in OnImportsSatisfied before the worker starts, then used only from the worker
        /// thread in DoWork.
        /// </summary>
        private AisDecoder _decoder;
        /// <summary>
        /// Created lazily on the window's dispatcher at the first collision warning and reused
        /// afterwards; it stays null until then, which Dispose checks.
        /// </summary>
        private CollisionAlert _alertWindow;
        /// <summary>
        /// Runs DoWork; aborting it in Dispose is the only way the endless loop ends.
        /// </summary>
        private Thread _worker;

        [Import]
        protected AisWindow _window;

        [Import]
        private AisPluginProperties _properties;

        /// <summary>
        /// Hands events from NotifyEvent, on whatever thread raises them, to the worker thread in
        /// arrival order.
        /// </summary>
        private BlockingQueue<PluginEvent> _queue = new BlockingQueue<PluginEvent>();

        #endregion

        /// <summary>
        /// Stopping the worker first keeps DoWork from calling into _window after the window is
        /// disposed at the end of this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            logger.Info("start");
            if (_worker != null)
                _worker.Abort();
            if (_alertWindow != null)
            {
                _alertWindow.RemoveDelayTimer();
                _alertWindow.Close();
            }
            //unregister all events
            _eventManager.ReleaseEventHandler(this);
            _window.Dispose();
            logger.Info("end");
        }

        /// <summary>
        /// Sets the plugin up once its imports are filled. Each ribbon or settings control gets a
        /// command from _window and, for toggles and text boxes, a binding to a _window property,
        /// so control and window stay in step. PasstrackVisible is bound from both the sub-layer
        /// toggle and the settings panel, so both controls follow one property. The two text boxes
        /// are enabled through one-way bindings to IsNotActiveDistanceFilter and PasstrackHidden,
        /// and the alert toggles bind to _properties rather than _window.
        /// </summary>
        public override void OnImportsSatisfied()
        {
            try
            {
                // The decoder must exist before the worker started at the end of this block can
                // use it.
                _decoder = new AisDecoder();

                //register events
                _eventManager.RegisterEvent(this, GPS_NMEA_VDM);
                // Registering before the worker starts is harmless: NotifyEvent only enqueues, so
                // early events wait in _queue.
                _eventManager.RegisterEvent(this, GPS_POSITION);
                // Turning auto-pan off in the window is republished as a map control mode event.
                _window.OnAutoPanModeTurnOff += _window_OnAutoPanModeTurnOff;
                // Only IsCollisionWarning is acted on; every other property change of the window
                // is ignored in the handler.
                _window.PropertyChanged += _window_PropertyChanged;
                ((MenuControl.GetMenuControl(typeof(ZoomToTargetBtn)).Control as RibbonButton)).Command = _window.ZoomCommand;
                ((MenuControl.GetMenuControl(typeof(ClearTargetsBtn)).Control as RibbonButton)).Command = _window.ClearTargetsCommand;
                // ais target visibility
                ((MenuControl.GetMenuControl(typeof(AisTargetsVisibilityChbx)).Control as RibbonCheckBox)).Command = _window.ShowAisTargetsCommand;
                ((MenuControl.GetMenuControl(typeof(AisTargetsVisibilityChbx)).Control as RibbonCheckBox)).SetBinding(ToggleButton.IsCheckedProperty, new Binding("AisTargetsVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowLabelsToggle).Command = _window.ShowLabelsCommand;
                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowLabelsToggle).SetBinding(ToggleButton.IsCheckedProperty, new Binding("LabelsVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowSpeedVectorToggle).Command = _window.ShowSpeedVectorCommand;
                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowSpeedVectorToggle).SetBinding(ToggleButton.IsCheckedProperty, new Binding("SpeedVectorsVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowHeadingToggle).Command = _window.ShowHeadingCommand;
                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowHeadingToggle).SetBinding(ToggleButton.IsCheckedProperty, new Binding("HeadingVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowPassTrackToggle).Command = _window.ShowPassTrackCommand;
                ((MenuControl.GetMenuControl(typeof(AisSubLayerVisibilityPanel)) as AisSubLayerVisibilityPanel).ShowPassTrackToggle).SetBinding(ToggleButton.IsCheckedProperty, new Binding("PasstrackVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                //settings
                //distance Filter
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).FilterPanel.ActivateBtn.Command = _window.ActivateDistanceFilterCommand;
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).FilterPanel.ActivateBtn.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsActiveDistanceFilter") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).FilterPanel.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding("FilterDistance") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).FilterPanel.TextBox.SetBinding(System.Windows.Controls.TextBox.IsEnabledProperty, new Binding("IsNotActiveDistanceFilter") { Source = _window, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                //passtrack
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).PassTrackPanel.ActivateBtn.Command = _window.ShowPassTrackCommand;
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).PassTrackPanel.ActivateBtn.SetBinding(ToggleButton.IsCheckedProperty, new Binding("PasstrackVisible") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).PassTrackPanel.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding("PassTrackHistoryMinutes") { Source = _window, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).PassTrackPanel.TextBox.SetBinding(System.Windows.Controls.TextBox.IsEnabledProperty, new Binding("PasstrackHidden") { Source = _window, Mode = BindingMode.OneWay });

                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).AlertPanel.SoundToggle.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsAisAlarmSound") { Source = _properties, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                (MenuControl.GetMenuControl(typeof(AisSettings)) as AisSettings).AlertPanel.AlertToggle.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsAlarmPopup") { Source = _properties, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });


                // The shortcut's static command hides the AIS window through the control manager;
                // the parameter is ignored.
                Action<object> hideAIS = (param => { _controlManager.ChangeWindowVisibility(_window, false); });
                ShowAISWindowMessage.MyCommand = new RelayCommand(hideAIS);
                //start background worker thread
                _worker = new Thread(DoWork);
                // Started last so every field the loop touches is already set.
                _worker.Start();
            }
            catch (Exception er)
            {
                // Logged, then rethrown with a bare throw so the host still sees the original
                // stack trace.
                logger.ErrorException(null, er);
                throw;
            }
        }

        private void _window_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsCollisionWarning")
            {
                DoCollisionWarning();
            }
        }

        /// <summary>
        /// A null event throws ArgumentException; any other event is queued and the call returns at
        /// once, leaving decoding to DoWork.
        /// </summary>
        public override void NotifyEvent(IPluginInfo sender, PluginEvent e)
        {
            if (e == null)
                throw new ArgumentException("PluginEvent can't be null");

            _queue.Enqueue(e);
        }

        public override string Title
        {
            get
            {
                return ATranslator<TH>.Localise(TH.TITLE);
            }
        }

        /// <summary>
        /// Reads IsCollisionWarning three times: in the dispatched UI action, for the sound and for
        /// the published status. The UI part runs later on the window's dispatcher, while the sound
        /// and the event run at once on the calling thread.
        /// </summary>
        private void DoCollisionWarning()
        {
            //show/hide alert window
            _window.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // True shows the alert when popups are allowed; false ends it, but only if it
                    // was ever created.
                    if (_window.IsCollisionWarning)
                    {
                        //create alert
                        if (_alertWindow == null)
                        {
                            // Built once; its message and minimum CPA/TCPA follow the window
                            // through one-way bindings, so later changes need no code here.
                            _alertWindow = new CollisionAlert();
                            _alertWindow.IsFadeoutDelayEnabled = false;
                            _alertWindow.SetBinding(CollisionAlert.MessageProperty, new Binding("CollisionTargetsNames") { Source = _window, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                            _alertWindow.SetBinding(CollisionAlert.MinCpaTcpaProperty, new Binding("MinCollisionCpaTcpa") { Source = _window, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                        }
                        //show alert window
                        if (_properties.IsAlarmPopup)
                        {
                            // When IsAlarmPopup is off, the alert window is still created and
                            // bound but never begun.
                            _alertWindow.BeginAlert();
                            _alertWindow.Title = ATranslator<TH>.Localise(TH.C_ALERT_TITLE);
                        }
                    }
                    else
                    {
                        //hide alert window
                        if (_alertWindow != null)
                            _alertWindow.EndAlert();
                    }
                }));

            //AIS alarm sound as WAV file
            if (_window.IsCollisionWarning && _properties.IsAisAlarmSound
                && File.Exists(GeneralProperties.Instance.SoundAisAlarm))
            {
                // Played only while a warning is active, sound is enabled and the configured file
                // exists, so a missing file skips the alarm without error.
                SoundFilePlayer.Instance.PlayFile(GeneralProperties.Instance.SoundAisAlarm);
            }

            //emit event about collision warning
            PluginEvent e = new PluginEvent(PUBLISHED_MESSAGE_CollisionWarning);
            // Published as 1 for an active warning and 0 when it clears.
            e.Data.Add("status", _window.IsCollisionWarning ? 1 : 0);
            _eventManager.RaiseEvent(this, e);
        }

        private void _window_OnAutoPanModeTurnOff(object sender, EventArgs e)
        {
            //emit event about autopan turning off
            PluginEvent pe = new PluginEvent(PUBLISHED_MESSAGE_MAPCONTROL_MODE);
            // Asks the map control to switch to pan mode.
            pe.Data.Add("action", "pan");
            _eventManager.RaiseEvent(this, pe);
        }

        #region Private methods

        //worker thread
        private void DoWork()
        {
            // Loops until the thread is aborted; any other exception from one event is logged and
            // the loop moves on to the next event.
            while (true)
            {
                try
                {
                    // Takes the next event from the queue filled by NotifyEvent.
                    PluginEvent pe = _queue.Get();
                    object o;
                    switch (pe.Name)
                    {
                        case GPS_NMEA_VDM:
                            if (pe.Data.TryGetValue("EncapsulationGroup", out o))
                            {
                                if (o is EncapsulationGroup)
                                {
                                    // A null result means the group yielded no target, and the
                                    // event is dropped.
                                    AisObjectData objData = _decoder.Decode(o as EncapsulationGroup);
                                    if (objData != null)
                                    {
                                        // The first character of field 3 of the group's first
                                        // sentence is passed along with the decoded data.
                                        EncapsulationSentence sentence = (o as EncapsulationGroup).Children[0];
                                        string payload = sentence.Fields[3];
                                        _window.AddOrUpdateAisTarget(objData, payload[0]);
                                    }
                                }
                            }
                            break;
                        // Missing keys fall back: no point unless both longitude and latitude are
                        // present, NaN for a missing speed or course, and false for fix. A value
                        // of another type makes the unboxing cast throw, which the general catch
                        // logs.
                        case GPS_POSITION:
                            //my position has changed
                            _window.SetGpsData(pe.Data.ContainsKey("longitude") && pe.Data.ContainsKey("latitude") ? new PointShape((double)pe.Data["longitude"], (double)pe.Data["latitude"]) : null,
                                pe.Data.ContainsKey("speed") ? (double)pe.Data["speed"] : double.NaN,
                                pe.Data.ContainsKey("course") ? (double)pe.Data["course"] : double.NaN,
                                pe.Data.ContainsKey("fix") ? (bool)pe.Data["fix"] : false);
                            break;
                        default:
                            // Any other event name ends up logged as an error by the catch below,
                            // and the loop continues.
                            throw new PluginEventException("Unhandled event");
                    }
                }
                catch (ThreadAbortException)
                {
                    // Raised by Abort in Dispose; returning ends the thread.
                    logger.Info("Ais Plugin background worker has been terminating...");
                    return; //terminating background worker
                }
                catch (Exception er)
                {
                    logger.ErrorException(er.Message, er);
                }
            }
        }

        #endregion
    }
}
