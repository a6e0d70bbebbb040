using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// A variable of a catalog template, with the dictionary parameters it needs mapped to
    /// workspace variables.
    /// </summary>
    public class OfmVariable
    {
        public List<IParameter> Parameters { get; } = new List<IParameter>();
    }

    /// <summary>
    /// The variables of a catalog template. Validate records whether every parameter they need is
    /// mapped (has a Tag); only valid templates can be added to the workspace.
    /// </summary>
    public class OfmVariableCollection : List<OfmVariable>
    {
        public bool IsValid { get; private set; }

        public void Validate()
        {
            IsValid = this.All(v => v.Parameters.All(p => p.Tag != null));
        }
    }
}
