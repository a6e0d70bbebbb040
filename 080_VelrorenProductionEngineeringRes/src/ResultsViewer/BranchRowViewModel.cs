/*
 * Wraps one result case as a grid row. The indexer serves the case's values by key, and the case's
 * result group acts as the interlace key, so rows from the same group share a shading flag.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	public class BranchRowViewModel: ViewModel, IInterlacedRow
	{
		private readonly string caseOrBranchName;
		private readonly ResultGroup caseGroup;
		private readonly ResultCase @case;

		public BranchRowViewModel(ResultGroup caseGroup, ResultCase @case)
		{
			this.caseGroup = caseGroup;
			this.@case = @case;
			caseOrBranchName = @case.Name;
		}

		public override string Title
		{
			get { return string.Empty; }
		}

		public object this[string variableKey]
		{
			get
			{
				// The name column is answered from the case name captured in the constructor;
				// every other key is passed to the case's own indexer.
				if (variableKey == "BranchOrCaseNames")
					return caseOrBranchName;

				return @case[variableKey];
			}
		}

		public object InterlacedGroup
		{
			get { return caseGroup; }
		}

		private bool isInterlacedRow;

		public bool IsInterlacedRow
		{
			get { return isInterlacedRow; }
			set
			{
				isInterlacedRow = value;
				OnPropertyChanged(GetPropertyName(()=>IsInterlacedRow));
			}
		}

		public ResultGroup CaseGroup
		{
			get { return caseGroup; }
		}

		public ResultCase Case
		{
			get { return @case; }
		}
	} 
}
