namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System;
    using System.Windows.Input;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Tree;
    using Velroren.Production.Engineering.Views.Well;

    /// <summary>
    /// The model item navigator tree item view model.
    /// </summary>
    public class ModelItemTreeItemViewModel : TreeItemViewModel
    {
        #region Fields

        /// <summary>
        /// The state service providing the input context.
        /// </summary>
        private readonly IStateService stateService;

        /// <summary>
        /// The presentation service needed to get the menu commands for the presentation item.
        /// </summary>
        private readonly IPresentationService presentationService;

        /// <summary>
        /// The presentation item.
        /// </summary>
        private readonly IPresentation item;

        /// <summary>
        /// The id.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// The image.
        /// </summary>
        private ImageSource image;

        /// <summary>
        /// The flag to update presentation properties.
        /// </summary>
        private bool updateProperties;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelItemTreeItemViewModel"/> class.
        /// </summary>
        /// <param name="item">
        /// The production item.
        /// </param>
        /// <param name="parent">
        /// The parent.
        /// </param>
        public ModelItemTreeItemViewModel(IPresentation item, INavigatorNode parent)
            : this(item, parent, ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IPresentationService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelItemTreeItemViewModel"/> class.
        /// </summary>
        /// <param name="item">
        /// The presentation to be used as tree item.
        /// </param>
        /// <param name="parent">
        /// The parent node.
        /// </param>
        /// <param name="stateService">
        /// The state service.
        /// </param>
        /// <param name="presentationService">
        /// The presentation service.
        /// </param>
        public ModelItemTreeItemViewModel(IPresentation item, INavigatorNode parent, IStateService stateService, IPresentationService presentationService)
            : base(parent, item, false)
        {
            if (null == item)
            {
                throw new ArgumentNullException("item");
            }

            if (null == parent)
            {
                throw new ArgumentNullException("parent");
            }

            if (null == stateService)
            {
                throw new ArgumentNullException("stateService");
            }

            if (null == presentationService)
            {
                throw new ArgumentNullException("presentationService");
            }

            this.stateService = stateService;
            this.presentationService = presentationService;
            this.item = item;
            this.id = item.ToString();

            this.updateProperties = true;
            this.UpdateProperties();

            this.RegisterSubscription(new NotifyPropertyChangedSubscription(this, this.SelfOnPropertyChanged, false));
        }

        #region Public Properties

        /// <summary>
        /// Gets the image.
        /// </summary>
        public override ImageSource Image
        {
            get
            {
                this.UpdateProperties();
                return this.image;
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Gets a value indicating whether is readonly.
        /// Returns false, as every element of the model could be renamed and relocated.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes the item.
        /// </summary>
        public override void Refresh()
        {
            this.RequiresSort = true;
            this.updateProperties = true;
            this.UpdateProperties();
            this.OnPropertyChanged("DisplayName");
            base.Refresh();
        }

        #endregion

        #region Other Public Methods

        /// <summary>
        /// Gets the command bindings internal.
        /// </summary>
        /// <returns>
        /// Returns the commands bindings internal.
        /// </returns>
        protected override IList GetCommandBindingsInternal()
        {
            return new[]
            {
                new CommandBinding(Commands.Rename, RenameCommandHandler, CanRenameCommandHandler),
                new CommandBinding(Commands.Launch, LaunchCommandHandler),
                new CommandBinding(ApplicationCommands.Delete, DeleteCommandHandler, CanDeleteCommandHandler)
            };
        }

        /// <summary>
        /// Gets the menu elements internal.
        /// </summary>
        /// <returns>
        /// Returns the menu elements internal.
        /// </returns>
        protected override ICollection<object> GetMenuElementsInternal()
        {            
            return NuSystem.State == NuSystemState.Running ? this.presentationService.GetCommands(this.GetInputContext(), new PresentationCommandSpecification(array: false, runOnly: true)).OfType<object>().ToList() : new List<object>();
        }

        /// <summary>
        /// Finds the child by data source.
        /// </summary>
        /// <param name="dataSource">
        /// Specifies the data source.
        /// </param>
        /// <returns>
        /// Returns a tree item view model if it was found, otherwise null.
        /// </returns>
        protected override TreeItemViewModel FindChildByDataSource(object dataSource)
        {
            if (dataSource is DurableId && ((DurableId)this.item.DurableId).Equals(dataSource))
            {
                return this;
            }

            return base.FindChildByDataSource(dataSource);
        }

        #endregion

        #region Private Command Handlers

        /// <summary>
        /// The can rename command handler.
        /// </summary>
        /// <param name="sender">
        /// Specifies sender of the command.
        /// </param>
        /// <param name="e">
        /// Specifies event arguments.
        /// </param>
        private static void CanRenameCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            var pipeline = e.Parameter as Connection;

            e.CanExecute = null == pipeline;
        }

        /// <summary>
        /// Renames the command handler.
        /// </summary>
        /// <param name="sender">
        /// Specifies sender of the command.
        /// </param>
        /// <param name="e">
        /// Specifies event arguments.
        /// </param>
        private void RenameCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.IsInEditMode = true;
            this.RequiresSort = true;
        }

        /// <summary>
        /// Launches the command handler.
        /// </summary>
        /// <param name="sender">
        /// Specifies sender of the command.
        /// </param>
        /// <param name="e">
        /// Specifies event arguments.
        /// </param>
        private void LaunchCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;

            if (null != workspace)
            {
                var production = (IPresentation)this.DataSource;

                if (workspace.DefaultWorkspaceRoot.WorkspaceType == WorkspaceType.Well
                    && production.Type == ModelItemType.Well)
                {
                    WellCommands.Launch.Execute(null);
                }
                else
                {
                    UI.Commands.Edit.Execute(production.DurableId);
                }

            }
        }

        /// <summary>
        /// Whether the delete command can execute on the selected item.
        /// </summary>
        /// <param name="sender">
        /// Specifies sender of the command.
        /// </param>
        /// <param name="e">
        /// Specifies event arguments.
        /// </param>
        private void CanDeleteCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = UI.Commands.DeleteSelected.CanExecute(this.DataSource);
        }

        /// <summary>
        /// Executes the delete command handler.
        /// </summary>
        /// <param name="sender">
        /// Specifies sender of the command.
        /// </param>
        /// <param name="e">
        /// Specifies event arguments.
        /// </param>
        private void DeleteCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            UI.Commands.DeleteSelected.Execute(this.DataSource);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Updates the Node properties.
        /// </summary>
        private void UpdateProperties()
        {
            if (this.updateProperties)
            {
                this.DisplayName = this.item.Text;
                this.HasValidationIssue = this.item.IsValid == false;
                this.image = this.item.GetSmallImageSource(false, this.HasValidationIssue);
                this.updateProperties = false;
            }
        }

        /// <summary>
        /// Gets the input context of this node.
        /// </summary>
        /// <returns>
        /// Returns the input context.
        /// </returns>
        private DurableId[] GetInputContext()
        {
            if (NuSystem.State != NuSystemState.Running)
            {
                return null;
            }

            return this.stateService.InputContext.ToArray();
        }

        /// <summary>
        /// Fires when the selected node properties changed.
        /// </summary>
        /// <param name="sender">
        /// Specifies the sender of the event.
        /// </param>
        /// <param name="args">
        /// Specifies the property changed event arguments.
        /// </param>
        private void SelfOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "DisplayName" && this.item.Text != this.DisplayName)
            {
                var namedItemRenamed = FacadeAccessor.Resolve<ModelItem>(((IPresentation)this.DataSource).DurableId) as NamedItem;
                if (null != namedItemRenamed)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(namedItemRenamed);
                        namedItemRenamed.Name = this.DisplayName;
                        transaction.Commit();
                    }
                }
            }
        }

        #endregion
    }
}
