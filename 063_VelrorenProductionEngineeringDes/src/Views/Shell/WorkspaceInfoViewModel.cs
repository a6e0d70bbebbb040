/*
 * Presents a WorkspaceConnectionInfo for display. Name, folder and modify date are read straight
 * from it, and the icon follows its template type. A subscription raises a property change for
 * Image whenever the template type changes, so bound controls fetch the new icon.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Converters;

    internal class WorkspaceInfoViewModel : ViewModel
    {
        public readonly WorkspaceConnectionInfo Data;

        public WorkspaceInfoViewModel(WorkspaceConnectionInfo data)
        {
            this.Data = data;
            this.RegisterSubscription(new TemplateTypeChangedSubscription(data, this.TemplateTypeChanged, false));
        }

        public override ImageSource Image
        {
            get
            {
                // Network and Well get their own workspace icons, and any other value falls back
                // to the Pipesim icon; all are 32 pixels.
                switch (this.Data.TemplateTypeAsync)
                {
                    case WorkspaceType.Network:
                        return ImageKey.WorkspaceNetwork.ToImageSource(ImageSizes.Size32);
                    case WorkspaceType.Well:
                        return ImageKey.WorkspaceWell.ToImageSource(ImageSizes.Size32);
                    default:
                        return ImageKey.Pipesim.ToImageSource(ImageSizes.Size32);
                }
            }
        }

        public string WorkspaceName => this.Data.WorkspaceName;

        public string WorkspaceDir => this.Data.WorkspaceDir;

        public string WorkspaceModifyDate => this.Data.WorkspaceModifyDate;

        private void TemplateTypeChanged(object sender, TemplateTypeChangedEventArgs e)
        {
            // The string must match the Image property name, or bindings will not refresh.
            this.OnPropertyChanged("Image");
        }
    }
}
