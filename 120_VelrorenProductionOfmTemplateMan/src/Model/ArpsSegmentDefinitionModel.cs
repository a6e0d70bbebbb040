// Written for this build: the stored Arps plan keeps its segments as this model, but no part of the
// first commit holds it.
using Newtonsoft.Json;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.TemplateManager.Model
{
    /// <summary>
    /// Storable form of an Arps segment. A segment holds only values and names, so the model is the
    /// segment's own fields.
    /// </summary>
    public class ArpsSegmentDefinitionModel : ArpsSegmentDefinition
    {
        public ArpsSegmentDefinitionModel()
            : base(0)
        {
        }

        /// <summary>A null segment gives null.</summary>
        public static ArpsSegmentDefinitionModel ToModel(ArpsSegmentDefinition segment)
        {
            if (segment == null)
            {
                return null;
            }

            var model = new ArpsSegmentDefinitionModel();
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(segment), model);
            return model;
        }

        /// <summary>A null model gives null.</summary>
        public static ArpsSegmentDefinition FromModel(TemplateManagerViewModel viewModel, ArpsSegmentDefinitionModel model)
        {
            return model?.Clone();
        }
    }
}
