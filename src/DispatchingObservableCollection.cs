/*
 * Observable collection whose mutations and change notifications all run on the dispatcher of the
 * thread that constructed it, so background code can change a collection bound to WPF controls.
 * Calls from other threads are marshalled synchronously, and calls already on that thread run
 * inline.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Windows.Threading;
using System.ComponentModel;
using NLog;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// Observable collection that raises its changes on the dispatcher it was created on.
    /// </summary>
    public class DispatchingObservableCollection<T> : ObservableCollection<T>
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private readonly Dispatcher _currentDispatcher;
        public DispatchingObservableCollection()
        {
            // Captured at construction, so the collection must be created on the UI thread that
            // owns the bound controls.
            _currentDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Invoke blocks the caller until the action has run at DataBind priority. Nested calls,
        /// such as OnCollectionChanged raised from inside base.InsertItem, are already on the
        /// dispatcher and run inline.
        /// </summary>
        private void DoDispatchedAction(Action action)
        {
            if (_currentDispatcher.CheckAccess())
                action();
            else
                _currentDispatcher.Invoke(DispatcherPriority.DataBind, action);
        }

        protected override void ClearItems()
        {
            DoDispatchedAction(() => base.ClearItems());
        }

        protected override void InsertItem(int index, T item)
        {
            DoDispatchedAction(() => base.InsertItem(index, item));
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            DoDispatchedAction(() => base.MoveItem(oldIndex, newIndex));
        }

        protected override void RemoveItem(int index)
        {
            DoDispatchedAction(() => base.RemoveItem(index));
        }

        protected override void SetItem(int index, T item)
        {
            DoDispatchedAction(() => base.SetItem(index, item));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            DoDispatchedAction(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            DoDispatchedAction(() => base.OnPropertyChanged(e));
        }


        /// <summary>
        /// Inserts at index 0, so items added through this method appear newest first.
        /// </summary>
        public void Add(T item)
        {
            InsertItem(0, item);
        }
        /// <summary>
        /// Out-of-range indexes are logged and ignored instead of throwing, which leaves the
        /// collection unchanged.
        /// </summary>
        public void UpdateItem(int index, T item)
        {
            if (index < 0 || index >= Count)
            {
                logger.Fatal("Quick crash fix - must revise by JDOE");
                return;
            }
            SetItem(index, item);
        }

    }
}
