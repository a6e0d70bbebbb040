/*
 * A wellbore schematic canvas whose wellbore is set to a new OptimizedWellbore on construction.
 */
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
	public class OptimizedWellboreSchematicCanvas : WellboreSchematicCanvas
	{
		public OptimizedWellboreSchematicCanvas()
		{
			Wellbore = new OptimizedWellbore();
		}
	}
}
