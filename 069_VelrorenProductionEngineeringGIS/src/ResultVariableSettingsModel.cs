/*
 * Keeps a bindable list of result variables in step with each new result set and preserves the
 * user's gradient variable and unit across those updates. Selection changes on the definition are
 * remembered and passed to whatever handler the supplied function returns at that moment. When
 * nothing is selected and pressure is offered, a pressure default is chosen, and in the invariant
 * unit system the next unit change reapplies it once. Dispose releases every subscription held in
 * one composite.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using static Velroren.Production.Engineering.Model.StandardDomain.OutputVariables;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.GISNetwork;

public class ResultVariableSettingsModel : IDisposable
{
	private static readonly string PressureVariableKey = Pressure.VariableKey;

	private readonly IUnitServiceSettings unitSettings;

	private readonly Func<EventHandler<ResultVariableEventArgs>> getGradientResultVariableChanged;

	private readonly IDisposable unitSettingsSubscription;

	/// <summary>
	/// Last complete variable and unit pair, which UpdateResultVariables restores.
	/// </summary>
	private ResultVariableViewModel lastSelectedVariable;

	private string lastSelectedUnit;

	/// <summary>
	/// Armed when the pressure default is applied under the invariant unit system and read by
	/// OnUnitSettingsChanged.
	/// </summary>
	private bool resetOnUnitSystemChange;

	private ResultVariableDefinition resultVariableDefinition;

	private bool disposed;

	private bool isResultGradientChecked;

	private readonly CompositeDisposable disposables = new CompositeDisposable();

	public bool IsResultGradientChecked
	{
		get
		{
			return isResultGradientChecked;
		}
		set
		{
			isResultGradientChecked = value;
		}
	}

	public ResultVariableDefinition ResultVariableDefinition
	{
		get
		{
			return resultVariableDefinition;
		}
		set
		{
			resultVariableDefinition = value;
			// The subscription goes into the shared composite, so only Dispose releases it.
			AddDisposable(new NotifyPropertyChangedSubscription(value, OnResultVariableDefinitionPropertyChanged, false));
		}
	}

	public ResultVariableSettingsModel(Func<EventHandler<ResultVariableEventArgs>> gradientResultVariableChangedFunc)
		: this(ServiceDirectory.GetService<IUnitServiceSettings>(), gradientResultVariableChangedFunc)
	{
	}

	public ResultVariableSettingsModel(IUnitServiceSettings unitServiceSettings, Func<EventHandler<ResultVariableEventArgs>> gradientResultVariableChangedFunc)
	{
		unitSettings = unitServiceSettings;
		getGradientResultVariableChanged = gradientResultVariableChangedFunc;
		// Kept in its own field as well as the composite so OnUnitSettingsChanged can end it
		// early, while Dispose still covers it.
		UnitSettingsChangedSubscription disposable = new UnitSettingsChangedSubscription(unitServiceSettings, OnUnitSettingsChanged, false);
		unitSettingsSubscription = disposable;
		AddDisposable(disposable);
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	public void ResetModelToDefault()
	{
		// Clearing the memory makes the next UpdateResultVariables fall back to the pressure
		// default.
		lastSelectedVariable = null;
		lastSelectedUnit = null;
		resetOnUnitSystemChange = false;
	}

	public void UpdateResultVariables(CollectionSubject<ResultVariableInfo> resultVariables, ResultVariableInfo[] variables)
	{
		System.Collections.Generic.IReadOnlyCollection<ResultVariableInfo> readOnlyList = resultVariables.AsReadOnly();
		ResultVariableInfoComparer comparer = new ResultVariableInfoComparer();
		// A first fill adds everything in order; later updates apply only the differences found by
		// the comparer.
		if (!readOnlyList.Any())
		{
			variables.ToList().ForEach(resultVariables.Add);
		}
		else
		{
			System.Collections.Generic.List<ResultVariableInfo> added = (from newItem in variables
				where !readOnlyList.Contains(newItem, comparer)
				select newItem).ToList();
			// Example: a list of {A, B} and incoming {B, C} give removed {A} and added {C}; B
			// stays untouched.
			System.Collections.Generic.List<ResultVariableInfo> removed = readOnlyList.Except(variables, comparer).ToList();
			removed.ForEach(delegate(ResultVariableInfo o)
			{
				resultVariables.Remove(o);
			});
			added.ForEach(resultVariables.Add);
		}
		// With no definition there is no selection to restore.
		if (resultVariableDefinition == null)
		{
			return;
		}
		// Restores only while the remembered variable's resource key is still among the incoming
		// results.
		if (lastSelectedVariable != null && lastSelectedUnit != null && variables.Any((ResultVariableInfo o) => o.VariableResourceKey.Equals(lastSelectedVariable.VariableResourceKey)))
		{
			resultVariableDefinition.SafeSetSelectedVariableAndUnit(lastSelectedVariable, lastSelectedUnit);
		}
		else if (variables.Any((ResultVariableInfo o) => o.VariableResourceKey.Equals(PressureVariableKey) && resultVariableDefinition.SelectedVariable == null))
		{
			// Reached when pressure is offered and nothing is selected.
			resetOnUnitSystemChange = unitSettings.CurrentUISystem.Equals(unitSettings.InvariantSystem);
			resultVariableDefinition.SafeSetSelectedVariable(CreateDefaultVariable());
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		// The flag makes repeat calls do nothing; with disposing false, subscriptions are left
		// alone.
		if (!disposed)
		{
			if (disposing)
			{
				disposables.DisposeAll();
				disposables.Clear();
			}
			disposed = true;
		}
	}

	private ResultVariableViewModel CreateDefaultVariable()
	{
		return new ResultVariableViewModel(PressureVariableKey, XorTextHelper.ApplyXor("", 62875));
	}

	private void AddDisposable(IDisposable disposable)
	{
		disposables.Add(disposable);
	}

	private void OnResultVariableDefinitionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		// Only changes to the selected unit or variable matter here.
		if (!e.PropertyName.Equals(Expressions.GetPropertyName((ResultVariableDefinition o) => o.SelectedUnit)) && !e.PropertyName.Equals(Expressions.GetPropertyName((ResultVariableDefinition o) => o.SelectedVariable)))
		{
			return;
		}
		// The handler is fetched on every change, so later subscribers are reached; with no
		// handler, the selection is not remembered either.
		EventHandler<ResultVariableEventArgs> eventHandler = getGradientResultVariableChanged();
		if (eventHandler != null)
		{
			// A partial selection never overwrites a complete remembered pair.
			if (resultVariableDefinition.SelectedVariable != null && resultVariableDefinition.SelectedUnit != null)
			{
				lastSelectedVariable = resultVariableDefinition.SelectedVariable;
				lastSelectedUnit = resultVariableDefinition.SelectedUnit;
			}
			// Raised even when the variable or unit is null, so listeners also see cleared
			// selections.
			eventHandler.Invoke(this, new ResultVariableEventArgs
			{
				ResultVariableInfo = resultVariableDefinition.SelectedVariable,
				SelectedUnit = resultVariableDefinition.SelectedUnit
			});
		}
	}

	private void OnUnitSettingsChanged(object sender, UnitSettingsEventArgs e)
	{
		if (resetOnUnitSystemChange)
		{
			resultVariableDefinition.SafeSetSelectedVariable(CreateDefaultVariable());
			// Ending the subscription makes this reset happen once, although the flag stays set.
			unitSettingsSubscription.TryDispose();
		}
	}
}
