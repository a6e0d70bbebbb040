// Written for this build: the first commit's chart editors (105, 107, 108) list the workspace's
// variables through this view model of the chart common library but no part holds it. Only the
// members that they call. Partial, so a chart part may add what only it needs in its own file.
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A workspace variable as an editor lists it, by name.
    /// </summary>
    public partial class VariableViewModel
    {
        public VariableViewModel(Variable variable)
        {
            Variable = variable;
        }

        public Variable Variable { get; }

        public string Name => Variable?.Name;

        public override string ToString() => Name;
    }
}
