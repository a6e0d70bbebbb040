/*
 * Wraps the flowline survey metadata type as a set of named properties on top of WebApiType. Every
 * getter resolves its literal key through the inherited GetProperty each time it is read. The
 * constructor only hands its arguments to the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiFlowlineGeothermalSurvey: WebApiType, IWebApiFlowlineGeothermalSurvey
    {
        public const string ClassName = "metadata#FlowlineGeothermalSurvey_2017.1";
        /// <summary>
        /// Flowline takes the place of Borehole in the otherwise identical key list of
        /// WebApiBoreholeGeothermalSurvey. The C# property name and the literal can drift apart:
        /// only the literal decides which property is fetched.
        /// </summary>
        public IWebApiProperty Flowline => this.GetProperty("Flowline");

        public IWebApiProperty MeasuredDistance => this.GetProperty("MeasuredDistance");

        public IWebApiProperty HorizontalDistance => this.GetProperty("HorizontalDistance");

        public IWebApiProperty Temperature => this.GetProperty("Temperature");

        public IWebApiProperty CurrentVelocity => this.GetProperty("CurrentVelocity");

        public IWebApiProperty UCoeff => this.GetProperty("UCoeff");

        public IWebApiProperty ThermalConductivity => this.GetProperty("ThermalConductivity");

        public IWebApiProperty Density => this.GetProperty("Density");

        public IWebApiProperty SpecificHeatCapacity => this.GetProperty("SpecificHeatCapacity");

        public WebApiFlowlineGeothermalSurvey(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
