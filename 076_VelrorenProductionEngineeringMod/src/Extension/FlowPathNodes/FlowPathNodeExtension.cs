
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
	public static class FlowPathNodeExtension
    {
        public const double DistanceToExtraNodeAboveTubingBottom = 1;

	    public static bool ShouldWriteNodeBeforeEsp(this FlowPathNode node)
	    {
	        if (node.ParentString == null)
	        {
	            return false;
	        }

            var wellHead = node.ParentString.Borehole.WellHead;
	        if (!wellHead.IsAdvancedType())
	        {
	            return false;
	        }

	        var espNode = node as EspFlowPathNode;

	        if (espNode != null)
	        {
	            return espNode.NeedOffsetPositionDueToSeparator;
	        }

	        if (node.ParentObject is ESP == false)
	        {
	            return false;
	        }

	        var totalLengthTubingOnly = node.ParentString.CalcTotalLengthTubingOnly();
            return DataHelper.AlmostEqual(node.MD, totalLengthTubingOnly);
	    }

        /// <summary>
		/// This method specifically targets nodes when an equipment is defined in the tubing at the tubing depth.
		/// We do not want to comply in this particular case with the SE recommandation to have an equipment within the casing and the tubing.
		/// We use the deviation anyway and we do not have the problem that casing has higher MD than tubing anymore. 
		/// This method Handle the following situation:
		/// - In PipeSim: You cannot have two nodes defined on the same MD (it's not handled by the interface). 
		///		Therefore, you cannot have the same equipment at the Tubing and Casing MD (except a few specific equipments like ESP)
		///		Take as an example an FPIT placed at the tubing. This is done in the tubing but the tool needs to have imp casing above.
		/// - In PIPESIM: You cannot have two equipments on the same node. 
		///		The reason we define it tubing properties is because the equipment cannot be defined at the Tubing Depth within PIPESIM.
		/// - This method solves this limitation by having the deviation of the Tubing applied by the extras nodes (which would involve a small difference in the pressure u)			
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public static double GetExtraTubingNodeMdWhenAtTubingDepth(this FlowPathNode node)
		{
			return node.MD - DistanceToExtraNodeAboveTubingBottom;
		}
	}
}
