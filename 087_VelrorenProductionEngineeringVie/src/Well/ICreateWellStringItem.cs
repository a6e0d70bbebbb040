using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Creates items on a well string
    /// </summary>
    public interface ICreateWellStringItem
    {
        /// <summary>
        /// Creates the well string item.
        /// </summary>
        ModelItem CreateWellStringItem(WellString wellString);

        /// <summary>
        /// Determines whether an item can be created on the well string.
        /// </summary>
        bool CanCreateItem(WellString wellString);

        /// <summary>
        /// Gets or sets the well head.
        /// </summary>
        WellHead WellHead { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is in the tail pipe.
        /// </summary>
        bool IsInTailPipe { get; set; }
    }
}
