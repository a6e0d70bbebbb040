/*
 * Gives the metadata type named by ClassName a typed face over WebApiType, with one
 * IWebApiProperty getter per property key. Each getter passes its string literal to the inherited
 * GetProperty on every read and stores nothing itself. The constructor forwards its five arguments
 * to the base unchanged, so any lookup rules or argument checks live there.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiBoreholeGeothermalSurvey: WebApiType, IWebApiBoreholeGeothermalSurvey
    {
        /// <summary>
        /// Type identifier string, kept apart from the property keys below; changing it does not
        /// change any property lookup.
        /// </summary>
        public const string ClassName = "metadata#BoreholeGeothermalSurvey_2017.1";
        /// <summary>
        /// Borehole is the only key here that WebApiGeothermalSurvey lacks; the other eight repeat
        /// that class's keys, but neither class inherits from the other, so edits must be made in
        /// both.
        /// </summary>
        public IWebApiProperty Borehole => this.GetProperty("Borehole");

        public IWebApiProperty MeasuredDistance => this.GetProperty("MeasuredDistance");

        public IWebApiProperty HorizontalDistance => this.GetProperty("HorizontalDistance");

        public IWebApiProperty Temperature => this.GetProperty("Temperature");

        public IWebApiProperty CurrentVelocity => this.GetProperty("CurrentVelocity");

        public IWebApiProperty UCoeff => this.GetProperty("UCoeff");

        public IWebApiProperty ThermalConductivity => this.GetProperty("ThermalConductivity");

        public IWebApiProperty Density => this.GetProperty("Density");

        public IWebApiProperty SpecificHeatCapacity => this.GetProperty("SpecificHeatCapacity");

        public WebApiBoreholeGeothermalSurvey(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
