using System;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Catalog;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Editor for one tubing or casing catalog entry, loaded by ID; with no ID it edits a new
    /// user-defined entry. Only user-defined entries are saved.
    /// </summary>
    public class TubingCasingCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        private readonly ICatalogDataService _catalogDataService;

        public TubingCasingCatalogEditorViewModel(ICatalogDataService catalogDataService, int? catalogId, bool isCasing = false)
        {
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException(nameof(catalogDataService));

            if (!catalogId.HasValue)
            {
                UserDefined = true;
                IsCasing = isCasing;
                InsideDiameter = double.NaN;
                return;
            }

            var tubing = _catalogDataService.Get<Tubing>(i => i.ID == catalogId).FirstOrDefault();
            if (tubing == null)
            {
                throw new InvalidOperationException($"Tubing with Id of {catalogId} could not be found.");
            }

            ID = tubing.ID;
            Catalog = tubing.Catalog;
            Name = tubing.Name;
            IsCasing = tubing.IsCasing;
            InsideDiameter = tubing.InsideDiameter;
            UserDefined = tubing.UserDefined == 1;
        }

        public override string Title => IsCasing ? CoreStrings.Casing : CoreStrings.Tubing;

        public int ID { get; private set; }

        public string Catalog { get; set; }

        public string Name { get; set; }

        public bool IsCasing { get; }

        public double InsideDiameter { get; set; }

        public bool UserDefined { get; }

        public override int EntityId => ID;

        protected override bool OnCommit()
        {
            if (UserDefined)
            {
                var tubing = new Tubing
                {
                    ID = ID,
                    UserDefined = 1,
                    Catalog = Catalog,
                    Name = Name,
                    IsCasing = IsCasing,
                    InsideDiameter = InsideDiameter
                };

                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(tubing);
                }

                // A new entry gets its id from the save; a later save updates the same row.
                ID = tubing.ID;
            }

            return base.OnCommit();
        }
    }
}
