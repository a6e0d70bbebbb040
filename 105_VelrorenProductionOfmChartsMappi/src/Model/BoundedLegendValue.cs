/*
 * Pairs an area container view model with a list of color-name view models, storing both exactly
 * as passed to the constructor and exposing them read-only.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using System.Collections.Generic;
    using Charts.Common.Styles;
    using Charts.Mapping.ViewModel;

    public class BoundedLegendValue
    {
        public List<PentagonColorNameViewModel> ItemsList { get; }
        public AreaContainerViewModel AreaContainer { get; }

        public BoundedLegendValue(AreaContainerViewModel areaContainer, List<PentagonColorNameViewModel> itemsList)
        {
            this.AreaContainer = areaContainer;
            this.ItemsList = itemsList;
        }
    }
}
