// Stand-in for the host program's plug-in framework (WELNEVEL.Framework.Rawe.Core): the navigation
// host that loads the plug-in is not here, so these are the plain parts that the plug-in's code
// calls, enough for a host (the example) to compose, wire and run it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WELNEVEL.SystemEx;

namespace WELNEVEL.Framework.Rawe.Core
{
    public interface IPluginInfo
    {
        string Title { get; }

        void NotifyEvent(IPluginInfo sender, PluginEvent e);
    }

    /// <summary>A plug-in that the host composes once; the host hands in its event and control managers.</summary>
    public abstract class SinglePlugin : IPluginInfo, IPartImportsSatisfiedNotification, IDisposable
    {
        [Import]
        protected PluginEventManager _eventManager;

        [Import]
        protected ControlManager _controlManager;

        public abstract string Title { get; }

        public abstract void OnImportsSatisfied();

        public abstract void NotifyEvent(IPluginInfo sender, PluginEvent e);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>Delivers each raised event to every plug-in registered for its name.</summary>
    public class PluginEventManager
    {
        private readonly Dictionary<string, List<IPluginInfo>> _listeners = new Dictionary<string, List<IPluginInfo>>();

        public void RegisterEvent(IPluginInfo plugin, string name)
        {
            lock (_listeners)
            {
                List<IPluginInfo> plugins;
                if (!_listeners.TryGetValue(name, out plugins))
                    _listeners[name] = plugins = new List<IPluginInfo>();
                if (!plugins.Contains(plugin))
                    plugins.Add(plugin);
            }
        }

        public void RaiseEvent(IPluginInfo sender, PluginEvent e)
        {
            List<IPluginInfo> plugins;
            lock (_listeners)
            {
                if (!_listeners.TryGetValue(e.Name, out plugins))
                    return;
                plugins = new List<IPluginInfo>(plugins);
            }
            foreach (IPluginInfo plugin in plugins)
                plugin.NotifyEvent(sender, e);
        }

        public void ReleaseEventHandler(IPluginInfo plugin)
        {
            lock (_listeners)
            {
                foreach (List<IPluginInfo> plugins in _listeners.Values)
                    plugins.Remove(plugin);
            }
        }
    }

    /// <summary>Shows and hides the plug-ins' windows; the host binds a window's visibility to IsWindowVisible.</summary>
    public class ControlManager
    {
        public void ChangeWindowVisibility(IPluginWindow window, bool visible)
        {
            window.IsWindowVisible = visible;
        }
    }

    public class PluginEvent
    {
        public PluginEvent(string name)
        {
            Name = name;
            Data = new Dictionary<string, object>();
        }

        public string Name { get; private set; }

        public IDictionary<string, object> Data { get; private set; }
    }

    public class PluginEventException : Exception
    {
        public PluginEventException(string message) : base(message)
        {
        }
    }

    public enum MenuControlType
    {
        Plugin
    }

    /// <summary>Where a menu control goes: Path names its parents by their Name, Index orders it among them.</summary>
    public class MenuControlRegistration
    {
        public string Path { get; set; }

        public int Index { get; set; }

        public MenuControlType MenuType { get; set; }
    }

    /// <summary>A control that a plug-in places in the host's ribbon; each type has one instance.</summary>
    public abstract class MenuControl
    {
        private static readonly Dictionary<Type, MenuControl> Instances = new Dictionary<Type, MenuControl>();

        private FrameworkElement _control;

        protected abstract MenuControlRegistration GetRegistration();

        protected abstract FrameworkElement GetRegistrationControl();

        public MenuControlRegistration Registration
        {
            get { return GetRegistration(); }
        }

        /// <summary>The control, built on first use.</summary>
        public FrameworkElement Control
        {
            get { return _control ?? (_control = GetRegistrationControl()); }
        }

        public static MenuControl GetMenuControl(Type type)
        {
            lock (Instances)
            {
                MenuControl control;
                if (!Instances.TryGetValue(type, out control))
                    Instances[type] = control = (MenuControl)Activator.CreateInstance(type);
                return control;
            }
        }
    }

    /// <summary>A plug-in's settings, shown by the host in its property grid.</summary>
    public abstract class APluginProperties<T> : INotifyPropertyChanged where T : APluginProperties<T>
    {
        protected APluginProperties()
        {
            Instance = (T)this;
        }

        public static T Instance { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract IPluginInfo GetPluginInfo();

        public abstract UserControl GetControl();

        protected void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
        {
            PropertyChanged.Raise(property);
        }
    }

    public interface IPluginWindow
    {
        string Title { get; }

        string Description { get; }

        BitmapSource Icon { get; }

        bool CanUserClose { get; }

        bool CanFloat { get; }

        bool IsWindowVisible { get; set; }
    }

    public class ThemeChangedEventArgs : EventArgs
    {
    }

    public static class Theme
    {
        public static event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <summary>Applies the host's theme: every control reloads its theme resources.</summary>
        public static void ApplyTheme()
        {
            if (ThemeChanged != null)
                ThemeChanged(null, new ThemeChangedEventArgs());
        }

        /// <summary>Loads a XAML resource dictionary at the path from the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResourceDictionary GetThemeResourceDictionary(string path, string themeName)
        {
            string assembly = Assembly.GetCallingAssembly().GetName().Name;
            return new ResourceDictionary { Source = new Uri("/" + assembly + ";component" + path, UriKind.Relative) };
        }
    }

    /// <summary>A command that the host binds to a key.</summary>
    public abstract class ShortcutMessage
    {
        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract ICommand Command { get; }
    }
}
