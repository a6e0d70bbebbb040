using System;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Editor for one ESP cable catalog entry, loaded by ID; with no ID it edits a new entry,
    /// which OK saves.
    /// </summary>
    public class CableCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        private readonly ICatalogDataService _catalogDataService;

        public CableCatalogEditorViewModel(ICatalogDataService catalogDataService, int? catalogId)
        {
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException(nameof(catalogDataService));
            VoltageDrop = double.NaN;
            MaxAmp = double.NaN;

            if (catalogId.HasValue)
            {
                var cable = _catalogDataService.Get<Cable>(i => i.ID == catalogId).FirstOrDefault();
                if (cable == null)
                {
                    throw new InvalidOperationException($"Cable with Id of {catalogId} could not be found.");
                }

                ID = cable.ID;
                Name = cable.Name;
                VoltageDrop = cable.VoltageDrop ?? double.NaN;
                MaxAmp = cable.MaxAmp ?? double.NaN;
            }
        }

        public override string Title => CoreStrings.Cable;

        public int ID { get; private set; }

        public string Name { get; set; }

        public double VoltageDrop { get; set; }

        public double MaxAmp { get; set; }

        public override int EntityId => ID;

        protected override bool OnCommit()
        {
            var cable = new Cable
            {
                ID = ID,
                Name = Name,
                VoltageDrop = double.IsNaN(VoltageDrop) ? (double?)null : VoltageDrop,
                MaxAmp = double.IsNaN(MaxAmp) ? (double?)null : MaxAmp
            };

            using (_catalogDataService.NewEventScope())
            {
                _catalogDataService.Save(cable);
            }

            ID = cable.ID;
            return base.OnCommit();
        }
    }
}
