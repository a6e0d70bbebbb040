/*
 * Dialog view model for creating a black oil fluid, either from scratch or copied from a template.
 * The constructor collects the template fluids matching the model's FluidType into a display list
 * headed by a "None" entry, and selects that entry. OnCommit creates the fluid inside a
 * transaction that locks the model, gives it a unique name, clears its template flags and exposes
 * it through NewFluid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class CreateBlackOilFluidViewModel : ViewModel, ICreateFluid
    {
        private readonly List<Model.StandardDomain.Fluid> _fluidTemplates;
        private readonly List<FluidTemplateDisplay> _fluidTemplatesDisplay;
        private readonly Model.StandardDomain.Model _model;
        private Model.StandardDomain.Fluid _newFluid;

        public CreateBlackOilFluidViewModel(Model.StandardDomain.Model model)
        {
            if (DataHelper.IsNullObject(model))
            {
                throw new System.ArgumentNullException(nameof(model));
            }

            _model = model;
            // GetFluidTemplates reads _model, so the assignment on the line above must come first.
            _fluidTemplates = GetFluidTemplates(model.FluidType);
            // The "None" entry carries a null template, and choosing it makes OnCommit call
            // CreateBlackOilFluid instead of copying a template.
            _fluidTemplatesDisplay = new List<FluidTemplateDisplay> { new FluidTemplateDisplay(null, CoreStrings.None) };
            foreach (Model.StandardDomain.Fluid fluidTemplate in _fluidTemplates)
            {
                _fluidTemplatesDisplay.Add(new FluidTemplateDisplay(fluidTemplate, fluidTemplate.Name));
            }

            // Picks the "None" entry, because it is always first in a list that is never empty.
            SelectedFluidDisplay = _fluidTemplatesDisplay.FirstOrDefault();
        }

        #region ViewModel

        public override ImageSource Image { get { return ImageKey.FluidBlackOil.ToImageSource(); } }
        public override string Title { get { return string.Format(CoreStrings.NewType, CoreStrings.Fluid.ToLower()); } }

        public Model.StandardDomain.Fluid NewFluid { get { return _newFluid; } }

        public List<FluidTemplateDisplay> FluidTemplatesDisplay
        {
            get
            {
                return _fluidTemplatesDisplay;
            }
        }

        public FluidTemplateDisplay SelectedFluidDisplay { get; set; }

        #endregion ViewModel

        protected override bool OnCommit()
        {
            Model.StandardDomain.Fluid newFluid;
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(new[] { _model });
                // The name is based on the black oil abbreviation even when a template is copied,
                // so the template's name is not kept.
                string fluidName = CoreStrings.BlackOilFluid_ABR;
                newFluid = SelectedFluidDisplay.TemplateFluid != null ? _model.CreateFluid(SelectedFluidDisplay.TemplateFluid) : _model.CreateBlackOilFluid();

                // Commit is called only when a fluid was created. If creation gives null, NewFluid
                // ends as null while OnCommit still returns true.
                if (newFluid != null)
                {
                    // The name is made unique against the names of the model's active fluids only.
                    newFluid.Name = DataHelper.GetUniqueName(fluidName, _model.GetActiveFluids().Select(item => item.Name), false);
                    newFluid.IsTemplate = false;
                    newFluid.IsBuiltinTemplate = false;
                    transaction.Commit();
                }
            }

            _newFluid = newFluid;
            return true;
        }

        private List<Model.StandardDomain.Fluid> GetFluidTemplates(FluidMode fluidType)
        {
            // Keeps fluids that have the requested model type and are flagged as templates. If
            // none match, the display list holds only "None".
            return _model.Fluids.Where(fluid => fluid.FluidModelType == fluidType && fluid.IsTemplate).ToList();
        }
    }
}
