namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Names the parameter of a reference query (FlowlineSeabedImplAccessor.OverrideMAOPModelToOverrideTpaCorrosionModelConditions.cs) after the extent,
    /// the metamodel, that the query runs in.
    /// </summary>
    internal static class ImplInfraCommsHelper
    {
        internal static string GetExtentName(IModel model)
        {
            return model.Name;
        }
    }
}
