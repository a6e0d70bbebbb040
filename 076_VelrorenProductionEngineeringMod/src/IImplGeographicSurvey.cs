namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connects to the domain proxy.
    /// </summary>
    /// <remarks>
    /// Private component of toolkit implementation: not intended for external use.
    /// </remarks>
    public interface IImplGeographicSurvey : IImplDeviationSurvey, System.IEquatable<IImplGeographicSurvey>
    {
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeographicSurvey.IsVertex". <para/>
        /// Get or set the value of the property IsVertex. <para/>
        ///
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        bool IsVertex { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeographicSurvey.Latitude". <para/>
        /// Get or set the value of the property Latitude. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Latitude" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Latitude { get; set; }
        /// <summary>
        /// The domain path of this property within the proxy library
        /// - "Model!Model!GeographicSurvey.Longitude". <para/>
        /// Get or set the value of the property Longitude. <para/>
        ///
        /// </summary>
     [ Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Longitude" ) ]
        [System.ComponentModel.DefaultValue( double.NaN )]
        double Longitude { get; set; }
    }
}
