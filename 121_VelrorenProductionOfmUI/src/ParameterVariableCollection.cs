using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// The dictionary view's rows, one per parameter to map, and the workspace variables they can
    /// be mapped to.
    /// </summary>
    public class ParameterVariableCollection : ObservableCollection<ParameterVariable>
    {
        private readonly List<OfmFieldWrapper> _allOfmVariables = new List<OfmFieldWrapper>();

        public List<OfmFieldWrapper> AllOfmVariables
        {
            get { return _allOfmVariables; }
        }

        public void Initialize(List<IParameter> parameters)
        {
            Clear();
            foreach (IParameter parameter in parameters)
                Add(new ParameterVariable(parameter));
        }
    }
}
