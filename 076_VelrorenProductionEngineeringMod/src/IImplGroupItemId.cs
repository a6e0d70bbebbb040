namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGroupItemId : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplGroupItemId>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.GroupEntity". <para/>
        /// Get or set the value of the property GroupEntity. <para/>
        ///
        /// </summary>
        IImplGroupEntity GroupEntity { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.Id". <para/>
        /// Get or set the value of the property Id. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit" ) ]
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Id { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.InsertDate". <para/>
        /// Get or set the value of the property InsertDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime InsertDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.InsertUser". <para/>
        /// Get or set the value of the property InsertUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string InsertUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.UpdateDate". <para/>
        /// Get or set the value of the property UpdateDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime UpdateDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.UpdateUser". <para/>
        /// Get or set the value of the property UpdateUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string UpdateUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupItemId.Value". <para/>
        /// Get or set the value of the property Value. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string Value { get; set; }
    }
}
