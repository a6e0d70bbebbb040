using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// A row of the dictionary view: a catalog parameter, its facets and the workspace variable
    /// mapped to it (kept in the parameter's Tag).
    /// </summary>
    public class ParameterVariable
    {
        public ParameterVariable(IParameter parameter)
        {
            Parameter = parameter;
        }

        public IParameter Parameter { get; private set; }

        public OfmFieldWrapper Field
        {
            get { return Parameter.Tag as OfmFieldWrapper; }
            set { Parameter.Tag = value; }
        }

        public IFacet Aggregation { get { return Parameter.GetFacet(FacetGroupType.Aggregation); } }
        public IFacet Frequency { get { return Parameter.GetFacet(FacetGroupType.Frequency); } }
        public IFacet Property { get { return Parameter.GetFacet(FacetGroupType.Property); } }
        public IFacet Condition { get { return Parameter.GetFacet(FacetGroupType.Condition); } }
        public IFacet Product { get { return Parameter.GetFacet(FacetGroupType.Product); } }
        public IFacet Meassurement { get { return Parameter.GetFacet(FacetGroupType.Measure); } }
    }
}
