using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    // The members of the operation input writer that its parts call and none of them declares.
    internal partial class r4lycfs_boabnjrwnc
    {
        /// <summary>Text written where a report header would stand; the header itself is hidden.</summary>
        private const string hhlf3iqjpy2s1uu9z3q8n = "";

        /// <summary>
        /// The options of a branch line that carry the rate constraint of its boundary node: each rate
        /// that is set, as its engine keyword and its value in engine units ("{#upperoil 100}").
        /// </summary>
        public static string GetRateConstraintOptions(RateConstraintItem rate)
        {
            return string.Join(" ", Validators.RateConstraintItemValidator.GetValidConstraints(rate).Select(type =>
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{#{0} {1}}}", RateConstraintItem.EngineKeywordValue(type),
                    ModelUnitConverterFactory.ToEngineConverter(RateConstraintItem.MeasurementName(type))(rate[type]))));
        }

        /// <summary>A gas lift operation writes the wells that inject gas lift gas.</summary>
        private static bool HasGasLiftInjection(WellHead wellHead, StandardDomain.Operation operation)
        {
            return wellHead != null && wellHead.GasliftInjections.Any(injection => injection.IsActive);
        }

        /// <summary>A gas lift diagnostics operation writes the gas lifted wells it has data for.</summary>
        private static bool HasGasLiftDiagnosticsData(WellHead wellHead, StandardDomain.Operation operation)
        {
            return operation is GLDiagnosticsOperation && HasGasLiftInjection(wellHead, operation);
        }
    }

    internal partial class OperationWriter
    {
        /// <summary>The line separator of the written input.</summary>
        internal static readonly string jbnq_3_j4p0c3 = Environment.NewLine;

        /// <summary>The line that closes a comment block of the input.</summary>
        internal const string l9q89a931uoipc2bb9w1sk8ytwo15 = @"/******************************************";
    }
}
