/*
 * Builds the validator for one flow section. A section whose source and sink are at almost the
 * same measured depth gets a horizontal validation, and any other section gets a vertical one.
 * Both kinds receive the equipment list. The chosen validator is then given the section, the
 * tubing sections, the nodes, the path and the injection flag, and is returned ready to use.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
	internal class FlowValidatorFactory
	{
		public static FlowValidation CreateValidator(List<Equipment> equipments, PipesimFlowSection flowSection, TubingSection startTubingSection, TubingSection endTubingSection, FlowPathNode startNode, FlowPathNode endNode, FlowPath flowPath, bool isInjection)
		{
			FlowValidation flowValidation;
			// flowSection must have both FlowSource and FlowSink set, because this property reads
			// the MD of each.
			if (flowSection.IsFlowHorizontal)
			{
				flowValidation = new HorizontalFlowValidation(equipments);
			}
			else
			{
				flowValidation = new VerticalFlowValidation(equipments);
			}
			flowValidation.FlowSection = flowSection;
			flowValidation.EndTubingSection = endTubingSection;
			flowValidation.StartTubingSection = startTubingSection;
			flowValidation.FirstNode = startNode;
			flowValidation.SecondNode = endNode;
			flowValidation.FlowPath = flowPath;
			flowValidation.IsInjection = isInjection;
			return flowValidation;
		}
	}
}
