/*
 * Carries a workspace variable's settings as data-contract members, covering its equation, report
 * layout, curve drawing, carry-forward, dictionary facets, units and time behaviour, and adds
 * lookups over a read-only variable collection. Unit, the two multipliers and the curve color are
 * held as name references: Reference gives the resolved item and PermanentName gives the stored
 * name. Settings are assigned through internal setters, either by the long constructor or
 * afterwards, and facets are appended one at a time with AddFacet. The extension methods pick a
 * variable by dictionary name or by a reserved internalIndex.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api.Internals;
using System.Runtime.Serialization;
using System;
using System.Linq;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents a workspace definition of a variable.
    /// </summary>
    [DataContract]
    [WorkspaceItem(WorkspaceItemType.Variable)]
    public sealed class Variable : NamedWorkspaceItem
    {
        #region Data members

        /// <summary>
        /// The DataMember Orders are shared with the properties below, which take 0 to 26, 30, 31
        /// and 33 to 37, so the four references fill Orders 27, 28, 29 and 32.
        /// </summary>
        [DataMember(Order = 27)]
        internal WorkspaceItemNameReference<Unit> UnitReference;

        [DataMember(Order = 28)]
        internal WorkspaceItemNameReference<Multiplier> InputMultiplierReference;

        [DataMember(Order = 29)]
        internal WorkspaceItemNameReference<Multiplier> OutputMultiplierReference;

        [DataMember(Order = 32)]
        internal WorkspaceItemNameReference<Color> CurveLineColorReference;

        #endregion

        /// <summary>
        /// Backs DictionaryFacets; AddFacet is the only member here that adds to it.
        /// </summary>
        private List<VariableDictionaryFacet> _facetList = new List<VariableDictionaryFacet>();

        /// <summary>
        /// Data-contract deserialization runs no field initializers or constructors, so without
        /// this the facet list would be null on a deserialized variable and AddFacet would fail.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _facetList = new List<VariableDictionaryFacet>();
        }

        /// <summary>
        /// Leaves every setting and reference at its default; the facet list is still created by
        /// its initializer.
        /// </summary>
        internal Variable() { }

        /// <summary>
        /// Copies each argument into the matching property. DatabaseUnitSystem, DisplayUnitSystem,
        /// IsNumeric, DefaulTimePeriodLength, the Is flags, the name references and the facets are
        /// not among them, and they keep their defaults until assigned through their internal
        /// setters or AddFacet.
        /// </summary>
        internal Variable(WorkspaceItemId id, string name, uint internalIndex, VariableType variableType,
                          string displayName, bool showInList, bool shared, string equation, int reportWidth,
                          int reportDecimals, int reportJustification, int reportCase, string reportHeader1,
                          string reportHeader2, string reportHeader3, string curveName, LineType curveLineType,
                          int curveFillInterior, int curveFillStyle, PointType curvePointType, int curveLineWidth,
                          int curvePointSize, bool carryForward, int carryForwardTimes, int groupingOption,
                          bool multiplyByFactor, string dictionaryName, string displayUnitsWithMultiplierName)
            : base(id, name, internalIndex)
        {
            VariableType = variableType;
            DisplayName = displayName;
            ShowInList = showInList;
            Shared = shared;
            Equation = equation;
            ReportWidth = reportWidth;
            ReportDecimals = reportDecimals;
            ReportJustification = reportJustification;
            ReportCase = reportCase;
            ReportHeader1 = reportHeader1;
            ReportHeader2 = reportHeader2;
            ReportHeader3 = reportHeader3;
            CurveName = curveName;
            CurveLineType = curveLineType;
            CurveFillInterior = curveFillInterior;
            CurveFillStyle = curveFillStyle;
            CurvePointType = curvePointType;
            CurveLineWidth = curveLineWidth;
            CurvePointSize = curvePointSize;
            CarryForward = carryForward;
            CarryForwardTimes = carryForwardTimes;
            GroupingOption = groupingOption;
            MultiplyByFactor = multiplyByFactor;
            DictionaryName = dictionaryName;
            DisplayUnitsWithMultiplierName = displayUnitsWithMultiplierName;
        }

        /// <summary>
        /// Sets only the identity and VariableType; every other setting keeps its default.
        /// </summary>
        internal Variable(WorkspaceItemId id, string name, uint internalIndex, VariableType variableType) : base(id, name, internalIndex)
        {
            VariableType = variableType;
        }

        #region Basic variable info

        [DataMember(Order = 0)]
        public VariableType VariableType
        {
            get;internal set;  
        }

        [DataMember(Order = 1)]
        public string DisplayName { get; internal set; }

        [DataMember(Order = 2)]
        public bool ShowInList { get; internal set; }

        [DataMember(Order = 3)]
        public bool Shared { get; internal set; }

        [DataMember(Order = 4)]
        public string Equation { get; internal set; }

        #endregion

        #region Report settings

        [DataMember(Order = 5)]
        public int ReportWidth { get; internal set; }

        [DataMember(Order = 6)]
        public int ReportDecimals { get; internal set; }

        [DataMember(Order = 7)]
        public int ReportJustification { get; internal set; }

        [DataMember(Order = 8)]
        public int ReportCase { get; internal set; }

        [DataMember(Order = 9)]
        public string ReportHeader1 { get; internal set; }

        [DataMember(Order = 10)]
        public string ReportHeader2 { get; internal set; }

        [DataMember(Order = 11)]
        public string ReportHeader3 { get; internal set; }

        #endregion

        #region Curve settings

        [DataMember(Order = 12)]
        public string CurveName { get; internal set; }

        [DataMember(Order = 13)]
        public LineType CurveLineType { get; internal set; }

        [DataMember(Order = 14)]
        public int CurveFillInterior { get; internal set; }

        [DataMember(Order = 15)]
        public int CurveFillStyle { get; internal set; }

        [DataMember(Order = 16)]
        public PointType CurvePointType { get; internal set; }

        [DataMember(Order = 17)]
        public int CurveLineWidth { get; internal set; }

        [DataMember(Order = 18)]
        public int CurvePointSize { get; internal set; }

        #endregion

        #region Propagation target variable settings

        [DataMember(Order = 19)]
        public bool CarryForward { get; internal set; }

        [DataMember(Order = 20)]
        public int CarryForwardTimes { get; internal set; }

        [DataMember(Order = 21)]
        public int GroupingOption { get; internal set; }

        [DataMember(Order = 22)]
        public bool MultiplyByFactor { get; internal set; }

        #endregion

        #region Dictionary settings

        [DataMember(Order = 23)]
        public string DictionaryName { get; internal set; }

        /// <summary>
        /// Returns the live facet list rather than a copy, so it reflects every later AddFacet
        /// call.
        /// </summary>
        [DataMember(Order = 24)]
        public IEnumerable<VariableDictionaryFacet> DictionaryFacets
        {
            get
            {
                return _facetList;
            }
        }

        /// <summary>
        /// There is no duplicate check: adding the same group and facet pair twice leaves two
        /// entries, in the order they were added.
        /// </summary>
        internal void AddFacet(string groupId, string facetId)
        {
            var facet = new VariableDictionaryFacet(groupId, facetId);
            _facetList.Add(facet);
        }

        #endregion

        #region Unit / multiplier settings

        [DataMember(Order = 25)]
        public UnitSystem DatabaseUnitSystem { get; internal set; }

        [DataMember(Order = 26)]
        public UnitSystem DisplayUnitSystem { get; internal set; }

        /// <summary>
        /// Unit and UnitName read the same reference: Unit gives the resolved item, and UnitName
        /// gives its stored permanent name. Result.DisplayUnitsWithMultiplierName picks this Unit's
        /// DisplayName, EnglishName or MetricName according to DisplayUnitSystem.
        /// </summary>
        public Unit Unit { get { return UnitReference.Reference; } }
        
        internal string UnitName { get { return UnitReference.PermanentName; } }

        /// <summary>
        /// The input and output multipliers follow the same pattern, each with a public resolved
        /// item and an internal stored name taken from one reference.
        /// </summary>
        public Multiplier InputMultiplier { get { return InputMultiplierReference.Reference; } }

        internal string InputMultiplierName { get { return InputMultiplierReference.PermanentName; } }

        public Multiplier OutputMultiplier { get { return OutputMultiplierReference.Reference; } }

        internal string OutputMultiplierName { get { return OutputMultiplierReference.PermanentName; } }

        /// <summary>
        /// A stored label set by the long constructor, not computed from Unit or OutputMultiplier;
        /// Result.DisplayUnitsWithMultiplierName returns it unchanged when the result has no
        /// override multiplier.
        /// </summary>
        [DataMember(Order = 30)]
        public string DisplayUnitsWithMultiplierName { get; internal set; }

        #endregion

        #region Curve color

        [DataMember(Order = 31)]
        public bool IsNumeric { get; internal set; }

        internal string CurveLineColorName { get { return CurveLineColorReference.PermanentName; } }

        public Color CurveLineColor { get { return CurveLineColorReference.Reference; } }

        #endregion

        #region DefaulTimePeriodLength, IsCumulative, IsPattern, IsForecast properties

        [DataMember(Order = 33)]
        public ResultTimePeriodLength DefaulTimePeriodLength { get; internal set; }

        [DataMember(Order = 34)]
        public bool IsCumulative { get; internal set; }

        [DataMember(Order = 35)]
        public bool IsPattern { get; internal set; }

        [DataMember(Order = 36)]
        public bool IsForecast { get; internal set; }

        [DataMember(Order = 37)]
        public bool IsCached { get; internal set; }
        #endregion
    }

    public static class VariableCollectionExtensions
    {
        public static Variable GetFromDictionaryName(
            this INamedWorkspaceItemReadOnlyCollection<Variable> variables, string dictionaryName)
        {
            // Checked here so that a null collection is reported under the parameter name
            // variables rather than from inside FirstOrDefault.
            if (variables == null)
            {
                throw new ArgumentNullException("variables");
            }

            // String == compares ordinally and case-sensitively, so "Oil" and "oil" differ. A null
            // dictionaryName matches a variable whose DictionaryName is null, and with several
            // matches the first in collection order wins. Returns null when none match.
            return variables.FirstOrDefault(variable => variable.DictionaryName == dictionaryName);
        }

        public static Variable GetGlobalDateVariable(
            this INamedWorkspaceItemReadOnlyCollection<Variable> variables)
        {
            if (variables == null)
            {
                throw new ArgumentNullException("variables");
            }

            // Matches on internalIndex 0 and returns the first such variable, or null when the
            // collection has none.
            return variables.FirstOrDefault(variable => variable.internalIndex == 0);
        }

        public static Variable GetGlobalNoneVariable(
            this INamedWorkspaceItemReadOnlyCollection<Variable> variables)
        {
            if (variables == null)
            {
                throw new ArgumentNullException("variables");
            }

            // Matches on internalIndex equal to uint.MaxValue, the top of the index range, and
            // returns null when there is no such variable.
            return variables.FirstOrDefault(variable => variable.internalIndex == uint.MaxValue);
        }
    }
}
