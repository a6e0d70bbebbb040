using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    internal class PumpNodalPointFlowPathNode
		: UserDefinedFlowPathNode
	{
        /// <summary>
		/// The Md Value on user defined node is the pump depth(D)
		/// <para>Reason: the Md display should show the pump depth rather then PumpIntakeMd(PumpIntakeMd)</para>
		/// </summary>
		double pumpDepthMd;
        /// <summary>
        /// For the nodal point at pump intake,
        /// the <see cref="FlowPathPriority"/> of the flow path node is 1;
		/// for the nodal point at pump outlet,
		/// the FlowPathPriority of the flow path node is 3.
        /// </summary>
		int flowPathPriority;

        PumpNodalPointFlowPathNode(WellHead wellHead, double pumpDepth)
            : base(wellHead)
        {

            pumpDepthMd = pumpDepth;
            this.ParentString = this.WellHead.DefaultBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);
        }

        #region Create Methods
        public static PumpNodalPointFlowPathNode CreateNodalPointAtPumpIntake(WellHead wellHead, double pumpDepth)
        {
            var user = new PumpNodalPointFlowPathNode(wellHead, pumpDepth);
            user.flowPathPriority = 1;
            return user;
        }

        public static PumpNodalPointFlowPathNode CreateNodalPointAtPumpOutlet(WellHead wellHead, double pumpDepth)
        {
            var user = new PumpNodalPointFlowPathNode(wellHead, pumpDepth);
            user.flowPathPriority = 3;
            return user;
        }
        #endregion
        #region base abstract implements
        public override string GenerateProfileLines()
		{
			return "!PUMP" + Environment.NewLine;
		}
		public override int FlowPathPriority
		{
			get { return flowPathPriority; }
		}

		public override string Name
		{
			get { return Constants.NodalPointAtPumpIntakeName; }
		}

        public override EquipmentDataType EquipmentDataType
        {
            get { return Simulation.EquipmentDataType.Undefined; }
            set{}
        }

		public override double MD
		{
			get { return pumpDepthMd; }
			internal set { pumpDepthMd = value; }
		}
        protected override FlowPathNode CreateNew()
        {
            var user = new PumpNodalPointFlowPathNode(this.WellHead, pumpDepthMd);
            return user;
        }
        #endregion
    }
}
