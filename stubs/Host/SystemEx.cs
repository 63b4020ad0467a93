// Stand-in for the host's system extensions (WELNEVEL.SystemEx and its Localization,
// Localization.XamlMarkupExtension and WPF namespaces): a singleton base, a blocking queue,
// collection and property-change helpers, translation through a type's resources, and a command.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace WELNEVEL.SystemEx
{
    public abstract class Singleton<T> where T : class, new()
    {
        private static readonly Lazy<T> LazyInstance = new Lazy<T>(() => new T());

        public static T Instance
        {
            get { return LazyInstance.Value; }
        }
    }

    /// <summary>A queue whose Get waits until an item is there.</summary>
    public class BlockingQueue<T>
    {
        private readonly BlockingCollection<T> _items = new BlockingCollection<T>(new ConcurrentQueue<T>());

        public void Enqueue(T item)
        {
            _items.Add(item);
        }

        public T Get()
        {
            return _items.Take();
        }
    }

    public static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        /// <summary>The item with the least key, or the default when there is none.</summary>
        public static T MinBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            T min = default(T);
            bool first = true;
            foreach (T item in items)
            {
                if (first || comparer.Compare(key(item), key(min)) < 0)
                    min = item;
                first = false;
            }
            return min;
        }

        /// <summary>Raises the event for the property of the expression, with its owner as the sender.</summary>
        public static void Raise<TProperty>(this PropertyChangedEventHandler handler, Expression<Func<TProperty>> property)
        {
            if (handler == null)
                return;
            MemberExpression member = (MemberExpression)property.Body;
            ConstantExpression owner = member.Expression as ConstantExpression;
            handler(owner == null ? null : owner.Value, new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}

namespace WELNEVEL.SystemEx.Localization
{
    public interface ITranslationProvider
    {
        /// <summary>The text for the key in the current UI culture, or null when there is none.</summary>
        string Translate(string key);
    }

    public abstract class ATranslator<T> where T : ATranslator<T>, new()
    {
        private static readonly T Translator = new T();

        public abstract ITranslationProvider Provider { get; }

        /// <summary>The text for the key; a missing key comes back as the key.</summary>
        public static string Localise(string key)
        {
            return Translator.Provider.Translate(key) ?? key;
        }
    }

    internal static class Translators
    {
        /// <summary>Localise of the translator type, an ATranslator, named at run time.</summary>
        internal static string Localise(Type translatorType, string key)
        {
            MethodInfo localise = translatorType.GetMethod("Localise", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy,
                null, new[] { typeof(string) }, null);
            return (string)localise.Invoke(null, new object[] { key });
        }
    }

    /// <summary>Reads the strings of a generated resource class's ResourceManager.</summary>
    public class ResxTranslationProvider : ITranslationProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResxTranslationProvider(Type resourceType)
        {
            PropertyInfo property = resourceType.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            _resourceManager = (ResourceManager)property.GetValue(null, null);
        }

        public string Translate(string key)
        {
            return _resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }

    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _key;
        private readonly Type _translatorType;

        public LocalizedDescriptionAttribute(string key, Type translatorType)
        {
            _key = key;
            _translatorType = translatorType;
        }

        public override string Description
        {
            get { return Translators.Localise(_translatorType, _key); }
        }
    }

    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string _key;
        private readonly Type _translatorType;

        public LocalizedDisplayNameAttribute(string key, Type translatorType)
        {
            _key = key;
            _translatorType = translatorType;
        }

        public override string DisplayName
        {
            get { return Translators.Localise(_translatorType, _key); }
        }
    }
}

namespace WELNEVEL.SystemEx.Localization.XamlMarkupExtension
{
    /// <summary>A translated text to bind to: Value is the key's text through the translator type.</summary>
    public class TranslationData : INotifyPropertyChanged
    {
        private readonly string _key;
        private readonly Type _translatorType;

        public TranslationData(string key, Type translatorType)
        {
            _key = key;
            _translatorType = translatorType;
        }

        public string Value
        {
            get { return Translators.Localise(_translatorType, _key); }
        }

#pragma warning disable 67 // the stand-in has no change of language to announce
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67
    }

    /// <summary>In XAML, {ext:Translate key, TranslatorType={x:Type local:TH}}: a binding to the key's TranslationData.</summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class TranslateExtension : MarkupExtension
    {
        public TranslateExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public Type TranslatorType { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding("Value") { Source = new TranslationData(Key, TranslatorType) }.ProvideValue(serviceProvider);
        }
    }
}

namespace WELNEVEL.SystemEx.WPF
{
    /// <summary>A command of two delegates, asked again whenever the CommandManager requeries.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
