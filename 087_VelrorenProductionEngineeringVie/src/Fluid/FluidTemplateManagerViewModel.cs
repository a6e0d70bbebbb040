using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    /// <summary>
    /// FluidTemplateManagerViewModel
    /// </summary>
    public class FluidTemplateManagerViewModel : ViewModel
    {
        #region Fields
        
        private readonly IStateService _stateService;
        private readonly IViewService _viewService;
        private readonly ISubscription _collectionChangedSubscription;
        private readonly Model _model;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private ThreadSafeCollection<FluidTemplateManagerDisplay> _fluidDisplays;
        private FluidTemplateManagerDisplay _selectedItem; 
        
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FluidTemplateManagerViewModel class.
        /// </summary>
        public FluidTemplateManagerViewModel()
            : this(DataHelper.GetCurrentWorkspaceModel(), ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IViewService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidTemplateManagerViewModel" /> class.
        /// </summary>
        /// <param name="model">Workspace model</param>
        public FluidTemplateManagerViewModel(Model model)
            : this(model, ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IViewService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the FluidTemplateManagerViewModel class.
        /// </summary>
        /// <param name="model">The Main Model.</param>
        /// <param name="stateService">state service</param>
        /// <param name="viewService">View Service</param>
        /// <exception cref="System.ArgumentNullException">Throws when stateService is null.</exception>
        /// <exception cref="System.ArgumentNullException">Throws when viewService is null.</exception>
        public FluidTemplateManagerViewModel(Model model, IStateService stateService, IViewService viewService)
        {
            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }

            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            _stateService = stateService;
            _viewService = viewService;
            _model = model;

            // Commands are created before the list is filled, so the delete command exists by the
            // time any binding reads it.
            SetupCommands();
            // The display list is filled once here so the view has the current shared black-oil
            // templates before any change notification arrives.
            PopulateFluidDisplaysList();
            // The dispatcher is captured on the constructing thread; collection-change callbacks
            // from other threads are marshalled back to it.
            _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // Init commands
            OpenFluidTemplateCommand = new RelayCommand(ViewOrEditFluidTemplate, CanViewOrEditEnable);

            // Register events
            RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(_stateService, StateService_StateChanged));
            // The subscription is kept so the InputContext handler can suspend it while it changes
            // the selection.
            _collectionChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(_model.Fluids, FluidsChangedHandler, false));
        }

        #endregion

        #region Delegates
        /// <summary>
        /// Delegate for Fluids changed.
        /// </summary>
        /// <param name="sender">Sender value for the callback.</param>
        /// <param name="e">Event args for the collection changed event.</param>
        private delegate void FluidChangedHandlerDelegate(object sender, NotifyCollectionChangedEventArgs e);
        #endregion

        #region Events
        /// <summary>        
        /// StateService_StateChanged event handler        
        /// </summary>        
        /// <param name="args">ActionEventArgs</param>        
        private void StateService_StateChanged(ActionEventArgs<string, object, object> args)
        {
            switch (args.Key)
            {
                // On a fluid mode change or when the workspace root becomes ready, the list is
                // rebuilt only in template mode and cleared otherwise.
                case "topic://FluidModeTypeChanged":
                case "topic://WorkspaceRootReady":
                    if (this._model.FluidType == FluidMode.Template)
                    {
                        // Bug.799684 When Model.FluidType changed, LayoutAnchorableControls associated with this ViewModel are not destroyed by Avalaon.
                        // As a result the first time user change FluidType, there is a exception of ObservableCollection changed on non-dispather threads.
                        // A more appropriate fix should focus on fixing the AvalonDock behavior that preserve LayoutAnchorableControls.
                        PopulateFluidDisplaysList();
                        // The list instance is reused, so the view is told to rebind after the
                        // rebuild.
                        OnPropertyChanged("FluidDisplays");
                    }
                    else if(_fluidDisplays != null)
                    {
                        // Outside template mode the list is emptied rather than dropped, so
                        // bindings keep a valid collection.
                        _fluidDisplays.Clear();
                    }
                    break;

                case "topic://InputContext":
                    // Collection-change callbacks are held off while the selection follows the
                    // input context.
                    using (_collectionChangedSubscription.Suspend())
                    {                      
                        // The input context is copied to a list so the lookup below does not
                        // enumerate the live context once per display.
                        var listDroids = _stateService.InputContext.ToList();
                        // Only the first display whose durable id is in the context is selected;
                        // with no match the selection becomes null.
                        SelectedItem = FluidDisplays.FirstOrDefault(item => listDroids.Any(droid => droid.Equals(item.FluidViewModel.DataSource.DurableId)));
                    }

                    break;
            }
        }

        /// <summary>
        /// Callback for Fluids changed.
        /// </summary>
        /// <param name="sender">Sender value for the callback.</param>
        /// <param name="e">Event args for the collection changed event.</param>
        private void FluidsChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Verify we are accessing the ObservableCollection on its dispatcher thread, and delegate if it's not the case.
            if (!_dispatcher.CheckAccess())
            {
                // Invoke is synchronous, so the list is updated before the raising thread
                // continues.
                _dispatcher.Invoke(new FluidChangedHandlerDelegate(FluidsChangedHandler),
                    new object[] { sender, e });
                return;
            }                 

            bool somethingChanged = false;

            // verify that we are dealing with a [shared] fluid
            if (e.NewItems != null && e.NewItems.Count > 0)
            {                
                // Every new item is cast to Fluid, so the fluids collection must hold only Fluid
                // instances or the loop throws.
                foreach (Velroren.Production.Engineering.Model.StandardDomain.Fluid fluid in e.NewItems)
                {                
                    // Only black-oil templates are shown; other added fluids are ignored.
                    if ((fluid is BlackOilFluid) && fluid.IsTemplate == true)
                    {
                        FluidDisplays.Add(new FluidTemplateManagerDisplay(fluid as BlackOilFluid));
                        somethingChanged = true;
                    }
                }
            }
                       
            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (Velroren.Production.Engineering.Model.StandardDomain.Fluid fluid in e.OldItems)
                {
                    if ((fluid is BlackOilFluid) && fluid.IsTemplate == true)
                    {
                        // Removal matches by reference to the fluid object, so a display built for
                        // a different instance of the same fluid is not found.
                        var displayToRemove = this.FindInstance((BlackOilFluid)fluid);
                        if (displayToRemove != null)
                        {
                            FluidDisplays.Remove(displayToRemove);
                            somethingChanged = true;
                        }
                    }
                }
            }

            // if there was a change, we send the event to make the View refresh
            if (somethingChanged)                
            {
                // The view is notified once per batch, and only when the list actually changed.
                OnPropertyChanged("FluidDisplays");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get { return CoreStrings.FluidTemplateCatalog; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.FluidTemplateCatalog.ToImageSource(ImageSizes.Image16); }
        }

        /// <summary>
        /// Gets DeleteItem Command.
        /// </summary>
        public RelayCommand DeleteItemCmd
        {
            get; private set;
        }

        /// <summary>
        /// Gets the fluid displays.
        /// </summary>
        /// <returns>The fluid displays.</returns>
        public ThreadSafeCollection<FluidTemplateManagerDisplay> FluidDisplays
        {
            get
            {
                return _fluidDisplays;
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public FluidTemplateManagerDisplay SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
            	// Setting the same item again neither raises a notification nor republishes the
            	// input context.
            	if (this._selectedItem != value)
            	{
            		this._selectedItem = value;
            		OnPropertyChanged("SelectedItem");
                    // Clearing the selection does not clear the input context; only a non-null
                    // selection is published.
                    if (this._selectedItem != null)
                    {
                        // The view model passes itself as the source, so its own InputContext
                        // handler runs again but finds the same item and makes no further change.
                        _stateService.SetInputContext(new[] { this._selectedItem.FluidViewModel.DataSource.DurableId }, this);
                    }
            	}	
            }
        }

        /// <summary>
        /// Gets OpenFluidTemplateCommand.
        /// </summary>
        public ICommand OpenFluidTemplateCommand
        {
            get;
            private set;
        }

        #endregion

        #region Methods
        private void SetupCommands()
        {
            // Init commands
            this.DeleteItemCmd = new RelayCommand((param) => this.DeleteTemplate(), (param) => this.CanDeleteTemplate());
        }

        /// <summary>
        /// Populate FluidDisplaysList().
        /// </summary>
        private void PopulateFluidDisplaysList()
        {
            if (_fluidDisplays == null)
            {
                // The collection is created once and bound to the current dispatcher; later calls
                // reuse it so bindings stay attached.
                _fluidDisplays = RegisterContent(new ThreadSafeCollection<FluidTemplateManagerDisplay>(CurrentDispatcher));
            }

            // Reset collection if its not first time
            _fluidDisplays.Clear();

            // Create a list of shared fluids
            foreach (var fluidObject in this._model.GetTemplatFluids())
            {
                // Template fluids that are not black-oil are skipped.
                var fluid = fluidObject as BlackOilFluid;
                if (fluid != null)
                {
                    this._fluidDisplays.Add(new FluidTemplateManagerDisplay(fluid));
                }
            }
        }
        
         /// <summary>
         /// Given the Fluid Object, Find the fluid Template Manager Display object.         
         /// </summary>
         /// <param name="blackoil">blackoil fluid</param>
         /// <returns>Fluid Template Manager Display</returns>
        private FluidTemplateManagerDisplay FindInstance(BlackOilFluid blackoil)
        {
            return _fluidDisplays.FirstOrDefault(x => x.FluidViewModel.DataSource == blackoil);
        }
        #endregion

        #region CommandMethods

        #region Delete Template
        /// <summary>
        /// Delete Fluid Template
        /// </summary>
        /// <returns>Returns true for delete</returns>
        private bool CanDeleteTemplate()
        {
            // The delete command is enabled for any selection; built-in templates are only refused
            // in DeleteTemplate.
            return SelectedItem != null;
        }

        /// <summary>
        /// Delete Template
        /// </summary>
        private void DeleteTemplate()
        {
            // Built-in templates are never deleted, even though the command is enabled for them.
            if (CanDeleteTemplate() && !this.SelectedItem.FluidViewModel.DataSource.IsBuiltinTemplate)
            {
                if (_viewService.Warn(CoreStrings.Delete, string.Format(CoreStrings.DeleteItemName, this.SelectedItem.FluidViewModel.DataSource.Name)))
                {
                    using (INuTransaction tx = NuDataManager.NewTransaction())
                    {
                        // The model and the fluid are both locked because deleting the fluid also
                        // changes the model's fluid collection.
                        tx.Lock(_model, this.SelectedItem.FluidViewModel.DataSource);
                        FacadeAccessor.Delete(this.SelectedItem.FluidViewModel.DataSource);
                        tx.Commit();
                    }

                    // The selection is cleared after commit; the display itself is removed by the
                    // collection-change handler.
                    this.SelectedItem = null;
                }
            }
        }
        #endregion        

        #region Explore Fluid
        /// <summary>
        /// Check whether a FluidTemplate can be Viewed or Edited
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        /// <returns>True if can be viewed or edited</returns>
        private bool CanViewOrEditEnable(object parameter)
        {
            // The command parameter must be a display, which makes the cast in
            // ViewOrEditFluidTemplate safe.
            return parameter is FluidTemplateManagerDisplay;
        }

        /// <summary>
        /// View Or Edit a fluid template
        /// </summary>
        /// <param name="parameter">Selected Fluid to edit or view</param>
        private void ViewOrEditFluidTemplate(object parameter)
        {
            var fluidTemplate = (FluidTemplateManagerDisplay)parameter;
            _viewService.ShowActiveContextView(fluidTemplate.FluidViewModel.DataSource);
        }

        #endregion

        #endregion
    }
}
