/*
 * Declares the audit fields of a stored item: an integer Id and the user and date of insertion and
 * of the last update.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IModelItem
    {
        #region Fields
        /// <summary>
        /// Id carries MOData but, unlike the other four, no ModelProperty; IOptionCollection
        /// repeats each of these names with the same MOData id.
        /// </summary>
        [MOData(Id=5)]
        int Id { get; set; }
        
        [ModelProperty()]
        [MOData(Id=3)]
        DateTime InsertDate { get; set; }
        
        [ModelProperty()]
        [MOData(Id=2)]
        string InsertUser { get; set; }
        
        [ModelProperty()]
        [MOData(Id=1)]
        DateTime UpdateDate { get; set; }
        
        [ModelProperty()]
        [MOData(Id=0)]
        string UpdateUser { get; set; }
        #endregion
    }
}
