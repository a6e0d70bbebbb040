namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplInvolvedEntity : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplInvolvedEntity>
    {
        /// <summary>
        /// EntityData is the only member here with no setter and no DefaultValue or unit attribute.
        /// The default markers the other members use (-2147483648 for int, NaN for double, an empty
        /// string, the minimum DateTime) therefore do not apply to it. To change the entity data,
        /// callers work with the returned stream itself, because the property cannot be assigned.
        /// Its read position and who disposes it are not settled by this interface.
        /// </summary>
        System.IO.Stream EntityData { get; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.EntityId". <para/>
        /// Get or set the value of the property EntityId. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string EntityId { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.EntityType". <para/>
        /// Get or set the value of the property EntityType. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string EntityType { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.Id". <para/>
        /// Get or set the value of the property Id. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit" ) ]
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Id { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.InsertDate". <para/>
        /// Get or set the value of the property InsertDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime InsertDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.InsertUser". <para/>
        /// Get or set the value of the property InsertUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string InsertUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.Result". <para/>
        /// Get or set the value of the property Result. <para/>
        ///
        /// </summary>
        IImplResult Result { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.TaskExecution". <para/>
        /// Get or set the value of the property TaskExecution. <para/>
        ///
        /// </summary>
        IImplTaskExecution TaskExecution { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.UpdateDate". <para/>
        /// Get or set the value of the property UpdateDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime UpdateDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!InvolvedEntity.UpdateUser". <para/>
        /// Get or set the value of the property UpdateUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string UpdateUser { get; set; }
    }
}
