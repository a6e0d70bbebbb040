/*
 * Wraps a LicensedFeature for display, with a status that starts as Unknown. A status change
 * notifies Image, StatusTip and Status, so the icon and tooltip refresh together. Image maps
 * Available and NotAvailable to their own icons and any other status to the unknown icon.
 */
using System.Windows.Media;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public class LicensedFeatureViewModel : ViewModel
    {
        private readonly LicensedFeature licensedFeature;

        /// <summary>
        /// Shows the unknown icon until a status is assigned.
        /// </summary>
        private LicensedFeatureStatus status = LicensedFeatureStatus.Unknown;

        public LicensedFeatureViewModel(LicensedFeature licensedFeature)
        {
            this.licensedFeature = licensedFeature;
        }

        public override string Title { get { return licensedFeature.DisplayName; } }

        public LicensedFeature Feature { get { return licensedFeature; } }

        public LicensedFeatureStatus Status
        {
            get { return status; }
            set
            {
                // Assigning the current value raises no notifications.
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged("Image");
                    OnPropertyChanged("StatusTip");
                    OnPropertyChanged("Status");
                }
            }
        }

        public override ImageSource Image
        {
            get
            {
                switch (Status)
                {
                    case LicensedFeatureStatus.Available: return ImageKey.LicenseAvailable.ToImageSource(ImageSizes.Size16);
                    case LicensedFeatureStatus.NotAvailable: return ImageKey.LicenseNotAvailable.ToImageSource(ImageSizes.Size16);
                    // Covers Unknown as well as any other enum value.
                    default: return ImageKey.LicenseUnknown.ToImageSource(ImageSizes.Size16);
                }
            }
        }

        public string StatusTip
        {
            // The tooltip text is the EnumResource display value of the current status, and a new
            // EnumResource is created on each read.
            get { return new EnumResource(Status).DisplayValue; }
        }
    }
}
