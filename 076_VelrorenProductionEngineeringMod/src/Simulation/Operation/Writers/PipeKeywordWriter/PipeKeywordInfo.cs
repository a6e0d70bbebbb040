using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    /// <summary>
    /// The pipe of a well between two flow path nodes: the tubing and casing sections the fluid
    /// flows through there, how it flows (in the tubing, in the annulus or both) and the engine's
    /// pipe keyword of it. Dual and concentric strings have their own kinds
    /// (<see cref="DualStringPipeKeywordInfo"/>, <see cref="ConcentricPipeKeywordInfo"/>).
    /// </summary>
    public class PipeKeywordInfo
    {
        private readonly IReadOnlyDictionary<string, string> _mainCodeItems;

        public PipeKeywordInfo(IWellTubingInfo tubingInfo, FlowPathNode firstNode, FlowPathNode secondNode,
            IEnumerable<TubingSection> casingSections, IEnumerable<TubingSection> tubingSections, IReadOnlyDictionary<string, string> mainCodeItems)
        {
            WellTubingInfo = tubingInfo;
            FirstNode = firstNode;
            SecondNode = secondNode;
            CasingSections = (casingSections ?? Enumerable.Empty<TubingSection>()).Where(s => s != null).ToList();
            TubingSections = (tubingSections ?? Enumerable.Empty<TubingSection>()).Where(s => s != null).ToList();
            _mainCodeItems = mainCodeItems;
            FlowType = TubingSections.Any() ? TubularFlowType.enTubularFlow : TubularFlowType.enTubularFlowNoTubing;
        }

        /// <summary>The pipe info of the well's string kind between the two nodes.</summary>
        public static PipeKeywordInfo Instance(IWellTubingInfo tubingInfo, FlowPathNode firstNode, FlowPathNode secondNode,
            IEnumerable<TubingSection> casingSections, IEnumerable<TubingSection> tubingSections, IAdvancedWellWriterInfo advancedWellWriterInfo,
            IReadOnlyDictionary<string, string> mainCodeItems)
        {
            if (tubingInfo != null && tubingInfo.IsDualString)
            {
                return new DualStringPipeKeywordInfo(tubingInfo, firstNode, secondNode, casingSections, tubingSections, mainCodeItems);
            }
            if (tubingInfo != null && tubingInfo.IsConcentricString)
            {
                return new ConcentricPipeKeywordInfo(tubingInfo, firstNode, secondNode, casingSections, tubingSections, mainCodeItems);
            }
            return new PipeKeywordInfo(tubingInfo, firstNode, secondNode, casingSections, tubingSections, mainCodeItems);
        }

        public IWellTubingInfo WellTubingInfo { get; }

        public FlowPathNode FirstNode { get; }

        public FlowPathNode SecondNode { get; }

        public IEnumerable<TubingSection> CasingSections { get; set; }

        public IEnumerable<TubingSection> TubingSections { get; set; }

        /// <summary>The depths (MD) of the segment being written.</summary>
        public IEnumerable<double> Points { get; set; } = Enumerable.Empty<double>();

        public TubularFlowType FlowType { get; set; }

        public FlowTypeCalculator FlowTypeCalculator { get; set; }

        public KeywordWriterGasLiftTemperatureCorrection KeywordWriterGasLiftTemperatureCorrection { get; } = new KeywordWriterGasLiftTemperatureCorrection();

        /// <summary>The well of the pipe.</summary>
        public WellHead WellHead =>
            TubingSections.Concat(CasingSections).Select(s => s.WellString?.Borehole?.WellHead).FirstOrDefault(w => w != null)
            ?? FirstNode?.ParentString?.Borehole?.WellHead;

        /// <summary>A single string flows in its tubing where there is one, else in the casing.</summary>
        public virtual void CalculateFlowType()
        {
            FlowType = TubingSections.Any() ? TubularFlowType.enTubularFlow : TubularFlowType.enTubularFlowNoTubing;
        }

        /// <summary>
        /// The sections of the pipe: the one the fluid flows in, the one around it (casing), the one
        /// that names the pipe, and whether there is a pipe at all.
        /// </summary>
        public Tuple<TubingSection, TubingSection, TubingSection, bool> Validate()
        {
            var tubing = TubingSections.FirstOrDefault() ?? CasingSections.FirstOrDefault();
            var annulus = CasingSections.FirstOrDefault() ?? tubing;
            var named = TubingSections.Skip(1).FirstOrDefault() ?? tubing;
            return Tuple.Create(tubing, annulus, named, tubing != null);
        }

        /// <summary>The innermost section the fluid flows in.</summary>
        public TubingSection TubingSection()
        {
            return TubingSections.OrderBy(s => s.InnerDiameter).FirstOrDefault() ?? CasingSections.FirstOrDefault();
        }

        /// <summary>
        /// The pipe keyword of a single string: diameter, wall thickness and roughness of the pipe
        /// the fluid flows in, or of the annulus between tubing and casing.
        /// </summary>
        public virtual string GeneratePipeKeyword(StandardDomain.Operation operation, ThermalConductivityWriter conductivityWriter,
            bool isCompletion, string completionName)
        {
            CalculateFlowType();
            var sections = Validate();
            if (!sections.Item4)
            {
                return string.Empty;
            }
            var tubing = sections.Item1;
            var casing = sections.Item2;
            var line = AddMainCode(StandardKeywordConstants.Pipe);
            if (FlowType == TubularFlowType.enAnnularFlow && casing != null && casing != tubing)
            {
                line = AddSubCodeAndValue(operation, tubing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.ODIAM, tubing.GetOuterDiameter());
                line = AddSubCodeAndValue(operation, casing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAM, casing.InnerDiameter);
                line = AddSubCodeAndValue(operation, casing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.ROUGHNESS, casing.Roughness);
                line = AddSubCodeAndValue(line, StandardKeywordConstants.PipeType, StandardKeywordConstants.AnnularFlow);
                tubing = casing;
            }
            else
            {
                line = AddSubCodeAndValue(operation, tubing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.DIAM, tubing.InnerDiameter);
                line = AddSubCodeAndValue(operation, tubing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.THICKNESS, tubing.WallThickness);
                line = AddSubCodeAndValue(operation, tubing, line, StandardKeywordConstants.Pipe, StandardKeywordConstants.ROUGHNESS, tubing.Roughness);
                line = AddSubCodeAndValue(line, StandardKeywordConstants.PipeType, StandardKeywordConstants.BasicPipeFlow);
            }
            line = AddLabel(line, isCompletion, completionName, sections.Item3.Name);
            return AddConductivityKeyword(line, conductivityWriter, tubing);
        }

        protected string AddMainCode(string mainCode)
        {
            return mainCode;
        }

        /// <summary>Adds "SUB=value" in engine units, or the sub code's sensitivity keyword where it has one.</summary>
        protected string AddSubCodeAndValue(StandardDomain.Operation operation, NamedItem item, string line, string mainCode, string subCode, double value)
        {
            if (item == null || double.IsNaN(value))
            {
                return line;
            }
            string keyword = null;
            _mainCodeItems?.TryGetValue(item.Id + "." + mainCode.ToLower() + "." + subCode.ToLower(), out keyword);
            var measurement = subCode == StandardKeywordConstants.ROUGHNESS ? "Absolute_Roughness" : "Diameter";
            var text = !string.IsNullOrWhiteSpace(keyword)
                ? keyword
                : ModelUnitConverterFactory.ToEngineConverter(measurement)(value).ToString(CultureInfo.InvariantCulture);
            return AddSubCodeAndValue(line, subCode, text);
        }

        protected string AddSubCodeAndValue(string line, string subCode, string value)
        {
            return line + " " + subCode + "=" + value;
        }

        protected string AddLabel(string line, bool isCompletion, string completionName, string name)
        {
            var label = isCompletion && !string.IsNullOrEmpty(completionName) ? completionName : name;
            return string.IsNullOrEmpty(label) ? line : line + " LABEL='" + label + "'";
        }

        protected string AddConductivityKeyword(string line, ThermalConductivityWriter conductivityWriter, TubingSection section)
        {
            return conductivityWriter == null ? line : line + conductivityWriter.GetConductivityKeyword(section);
        }
    }
}
