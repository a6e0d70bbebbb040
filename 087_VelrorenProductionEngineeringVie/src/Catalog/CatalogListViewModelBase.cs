using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Views.Catalog
{
  /// <summary>
  /// A view model for a list of catalog entities.
  /// </summary>
  /// <typeparam name="TCatalogEditorView">The catalog editor view.</typeparam>
  /// <typeparam name="TCatalogEntity">The type of catalog entity being listed.</typeparam>
  internal abstract class CatalogListViewModelBase<TCatalogEditorView, TCatalogEntity> : ViewModel
    where TCatalogEditorView : UserControl, new()
    where TCatalogEntity : class, ICatalogEntity
  {
    /// <summary>
    /// Catalog data service reference.
    /// </summary>
    private readonly ICatalogDataService _catalogDataService;

    /// <summary>
    /// The editor view model factory.
    /// </summary>
    private readonly CatalogEditorViewModelFactory<TCatalogEntity> _editorViewModelFactory;

    /// <summary>
    /// Task performed at construction.
    /// </summary>
    private readonly Task _initializeListTask;

    /// <summary>
    /// The view service reference.
    /// </summary>
    private readonly IViewService _viewService;

    /// <summary>
    /// List of entities of type <typeparamref name="TCatalogEntity"/> now retrieved asynchronously on background thread,
    /// previously synchronously from infrastructure (catalog).
    /// </summary>
    private List<TCatalogEntity> _list;

    /// <summary>
    /// Initializes a new instance of the <see cref="CatalogListViewModelBase{TCatalogEditorView,TCatalogEntity}"/> class.
    /// </summary>
    /// <param name="viewService">The view service to spawn the editor dialog.</param>
    /// <param name="catalogDataService">The catalog data service.</param>
    /// <param name="editorViewModelFactory">The factory to generate a view model for a specific catalog entity.</param>
    protected CatalogListViewModelBase(
      IViewService viewService,
      ICatalogDataService catalogDataService,
      CatalogEditorViewModelFactory<TCatalogEntity> editorViewModelFactory)
    {
      CheckForNullArgument(viewService, ("viewService"));
      CheckForNullArgument(catalogDataService, nameof(catalogDataService));
      CheckForNullArgument(editorViewModelFactory, nameof(editorViewModelFactory));

      _viewService = viewService;
      _catalogDataService = catalogDataService;
      _editorViewModelFactory = editorViewModelFactory;

      // Subscribes before the first load starts, so a catalog change raised during that load still
      // triggers another refresh.
      RegisterSubscription(new CatalogChangedSubscription(catalogDataService, CatalogChanged));

      SelectedEntities = new ObservableCollection<TCatalogEntity>();
      NewCommand = new RelayCommand(CreateNew);
      CopyCommand = new RelayCommand(CopySelected, CanCopySelected);
      EditCommand = new RelayCommand(EditSelected, CanEditSelected);
      DeleteCommand = new RelayCommand(DeleteSelected, CanDeleteSelected);
      ImportCommand = new RelayCommand(Import);

      // The first load runs on a worker thread; EntityList stays null until it finishes, so any
      // code reading the list before then has to handle null.
      _initializeListTask = Task.Factory.StartNew(RefreshList);
    }

    /// <summary>
    /// Gets the copy command.
    /// </summary>
    public ICommand CopyCommand { get; private set; }

    /// <summary>
    /// Gets the delete command.
    /// </summary>
    public ICommand DeleteCommand { get; private set; }

    /// <summary>
    /// Gets the edit command.
    /// </summary>
    public ICommand EditCommand { get; private set; }

    /// <summary>
    /// Gets or sets the completion entity list initialized on an asynchronous background thread.
    /// </summary>
    /// <remarks>
    /// Note that it will be null on instantiation and until terminating.
    /// Base calls for instance CatalogBHAsViewModel eventually will replace this with
    /// base.CatalogDataService.Get(isPredefinedOnly: false, autoRefresh: true).ToList.
    /// </remarks>
    public List<TCatalogEntity> EntityList
    {
      // May be null until the first load completes, and is replaced as a whole on every refresh
      // instead of being changed in place.
      get { return _list; }
      set
      {
        _list = value;
        OnPropertyChanged(nameof(EntityList));
      }
    }

    /// <summary>
    /// Gets the 'New' command.
    /// </summary>
    public ICommand NewCommand { get; private set; }

    /// <summary>
    /// The import custom command. Valid in the context of custom catalog administration.
    /// </summary>
    public ICommand ImportCommand { get; private set; }

    /// <summary>
    /// Gets the currently selected entities.
    /// </summary>
    public ObservableCollection<TCatalogEntity> SelectedEntities { get; private set; }

    /// <summary>
    /// Gets a value indicating whether the list is still loading after initialization.
    /// </summary>
    /// <remarks>
    /// This property will only evaluate <see langword="true"/> in cases where loading takes longer than
    /// the time elapsed initially.
    /// </remarks>
    internal bool IsLoading => _initializeListTask != null && !_initializeListTask.IsCompleted;

    /// <summary>
    /// Gets the catalog data service
    /// </summary>
    protected ICatalogDataService CatalogDataService => _catalogDataService;

    /// <summary>
    /// Gets the ID for the first selected effect or -1 if none selected.
    /// </summary>
    private int FirstSelectedItemID => IsSelected ? SelectedEntities.First().ID : -1;

    /// <summary>
    /// Gets whether any effect is selected.
    /// </summary>
    private bool IsSelected => SelectedEntities.Any();

    /// <summary>
    /// Gets the view service reference
    /// </summary>
    protected IViewService ViewService => _viewService;

    /// <summary>
    /// Selects the specified entity in the entity list, thus updating <see cref="SelectedEntities"/>.
    /// </summary>
    /// <param name="entity">The entity to select.</param>
    internal void SetSelectedEntity(TCatalogEntity entity)
    {
      // A null entity becomes -1, which matches nothing in the list, so the selection just ends up
      // empty.
      var id = entity == null ? -1 : entity.ID;
      SetSelectedEntities(new List<int> { id });
    }

    /// <summary>
    /// Performs a synchronous wait for <see cref="IsLoading"/> and timeout.
    /// </summary>
    /// <returns><see langword="true"/> if successfully completed; <see langword="false"/> otherwise.</returns>
    /// <remarks>
    /// <para>Note that the current thread coordinating with the completion of this view's construction on a background thread will block, that is,
    /// from the unit tests.</para>
    /// <para><u>Deadlock lurks beware:</u> only use this when thread to synchronize has GUI Synchronization Context Post/Send boundaries defined.</para>
    /// </remarks>
    internal bool WaitForLoaded()
    {
      // Gives up after two seconds and returns false instead of throwing; the list may still be
      // loading after that.
      return SpinWait.SpinUntil(() => { return !IsLoading; }, TimeSpan.FromSeconds(2));
    }

    /// <summary>
    /// Copies the catalog entity in the database.
    /// </summary>
    /// <param name="catalogId">The catalog to be copied.</param>
    /// <returns>The new ID.</returns>
    protected virtual int CopyEntity(int catalogId)
    {
      // Returns -1 when the source is not found or its copy is not a TCatalogEntity; selecting
      // later skips -1 since no entity carries it.
      TCatalogEntity catalogEntity = CatalogDataService.Get<TCatalogEntity>(entity => entity.ID == catalogId, true, true).FirstOrDefault();
      if (catalogEntity == null)
      {
        return -1;
      }

      var copyCatalogEntity = catalogEntity.Copy() as TCatalogEntity;
      if (copyCatalogEntity == null)
      {
        return -1;
      }

      // The id is read after Save, because the copy's id comes from saving it.
      CatalogDataService.Save(copyCatalogEntity);

      return copyCatalogEntity.ID;
    }

    /// <summary>
    /// Deletes the specified catalog entity from the database.
    /// </summary>
    /// <param name="entity">The entity to be deleted.</param>
    /// <remarks>
    /// Protected now as this model base class is finally maintained as incremental alike the other derived model base classes.
    /// </remarks>
    protected virtual void DeleteEntity(TCatalogEntity entity)
    {
      _catalogDataService.Delete(entity);
    }

    /// <summary>
    /// Refresh catalog entities of <typeparamref name="TCatalogEntity"/> derived from the catalog
    /// and EntityList created.
    /// </summary>
    /// <returns>The derived entity list.</returns>
    protected virtual IEnumerable<TCatalogEntity> GetCatalogEntities()
    {
      // Log the exception in the event log, do not turn this into a fatal consequence!
      try
      {
        // Any failure is logged and treated as an empty catalog, so a background refresh never
        // throws out of the worker task.
        return CatalogDataService.Get<TCatalogEntity>(false, true);
      }
      catch (Exception e)
      {
        NuLogger.Error("Failed on CatalogDataService.Get<TCatalogEntity> ", e);
      }

      return Enumerable.Empty<TCatalogEntity>();
    }

    /// <summary>
    /// Sort the derived catalog entities for presentation in UI.
    /// </summary>
    /// <param name="list">The entity to retrieve sorted.</param>
    /// <remarks>
    /// No sorting performed by default (see Petrel CatalogBHAsViewModel implementation),
    /// override.
    /// </remarks>
    protected virtual IEnumerable<TCatalogEntity> SortCatalogEntities(IEnumerable<TCatalogEntity> list)
    {
      return list;
    }

    /// <summary>
    /// Return imported entity (not created in the schema)
    /// </summary>
    /// <returns>The imported entity instance if succeeded</returns>
    protected virtual TCatalogEntity ImportedEntity() => null;

    /// <summary>
    /// Handles the CatalogDataChange event by updating <see cref="EntityList"/> is there
    /// is any modified, removed or added <typeparamref name="TCatalogEntity"/> instance.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The event data.</param>
    private void CatalogChanged(object sender, CatalogDataChangedEventArgs e)
    {
      // Changes that touch only other entity types are ignored, which avoids reloading this list
      // for no reason.
      if (e.AffectedEntities.OfType<TCatalogEntity>().Any())
      {
        // Runs on whatever thread raised the event, not necessarily the UI thread.
        RefreshList();
      }
    }

    /// <summary>
    /// Query if the selected item can be copied.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <returns>Boolean <see langword="true"/> if selected copiable.</returns>
    /// <remarks>
    /// Copying enabled when any entity is selected.
    /// </remarks>
    private bool CanCopySelected(object parameter)
    {
      return IsSelected;
    }

    /// <summary>
    /// Retrieve if the selected entity can be deleted which is the case of
    /// not predefined entities.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <returns>Boolean <see langword="true"/> if selected deletable.</returns>
    protected bool CanDeleteSelected(object parameter)
    {
      // Enable the Delete button if all of the treatments are not predefined.
      var items = SelectedEntities;
      // An empty selection cannot be deleted; a mix is refused when any selected item is
      // predefined.
      return items.Any() && items.All(item => CatalogUtility.IsUserDefined(item.UserDefined));
    }

    /// <summary>
    /// Query if the selected item can be edited.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <returns>Boolean <see langword="true"/> if selection can be edited.</returns>
    /// <remarks>
    /// Editing enabled for single entity selected.
    /// </remarks>
    protected virtual bool CanEditSelected(object parameter)
    {
      return SelectedEntities.Count == 1;
    }

    private void CheckForNullArgument(object parameter, string message)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException(message);
      }
    }

    /// <summary>
    /// Copies selected.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    private void CopySelected(object parameter)
    {
      // Get the event scope outside of the method so that all
      // of the copy commands are pooled together
      // CatalogDataChanged event will only be fired off once as opposed to once per entity
      List<int> ids;

      // All copies share one event scope so the catalog change is raised once for the whole batch,
      // not once per entity.
      using (_catalogDataService.NewEventScope())
      {
        ids = SelectedEntities.Select(selectedEntity => CopyEntity(selectedEntity.ID)).ToList();
      }

      // Selects the new copies; any -1 from a failed copy, or an id not yet in the reloaded list,
      // is skipped.
      SetSelectedEntities(ids);
    }

    /// <summary>
    /// Creates new entity.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    private void CreateNew(object parameter)
    {
      // A null id makes the factory build an editor for a new entity.
      EditEntity(null);
    }

    /// <summary>
    /// Imports an entity (valid in the context of custom catalog administration).
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    private void Import(object parameter)
    {
      TCatalogEntity entity = ImportedEntity();
      // Nothing is imported when the override returns null, which is what the base class always
      // does.
      if (entity == null)
      {
        return;
      }
      // The factory's overload for entities not read from the catalog returns null by default, so
      // a subclass that imports must override both.
      var editorViewModel = _editorViewModelFactory.CreateEditorViewModel(entity);
      ShowEditorView(editorViewModel);
    }

    /// <summary>
    /// Shows the editor view.
    /// </summary>
    /// <param name="editorViewModel">The pipe editor view model.</param>
    private void ShowEditorView(CatalogEditorViewModelBase editorViewModel)
    {
      // Blocks until the dialog closes; the selection changes only when the dialog returns true.
      if (_viewService.ShowDialog<TCatalogEditorView>(editorViewModel, DialogMode.Modal))
      {
        SetSelectedEntities(new List<int> { editorViewModel.EntityId });
      }
    }

    /// <summary>
    /// Deletes the selected.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    private void DeleteSelected(object parameter)
    {
      // Scoped like copying, so deleting several entities raises a single change event.
      using (_catalogDataService.NewEventScope())
      {
        // Predefined items are filtered out again here, even though the command state already
        // excludes them.
        var items = SelectedEntities.Where(item => CatalogUtility.IsUserDefined(item.UserDefined));
        foreach (var item in items)
        {
          DeleteEntity(item);
        }
      }
    }

    /// <summary>
    /// Edits the entity of the specified ID.
    /// </summary>
    /// <param name="id">The ID of the catalog entity to be edited.</param>
    private void EditEntity(int? id)
    {
      var editorViewModel = _editorViewModelFactory.CreateEditorViewModel(id);
      ShowEditorView(editorViewModel);
    }

    /// <summary>
    /// Edits the selected.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    private void EditSelected(object parameter)
    {
      // Editing uses only the first selected item; the command is enabled only when exactly one
      // item is selected.
      EditEntity(FirstSelectedItemID);
    }

    /// <summary>
    /// Gets the entity of the specified ID from the currently loaded list.
    /// </summary>
    /// <param name="catalogId">The catalog ID.</param>
    /// <returns>The catalog entity. Null if not present in the current list.</returns>
    private TCatalogEntity GetEntity(int catalogId)
    {
      // Returns null while EntityList is still null, meaning before the first load has finished.
      return EntityList?.FirstOrDefault(surveyData => surveyData.ID == catalogId);
    }

    /// <summary>
    /// Refresh list function.
    /// </summary>
    protected void RefreshList()
    {
      // The sort hook always receives the entities, and the result is copied into a new list so a
      // lazy sequence is evaluated only once.
      EntityList = SortCatalogEntities(GetCatalogEntities()).ToList();
    }

    /// <summary>
    /// Sets <see cref="SelectedEntities"/> to the entities of the specified ids.
    ///   <remarks>This leads to a prepopulation of the list selection UI.</remarks>
    /// </summary>
    /// <param name="ids">The ids of selected entities.</param>
    private void SetSelectedEntities(IEnumerable<int> ids)
    {
      // Always cleared first, so an empty id list leaves nothing selected.
      SelectedEntities.Clear();
      // Materialized once, so a lazy sequence is not run twice by Any and then the loop.
      var idList = ids as IList<int> ?? ids.ToList();
      if (!idList.Any())
      {
        return;
      }
      // Ids missing from the current list are dropped silently.
      foreach (var entity in idList
        .Select(GetEntity)
      .Where(entity => (entity != null)))
      {
        SelectedEntities.Add(entity);
      }
    }
  }
}
