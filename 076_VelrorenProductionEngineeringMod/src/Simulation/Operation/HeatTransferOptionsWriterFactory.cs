using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Picks a heat-transfer options writer by the runtime type of the operation; comparison is
    /// checked before matching, so a type deriving from both kinds would get the comparison writer.
    /// </summary>
    internal class HeatTransferOptionsWriterFactory
    {
        /// <summary>
        /// Lazy gives one shared, thread-safe instance created on first access to Instance.
        /// </summary>
        private static readonly Lazy<HeatTransferOptionsWriterFactory> instance = new Lazy<HeatTransferOptionsWriterFactory>();
        public static HeatTransferOptionsWriterFactory Instance { get { return instance.Value; } }

        public uo_nv64rs8 CreateWellHeadHeatTransferOptionsWriter(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation,
            IReadOnlyDictionary<string, string> mainCodeItems)
        {
            DataComparisonOperation dataComparisonOperation = operation as DataComparisonOperation;
            if (dataComparisonOperation != null)
            {
                return new jst0ij9vmplve56t6_h6eg6ab2g5zzqfeu2i4cnjits4w21bv9l<DataComparisonOperation>(dataComparisonOperation, mainCodeItems);
            }

            DataMatchingOperation dataMatchingOperation = operation as DataMatchingOperation;
            if (dataMatchingOperation != null)
            {
                return new byiow91l8_lugatlox3d3cmdotdtsahd0k_wxna9pjlhb(dataMatchingOperation, mainCodeItems);
            }

            // Any other operation falls back to the general writer with both trailing flags fixed
            // to true, unlike the flowline path, which passes the caller's values.
            return new ej89r3qstvc3cqciauni955i5u2<Velroren.Production.Engineering.Model.StandardDomain.Operation>(
                operation, mainCodeItems, true, true);
        }

        /// <summary>
        /// Same type dispatch as the wellhead method; writeBuryMethod and ignoreInactive reach only
        /// the fallback writer, and the comparison and matching writers never see them.
        /// </summary>
        public uo_nv64rs8 CreateFlowlineHeatTransferOptionsWriter(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation,
            IReadOnlyDictionary<string, string> mainCodeItems,
            bool writeBuryMethod,
            bool ignoreInactive)
        {
            DataComparisonOperation dataComparisonOperation = operation as DataComparisonOperation;
            if (dataComparisonOperation != null)
            {
                return new t8uo7zg2gzmr7hwlnir_2baay10of08ls6zuzs85c5f5grnrkkn<DataComparisonOperation>(dataComparisonOperation, mainCodeItems);
            }

            DataMatchingOperation dataMatchingOperation = operation as DataMatchingOperation;
            if (dataMatchingOperation != null)
            {
                return new jyn_1bd12eg7x0i1gz91pe1cv18kt8v777jksz3ymcuhp(dataMatchingOperation, mainCodeItems);
            }

            // Argument order differs from the parameter order here: ignoreInactive goes before
            // writeBuryMethod.
            return new ej89r3qstvc3cqciauni955i5u2<Velroren.Production.Engineering.Model.StandardDomain.Operation>(
                operation, mainCodeItems, ignoreInactive, writeBuryMethod);
        }
    }
}
