/*
 * Describes the pipe heat transfer metadata type as named property accessors over WebApiType.
 * Every getter passes a literal key to the inherited GetProperty on each read. The constructor
 * only forwards its arguments, so this class adds no state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiPipeHeatTransfer: WebApiType, IWebApiPipeHeatTransfer
    {
        public const string ClassName = "metadata#PipeHeatTransfer_2017.1";
        public IWebApiProperty GroundConductivity => this.GetProperty("GroundConductivity");

        public IWebApiProperty IncludeInsideFilmCoeff => this.GetProperty("IncludeInsideFilmCoeff");

        public IWebApiProperty IsUCalculated => this.GetProperty("IsUCalculated");

        public IWebApiProperty PipeBurialDepth => this.GetProperty("PipeBurialDepth");

        public IWebApiProperty PipeConductivity => this.GetProperty("PipeConductivity");

        public IWebApiProperty SurroundingFluidVelocity => this.GetProperty("SurroundingFluidVelocity");

        /// <summary>
        /// UseThermalSurvey and Survey are two separate keys; no code here makes one depend on the
        /// other.
        /// </summary>
        public IWebApiProperty UseThermalSurvey => this.GetProperty("UseThermalSurvey");

        /// <summary>
        /// The UCoeffUser and UType keys each come in plain, Air and Water forms, six independent
        /// keys in all.
        /// </summary>
        public IWebApiProperty UCoeffUser => this.GetProperty("UCoeffUser");

        public IWebApiProperty UCoeffUserAir => this.GetProperty("UCoeffUserAir");

        public IWebApiProperty UCoeffUserWater => this.GetProperty("UCoeffUserWater");

        public IWebApiProperty UType => this.GetProperty("UType");

        public IWebApiProperty UTypeAir => this.GetProperty("UTypeAir");

        public IWebApiProperty UTypeWater => this.GetProperty("UTypeWater");

        public IWebApiProperty Survey => this.GetProperty("Survey");

        /// <summary>
        /// Forwards its arguments unchanged.
        /// </summary>
        public WebApiPipeHeatTransfer(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
