/*
 * Builds one boundary-condition text line for simulation keyword output from a BoundaryPair,
 * either at a perforation or at a well string. Each line starts with the main code and the name
 * followed by a slash, then appends temperature, pressure and flow-rate fragments in that order. A
 * fragment that does not apply adds an empty string. Each value comes first from the operation's
 * keyword override for the named item and otherwise from the pair's own value. The two subclasses
 * differ in the main code each flow direction gives, where the durable id comes from and when a
 * rate may be written; lines compare equal by name.
 */
using System;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine
{
    internal abstract class BoundaryLine
    {
        /// <summary>
        /// Every value written comes from this pair, and GenerateBoundaryLine returns an empty line
        /// when it is null.
        /// </summary>
        protected readonly BoundaryPair boundaryPair;
        private readonly string myName;
        private readonly FlowDirectionType myFlowDirectionType;

        protected BoundaryLine(string name, BoundaryPair bp, FlowDirectionType flowDirectionType)
        {
            myName = name;
            boundaryPair = bp;
            myFlowDirectionType = flowDirectionType;
        }

        public string Name
        {
            get { return myName; }
        }

        protected FlowDirectionType FlowDirectionType
        {
            get { return myFlowDirectionType; }
        }

        /// <summary>
        /// Read again from the pair on each access rather than cached, so every check uses the
        /// pair's current boundary condition.
        /// </summary>
        protected BoundarySpec BoundarySpec
        {
            get { return boundaryPair.GetBoundaryCondition(); }
        }

        public abstract string MainCode { get; }
        public abstract DurableId DurableId { get; }

        /// <summary>
        /// Returns null when the operation is not a SystemPerformanceOperation. Otherwise it asks
        /// the default borehole for the well string that is the source of the pair's
        /// WellStreamNode.
        /// </summary>
        protected WellString GetWellString()
        {
            var operation = boundaryPair.Operation as SystemPerformanceOperation;
            return operation?.WellHead.DefaultBorehole.GetWellStringFromSource(boundaryPair.WellStreamNode);
        }

        public abstract string GenerateBoundaryLine();

        /// <summary>
        /// Writes nothing unless the subclass allows a rate for this spec. It also writes nothing
        /// for a NaN rate or for a rate type other than gas, liquid or mass. The pair's rate loses
        /// its sign, so a liquid rate of -350 with no override is written as 350, while an override
        /// from the operation is passed to Format unchanged.
        /// </summary>
        protected string GenerateRateLine(BoundarySpec boundarySpec)
        {
            if(!CanWriteFlowRate(boundarySpec))
            {
                return String.Empty;
            }

            switch(boundaryPair.FlowRateType)
            {
                case FlowRateType.GasFlowRate:
                {
                    if(DataHelper.IsNotNaN(boundaryPair.GasFlowRate))
                    {
                        var keywordValue = boundaryPair.Operation.GetKeywordValue(GetWellString(), EclipseConstants.GASRATE) ?? Math.Abs(boundaryPair.GasFlowRate);
                        return Engine.EngineHelper.Format(EclipseConstants.FLOWRATE_MAINCODE, EclipseConstants.GASRATE, keywordValue);
                    }

                    break;
                }
                case FlowRateType.LiquidFlowRate:
                {
                    if(!Double.IsNaN(boundaryPair.LiquidFlowRate))
                    {
                        var keywordValue = boundaryPair.Operation.GetKeywordValue(GetWellString(), EclipseConstants.LIQUIDRATE) ?? Math.Abs(boundaryPair.LiquidFlowRate);
                        return Engine.EngineHelper.Format(EclipseConstants.FLOWRATE_MAINCODE, EclipseConstants.LIQUIDRATE, keywordValue);
                    }

                    break;
                }
                case FlowRateType.MassFlowRate:
                {
                    if(!Double.IsNaN(boundaryPair.MassFlowRate))
                    {
                        var keywordValue = boundaryPair.Operation.GetKeywordValue(GetWellString(), EclipseConstants.MASSRATE) ?? Math.Abs(boundaryPair.MassFlowRate);
                        return Engine.EngineHelper.Format(EclipseConstants.FLOWRATE_MAINCODE, EclipseConstants.MASSRATE, keywordValue);
                    }

                    break;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Formatted with the invariant culture. For a line named P1 this gives the main code, a
        /// space, P1, a space and a slash, and the other fragments are appended directly after it.
        /// </summary>
        protected string AddMainCodeAndName()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} /", MainCode, Name);
        }

        /// <summary>
        /// Injection lines carry no temperature; for any other direction the operation's keyword
        /// override takes precedence over the pair's Temperature.
        /// </summary>
        protected string AddTemperatureKeyValue(NamedItem namedItem)
        {
            if(FlowDirectionType == FlowDirectionType.Injection)
            {
                return String.Empty;
            }
            var keywordValue = boundaryPair.Operation.GetKeywordValue(namedItem, EclipseConstants.TEMPERATURE) ?? boundaryPair.Temperature;
            return Engine.EngineHelper.Format(EclipseConstants.TEMPERATURE_MAINCODE, EclipseConstants.TEMPERATURE, keywordValue);
        }

        protected abstract bool CanWriteFlowRate(BoundarySpec boundarySpec);

        /// <summary>
        /// Pressure is written only for the pressure and pressure-plus-rate specs, so a rate-only
        /// spec gives an empty string here.
        /// </summary>
        protected string AddPressureKeyValue(NamedItem namedItem)
        {
            if(BoundarySpec != BoundarySpec.conditionPressure && BoundarySpec != BoundarySpec.conditionPressureFlowrate)
            {
                return String.Empty;
            }

            var keywordValue = boundaryPair.Operation.GetKeywordValue(namedItem, EclipseConstants.PRESSURE) ?? boundaryPair.Pressure;
            return Engine.EngineHelper.Format(EclipseConstants.PRESSURE_MAINCODE, EclipseConstants.PRESSURE, keywordValue);
        }

        #region comparisons

        /// <summary>
        /// Two lines are equal when they have the same Name, whatever their subclass or pair.
        /// GetHashCode agrees by hashing the Name, and returns 0 for a null or empty name.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is BoundaryLine))
            {
                return false;
            }

            return Equals(this, (BoundaryLine) obj);
        }

        public override int GetHashCode()
        {
            if(!String.IsNullOrEmpty(Name))
            {
                return Name.GetHashCode();
            }

            return 0;
        }

        private bool Equals(BoundaryLine r, BoundaryLine a)
        {
            if(r == null || a == null)
            {
                return false;
            }
            return ReferenceEquals(r, a) || r.Name.Equals(a.Name);
        }

        #endregion
    }

    /// <summary>
    /// Boundary at a perforation node. An injection line uses the INFLOW code and any other
    /// direction uses OUTFLOW, the reverse of the well string line.
    /// </summary>
    internal class PerforationBoundaryLine : BoundaryLine
    {
        public PerforationBoundaryLine(string name, BoundaryPair bp, FlowDirectionType flowDirectionType)
            : base(name, bp, flowDirectionType)
        {
        }

        public override string MainCode
        {
            get
            {
                return FlowDirectionType == FlowDirectionType.Injection ? EclipseConstants.INFLOW : EclipseConstants.OUTFLOW;
            }
        }

        public override DurableId DurableId
        {
            get
            {
                // The cast throws InvalidCastException when the boundary node is not an
                // OdtDomainObjectBase.
                return ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase) boundaryPair.BoundaryNode).DurableId;
            }
        }

        public override string GenerateBoundaryLine()
        {
            if(boundaryPair == null)
            {
                return String.Empty;
            }

            string generateLine = AddMainCodeAndName();
            // GetPerforation returns null when the boundary node is not a Perforation, and that
            // null is then passed on as the named item for the override lookups.
            generateLine += AddTemperatureKeyValue(GetPerforation());
            generateLine += AddPressureKeyValue(GetPerforation());
            generateLine += GenerateRateLine(BoundarySpec);

            return generateLine;
        }

        /// <summary>
        /// A rate is written only for a rate spec, a perforation node and a well head that is not
        /// multilayered.
        /// </summary>
        protected override bool CanWriteFlowRate(BoundarySpec boundarySpec)
        {
            if(boundarySpec == BoundarySpec.conditionFlowrate || boundarySpec == BoundarySpec.conditionPressureFlowrate)
            {
                var perforation = GetPerforation();
                return perforation != null && !perforation.WellString.Borehole.WellHead.IsMultilayered();
            }
            return false;
        }
        
        private Perforation GetPerforation()
        {
            return boundaryPair.BoundaryNode as Perforation;
        }
    }

    /// <summary>
    /// Boundary at a well string. The caller supplies the durable id, and the well string used for
    /// overrides is resolved through the operation.
    /// </summary>
    internal class WellStringBoundaryLine : BoundaryLine
    {
        readonly DurableId durableId;
        public WellStringBoundaryLine(string name, BoundaryPair bp, FlowDirectionType flowDirectionType, DurableId durableId)
            : base(name, bp, flowDirectionType)
        {
            this.durableId = durableId;
        }

        public override string MainCode
        {
            get
            {
                return FlowDirectionType == FlowDirectionType.Injection ? EclipseConstants.OUTFLOW : EclipseConstants.INFLOW;
            }
        }

        public override DurableId DurableId
        {
            get
            {
                return durableId;
            }
        }

        public override string GenerateBoundaryLine()
        {
            if(boundaryPair == null)
            {
                return String.Empty;
            }

            // Resolved once and used for both the temperature and the pressure overrides. It is
            // null when the operation is not a SystemPerformanceOperation.
            var wellString = GetWellString();


            string generateLine = AddMainCodeAndName();
            generateLine += AddTemperatureKeyValue(wellString);
            generateLine += AddPressureKeyValue(wellString);
            generateLine += GenerateRateLine(BoundarySpec);

            return generateLine;
        }

        /// <summary>
        /// Unlike the perforation line, only the boundary spec decides whether a rate is written.
        /// </summary>
        protected override bool CanWriteFlowRate(BoundarySpec boundarySpec)
        {
            return boundarySpec == BoundarySpec.conditionFlowrate || boundarySpec == BoundarySpec.conditionPressureFlowrate;
        }
    }
}
