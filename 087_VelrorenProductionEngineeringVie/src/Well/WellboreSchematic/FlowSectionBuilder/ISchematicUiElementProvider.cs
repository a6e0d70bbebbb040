using System.Windows;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
    /// <summary>
    ///     Uses a typed interface for element lookups to abstract UI elements away from model elements.
    /// </summary>
    public interface ISchematicUiElementProvider
    {
        /// <summary>
        ///     Checks if this provider already contains an element associated with the esp schematic element instance.
        ///     This is needed to support BPs which add multiple esps to the well string - called Blended ESPs
        ///     Otherwise, they would overlap.
        /// </summary>
        /// <param name="key">
        ///     Wellstring object to look up in this indexer
        /// </param>
        /// <returns>
        ///     This matches whether contains key.
        /// </returns>
        bool ContainsKey(ModelItem key);

        /// <summary>
        ///     Gets the element.
        /// </summary>
        /// <param name="key">The key.</param>
        FrameworkElement GetElement(ModelItem key);
    }
}
