namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Application and database version bounds for opening and upgrading stored data.
    /// </summary>
    public partial interface IPipesimVersion
    {
        #region Fields
        /// <summary>
        /// The application name. Can be more than one program name, e.g. "OK Client, Wells.Client.exe".
        /// Could be blank if the input does not belong to a specific app.
        /// </summary>
        [MOData(Id=9)]
        string AppName { get; set; }
        
        /// <summary>
        /// Label that should be displayed in the app e.g. in Studio it is "OK 2015.2"
        /// </summary>
        [MOData(Id=22)]
        string AppVersionLabel { get; set; }
        
        /// <summary>
        /// Earliest database version that can be opened by this app version.
        /// </summary>
        [ModelProperty()]
        [MOData(Id=21)]
        string DatabaseVersionFrom { get; set; }
        
        /// <summary>
        /// The highest database that can be upgraded by this app version
        /// </summary>
        [ModelProperty()]
        [MOData(Id=20)]
        string DatabaseVersionTo { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        int Id { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        DateTime InsertDate { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        string InsertUser { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        DateTime SaveDate { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        DateTime UpdateDate { get; set; }
        
        /// <summary>
        /// This property is redundant from what is in [ModelItem] but is here for serialization to big data
        /// </summary>
        string UpdateUser { get; set; }
        #endregion
    }
}
