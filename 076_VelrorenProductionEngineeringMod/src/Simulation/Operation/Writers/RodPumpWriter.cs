/*
 * Turns an active rod pump item into engine input text: an optional gas separator efficiency line
 * and one pump performance line. Each line can be tagged with a UID that is recorded in the shared
 * keyword map. When separator gas is recombined at the wellhead, a discard entry is also appended
 * to a StringBuilder that the caller passed in. A second class holds written segment text, keeps
 * its lines that do not start with "!", and answers whether a depth matches the depths identified
 * for that segment.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Linq;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Writer para los datos de RodPump.
    /// </summary>
    internal class RodPumpWriter : SingleWarningItemWriterBase
    {
        /// <summary>
        /// This is the caller's own instance and is only appended to, so any discard entries
        /// written here show up in the caller's builder.
        /// </summary>
        private readonly StringBuilder _additionalWellHeadInputLines;

        /// <summary>
        /// Initializes a new instance of the <see cref="RodPumpWriter"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public RodPumpWriter(StandardDomain.Operation operation, StringBuilder additionalWellHeadInputLines, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), additionalWellHeadInputLines, ignoreInactive)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RodPumpWriter"/> class.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="additionalWellHeadInputLines">Additional lines for separator information on WellHead</param>
        public RodPumpWriter(StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, StringBuilder additionalWellHeadInputLines, bool ignoreInactive)
            :this(operation, mainCodeItems, additionalWellHeadInputLines, null, new Dictionary<int, KeywordInfo>(), ignoreInactive)
        {
        }

        /// <summary>
        /// The two shorter constructors pass a null UID generator, which turns off every UID tag in
        /// GenerateFullInputLines, and a new empty keyword map.
        /// </summary>
        public RodPumpWriter(StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, StringBuilder additionalWellHeadInputLines, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
            // Rejected here because GenerateFullInputLines appends to this builder without
            // checking it for null.
            if (additionalWellHeadInputLines == null)
            {
                throw new ArgumentNullException("additionalWellHeadInputLines");
            }

            _additionalWellHeadInputLines = additionalWellHeadInputLines;
        }

        public override string GenerateFullInputLines(ModelItem item)
        {
            RodPump RodPump = item as RodPump;
            // Items that are not rod pumps, and inactive pumps, produce empty text rather than an
            // error.
            if (RodPump == null || !IsActive(RodPump))
            {
                return string.Empty;
            }

            // The discard entry needs both flags. A separator without recombination only writes
            // the efficiency line below.
            if (RodPump.HasGasSeparator && RodPump.HasGasRecombinedAtWellHead)
            {
                AddSepDiscard(_additionalWellHeadInputLines);
            }

            var sb = new StringBuilder();
            if (RodPump.HasGasSeparator)
            {
                sb.AppendFormat("!{0}",
                    EngineHelper.Format("X", null, RodPump.GasSeparatorEfficiency,
                        GetSubCodeKeyword(RodPump.Id, "GASSEPARATOR", "EFF")));

                // Each tagged line takes the next UID for this item's instance and records which
                // keyword it belongs to, so a later lookup by UID can lead back to the item.
                if (_engineUIDGenerator != null)
                {
                    int uid = _engineUIDGenerator.GetNextUID(item.DurableId.Instance);
                    _keywordInfoMap[uid] = new KeywordInfo(item.DurableId) { Keyword = "GASSEPARATOR", Uid = uid };
                    sb.Append(GetUidLine(uid, RodPump));
                }

                sb.AppendLine();
            }

            // NaN marks the values of the basis that is not in use. For a NominalRate pump,
            // stroke, strokes per minute and plunger diameter stay NaN; for any other basis, the
            // nominal rate stays NaN.
            double nominalQ = double.NaN;
            double stroke = double.NaN;
            double stkpm = double.NaN;
            double pumpDiameter = double.NaN;
            
            if (RodPump.BasisType == RodPumpPerformanceDataBasisType.NominalRate)
            {
                nominalQ = RodPump.NominalFlowRate;
            }
            else
            {
                stroke = RodPump.StrokeLength;
                stkpm = RodPump.StrokesPerMinute;
                pumpDiameter = RodPump.PlungerDiameter;
            }


            // The field order is fixed: rate, stroke length, strokes per minute, plunger diameter,
            // MaxDP, MaxPower, rod diameter, slip coefficient and efficiency, followed by the pump
            // name in single quotes.
            sb.AppendFormat("!{0}{1}{2}{3}{4}{5}{6}{7}{8}\'{9}\'",
                   EngineHelper.Format("X", null, nominalQ, GetSubCodeKeyword(RodPump.Id, "PRP", "DESQ")),
                   EngineHelper.Format("X", null, stroke, GetSubCodeKeyword(RodPump.Id, "PRP", "STROKELENGTH")),
                   EngineHelper.Format("X", null, stkpm, GetSubCodeKeyword(RodPump.Id, "PRP", "STKPM")),
                   EngineHelper.Format("X", null, pumpDiameter, GetSubCodeKeyword(RodPump.Id, "PRP", "PPMDIAM")),
                   EngineHelper.Format("X", null, RodPump.MaxDP, GetSubCodeKeyword(RodPump.Id, "PRP", "MAXDP")),
                   EngineHelper.Format("X", null, RodPump.MaxPower, GetSubCodeKeyword(RodPump.Id, "PRP", "MAXPOWER")),
                   EngineHelper.Format("X", null, RodPump.RodDiameter, GetSubCodeKeyword(RodPump.Id, "PRP", "RODDIAM")),
                   EngineHelper.Format("X", null, RodPump.SlipCoefficient, GetSubCodeKeyword(RodPump.Id, "PRP", "CS")),
                   EngineHelper.Format("X", null, RodPump.PumpEfficiency, GetSubCodeKeyword(RodPump.Id, "PRP", "EFF")),
                   RodPump.Name);

            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(item.DurableId.Instance);
                // Unlike the separator entry, the pump entry also stores the pump name as its
                // label.
                _keywordInfoMap[uid] = new KeywordInfo(item.DurableId) { Keyword = "PRP", Uid = uid, Label = RodPump.Name };
                sb.Append(GetUidLine(uid, RodPump));
            }

            sb.AppendLine();

            return sb.ToString();
        }
    }

    /// <summary>
    /// Pairs written segment text with its lines that do not start with "!" and with the depths
    /// identified for that segment.
    /// </summary>
    public class SegmentLinesCollection
    {
        private readonly string _content;

        public string Content => _content;

        public IEnumerable<string> Lines => _lines;

        public IEnumerable<double> IdentifiedDepths => _identifiedDepths;

        private readonly List<string> _lines = new List<string>();

        private readonly IEnumerable<double> _identifiedDepths;

        private SegmentLinesCollection()
        {
            // Lets Empty give callers a collection with no lines and no depths instead of null.
            _content = SingleWarningItemWriterBase.EmptyContent;
            _identifiedDepths = Enumerable.Empty<double>();
        }

        public SegmentLinesCollection(string content, IEnumerable<double> points)
        {
            _content = content;
            // Content keeps the full text, while Lines drops empty entries and any line starting
            // with "!". For example, "!A", "B" and an empty line leave only "B".
            _lines = content
                .Split(new[] { System.Environment .NewLine},System.StringSplitOptions.RemoveEmptyEntries)
                .Where(l => !l.StartsWith("!"))
                .ToList();
            _identifiedDepths = points;
        }

        /// <summary>
        /// A null or empty depth set matches nothing, and a single depth must match exactly. With
        /// two or more depths, any value in the range from the smallest to the largest is tested,
        /// so for depths 100, 180 and 250 a query of 200 is checked against 100 to 250 even though
        /// 200 is not listed.
        /// </summary>
        public bool ContainsNodeDepth(double depth)
        {
            if (IdentifiedDepths == null || !IdentifiedDepths.Any())
            {
                return false;
            }

            if (IdentifiedDepths.Count() == 1)
            {
                return IdentifiedDepths.Contains(depth);
            }

            var toleranceRange = new DoubleRange(IdentifiedDepths.Min(), IdentifiedDepths.Max());

            return toleranceRange.IsWithin(depth);
        }

        public override string ToString()
        {
            return this.Content;
        }

        /// <summary>
        /// Each access builds a new instance.
        /// </summary>
        public static SegmentLinesCollection Empty => new SegmentLinesCollection();
    }
}
