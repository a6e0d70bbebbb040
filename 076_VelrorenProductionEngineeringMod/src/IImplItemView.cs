namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplItemView : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplItemView>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.AnnotationLocation". <para/>
        /// Get or set the value of the property AnnotationLocation. <para/>
        ///
        /// </summary>
        IImplAnnotationLocation AnnotationLocation { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.AnnotationOptions". <para/>
        /// Get or set the value of the property AnnotationOptions. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int AnnotationOptions { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.AssociatedNode". <para/>
        /// Get or set the value of the property AssociatedNode. <para/>
        ///
        /// </summary>
        IImplModelItem AssociatedNode { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.FolderView". <para/>
        /// Get or set the value of the property FolderView. <para/>
        ///
        /// </summary>
        IImplFolderView FolderView { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.Id". <para/>
        /// Get or set the value of the property Id. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit" ) ]
        [System.ComponentModel.DefaultValue( -2147483648 )]
        int Id { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.InsertDate". <para/>
        /// Get or set the value of the property InsertDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime InsertDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.InsertUser". <para/>
        /// Get or set the value of the property InsertUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string InsertUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.Name". <para/>
        /// Get or set the value of the property Name. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( "" )]
        string Name { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.NetworkView". <para/>
        /// Get or set the value of the property NetworkView. <para/>
        ///
        /// </summary>
        IImplNetworkView NetworkView { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.UpdateDate". <para/>
        /// Get or set the value of the property UpdateDate. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( typeof ( System.DateTime ), "01/01/0001 00:00:00" ) ]
        System.DateTime UpdateDate { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.UpdateUser". <para/>
        /// Get or set the value of the property UpdateUser. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA" ) ]
        [System.ComponentModel.DefaultValue( "" )]
        string UpdateUser { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.X". <para/>
        /// Get or set the value of the property X. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double X { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.X1". <para/>
        /// Get or set the value of the property X1. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double X1 { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.Y". <para/>
        /// Get or set the value of the property Y. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Y { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!ItemView.Y1". <para/>
        /// Get or set the value of the property Y1. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Y1 { get; set; }
    }
}
