/*
 * Turns a SPAN perforation result into the tabular columns that PerforationAnalysisHoleResult
 * reads. A generator wraps one result and a units service, which is either passed in or fetched
 * from the service directory. The base generator reaches the units through PipesimUnitsManaged and
 * the result item identity through ItemKey. GenerateArrays lazily yields one measured column per
 * quantity, keyed by the static keys of the result class, and yields nothing when the result has
 * no casing entrance hole diameters.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    class PerforationAnalysisHoleResultGenerator : TabularResultGenerator
    {
        /// <summary>
        /// This identifier for the result table is public for callers and is not read inside this
        /// class.
        /// </summary>
        public const string PerforationAnalysisHoleResultKey = "PerforationAnalysisHoleResult";
        private readonly ISPANResult spanResult;
        private readonly IPipesimUnitsM pipesimUnits;
        /// <summary>
        /// This overload resolves the units service from the service directory once, at
        /// construction. The other overload takes the units service explicitly.
        /// </summary>
        public PerforationAnalysisHoleResultGenerator(ISPANResult spanResult) : this(spanResult, ServiceDirectory.GetService<IPipesimUnitsM>())
        {
        }

        public PerforationAnalysisHoleResultGenerator(ISPANResult spanResult, IPipesimUnitsM pipesimUnitsM)
        {
            // Neither argument is checked for null. A null result fails only when GenerateArrays
            // is first enumerated.
            this.spanResult = spanResult;
            pipesimUnits = pipesimUnitsM;
        }

        /// <summary>
        /// Gets the name of the service item for a given SPAN result take from Pipesim WCF Client Result. Used to create ResultItemDescriptor for the Result Item
        /// </summary>
        protected override string ItemKey => "18671303-218c-4cfe-aa98-195fa80002ce.25c99def-1bf6-489a-98e9-4032deb10a91.a427ad01-24b7-448c-8294-b46c947da0af//d88e2522-d012-41ff-ab60-0be5bde47ec9//a427ad01-24b7-448c-8294-b46c947da0af//04b535fb-ae0d-4d66-936a-3707dfbcacf8//62a3f7c2-f666-41d5-99e8-532b46fe9375//8c3550f1-05b3-4208-b11a-c57080638f7b//7d696f71-041d-4da5-8f02-4ddeaaba74f5";

        /// <summary>
        /// Get Pipesim units
        /// </summary>
        protected override IPipesimUnitsM PipesimUnitsManaged => pipesimUnits;

        /// <inheritdoc />
        public override IEnumerable<ArrayDimension> GenerateArrays(IResultService resultService) {
            // The casing entrance hole diameters are the only emptiness test. If they are empty,
            // no column is produced, even when other quantities have values, and the other
            // sequences are passed on unchecked. Because this method is an iterator, neither the
            // test nor any column runs until the caller enumerates.
            if (!spanResult.CasingEntranceHoleDiameter.Any()) {
                yield break;
            }

            // Columns are yielded in a fixed order, each pairing a result-class key with the
            // matching SPAN sequence and the result service.
            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey,
                spanResult.CasingEntranceHoleDiameter);

            // This column pairs the AreOpenToFlowKey field with the AreaOpenToFlow values.
            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.AreOpenToFlowKey,
                spanResult.AreaOpenToFlow);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.ChargeClearanceKey,
                spanResult.ChargeClearance);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.FormationDiameterKey,
                spanResult.FormationDiameter);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.FormationPenetrationKey,
                spanResult.FormationPenetration);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.FormationTunnelAreaKey,
                spanResult.FormationTunnelArea);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.FormationTunnelVolumeKey,
                spanResult.FormationTunnelVolume);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.GunAnglesKey,
                spanResult.GunAngles);

            // Converts each remaining casing strength value to a percentage, so 0.85 becomes 85.
            // Select is deferred, so the multiplication runs only when the column builder
            // enumerates it.
            var remainingCasingStrengthPerc = spanResult
                .RemainingCasingStrength.Select(c => c * 100);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.RemainingCasingStrengthKey,
                remainingCasingStrengthPerc);

            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.TotalJetLengthKey,
                spanResult.TotalJetLength);

            // This is the last of eleven columns. A caller that stops enumerating early receives
            // only the columns yielded up to that point.
            yield return CreateArrayDimensionWithMeasurement(resultService,
                PerforationAnalysisHoleResult.TotalPenetrationKey,
                spanResult.TotalPenetration);
        }
    }
}
