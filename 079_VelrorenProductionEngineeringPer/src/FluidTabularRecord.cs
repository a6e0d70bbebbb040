/*
 * Presents the fluid values of a perforation summary result as display strings, and each property
 * reads one keyed entry from the result map through the base record's helpers every time it is
 * read. Gas ratio and watercut are reached indirectly. The constructor reads the strings stored
 * under the gas and water ratio keys and keeps them as keys, and the value and unit properties
 * then look up those keys.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    /// <summary>
    /// A tabular record to wrap up all text info on Fluid tab, including labels and values displayed
    /// </summary>
    /// <seealso cref="Velroren.Production.Engineering.PerforationAnalysis.ResultEntityRecord" />
    public class FluidTabularRecord : ResultEntityRecord
    {
        /// <summary>
        /// String read from the map under the gas ratio key and then used as the key of the GOR
        /// entry itself, so GOR and GORUnit both read from that one entry.
        /// </summary>
        private readonly string _gasRatioKey;
        /// <summary>
        /// Same indirection for watercut, shared by Watercut and WatercutUnit.
        /// </summary>
        private readonly string _waterRatioKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidTabularRecord" /> class.
        /// Parses ResultIdent and ResultValue into specific fields defined in monitored entity
        /// </summary>
        /// <param name="resultMap">The result map.</param>
        public FluidTabularRecord(Dictionary<string, IResultValue> resultMap, ResultDataFormatter formatter)
            : base(resultMap, formatter)
        {
            _gasRatioKey = GetValueAsString(PerforationAnalysisSummaryResult.GasRatioKey);
            _waterRatioKey = GetValueAsString(PerforationAnalysisSummaryResult.WaterRatioKey);
        }

        public string CompletionName
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.CompletionNameKey); }
        }

        public string FluidName
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.FluidNameKey); }
        }

        public bool FluidSupported
        {
            get { return GetBoolean(PerforationAnalysisSummaryResult.FluidSupportedKey); }
        }




        public string APIGravity
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.APIGravityKey); }
        }



        public string GOR
        {
            // Only GOR passes ResultTabularRecord.FormatDouble; Watercut uses the base record's
            // default formatting.
            get { return GetValueAsString(_gasRatioKey, ResultTabularRecord.FormatDouble); }
        }

        public string GORLabel
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.GORLabelKey); }
        }

        public string GORUnit
        {
            // Parenthesized unit symbol of the entry that the gas ratio key points to.
            get { return GetUnitSymbolWithParenthesis(_gasRatioKey); }
        }

        public string Watercut
        {
            get { return GetValueAsString(_waterRatioKey); }
        }

        public string WatercutLabel
        {
            get { return GetValueAsString(PerforationAnalysisSummaryResult.WatercutLabelKey); }
        }

        public string WatercutUnit
        {
            get { return GetUnitSymbolWithParenthesis(_waterRatioKey); }
        }
    }
}
