/*
 * Pairs a result variable's description with whether its grid column starts out visible; both
 * values are set once in the constructor and have no public setters.
 */
using System.Linq.Expressions;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	public class GridColumnViewModel
	{
		public ResultVariableInfo VariableInfo{get; private set;}

		public bool DefaultVisiblity { get; private set; }

		public GridColumnViewModel(ResultVariableInfo info, bool defaultVisiblity)
		{
			VariableInfo = info;
			DefaultVisiblity = defaultVisiblity;
		}
	}
}
