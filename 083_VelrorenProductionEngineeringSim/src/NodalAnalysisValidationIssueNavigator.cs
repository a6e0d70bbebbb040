using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.NodalAnalysis;
using Velroren.Production.Engineering.Views;
using Velroren.Production.Engineering.Views.Well;
using System;

#nullable disable

namespace Velroren.Production.Engineering.Simulation;

/// <summary>
/// NA validation issue double click.
/// </summary>
public class NodalAnalysisValidationIssueNavigator : IValidationIssueNavigator
{
	/// <summary>
	/// The state service reference.
	/// </summary>
	private readonly IStateService _stateService;

	/// <summary>
	/// The view service reference.
	/// </summary>
	private readonly ServiceReference<IViewService> _serviceRef = new ServiceReference<IViewService>();

	/// <summary>
	/// Initializes a new instance of the <see cref="NodalAnalysisValidationIssueNavigator"/> class.
	/// </summary>
	public NodalAnalysisValidationIssueNavigator()
		: this(ServiceDirectory.GetService<IStateService>())
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NodalAnalysisValidationIssueNavigator"/> class.
	/// </summary>
	/// <param name="stateService">State service interface.</param>
	public NodalAnalysisValidationIssueNavigator(IStateService stateService) 
	{
		_stateService = stateService ?? throw new ArgumentNullException("stateService");
	}

	/// <summary>
	/// NA view model equality comparer.
	/// </summary>
	/// <param name="issue">Validation issue</param>
	private static Func<NodalAnalysisViewModel, bool> NodalAnalysisViewModelEqualityComparer(ValidationIssue issue)
	{
		// The comparer also selects the issue in the matching view, so running it has a side
		// effect on the view that matches.
		return viewModel =>
		{
			if (!viewModel.DataSource.Equals(issue.RootItem))
			{
				return false;
			}

			viewModel.OnValidationIssueSelected(issue);
			return true;
		};
	}

	/// <summary>
	/// Navigate to an operation.
	/// </summary>
	/// <param name="issue">Validation issue.</param>
	/// <returns>Success value.</returns>
	public bool Navigate(ValidationIssue issue)
	{
		// Ignore issues raised on model level
		if (issue.RedirectTo is Model.StandardDomain.Model)
		{
			return false;
		}

		// Only nodal analysis operations are handled here, and issues from any other root return
		// false so another navigator can handle them.
		if (issue.RootItem is Operation operation && issue.RootItem is NodalAnalysisOperation)
		{
			if (issue.PropertyOwner is WellHead)
			{
				// A wellhead issue is shown in the well input screen for the operation's wellhead
				// context. If the operation has no wellhead context, navigation fails.
				if (operation.Context is WellHead context)
				{
					// The input context is set before the launch so the well screen opens on this
					// wellhead.
					_stateService.SetInputContext(context.DurableId, this);
					WellCommands.Launch.Execute(issue);

					return true;
				}
			}
			else
			{
				// Other issues go to an open nodal analysis view for the same operation, and the
				// result is false when no such view is found.
				return _serviceRef.Get().ActivateView<TaskView, NodalAnalysisViewModel>(NodalAnalysisViewModelEqualityComparer(issue));
			}
		}

		return false;
	}
}
