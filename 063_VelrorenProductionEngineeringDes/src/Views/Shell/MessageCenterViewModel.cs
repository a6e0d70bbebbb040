/*
 * Keeps a filterable list of log messages for a shell panel, in step with the message collection
 * of a trace listener taken from the Enterprise Library container. Each entry is wrapped in a
 * registered MessageEntryViewModel, and a subscription on the listener's collection adds or
 * removes wrappers as entries come and go. Once the view has loaded, a deferred call copies and
 * empties an accumulator service's messages, tagging them with the current study. Four severity
 * check boxes and a current-study flag drive a filter on the default collection view; these states
 * are read from settings when the object is built and written back when it is disposed.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using Velroren.Production.Engineering.Common;
    using System.Collections.Specialized;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.Model.Cloud;
    using Velroren.Production.Engineering.Desktop.Services;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
    #endregion

    public class MessageCenterViewModel : ViewModel
    {
        #region Fields
        /// <summary>
        /// Setting keys shared by the load and save paths of LoadCheckStateFromUserSetting; if a
        /// key changes, earlier stored values are no longer found and the defaults there apply.
        /// </summary>
        private const string IncludeDebug = "IncludeDebug";
        private const string IncludeInformation = "IncludeInformation";
        private const string IncludeWarning = "IncludeWarning";
        private const string IncludeError = "IncludeError";
        private const string IncludeCurrentStudyOnly = "IncludeCurrentStudyOnly";
        /// <summary>
        /// Default collection view over Messages, taken once in the constructor; ApplyFilter sets
        /// its Filter, and CanClear and Clear read it to see which entries are visible.
        /// </summary>
        private readonly ICollectionView cv;
        private readonly MessageEntryTraceListener _eventLogTracelistener;
        private MessageEntryViewModel _selectedMessage;
        private string _searchText;
        private bool _isDebugIncluded;
        private bool _isInformationIncluded;
        private bool _isWarningIncluded;
        private bool _isErrorIncluded;
        private bool _isCurrentStudyOnly;
        #endregion

        #region Properties
        /// <summary>
        /// Select Message
        /// </summary>
        public MessageEntryViewModel SelectedMessage
        {
            get
            {
                return _selectedMessage;
            }
            set
            {
                // Raises the change only when a different object is assigned, so setting the same
                // selection again does not notify.
                if (_selectedMessage != value)
                {
                    _selectedMessage = value;
                    this.OnPropertyChanged("SelectedMessage");
                }
            }
        }

        /// <summary>
        /// Search Text
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                if(_searchText != value)
                {
                    _searchText = value;
                    this.OnPropertyChanged("SearchText");
                }
            }
        }

        public ICommand ClearCommand { get; private set; }

        /// <inheritdoc />
        public override string Title
        {
            get { return CoreStrings.MessageCenter; }
        }

        public override ImageSource Image
        {
            get { return ImageKey.Messages.ToImageSource(ImageSizes.Size16); }
        }

        public ObservableCollection<MessageEntryViewModel> Messages { get; private set; }

        /// <summary>
        /// The order of steps matters: Messages must exist before its default view is taken, and cv
        /// must exist before the settings are loaded, because the flag setters call ApplyFilter,
        /// which does nothing while cv is null.
        /// </summary>
        public MessageCenterViewModel()
        {
            // Looks up the listener registered under this name and casts it, so the panel shows
            // the same entries the listener has already collected.
            _eventLogTracelistener = (MessageEntryTraceListener)EnterpriseLibraryContainer.Current.GetInstance<MessageEntryTraceListener>("Message Center Listener");

            if (_eventLogTracelistener != null)
            {
                // The Select runs lazily; the ObservableCollection constructor enumerates it once,
                // so each wrapper is created and registered exactly once.
                var serviceMessages = _eventLogTracelistener.Messages.Select(v => this.RegisterContent(new MessageEntryViewModel(v)));
                this.Messages = new ObservableCollection<MessageEntryViewModel>(serviceMessages);
                this.RegisterSubscription(new CollectionChangedSubscription(_eventLogTracelistener.Messages, OnMessagesChanged));
            }

            var invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
            if(invokeService != null)
            {
                // Deferred to Loaded priority, so it runs after this constructor has returned and
                // Messages, cv and the filter states are all in place.
                invokeService.BeginInvoke((Action)(() =>
                {
                    var newMessageService = ServiceDirectory.GetService<IMessageAccumulatorService>();
                    if (newMessageService == null)
                        return;

                    // Every message drained in this pass gets the study that is current when the
                    // callback runs, not the study current when the message was raised.
                    Study study = null;

                    var studyService = ServiceDirectory.GetService<IStudyService>();
                    if (studyService != null)
                    {
                        study = studyService.CurrentStudy;
                    }

                    foreach (IContextMessage msg in newMessageService.Messages)
                    {
                        MessageEntry entry = new MessageEntry(msg.Severity, msg.Message, "", msg.Context)
                        {
                            TimeStamp = msg.TimeStamp,
                            Study = study
                        };

                        Messages.Add(this.RegisterContent(new MessageEntryViewModel(entry)));

                        if (msg.IsPopupMessage)
                        {
                            var viewService = ServiceDirectory.GetService<IViewService>();
                            if (viewService != null)
                            {
                                // Besides being listed, a message marked as a popup is also shown
                                // through the view service, with its context as the caption
                                // argument.
                                viewService.Info(msg.Context, msg.Message);
                            }
                        }
                    }
                    // Selects the newest entry; raising a change with a null name refreshes every
                    // binding, including the severity counts, which have no change notices of
                    // their own.
                    SelectedMessage = Messages.LastOrDefault();

                    this.OnPropertyChanged((string)null);

                    // Emptied only after the loop, so each message is copied into the list before
                    // the accumulator is cleared.
                    newMessageService.Clear();
                }), PipesimDispatcherPriority.Loaded);
            }

            // The command clears only the entries that the filter currently shows; CanClear keeps
            // it disabled while the filtered view is empty.
            this.ClearCommand = new RelayCommand(arg => Clear(false), CanClear);
            this.cv = CollectionViewSource.GetDefaultView(this.Messages);
            // Loads with isSave false. If every stored value is false, no setter changes a field,
            // ApplyFilter never runs and the view stays unfiltered until a flag changes.
            this.LoadCheckStateFromUserSetting(false);

            var studyServ = ServiceDirectory.GetService<IStudyService>();
            if(studyServ != null)
            {
                RegisterSubscription(new CurrentStudyChangedSubscription(studyServ, OnCurrentStudyChanged));
            }

            var stateService = ServiceDirectory.GetService<IStateService>();
            if(stateService != null)
            {
                // Listens for application state changes; OnClearMessageCenter acts only on the
                // study-closed key.
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.OnClearMessageCenter));
            }
        }

        #region public Properties
        public bool IsDebugIncluded
        {
            get
            {
                return _isDebugIncluded;
            }

            set
            {
                if (_isDebugIncluded != value)
                {
                    _isDebugIncluded = value;
                    this.OnPropertyChanged("IsDebugIncluded");
                    this.ApplyFilter();
                }
            }
        }
        /// <summary>
        /// Counts all Messages of this severity, whether or not the filter shows them, and is
        /// recomputed on every read.
        /// </summary>
        public int DebugCount
        {
            get
            {
                return this.Messages.Count(item => item.Entry.SeverityLevel == JournalEntrySeverity.Debug);
            }
        }

        public bool IsInformationIncluded
        {
            get
            {
                return _isInformationIncluded;
            }

            set
            {
                if (_isInformationIncluded != value)
                {
                    _isInformationIncluded = value;
                    this.OnPropertyChanged("IsInformationIncluded");
                    this.ApplyFilter();
                }
            }
        }

        public int InformationCount
        {
            get
            {
                return this.Messages.Count(item => item.Entry.SeverityLevel == JournalEntrySeverity.Info);
            }
        }

        public bool IsWarningIncluded
        {
            get
            {
                return _isWarningIncluded;
            }

            set
            {
                if (_isWarningIncluded != value)
                {
                    _isWarningIncluded = value;
                    this.OnPropertyChanged("IsWarningIncluded");
                    this.ApplyFilter();
                }
            }
        }

        public int WarningCount
        {
            get
            {
                return this.Messages.Count(item => item.Entry.SeverityLevel == JournalEntrySeverity.Warning);
            }
        }

        public bool IsErrorIncluded
        {
            get
            {
                return _isErrorIncluded;
            }

            set
            {
                if (_isErrorIncluded != value)
                {
                    _isErrorIncluded = value;
                    this.OnPropertyChanged("IsErrorIncluded");
                    this.ApplyFilter();
                }
            }
        }

        public int ErrorCount
        {
            get
            {
                // The error count, like the error check box in ApplyFilter, maps to the Critical
                // severity level.
                return this.Messages.Count(item => item.Entry.SeverityLevel == JournalEntrySeverity.Critical);
            }
        }

        public bool IsCurrentStudyOnly
        {
            get
            {
                return _isCurrentStudyOnly;
            }

            set
            {
                if (_isCurrentStudyOnly != value)
                {
                    _isCurrentStudyOnly = value;
                    this.OnPropertyChanged("IsCurrentStudyOnly");
                    this.ApplyFilter();
                }
            }
        }

        #endregion

        #endregion
        #region Protected Methods

        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing">true if was dispose method was called by code</param>
        protected override void Dispose(bool disposing)
        {
            // Check states are saved only on an explicit Dispose; during finalization the settings
            // service is not touched.
            if (disposing)
                LoadCheckStateFromUserSetting(true);

            base.Dispose(disposing);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// To filter the message on the message view
        /// </summary>
        private void ApplyFilter()
        {
            if (this.cv != null)
            {
                // Assigns a new predicate each time, so the view re-evaluates every item. Example:
                // Debug off, Info on, current-study-only on, current study "A": an Info entry of
                // study "B" or with no study is hidden, and a Debug entry is hidden whatever its
                // study.
                this.cv.Filter = o => o is MessageEntryViewModel item && ((this.IsDebugIncluded && item.Entry.SeverityLevel == JournalEntrySeverity.Debug)
                        || (this.IsInformationIncluded && item.Entry.SeverityLevel == JournalEntrySeverity.Info)
                        || (this.IsWarningIncluded && item.Entry.SeverityLevel == JournalEntrySeverity.Warning)
                        || (this.IsErrorIncluded && item.Entry.SeverityLevel == JournalEntrySeverity.Critical))
                        && this.FilterCurrentStudyOnly(item.Entry);                    
            }
        }

        /// <summary>
        /// To filter the message by study
        /// </summary>
        /// <param name="entry">Struture value to be filter</param>
        /// <returns>true when match</returns>
        private bool FilterCurrentStudyOnly(MessageEntry entry)
        {

            // The service and current study are looked up on each call, so the filter result
            // follows whatever study is current when the view is re-evaluated.
            var studyService = ServiceDirectory.GetService<IStudyService>();
            if (studyService != null)
            {
                var study = studyService.CurrentStudy;
                if (study != null)
                {
                    // Passes every entry when the flag is off or the current study name is blank;
                    // otherwise the entry's study must match by name, and an entry with no study
                    // fails.
                    return !this.IsCurrentStudyOnly || String.IsNullOrWhiteSpace(study.Name) || (entry.Study != null && study.Name == entry.Study.Name);
                }
            }

            // With no study service or no current study, every entry passes even when
            // IsCurrentStudyOnly is set.
            return true;
        }

        /// <summary>
        /// To clear all or the currently shown messages in the Message Center
        /// </summary>
        /// <param name="all">whether to clear all message</param>
        private void Clear(bool all)
        {
            this.SearchText = null;

            // Only the listener's collection is edited here; the Messages list is updated through
            // OnMessagesChanged, which is subscribed to that collection.
            if (_eventLogTracelistener != null)
            {
                if (all)
                {
                    _eventLogTracelistener.Messages.Clear();
                }
                else
                {
                    // cv.Contains tests membership in the filtered view, so only visible entries
                    // are collected; ToList takes a snapshot first, because each Remove below can
                    // change Messages through OnMessagesChanged.
                    var removedMessages = this.Messages.Where(item => cv.Contains(item)).ToList();

                    foreach (var message in removedMessages)
                    {
                        _eventLogTracelistener.Messages.Remove(message.Entry);
                    }
                }  
            }

            this.SelectedMessage = null;
            // A null property name refreshes every binding, so the severity counts update after
            // the removal.
            this.OnPropertyChanged((string)null);
        }

        /// <summary>
        /// To load check filter status from user setting
        /// </summary>
        /// <param name="isSave">whether to save the check filter status as user setting</param>
        private void LoadCheckStateFromUserSetting(bool isSave)
        {
            // Without a settings service, nothing is saved and the check states stay at their
            // field defaults, all false.
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            if(settingsService != null)
            {
                if (isSave)
                {
                    settingsService.SetValue(IncludeDebug, this.IsDebugIncluded);
                    settingsService.SetValue(IncludeInformation, this.IsInformationIncluded);
                    settingsService.SetValue(IncludeWarning, this.IsWarningIncluded);
                    settingsService.SetValue(IncludeError, this.IsErrorIncluded);
                    settingsService.SetValue(IncludeCurrentStudyOnly, this.IsCurrentStudyOnly);
                }
                else
                {
                    // Defaults when nothing is stored: Debug hidden, Information, Warning and
                    // Error shown, current-study-only on. Each setter that changes a value also
                    // calls ApplyFilter.
                    this.IsDebugIncluded = settingsService.GetValueOrDefault(IncludeDebug, false);
                    this.IsInformationIncluded = settingsService.GetValueOrDefault(IncludeInformation, true);
                    this.IsWarningIncluded = settingsService.GetValueOrDefault(IncludeWarning, true);
                    this.IsErrorIncluded = settingsService.GetValueOrDefault(IncludeError, true);
                    this.IsCurrentStudyOnly = settingsService.GetValueOrDefault(IncludeCurrentStudyOnly, true);
                }
            }
        }

        /// <summary>
        /// Message collection changed event handler
        /// </summary>
        /// <param name="sender">source of event call</param>
        /// <param name="arg">event argument</param>
        private void OnMessagesChanged(object sender, NotifyCollectionChangedEventArgs arg)
        {
            // Items that are not MessageEntry are skipped by OfType; each new entry gets a
            // registered wrapper, appended at the end.
            if (arg.NewItems != null)
            {
                foreach (var item in arg.NewItems.OfType<MessageEntry>())
                {
                    Messages.Add(this.RegisterContent(new MessageEntryViewModel(item)));
                }
            }

            if (arg.OldItems != null)
            {
                foreach (var removedMessage in arg.OldItems.OfType<MessageEntry>())
                {
                    // Matches wrappers by == on the entry and snapshots them with ToList, so
                    // removing from Messages does not disturb the enumeration; each wrapper is
                    // unregistered before it is removed.
                    foreach (var toBeRemovedVM in Messages.Where(x => x.Entry == removedMessage).ToList())
                    {
                        this.UnregisterContent(toBeRemovedVM);
                        Messages.Remove(toBeRemovedVM);
                    }
                }
            }
            // After any change, the selection moves to the newest entry, or to null when the list
            // is empty.
            SelectedMessage = Messages.LastOrDefault();
            this.OnPropertyChanged((string)null);
        }

        /// <summary>
        /// Current study changed event handler
        /// </summary>
        /// <param name="sender">source of event caller</param>
        /// <param name="arg">event argument</param>
        private void OnCurrentStudyChanged(object sender, EventArgs arg)
        {
            // Re-applies the filter because FilterCurrentStudyOnly compares entries with the study
            // that is current when it runs; without this, the view would keep showing the old
            // study's entries.
            ApplyFilter();
        }

        /// <summary>
        /// To clear all messages in message center
        /// </summary>
        /// <param name="result">action event argument</param>
        private void OnClearMessageCenter(ActionEventArgs<string, object, object> result)
        {
            // Other state changes are ignored; only the study-closed key clears the whole list.
            if (result.Key == ApplicationKeys.MsgFromStudyClosed)
            {
                this.SearchText = null;
                this.Clear(true);
                //to set default value for message displaying parameters
                var connectionService = ServiceDirectory.GetService<IPresentationConnectionService>();
                // When no connection service is registered, the display parameters are left as
                // they are.
                if (connectionService != null)
                    connectionService.SetDefaultValueForDisplayMsgParameter();
            }
        }

        /// <summary>
        /// To check whether clear command can fire
        /// </summary>
        /// <param name="arg">notification from view</param>
        /// <returns>true or false</returns>
        private bool CanClear(object arg)
        {
            // True when the filtered view shows at least one entry; hidden entries do not enable
            // the command.
            return !this.cv.IsEmpty;
        }
        #endregion
    }
}
