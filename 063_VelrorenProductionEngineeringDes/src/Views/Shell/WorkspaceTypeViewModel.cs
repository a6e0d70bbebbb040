namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI.Converters;

    /// <summary>
    /// Display options when creating 
    /// </summary>
    public class WorkspaceTypeViewModel : ViewModel
    {
        public WorkspaceTypeViewModel(WorkspaceType type)
        {
            this.Type = type;

            IResourceService ResourceService = ServiceDirectory.GetService<IResourceService>();

            if (ResourceService != null)
            {
                string NewResourceName = string.Format("PIPESIM-{0}-new.png", type.ToString().ToLower());
                this.NewImage = ResourceService.GetBitmapSource(NewResourceName, null, 32);

                string ExistingResourceName = string.Format("PIPESIM-{0}-existing.png", type.ToString().ToLower());
                this.ExistingImage = ResourceService.GetBitmapSource(ExistingResourceName, null, 32);
            }

            IPipesimCommandsService PipesimCommands = ServiceDirectory.GetService<IPipesimCommandsService>();
            this.NewCommand = PipesimCommands.NewWorkspace;
            this.ExistingCommand = PipesimCommands.MoreWorkspace;
        }

        /// <inheritdoc />
        public override string Title => new EnumResource(this.Type, false).DisplayValue;

        /// <summary>
        /// Gets the workspace type being represented.
        /// </summary>
        public WorkspaceType Type { get; private set; }

        /// <summary>
        /// Gets a string describing the type of workspace to help point users in the right direction.
        /// </summary>
        public string TypeDescription => string.Format(CoreStrings.WorkspaceTypeDescription, this.Title.ToLowerInvariant());

        /// <summary>
        /// Gets the command to represent starting new from this workspace type.
        /// </summary>
        public ICommand NewCommand { get; private set; }

        /// <summary>
        /// Gets the image conveying starting from scratch.
        /// </summary>
        public ImageSource NewImage { get; private set; }

        /// <summary>
        /// Gets a string describing the starting from scratch option.
        /// </summary>
        public string NewDescription => string.Format(CoreStrings.WorkspaceTypeNewDescription, this.Title.ToLowerInvariant());

        /// <summary>
        /// Gets the command to start an existing workspace.
        /// </summary>
        public ICommand ExistingCommand { get; private set; }

        /// <summary>
        /// Gets the image conveying opening existing.
        /// </summary>
        public ImageSource ExistingImage { get; private set; }

        /// <summary>
        /// Gets a string describing the existing / open workspace option.
        /// </summary>
        public string ExistingDescription => string.Format(CoreStrings.WorkspaceTypeExistingDescription, this.Title.ToLowerInvariant());
    }
}
