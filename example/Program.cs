/*
 * Runs the AIS plug-in on its own in a WPF window. It parses the command line, builds the map,
 * event manager, control manager and general properties, and hands them as exports to a MEF
 * container built over the plug-in's assembly, from which the plug-in and its AIS window are then
 * taken. The window stacks the ribbon over a two-column grid of map and AIS window, binds function
 * keys to the plug-in's shortcut commands, and starts a background thread. That thread raises one
 * own-ship position event and then one event per complete group of !AIVDM fragments, 200 ms apart,
 * through the same event manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Data;
using System.Windows.Input;
using GnssTool.NMEA.Sentences;
using ThinkGeo.MapSuite.Core;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.MapSuiteEx.ProjectionExtensions;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.NAVIS.Plugins.AisPlugin;

namespace AisPlugin.Example
{
    /// <summary>
    /// The start: does the navigation host's part and no more. It composes the plug-in, places its
    /// ribbon controls, shows its window beside a map stand-in, and plays the GPS plug-in's part by
    /// reading an NMEA file of !AIVDM lines and the own ship's fix from its command line.
    /// </summary>
    public static class Program
    {
        private const string GPS_NMEA_VDM = "cz.welnevel.navis.plugins.gps:vdm";
        private const string GPS_POSITION = "cz.welnevel.navis.plugins.gps:position";

        [STAThread]
        public static void Main(string[] args)
        {
            // The file and the four numbers of the fix are required; the alarm sound and the unit
            // system are the optional sixth and seventh arguments.
            if (args.Length < 5)
            {
                MessageBox.Show("Example <file.nmea> <longitude> <latitude> <speed kn> <course deg> [alarm.wav] [Metric|Nautical]");
                return;
            }
            // Arguments one to four are parsed with the invariant culture, so "14.42" reads the
            // same under any locale, and a malformed number throws before any window opens; fix
            // holds longitude, latitude, speed and course in that order.
            double[] fix = args.Skip(1).Take(4).Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToArray();
            var app = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };

            // The host's parts that the plug-in imports.
            var ownShip = new PointShape(fix[0], fix[1]);
            // ProjectMe changes the point in place, so ownShip holds metres from here on, while
            // fix keeps the degrees for the position event.
            ownShip.ProjectMe(4326, 3857);
            // 5 * 1852 = 9260 m, five nautical miles each way, so the first view is ten nautical
            // miles square before it is widened to the window's shape.
            var map = new MapView(ownShip, 5 * 1852);
            var events = new PluginEventManager();
            var controls = new ControlManager();
            // A seventh argument must spell a BaseUnits name exactly, or Enum.Parse throws;
            // without it the units are nautical.
            var general = new GeneralProperties
            {
                SoundAisAlarm = args.Length > 5 ? args[5] : null,
                BaseUnit = args.Length > 6 ? (BaseUnits)Enum.Parse(typeof(BaseUnits), args[6]) : BaseUnits.Nautical
            };

            Assembly pluginAssembly = typeof(WELNEVEL.NAVIS.Plugins.AisPlugin.AisPlugin).Assembly;
            var container = new CompositionContainer(new AssemblyCatalog(pluginAssembly));
            var batch = new CompositionBatch();
            // The map is added under IMapView explicitly, because imports match by contract type
            // and MapView itself would not satisfy an IMapView import.
            batch.AddExportedValue<IMapView>(map);
            batch.AddExportedValue(events);
            batch.AddExportedValue(controls);
            batch.AddExportedValue(general);
            container.Compose(batch);

            // The ribbon controls first: the plug-in wires them when it is composed.
            Ribbon ribbon = BuildRibbon(pluginAssembly);
            // GetExportedValue throws unless the catalog yields exactly one export of the type.
            var plugin = container.GetExportedValue<WELNEVEL.NAVIS.Plugins.AisPlugin.AisPlugin>();
            var aisWindow = container.GetExportedValue<AisWindow>();
            // The window's Visibility follows its own IsWindowVisible, so whatever sets that flag
            // shows or hides it in this layout.
            aisWindow.SetBinding(UIElement.VisibilityProperty,
                new Binding("IsWindowVisible") { Source = aisWindow, Converter = new BooleanToVisibilityConverter() });
            controls.ChangeWindowVisibility(aisWindow, true);

            var body = new Grid();
            // Two equal star columns: the map stays in column 0, the default, and the AIS window
            // goes to column 1.
            body.ColumnDefinitions.Add(new ColumnDefinition());
            body.ColumnDefinitions.Add(new ColumnDefinition());
            body.Children.Add(map);
            Grid.SetColumn(aisWindow, 1);
            body.Children.Add(aisWindow);
            var root = new DockPanel();
            DockPanel.SetDock(ribbon, Dock.Top);
            root.Children.Add(ribbon);
            // The body is the last child, and DockPanel's LastChildFill defaults to true, so it
            // fills the space below the ribbon.
            root.Children.Add(body);
            var window = new Window { Title = plugin.Title, Content = root, Width = 1280, Height = 800 };

            // A key for each shortcut, F2 onwards.
            Key key = Key.F2;
            // Each concrete ShortcutMessage type is created by its parameterless constructor and
            // its Command bound to the next function key; GetTypes has no guaranteed order, so
            // which key a shortcut gets can vary.
            foreach (Type type in pluginAssembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ShortcutMessage)) && !t.IsAbstract))
                window.InputBindings.Add(new KeyBinding(((ShortcutMessage)Activator.CreateInstance(type)).Command, key++, ModifierKeys.None));

            Theme.ApplyTheme();
            // With OnMainWindowClose, closing this window ends app.Run, and the plug-in is
            // disposed first.
            window.Closed += (sender, e) => plugin.Dispose();
            // A background thread does not keep the process alive after the window closes; the
            // plug-in receives these events on this thread, not the UI thread.
            new Thread(() => PlayGps(events, args[0], fix)) { IsBackground = true }.Start();
            app.Run(window);
        }

        /// <summary>The host's own sailing tab, and every menu control of the plug-in in it or beside it.</summary>
        private static Ribbon BuildRibbon(Assembly pluginAssembly)
        {
            var ribbon = new Ribbon();
            var sailingTab = new RibbonTab { Name = "SailingTab", Header = "Sailing" };
            sailingTab.Items.Add(new RibbonGroup { Name = "MapLayersVisibilityGroup", Header = "Map layers" });
            ribbon.Items.Add(sailingTab);

            // Each control's registration Index by control; items not in it, such as the host's
            // own group, count as index 0.
            var indices = new Dictionary<object, int>();
            IEnumerable<MenuControl> menuControls = pluginAssembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(MenuControl)) && !t.IsAbstract)
                .Select(MenuControl.GetMenuControl)
                .OrderBy(c => Segments(c.Registration.Path).Length);
            foreach (MenuControl menuControl in menuControls)
            {
                // Under the item that the Path names, among its siblings by Index.
                MenuControlRegistration registration = menuControl.Registration;
                ItemsControl parent = ribbon;
                foreach (string name in Segments(registration.Path))
                    parent = parent.Items.OfType<ItemsControl>().First(i => i.Name == name);
                // Siblings stay sorted by index, so counting those at or below the new index gives
                // its slot: with siblings at 0 and 2, index 1 gets slot 1, between them, and an
                // equal index goes after the existing one.
                int at = parent.Items.Cast<object>().Count(i => (indices.ContainsKey(i) ? indices[i] : 0) <= registration.Index);
                // Recorded before insertion so later siblings count this control.
                indices[menuControl.Control] = registration.Index;
                parent.Items.Insert(at, menuControl.Control);
            }
            return ribbon;
        }

        private static string[] Segments(string path)
        {
            // A null path gives no segments, and leading, trailing or doubled slashes add none.
            return (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The GPS plug-in's part: the own ship's fix, then each message of the file.</summary>
        private static void PlayGps(PluginEventManager events, string nmeaFile, double[] fix)
        {
            // Sender of every event, so the plug-in sees them as coming from a plug-in titled
            // "GPS".
            var gps = new GpsPlugin();
            var position = new PluginEvent(GPS_POSITION);
            // Degrees, not the projected metres, with speed and course as given on the command
            // line.
            position.Data["longitude"] = fix[0];
            position.Data["latitude"] = fix[1];
            position.Data["speed"] = fix[2];
            position.Data["course"] = fix[3];
            position.Data["fix"] = true;
            // Raised before any AIS message, so the own ship's fix is known before the first
            // target.
            events.RaiseEvent(gps, position);

            EncapsulationGroup group = null;
            // Lines are read lazily, and only those starting with !AIVDM are played, so !AIVDO and
            // other sentences are skipped.
            foreach (string line in File.ReadLines(nmeaFile).Where(l => l.StartsWith("!AIVDM")))
            {
                // Fields: fragment count, fragment number, message id, channel, payload, fill bits.
                var sentence = new EncapsulationSentence(line);
                // Fragment number 1 starts a new group and drops any unfinished one.
                if (sentence.Fields[1] == "1")
                    group = new EncapsulationGroup();
                if (group == null)
                    continue; // a fragment whose first part is missing
                group.Children.Add(sentence);
                // The group is complete when the fragment number equals the count: "2,1" then
                // "2,2" raise one event with two children, and a "1,1" line starts and completes
                // its own group.
                if (sentence.Fields[1] == sentence.Fields[0])
                {
                    var vdm = new PluginEvent(GPS_NMEA_VDM);
                    vdm.Data["EncapsulationGroup"] = group;
                    events.RaiseEvent(gps, vdm);
                    // Cleared so that stray fragments after a complete group are skipped until the
                    // next first fragment.
                    group = null;
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Does nothing but name the source; events sent to it are ignored.
        /// </summary>
        private class GpsPlugin : IPluginInfo
        {
            public string Title
            {
                get { return "GPS"; }
            }

            public void NotifyEvent(IPluginInfo sender, PluginEvent e)
            {
            }
        }
    }
}
