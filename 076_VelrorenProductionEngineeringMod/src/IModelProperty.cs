/*
 * Declares a named entry of a given ModelPropertyType whose Model association points to a model;
 * IModel lists entries of this class in its ModelProperties collection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IModelProperty
    {
        #region Fields
        [ModelAssociation()]
        Model Model { get; set; }
        
        [ModelProperty()]
        string Name { get; set; }
        
        [ModelProperty()]
        ModelPropertyType PropertyType { get; set; }
        #endregion
    }
}
