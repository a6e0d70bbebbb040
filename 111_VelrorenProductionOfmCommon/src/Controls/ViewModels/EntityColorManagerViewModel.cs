using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Controls.ViewModels
{
    /// <summary>
    /// View model for entity color manager
    /// </summary>
    public class EntityColorManagerViewModel : ISupportTitle
    {
        /// <summary>
        /// List of color pickers
        /// </summary>
        private List<EntityViewModel> entityViewModels;
        public List<EntityViewModel> EntityViewModels
        {
            get
            {
                return entityViewModels;
            }
            set
            {
                entityViewModels = value;
            }
        }

        /// <summary>
        /// Gets the OFM application workspace facade
        /// </summary>
        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// Gets or sets command wrapper for color change
        /// </summary>
        public ICommand SaveModelCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityColorManagerViewModel"/> class
        /// </summary>
        public EntityColorManagerViewModel()
        {
            EntityViewModels = new List<EntityViewModel>();
            // The entities of all categories go into one flat list. An entity listed in more than
            // one category gets one view model for each listing.
            List<Entity> entitiesForCategory = new List<Entity>();
            foreach (var category in WorkspaceService.GetCategories())
            {
                // Category names are matched without regard to case using the current culture,
                // except "Pattern". That check is a case-sensitive substring test and wins over
                // FilterArchive and manual categories.
                if (category.Equals("Completion", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    entitiesForCategory.AddRange(WorkspaceService.GetEntitiesForCategory(CategoryType.Completion, category, false));
                }
                else if (category.Equals("Wellbore", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    entitiesForCategory.AddRange(WorkspaceService.GetEntitiesForCategory(CategoryType.Wellbore, category, false));
                }
                else if (category.Contains("Pattern"))
                {
                    entitiesForCategory.AddRange(WorkspaceService.GetEntitiesForCategory(CategoryType.PatternSet, category, false));
                }
                else if (category.Equals("FilterArchive", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    entitiesForCategory.AddRange(WorkspaceService.GetEntitiesForCategory(CategoryType.FilterArchive, category, false));
                }
                else
                {
                    entitiesForCategory.AddRange(WorkspaceService.GetEntitiesForCategory(CategoryType.Category, category, false));
                }
            }
            foreach (var entity in entitiesForCategory)
            {
                EntityViewModels.Add(new EntityViewModel(entity));
            }
            // Command parameters that are not EntityViewModel instances are ignored.
            this.SaveModelCommand = new RelayCommand(x =>
            {
                if (x is EntityViewModel viewModel)
                {
                    Save(viewModel);
                }
            });
        }

        /// <summary>
        /// Handle Entity Color save by calling RelayCommand
        /// </summary>
        /// <param name="viewModel">viewModel passed in to get Ofm color and Entity Model</param>
        private void Save(EntityViewModel viewModel)
        {
            // Each save writes the colour of one entity straight to the workspace, with nothing
            // batched or cached here.
            this.WorkspaceService.UpdateEntityColor(viewModel.Model, viewModel.OfmRgb);

        }

        /// <summary>
        /// Gets the title for this view
        /// </summary>
        public string Title => "Entity Color Manager";
    }
}
