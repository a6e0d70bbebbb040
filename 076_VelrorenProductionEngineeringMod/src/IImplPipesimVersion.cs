namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PipesimVersion    /// </summary>    
public partial interface IImplPipesimVersion : IDomainObjectImpl, INuIdentifiable, System.IEquatable<IImplPipesimVersion>
 {
        
        /// <summary>
        /// The AppName property of PipesimVersion.
        /// </summary>
        [DefaultValue("")]
        string AppName
        {
            // The string properties default to the empty string rather than null.
            get;
            set;
        }

        /// <summary>
        /// The AppVersionLabel property of PipesimVersion.
        /// </summary>
        [DefaultValue("")]
        string AppVersionLabel
        {
            get;
            set;
        }

        /// <summary>
        /// The DatabaseVersionFrom property of PipesimVersion.
        /// </summary>
        [DefaultValue("")]
        string DatabaseVersionFrom
        {
            // The From and To database versions are held as strings, so they compare as text, not
            // as numbers.
            get;
            set;
        }

        /// <summary>
        /// The DatabaseVersionTo property of PipesimVersion.
        /// </summary>
        [DefaultValue("")]
        string DatabaseVersionTo
        {
            get;
            set;
        }

        /// <summary>
        /// The Id property of PipesimVersion.
        /// </summary>
        [UnitMeasurementAttribute("No_Unit"),
        DefaultValue(Int32.MinValue)]
        int Id
        {
            // Int32.MinValue is the declared default for Id and marks it as unset; "No_Unit" means
            // no conversion applies.
            get;
            set;
        }

        /// <summary>
        /// The InsertDate property.
        /// </summary>
        [UnitMeasurementAttribute("NA"),
        DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime InsertDate
        {
            // The dates default to DateTime.MinValue through a parsed string, and "NA" marks them
            // as having no unit.
            get;
            set;
        }

        /// <summary>
        /// The InsertUser property of PipesimVersion.
        /// </summary>
        [UnitMeasurementAttribute("NA"),
        DefaultValue("")]
        string InsertUser
        {
            get;
            set;
        }

        /// <summary>
        /// The SaveDate property.
        /// </summary>
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime SaveDate
        {
            // SaveDate has no unit key, unlike InsertDate and UpdateDate.
            get;
            set;
        }

        /// <summary>
        /// The UpdateDate property.
        /// </summary>
        [UnitMeasurementAttribute("NA"),
        DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime UpdateDate
        {
            get;
            set;
        }

        /// <summary>
        /// The UpdateUser property of PipesimVersion.
        /// </summary>
        [UnitMeasurementAttribute("NA"),
        DefaultValue("")]
        string UpdateUser
        {
            get;
            set;
        }
}
}
