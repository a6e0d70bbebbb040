using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    // Defines an element that can serve as the subject of the standard data list traversal buttons (e.g., "Previous Item", "Next Item").
    // This class need not be used directly. Descendant classes will likely implement these in a specially defined way that benefits caching, etc.
    // Each of the common traversal commands have been defined in a prescribed way in the descendant class, as needed.
    // Any descendant of this class should override the command if it requires different functionality or a specfic parameter.
    public abstract class SelectionTraversalDefinition : ElementDefinition
    {
        protected SelectionTraversalDefinition(string label)
            : base(label)
        {
        }

        public abstract ICommand GoToNextItemCommand { get; }
        public abstract ICommand GoToPreviousItemCommand { get; }
        public abstract ICommand GoToFirstItemCommand { get; }
        public abstract ICommand GoToLastItemCommand { get; }
        public abstract bool IsSelectionAllowed { get; }
        public abstract object ItemsSource { get; }
    }

    /// <summary>
    /// Items load on a background task created by the constructor and started by the first read. Every read of Items,
    /// ItemsSource, SelectedValue or SelectedIndex blocks in EndRefresh until that task ends, so
    /// reads never see a half-built list.
    /// </summary>
    public abstract class SelectionTraversalDefinition<T> : SelectionTraversalDefinition
        where T : class, IDisposable
    {
        private readonly ICommand _goToNextItemCommand;
        private readonly ICommand _goToPreviousItemCommand;
        private readonly ICommand _goToFirstItemCommand;
        private readonly ICommand _goToLastItemCommand;

        private int _selectedIndex;
        private T _selectedValue;

        private ObservableCollection<T> _items = new ObservableCollection<T>();

        private Task _refreshTask;
        private int _refreshCounter;
        private int _initialRefreshStarted;

        protected SelectionTraversalDefinition(string label)
            : base(label)
        {
            // The CanExecute bounds keep the index inside the list. With 3 items at index 1, Next
            // moves to 2 and then disables. With an empty list Count - 1 is -1, so Next and Last
            // stay disabled. At index -1 (nothing selected), Previous and First stay disabled.
            _goToNextItemCommand = new RelayCommand(
                param => { SelectedIndex += 1; },
                param => IsSelectionAllowed && _items != null && SelectedIndex < _items.Count - 1);
            _goToPreviousItemCommand = new RelayCommand(
                param => { SelectedIndex -= 1; },
                param => IsSelectionAllowed && _items != null && SelectedIndex > 0);
            _goToFirstItemCommand = new RelayCommand(
                param => { SelectedIndex = 0; },
                param => IsSelectionAllowed && _items != null && SelectedIndex > 0);
            _goToLastItemCommand = new RelayCommand(
                param => { SelectedIndex = _items.Count - 1; },
                param => IsSelectionAllowed && _items != null && SelectedIndex < _items.Count - 1);
            Commands = new ObservableCollection<ButtonDefinition>();
            // The counter goes from 0 to 1 here, so a task is always created. EndRefresh relies on
            // _refreshTask being set before any getter runs, and starts it on the first read so the
            // requery never runs before a derived constructor has finished.
            Interlocked.Increment(ref _refreshCounter);
            _refreshTask = new Task(Refresh);
        }

        /// <summary>
        /// True from the first BeginRefresh until the final CompareExchange in Refresh sets the
        /// counter back to 0.
        /// </summary>
        public bool IsLoading { get { return _refreshCounter>0; } }

        public override bool IsSelectionAllowed
        {
            get { return true; }
        }

        public override sealed object ItemsSource // Note: Is inheritable, but not overridable.
        {
            get
            {
                EndRefresh();
                return Items;
            }
        }

        public ObservableCollection<T> Items
        {
            get
            {
                EndRefresh();
                return _items;
            }
        }

        public override ICommand GoToNextItemCommand
        {
            get { return _goToNextItemCommand; }
        }

        public override ICommand GoToPreviousItemCommand
        {
            get { return _goToPreviousItemCommand; }
        }

        public override ICommand GoToFirstItemCommand
        {
            get { return _goToFirstItemCommand; }
        }

        public override ICommand GoToLastItemCommand
        {
            get { return _goToLastItemCommand; }
        }

        public T SelectedValue
        {
            get
            {
                EndRefresh();
                return _selectedValue;
            }
            set
            {
                // Null is ignored, so this setter never clears the selection;
                // SetSelectedValueInternal(default(T)) does. An equal value raises no
                // OnSelectionChanged.
                if (_selectedValue != value && value != null)
                {
                    SetSelectedValueInternal(value);
                    OnSelectionChanged(value);
                }
            }
        }

        private int SelectedIndex
        {
            get
            {
                EndRefresh();
                return _selectedIndex;
            }
            set
            {
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    // An index outside 0..Count-1 yields null, which the SelectedValue setter
                    // ignores. A valid index goes through SetSelectedValueInternal, which
                    // recomputes the index with IndexOf, so with duplicates the first match wins.
                    SelectedValue = _selectedIndex > -1 && _selectedIndex < _items.Count
                                        ? _items[_selectedIndex] 
                                        : default(T);
                }
            }
        }

        public virtual string DisplayMemberPath { get { return string.Empty; } }

        protected void ForceRefresh()
        {
            // Clearing the field and notifying first makes bindings see a change. Because the
            // field is null, the setter's inequality test then passes and OnSelectionChanged fires
            // for the same value. A saved null leaves the selection cleared.
            var saveValue = _selectedValue;
            _selectedValue = default(T);
            OnPropertyChanged("SelectedValue");
            SelectedValue = saveValue;
            OnPropertyChanged("SelectedValue");
        }

        public ObservableCollection<ButtonDefinition> Commands { get; private set; }

        protected void Sort()
        {
            // List.Sort needs T to be comparable, otherwise it throws InvalidOperationException. A
            // new collection instance replaces the old one, so holders of the old instance keep
            // the old order; the ItemsSource notification makes bindings re-read.
            List<T> list = new List<T>(_items);
            list.Sort();
            _items = new ObservableCollection<T>(list);
            OnPropertyChanged("ItemsSource");
        }

        protected virtual void OnSelectionChanged(T newValue)
        { }

        protected void SetSelectedValueInternal(T newValue)
        {
            _selectedValue = newValue;
            // -1 for null and for a value not in the current list.
            _selectedIndex = newValue == null ? -1 : _items.IndexOf(newValue);
            OnPropertyChanged("SelectedValue");
            OnPropertyChanged("SelectedIndex");
        }

        protected void Clear()
        {
            // The Items getter waits for any running load first, so items from that load are
            // unregistered too.
            foreach (var item in Items)
                UnregisterContent(item);

            _items.Clear();
            SetSelectedValueInternal(default(T));
        }

        private void Refresh()
        {
            // Each pass resets the counter to 1 and requeries. A BeginRefresh during the requery
            // raises the counter above 1, so the CompareExchange fails and the loop repeats. For
            // example, two requests push it to 3 and cause one more pass. The loop exits only when
            // no request arrived, leaving 0 so the next BeginRefresh starts a new task.
            do
            {
                // Interlocked.Exchange() is used to (thereby reset the counter to [1] and
                // guarantee all inbound operations have visibilty to the counter variable.
                // If we just reset the value to [1], there is no guarantee that the value
                // we read will reflect the latest update as we would be reading a value
                // that was cached by this processor rather than broadcast from main memory.
                Interlocked.Exchange(ref _refreshCounter, 1);
                _items = CleanupAndRequeryItemsInternally();
                OnPropertyChanged("ItemsSource");
                // The old selection is matched by Equals in the new list. If it is gone,
                // FirstOrDefault gives null and the index becomes -1.
                if (_selectedValue != null)
                    SetSelectedValueInternal(_items.FirstOrDefault(item => _selectedValue.Equals(item)));
            } while (Interlocked.CompareExchange(ref _refreshCounter, 0, 1) != 1);
        }

        protected virtual ObservableCollection<T> CleanupAndRequeryItemsInternally()
        {
            // Normally implemented by the domain type developer
            return new ObservableCollection<T>();
        }

        protected void BeginRefresh()
        {
            // We start a new task only if we are the first one to access the list.
            // Although it is possible that other saved the pre-incremented value, 
            // refresh task is always performed at least once and will complete before
            // all outstanding tasks are executed.
            if (Interlocked.Increment(ref _refreshCounter) == 1)
            {
                _refreshTask = RegisterTask(Task.Factory.StartNew(Refresh));
            }
        }

        protected void EndRefresh()
        {
            // Blocks the calling thread, including the UI thread, until loading ends. If the task
            // faulted, every call rethrows as AggregateException.
            if (Interlocked.CompareExchange(ref _initialRefreshStarted, 1, 0) == 0)
            {
                _refreshTask.Start();
                RegisterTask(_refreshTask);
            }
            _refreshTask.Wait();
        }
    }
}
