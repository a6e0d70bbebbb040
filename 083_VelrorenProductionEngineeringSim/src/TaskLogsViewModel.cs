using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// Class is view model for <see cref="Velroren.Production.Engineering.Simulation.View.LogsView">Log View</see>
    /// </summary>
    public class TaskLogsViewModel : ViewModel
    {
        /// <summary>
        /// Buffers items added from any thread and hands them over in batches.
        /// </summary>
        private readonly DeferredQueue<LogItem> _deferredLogItemsQueue;

        /// <summary>
        /// Nonzero while <see cref="CopyLogs"/> is aggregating logs. Guards against double Paste.
        /// </summary>
        private int _copyingLogs;

        /// <summary>
        /// ctor
        /// </summary>
        public TaskLogsViewModel()
        {
            Logs = new RangeObservableCollection<LogItem>();
            CopyCommand = new RelayCommand(delegate { CopyLogs(); }, delegate { return CanCopyLogs(); });
            _deferredLogItemsQueue = new DeferredQueue<LogItem>();
            // With no dispatcher nothing subscribes, so added items are queued but never reach
            // Logs.
            if (CurrentDispatcher != null)
            {
                // If log is displayed, add its log items on UI thread. Progress log items are sent through this queue.
                RegisterContent(_deferredLogItemsQueue
                    .ObserveOn(new ThreadLockedScheduler(CurrentDispatcher, System.Windows.Threading.DispatcherPriority.Background))
                    .Subscribe(OnNextLogItemsScheduled));
            }
        }

        /// <summary>
        /// Aggregates current log lines and copies the result to the clipboard (T10.R-003 FR-003-01).
        /// Runs on the UI thread. A reentrancy guard prevents double Paste when the user pokes
        /// the copy button twice in quick succession. No-op when there is nothing to copy.
        /// </summary>
        private void CopyLogs()
        {
            // Checks again because the command can run without a prior CanExecute query.
            if (!CanCopyLogs())
            {
                return;
            }
            // Exchange sets the flag and returns the old value in one step, so of two overlapping
            // calls only the first copies.
            if (Interlocked.Exchange(ref _copyingLogs, 1) == 1)
            {
                return;
            }
            var sb = new StringBuilder();
            foreach (var logItem in Logs)
            {
                sb.AppendLine(logItem.Text);
            }
            try
            {
                // Clipboard.SetData can throw when another process holds the clipboard; the
                // failure is only logged.
                System.Windows.Clipboard.SetData(DataFormats.Text, sb.ToString());
            }
            catch (Exception)
            {
                NuLogger.Warn("Copy to clipboard failed.");
            }
            // Reached on both the success and logged-failure paths; an exception from building the
            // text would leave the flag at 1 and disable copying.
            Interlocked.Exchange(ref _copyingLogs, 0);
        }

        private bool CanCopyLogs()
        {
            if (!Logs.Any())
            {
                return false;
            }
            // Also false while a copy is in progress, which disables the button.
            return _copyingLogs == 0;
        }

        /// <summary>
        /// Collection of logs
        /// </summary>
        protected RangeObservableCollection<LogItem> Logs
        {
            get;
            set;
        }

        /// <summary>
        /// Windows title
        /// </summary>
        public override string Title
        {
            get
            {
                return CoreStrings.Header_TaskLogs;
            }
        }

        /// <summary>
        /// Clears all logs.
        /// This method is executed by TaskViewModel when its operation is started.
        /// It could be override to provide any reaction to this event.
        /// </summary>
        public virtual void Clear()
        {
            Logs.Clear();

            // clear current source view to avoid crash when refreshing source view
            sourceView = null;
            OnPropertyChanged("SourceView");
        }

        /// <summary>
        /// <see cref="ICollectionView"/> for UI binding
        /// </summary>
        public ICollectionView SourceView
        {
            get
            {
                // Lazily takes the default view of Logs, so all bindings to Logs share this view.
                return sourceView ?? (sourceView = CollectionViewSource.GetDefaultView(Logs));
            }
        }
        private ICollectionView sourceView;

        /// <summary>
        /// Function is used to add text item into logger.
        /// This method is executed by TaskViewModel when its operation creates some logs.
        /// It could be override to preprocess or filter any added log items.
        /// </summary>
        /// <param name="text">Text of new log item.</param>
        public void AddItem(string text)
        {
            // Built through the virtual factory so subclasses can supply their own item type.
            var item = NewLogItem(text);

            _deferredLogItemsQueue.Enqueue(item);
        }

        /// <summary>
        /// Method is used to create new item which means type of log item could be overriden in the inherited class instances.
        /// This method could be used to replace all log item which is added by default.
        /// </summary>
        /// <param name="text">Text of new log item</param>
        /// <returns></returns>
        protected virtual LogItem NewLogItem(string text)
        {
            return new LogItem(text);
        }

        /// <summary>
        /// Function is called from view to set the selection on last log item at the end of the
        /// operation launch.
        /// </summary>
        public void SelectLastItem()
        {
            // Needs the dispatcher thread, since the view belongs to the UI collection.
            SourceView.MoveCurrentToLast();
            SourceView.Refresh();
        }

        /// <summary>
        /// Copies all current log lines to the system clipboard (T10.R-003 FR-003-01).
        /// Bound to the Copy button on the Calculation Run window.
        /// </summary>
        public ICommand CopyCommand { get; private set; }

        protected virtual void OnNextLogItemsScheduled(IEnumerable<LogItem> queue)
        {
            foreach (var item in queue)
            {
                Logs.Add(item);
            }

            // Keeps the newest line current after each batch so the view follows the end of the
            // log.
            SourceView.MoveCurrentToLast();
        }

        /// <summary>
        /// Represents the item in logs.
        /// </summary>
        [DebuggerDisplay("{Text}")]
        protected class LogItem
        {
            public LogItem(string text)
            {
                Text = text;
            }

            public string Text { get; protected set; }
        }

    }
}
