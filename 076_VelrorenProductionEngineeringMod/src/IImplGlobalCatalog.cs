namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGlobalCatalog : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplGlobalCatalog>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.CatalogType". <para/>
        /// Get or set the value of the property CatalogType. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string CatalogType { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.DefaultVersion". <para/>
        /// Get or set the value of the property DefaultVersion. <para/>
        ///
        /// </summary>
        IImplCatalogVersion DefaultVersion { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.Id". <para/>
        /// Get or set the value of the property Id. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit" ) ]
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Id { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.InsertDate". <para/>
        /// Get or set the value of the property InsertDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime InsertDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.InsertUser". <para/>
        /// Get or set the value of the property InsertUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string InsertUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.LastVersion". <para/>
        /// Get or set the value of the property LastVersion. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string LastVersion { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.Name". <para/>
        /// Get or set the value of the property Name. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string Name { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.UpdateDate". <para/>
        /// Get or set the value of the property UpdateDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime UpdateDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.UpdateUser". <para/>
        /// Get or set the value of the property UpdateUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string UpdateUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GlobalCatalog.Versions". <para/>
        /// Get the collection of domain objects participating in the composition Versions. <para/>
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCatalogVersion> Versions { get; }
    }
}
