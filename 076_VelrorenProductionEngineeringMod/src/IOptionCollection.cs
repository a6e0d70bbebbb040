/*
 * Declares a stored set of options: a child collection of Option entries plus the audit fields Id
 * and the user and date of insertion and of the last update.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IOptionCollection
    {
        #region Fields
        /// <summary>
        /// Same names, types and MOData ids as in IModelItem, but here Id also carries
        /// ModelProperty.
        /// </summary>
        [ModelProperty()]
        [MOData(Id=5)]
        int Id { get; set; }
        
        [ModelProperty()]
        [MOData(Id=3)]
        DateTime InsertDate { get; set; }
        
        [ModelProperty()]
        [MOData(Id=2)]
        string InsertUser { get; set; }
        
        [ModelChild()]
        IDomainObjectCollection<Option> Options { get; }
        
        [ModelProperty()]
        [MOData(Id=1)]
        DateTime UpdateDate { get; set; }
        
        [ModelProperty()]
        [MOData(Id=0)]
        string UpdateUser { get; set; }
        #endregion
    }
}
