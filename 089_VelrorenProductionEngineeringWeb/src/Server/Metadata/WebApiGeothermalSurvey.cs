/*
 * Presents the base geothermal survey metadata type as typed property accessors over WebApiType.
 * Each getter calls GetProperty with a fixed key on every access, so no value is cached in this
 * class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiGeothermalSurvey: WebApiType, IWebApiGeothermalSurvey
    {
        public const string ClassName = "metadata#GeothermalSurvey_2017.1";
        /// <summary>
        /// These eight keys recur, in the same order, in the borehole and flowline survey classes.
        /// A change to a key here is not carried over to those classes.
        /// </summary>
        public IWebApiProperty MeasuredDistance => this.GetProperty("MeasuredDistance");

        public IWebApiProperty HorizontalDistance => this.GetProperty("HorizontalDistance");

        public IWebApiProperty Temperature => this.GetProperty("Temperature");

        public IWebApiProperty CurrentVelocity => this.GetProperty("CurrentVelocity");

        public IWebApiProperty UCoeff => this.GetProperty("UCoeff");

        public IWebApiProperty ThermalConductivity => this.GetProperty("ThermalConductivity");

        public IWebApiProperty Density => this.GetProperty("Density");

        public IWebApiProperty SpecificHeatCapacity => this.GetProperty("SpecificHeatCapacity");

        /// <summary>
        /// Arguments go to WebApiType as given, in the same order, with no checks here.
        /// </summary>
        public WebApiGeothermalSurvey(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
