using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Prism;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// ViewModel nimmt die Production-Logeinträge auf
    /// </summary>
    public class ProductionLogViewModel : ViewModel
    {
        #region member vars

        /// <summary>
        /// cached IProductionLogDataManager interface, used for accessing the
        /// production data logs; the data manager surfaces a "the number of
        /// entries in the log has changed" event which is used to populate
        /// UX.
        /// </summary>
        IProductionLogDataManager _productionLogDataManager;
        
        /// <summary>
        /// The current selected messages.
        /// </summary>
        private ObservableCollection<ProductionLogRowViewModel> selectedMessage;

        private ICommand clearCommand;
        private ICommand deleteSelectedCommand;
        private ICommand deleteButtonCommand;

        private ObservableCollection<ProductionLogRowViewModel> messages;
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionLogViewModel"/> class.
        /// </summary>
        public ProductionLogViewModel() : base()
        {
            // Prefer to issue this operation at Application Idle so that we
            //  don't have view creation and rendering blocked by a potentially 
            //  long running data access operation.
            BeginInvoke(
                new Action(BeginPopulateData),
                DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Populate the data collection and register for notification of
        ///  new log entries so that they can be integrated into the view.
        /// </summary>
        void BeginPopulateData()
        {
            // get the data manager interface registered with the
            //  workspace data set.
            _productionLogDataManager = WorkspaceDataRoot.Current.Model.ProductionDataLogs;
            if (_productionLogDataManager != null)
            {
                var messagesTemp = _productionLogDataManager.Logs
                    .Select(e => RegisterContent(new ProductionLogRowViewModel(e)))
                    .OrderByDescending(e=>e.DateLocalTime);

                Messages = new ObservableCollection<ProductionLogRowViewModel>(messagesTemp);
            }
            else
            {
                Messages = new ObservableCollection<ProductionLogRowViewModel>();
            }

            SelectedMessages = new ObservableCollection<ProductionLogRowViewModel>();   

            ClearCommand = new RelayCommand(
                m => ClearLogs(),
                m => Messages.Count > 0);

            DeleteSelectedCommand = new RelayCommand(
                m => DeleteSelectedLogs(m),
                m => IsItemSelected(m));

            DeleteButtonCommand = new RelayCommand(
                p => DeleteSelectedButtonLogs(p),
                p => IsItemSelected(p));

            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
                RegisterSubscription(
                    new StateChangedSubscription<ActionEventArgs<string, object, object>>(
                        stateService,
                        sa =>
                        {
                            if (sa.Key != "ClearProductionLogCacheAction")
                                return;

                            foreach (var content in Messages)
                                UnregisterContent(content);
                            Messages.Clear();
                        }));

            // notify the common properties are populated
            OnPropertyChanged("IsVisible");
            OnPropertyChanged("Title");
            OnPropertyChanged("Image");
            OnPropertyChanged("Messages");
            OnPropertyChanged("SelectedMessages");
            OnPropertyChanged("HasSelectedMessages");
        }

        #region properties

        /// <summary>
        /// Common IsVisible property; for WorkspaceRuntimeInfo this just
        /// propagates the current state of the workspace from 
        /// WorkspaceRuntimeInfo.
        ///
        /// Even if we do not have a data set, we need to have a visible 
        /// UI.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible
        {
            get { return WorkspaceRuntimeInfo.IsServerWorkspace; }
        }
        
        /// <summary>
        /// Gets or sets the current selection.
        /// </summary>
        /// <value>The selection.</value>
        public ObservableCollection<ProductionLogRowViewModel> SelectedMessages
        {
            get { return selectedMessage; }
            set { selectedMessage = value; }
        }

        /// <summary>
        /// Gets the clear command.
        /// </summary>
        /// <value>The clear command.</value>
        public ICommand ClearCommand
        {
            get { return clearCommand; }
            private set { clearCommand = value; }
        }

        /// <summary>
        /// Gets the delete selected command.
        /// </summary>
        /// <value>The delete selected command.</value>
        public ICommand DeleteSelectedCommand
        {
            get { return deleteSelectedCommand; }
            private set { deleteSelectedCommand = value; }
        }

        /// <summary>
        /// Gets the delete button command.
        /// </summary>
        /// <value>The delete button command.</value>
        public ICommand DeleteButtonCommand
        {
            get { return deleteButtonCommand; }
            private set { deleteButtonCommand = value; }
        }

        /// <summary>
        /// Common ViewModel.Title property; for ProductionLogViewModel this
        /// is done with a string format.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get
            {
                if (Messages == null || !Messages.Any())
                {
                    return CoreStrings.ProductionDataUpdate;
                }
                return string.Format(CoreStrings.ProductionDataUpdateWithCountFormat, Messages.Count);
            }
        }

        /// <summary>
        /// Common ViewModel.Image property; for ProductionLogViewModel this
        /// is a fixed image.
        /// </summary>
        /// <value>The image.</value>
        public override ImageSource Image
        {
            get { return ImageKey.MeasuredDataLogs.ToImageSource(ImageSizes.Image16x16); }
        }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <value>The messages.</value>
        public ObservableCollection<ProductionLogRowViewModel> Messages
        {
            get { return messages; }
            private set { messages = value; }
        }

        #endregion

        private void DeleteSelectedButtonLogs(object o)
        {
            DeleteLogs(SelectedMessages);
        }

        private void DeleteLogs(
            ObservableCollection<ProductionLogRowViewModel> messages, 
            string messageToAsk = null)
        {
            if (messages == null || !messages.Any())
            {
                return;
            }

            var viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService == null)
            {
                return;
            }
            
            if (string.IsNullOrEmpty(messageToAsk))
            {
                var strDialogMessage = messages.Count == 1
                                           ? CoreStrings.DeleteSingleItem
                                           : CoreStrings.DeleteItemsCount;
                messageToAsk = string.Format(strDialogMessage, messages.Count);
            }
            
            if (viewService.Warn(CoreStrings.Delete, messageToAsk))
                DeleteSelectedLogs(null);
        }

        private void DeleteSelectedLogs(object o)
        {
            var entries = SelectedMessages.Select(m => m.Entry);
            var items = SelectedMessages.ToList();
            _productionLogDataManager.DeleteLogs(entries);
            SelectedMessages.Clear();
            foreach (var item in items)
            {
                Messages.Remove(item);
                UnregisterContent(item);
            }

            OnPropertyChanged("Title");
        }

        private bool IsItemSelected(object o)
        {
            if (SelectedMessages != null && SelectedMessages.Any())
            {
                return true;
            }

            var list = o as System.Collections.IList;
            return list != null && list.OfType<ProductionLogRowViewModel>().Any();
        }

        private void ClearLogs()
        {
            SelectedMessages.Clear();
            SelectedMessages.AddRange(Messages);
            DeleteLogs(
                Messages,
                CoreStrings.DeleteAllLogsForClearButton);
            SelectedMessages.Clear();

            OnPropertyChanged(null);
        }
    }
}
