using System;

using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// An optional interface that extends the data interface associated with PipesimVersion
    /// to permit non-data (methods/properties) associated with this object.
    /// </summary>
    [PublicAPI]
    public partial interface IPipesimVersion
    {
        /// <summary>
        /// The native application the history is for. The version history will have the name of the software that made
        /// the change.
        /// </summary>
        string AppName { get; set; }

        /// <summary>
        /// The native application's version the history is for. The version history will have the version of the
        /// software that made the change
        /// </summary>
        string AppVersionLabel { get; set; }

        /// <summary>
        /// The Pipesim version this history is applied on (If not applied is the same value as DatabaseVersionTo)
        /// </summary>
        string DatabaseVersionFrom { get; set; }

        /// <summary>
        /// The Pipesim version this history is applied to (Will be same value as DatabaseVersionFrom if it hasn't been
        /// applied yet)
        /// </summary>
        string DatabaseVersionTo { get; set; }

        /// <summary>
        /// Auto increment identifier for the entry
        /// </summary>
        int Id { get; set; }
        
        
        /// <summary>
        /// Date when the entry was inserted into the Database
        /// </summary>
        DateTime InsertDate { get; set; }
        
        /// <summary>
        /// The Windows user that inserted the entry into the Database
        /// </summary>
        string InsertUser { get; set; }
        
        /// <summary>
        /// The source Pipesim version of the model before save was clicked
        /// </summary>
        Version VersionFrom { get; }
        
        /// <summary>
        /// The Pipesim version of the model after Save was clicked
        /// </summary>
        Version VersionTo { get; }

        /// <summary>
        /// Date when the entry was updated in the Database
        /// </summary>
        DateTime SaveDate { get; set; }

        /// <summary>
        /// Date when the entry was last updated in the Database
        /// </summary>
        DateTime UpdateDate { get; set; }
        
        /// <summary>
        /// The Windows user that most recently updated the entry in the Database
        /// </summary>
        string UpdateUser { get; set; }
    }
}
