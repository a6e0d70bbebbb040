using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The well template catalog: the template wells of the open workspace, each with its name.
    /// </summary>
    public class WellTemplateManagerViewModel : ViewModel
    {
        public WellTemplateManagerViewModel()
            : this(DataHelper.GetCurrentWorkspaceModel())
        {
        }

        public WellTemplateManagerViewModel(Model.StandardDomain.Model model)
        {
            // With no workspace open the list is empty.
            WellTemplates = model == null
                ? new List<WellTemplateDisplay>()
                : model.TemplateWells.Select(w => new WellTemplateDisplay(w, w.Name)).ToList();
        }

        public override string Title => CoreStrings.WellTemplateCatalog;

        public IList<WellTemplateDisplay> WellTemplates { get; }
    }
}
