/*
 * Exposes the properties of the Choke metadata type as named accessors over the inherited property
 * lookup. Each getter passes a fixed string key to GetProperty and returns the IWebApiProperty it
 * yields. The class holds no fields of its own: all lookup state sits in the WebApiType base that
 * the constructor fills. Once the object exists, the getters can be read in any order.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Keeps the class out of coverage measurement; its members only forward to GetProperty and
    /// have no branches of their own.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiChoke : WebApiType, IWebApiChoke, IWebApiType
    {
        /// <summary>
        /// Names the metadata class this wrapper stands for. Being const, its text is copied into
        /// each referencing assembly at compile time, so a changed value only takes effect where
        /// callers are rebuilt.
        /// </summary>
        public const string ClassName = "metadata#Choke_2017.1";

        /// <summary>
        /// Each key string must match the property name in the metadata exactly. The lookup uses
        /// the literal, not the getter's name, so renaming the C# property alone leaves the key and
        /// the returned property unchanged.
        /// </summary>
        public IWebApiProperty AdjustSubcriticalCorrelation
        {
            get { return this.GetProperty("AdjustSubcriticalCorrelation"); }
        }

        public IWebApiProperty BeanSize
        {
            get { return this.GetProperty("BeanSize"); }
        }

        public IWebApiProperty BothPhasesFlowCoefficient
        {
            get { return this.GetProperty("BothPhasesFlowCoefficient"); }
        }

        public IWebApiProperty CalculateCriticalPressureRatio
        {
            get { return this.GetProperty("CalculateCriticalPressureRatio"); }
        }

        public IWebApiProperty GasExpansionFactor
        {
            get { return this.GetProperty("GasExpansionFactor"); }
        }

        public IWebApiProperty CriticalCorrelation
        {
            get { return this.GetProperty("CriticalCorrelation"); }
        }

        public IWebApiProperty CriticalPressureRatio
        {
            get { return this.GetProperty("CriticalPressureRatio"); }
        }

        public IWebApiProperty DischargeCoefficient
        {
            get { return this.GetProperty("DischargeCoefficient"); }
        }

        public IWebApiProperty GasPhaseFlowCoefficient
        {
            get { return this.GetProperty("GasPhaseFlowCoefficient"); }
        }

        public IWebApiProperty HeatCapacityRatio
        {
            get { return this.GetProperty("HeatCapacityRatio"); }
        }

        /// <summary>
        /// The four Use...ForCriticalFlow getters are separate keys. Each returns its own property,
        /// and this class neither links them nor checks them against one another.
        /// </summary>
        public IWebApiProperty UseFlowrateForCriticalFlow
        {
            get { return this.GetProperty("UseFlowrateForCriticalFlow"); }
        }

        public IWebApiProperty UsePressureRatioForCriticalFlow
        {
            get { return this.GetProperty("UsePressureRatioForCriticalFlow"); }
        }

        public IWebApiProperty UseSonicDownstreamVelocityForCriticalFlow
        {
            get { return this.GetProperty("UseSonicDownstreamVelocityForCriticalFlow"); }
        }

        public IWebApiProperty UseSonicUpstreamVelocityForCriticalFlow
        {
            get { return this.GetProperty("UseSonicUpstreamVelocityForCriticalFlow"); }
        }

        public IWebApiProperty LiquidPhaseFlowCoefficient
        {
            get { return this.GetProperty("LiquidPhaseFlowCoefficient"); }
        }

        public IWebApiProperty SubCriticalCorrelation
        {
            get { return this.GetProperty("SubCriticalCorrelation"); }
        }

        public IWebApiProperty Tolerance
        {
            get { return this.GetProperty("Tolerance"); }
        }

        public IWebApiProperty UpstreamPipeID
        {
            get { return this.GetProperty("UpstreamPipeID"); }
        }

        public IWebApiProperty PrintDetailedCalculations
        {
            get { return this.GetProperty("PrintDetailedCalculations"); }
        }

        /// <summary>
        /// The five rate-limit getters and FlowRateLimitType are independent lookups; nothing here
        /// ties a limit to the selected type.
        /// </summary>
        public IWebApiProperty GasFlowRateLimit
        {
            get { return this.GetProperty("GasFlowRateLimit"); }
        }

        public IWebApiProperty LiquidFlowRateLimit
        {
            get { return this.GetProperty("LiquidFlowRateLimit"); }
        }

        public IWebApiProperty MassFlowRateLimit
        {
            get { return this.GetProperty("MassFlowRateLimit"); }
        }

        public IWebApiProperty WaterFlowRateLimit
        {
            get { return this.GetProperty("WaterFlowRateLimit"); }
        }

        public IWebApiProperty OilFlowRateLimit
        {
            get { return this.GetProperty("OilFlowRateLimit"); }
        }

        public IWebApiProperty FlowRateLimitType
        {
            get { return this.GetProperty("FlowRateLimitType"); }
        }

        /// <summary>
        /// Name, IsActive, WellString, Location and Network end every class in this folder with the
        /// same five keys, so code reading only these can handle the types alike.
        /// </summary>
        public IWebApiProperty Name
        {
            get { return this.GetProperty("Name"); }
        }
        public IWebApiProperty IsActive
        {
            get { return this.GetProperty("IsActive"); }
        }



        public IWebApiProperty WellString
        {
            get { return this.GetProperty("WellString"); }
        }



        public IWebApiProperty Location
        {
            get { return this.GetProperty("Location"); }
        }



        public IWebApiProperty Network
        {
            get { return this.GetProperty("Network"); }
        }

        /// <summary>
        /// Passes all five arguments unchanged to WebApiType and adds no state. Every getter above
        /// therefore resolves against what the base holds for this type store, metadata graph, node
        /// type, id and tag.
        /// </summary>
        public WebApiChoke(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
