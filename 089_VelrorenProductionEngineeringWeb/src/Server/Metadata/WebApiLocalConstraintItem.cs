/*
 * Maps a local constraint item metadata type onto WebApiType with one getter per property, so
 * callers can reach each entry by member name instead of by string key. The keys cover Operation,
 * BoundaryNode, SiblingWellId and IsControlledWell, then AlhanatiCheck, ForceStableFlow and
 * WellMayShutIn. Next come Min/Max pairs for rates, power, frequency, speed and bean size, several
 * single Max limits, and finally ConstraintType, RegenerateCurves, Name and IsActive. Every getter
 * resolves through the inherited GetProperty on each access, and nothing is cached or derived
 * here.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiLocalConstraintItem : WebApiType, IWebApiLocalConstraintItem
    {
         public const string ClassName = "metadata#LocalConstraintItem_2018.1";

         public IWebApiProperty Operation { get { return GetProperty("Operation"); } }

         public IWebApiProperty BoundaryNode { get { return GetProperty("BoundaryNode"); } }

         public IWebApiProperty SiblingWellId { get { return GetProperty("SiblingWellId"); } }

         public IWebApiProperty IsControlledWell { get { return GetProperty("IsControlledWell"); } }

         public IWebApiProperty AlhanatiCheck { get { return GetProperty("AlhanatiCheck"); } }

         public IWebApiProperty ForceStableFlow { get { return GetProperty("ForceStableFlow"); } }

         public IWebApiProperty WellMayShutIn { get { return GetProperty("WellMayShutIn"); } }

         /// <summary>
         /// Min and Max keys are separate lookups. Nothing here ties MinGasliftRate to
         /// MaxGasliftRate or checks their order, so any pairing happens in callers.
         /// </summary>
         public IWebApiProperty MinGasliftRate { get { return GetProperty("MinGasliftRate"); } }

         public IWebApiProperty MaxGasliftRate { get { return GetProperty("MaxGasliftRate"); } }

         public IWebApiProperty MaxChpForGasInjection { get { return GetProperty("MaxChpForGasInjection"); } }

         public IWebApiProperty MinLiquidRate { get { return GetProperty("MinLiquidRate"); } }

         public IWebApiProperty MaxLiquidRate { get { return GetProperty("MaxLiquidRate"); } }

         public IWebApiProperty MinTotalGasRate { get { return GetProperty("MinTotalGasRate"); } }

         public IWebApiProperty MaxTotalGasRate { get { return GetProperty("MaxTotalGasRate"); } }

         public IWebApiProperty MaxWaterRate { get { return GetProperty("MaxWaterRate"); } }

         /// <summary>
         /// From here to MaxVelocity the keys come singly, with no matching counterpart. Most are
         /// Max limits, and MinBubblePointPressure is the one Min among them.
         /// </summary>
         public IWebApiProperty MaxWellheadTemperature { get { return GetProperty("MaxWellheadTemperature"); } }

         public IWebApiProperty MaxDrawdownPressure { get { return GetProperty("MaxDrawdownPressure"); } }

         public IWebApiProperty MinBubblePointPressure { get { return GetProperty("MinBubblePointPressure"); } }

         public IWebApiProperty MaxEvr { get { return GetProperty("MaxEvr"); } }

         public IWebApiProperty MaxVelocity { get { return GetProperty("MaxVelocity"); } }

         /// <summary>
         /// Power, frequency, speed and bean size each come as a Min/Max pair, read independently
         /// like the rate pairs above.
         /// </summary>
         public IWebApiProperty MinPower { get { return GetProperty("MinPower"); } }

         public IWebApiProperty MaxPower { get { return GetProperty("MaxPower"); } }

         public IWebApiProperty MinFrequency { get { return GetProperty("MinFrequency"); } }

         public IWebApiProperty MaxFrequency { get { return GetProperty("MaxFrequency"); } }

         public IWebApiProperty MinSpeed { get { return GetProperty("MinSpeed"); } }

         public IWebApiProperty MaxSpeed { get { return GetProperty("MaxSpeed"); } }

         public IWebApiProperty MinBeanSize { get { return GetProperty("MinBeanSize"); } }

         public IWebApiProperty MaxBeanSize { get { return GetProperty("MaxBeanSize"); } }

         /// <summary>
         /// The limits down to MaxOilRate are single Max keys. MaxOilRate and MaxLiquidRate are
         /// distinct keys, so reading one tells a caller nothing about the other.
         /// </summary>
         public IWebApiProperty MaxProducedGasRate { get { return GetProperty("MaxProducedGasRate"); } }

         public IWebApiProperty MaxInjectionGasRate { get { return GetProperty("MaxInjectionGasRate"); } }

         public IWebApiProperty MaxGor { get { return GetProperty("MaxGor"); } }

         public IWebApiProperty MaxCo2 { get { return GetProperty("MaxCo2"); } }

         public IWebApiProperty MaxH2s { get { return GetProperty("MaxH2s"); } }

         public IWebApiProperty MaxOilRate { get { return GetProperty("MaxOilRate"); } }

         public IWebApiProperty ConstraintType { get { return GetProperty("ConstraintType"); } }

         public IWebApiProperty RegenerateCurves { get { return GetProperty("RegenerateCurves"); } }
        
         /// <summary>
         /// Name and IsActive use the same key strings as the flow correlation and heat transfer
         /// options types, so code that only needs these can read them the same way on each.
         /// </summary>
         public IWebApiProperty Name { get { return GetProperty("Name"); } }
        
         public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }

        /// <summary>
        /// Forwards all five arguments to WebApiType unchanged; the node type and id are not
        /// checked here.
        /// </summary>
        public WebApiLocalConstraintItem(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
