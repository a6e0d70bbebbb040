/*
 * Builds the boundary-line text for one ESP item in the system performance output. The line
 * combines the ESP's gas separator efficiency, a separator label taken from the parent branch
 * collection, and the stored feed and discharge branch names. Identity and name come from the
 * wrapped ESP.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine
{
    internal class EspBoundaryLine : BoundaryLineBase
    {
        private readonly ESP _esp;
        private readonly string _feedBranch;
        private readonly string _dischargeBranch;
        private readonly BranchCollection _branches;

        private string FeedBranchName
        {
            get
            {
                return _feedBranch;
            }
        }

        private string DischargeBranchName
        {
            get
            {
                return _dischargeBranch;
            }
        }

        private BranchCollection ParentBranches
        {
            get
            {
                return _branches;
            }
        }

        /// <summary>
        /// The base receives the ESP's name and a null boundary pair, so this line relies only on
        /// the branch names given here.
        /// </summary>
        public EspBoundaryLine(ESP esp,
                                FlowDirectionType flowDirectionType,
                                string feedBranch,
                                string dischargeBranch,
                                BranchCollection branches) : base(esp.Name, null, flowDirectionType)
        {
            _branches = branches;
            _esp = esp;
            _dischargeBranch = dischargeBranch;
            _feedBranch = feedBranch;
        }


        public override string MainCode { get { return "ESP"; } }

        public override DurableId DurableId
        {
            get
            {
                return _esp.DurableId;
            }
        }

        public override string GenerateBoundaryLine()
        {
            // The efficiency is formatted through EngineHelper.Format with a three-decimal
            // pattern.
            var efficiency = EngineHelper.Format("f3", "{0:f3}", this._esp.GasSeparatorEfficiency);
            // The result has the form "ESP sep4<label> rgse <efficiency> oper <feed> <discharge>
            // end"; the separator label is appended directly after "sep4" with no space between
            // them.
            var boundaryLine = this.MainCode + " sep4" + ParentBranches.GetEspSeparatorLabel() + " rgse " + efficiency + " oper "
                               + this.FeedBranchName + " " + this.DischargeBranchName + " end";
            return boundaryLine;
        }

        /// <summary>
        /// Returns false for every boundary spec, so this line never asks for a flow rate.
        /// </summary>
        protected override bool CanWriteFlowRate(BoundarySpec boundarySpec)
        {
            return false;
        }
    }
}
