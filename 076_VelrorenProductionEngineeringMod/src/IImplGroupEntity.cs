namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGroupEntity : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplGroupEntity>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.ConstraintType". <para/>
        /// Get or set the value of the property ConstraintType. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( OptimizerConstraintTypes.InstalledHorsepower )]
        OptimizerConstraintTypes ConstraintType { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.GroupItemIds". <para/>
        /// Get the collection of domain objects participating in the composition GroupItemIds. <para/>
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplGroupItemId> GroupItemIds { get; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.Id". <para/>
        /// Get or set the value of the property Id. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit" ) ]
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Id { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.InsertDate". <para/>
        /// Get or set the value of the property InsertDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime InsertDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.InsertUser". <para/>
        /// Get or set the value of the property InsertUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string InsertUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.Name". <para/>
        /// Get or set the value of the property Name. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string Name { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.Operation". <para/>
        /// Get or set the value of the property Operation. <para/>
        ///
        /// </summary>
        IImplWellOptimizerOperation Operation { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.UpdateDate". <para/>
        /// Get or set the value of the property UpdateDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime UpdateDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GroupEntity.UpdateUser". <para/>
        /// Get or set the value of the property UpdateUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string UpdateUser { get; set; }
    }
}
