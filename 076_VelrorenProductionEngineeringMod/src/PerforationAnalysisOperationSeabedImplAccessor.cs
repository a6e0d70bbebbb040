/*
 * Serves as the data-access layer for perforation analysis operations, turning stored records into
 * impl objects and exposing them under the single-branch operation, operation and model item
 * contracts as well. Instances come only from the static factory, and the constructor hooks a
 * removal handler so each removal first asks the facade layer for consent. Property lookups go
 * through a fixed name-to-attribute table and fall back to the base accessor for unknown names.
 * New impls come from either a stored root part, which is registered in the impl cache, or from
 * initial value pairs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain;

public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
{
	protected override StringDataModelType DataModelType => s_perforationAnalysisOperationType;

	private PerforationAnalysisOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		: base(dataSource, host, associationService)
	{
		// Subscribing here ties the facade veto to every instance, since the factory is the only
		// way to build one; without it, removals would skip the facade's deleting check.
		base.ImplRemoving += OnImplDeletingEventHandlerMember_0;
	}

	/// <summary>
	/// Gives internal callers access to the base class's protected OnImplRemoving, passing its
	/// result straight back.
	/// </summary>
	internal bool OnImplRemovingCallback_0(IImplPerforationAnalysisOperation impl)
	{
		return OnImplRemoving(impl);
	}

	/// <summary>
	/// The constructor is private, so this is the only way to get an accessor, and it always
	/// returns a new instance.
	/// </summary>
	internal static PerforationAnalysisOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
	{
		return new PerforationAnalysisOperationSeabedImplAccessor(dataSource, host, associationService);
	}

	/// <summary>
	/// Each explicit GetImpl below forwards to the same base lookup and returns that impl as the
	/// requested interface, so all three contracts resolve a DurableId to the same object.
	/// </summary>
	IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
	{
		return GetImpl(durableId);
	}

	IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId durableId)
	{
		return GetImpl(durableId);
	}

	IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId durableId)
	{
		return GetImpl(durableId);
	}

	/// <summary>
	/// Maps a property name to its storage attribute by exact, case-sensitive string comparison,
	/// and always reports a null part name for the names it knows. Most names map to an attribute
	/// of the same name, but four are renamed; for example "CasingThickness" gives attributeNames
	/// {"AnnulusThickness"} and returns true. A name that matches nothing here, such as
	/// "casingthickness", is passed to the base implementation, which decides the result.
	/// </summary>
	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
	{
		if ("PerforationType" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationType" };
			return true;
		}
		if ("ThickPerforatedVein" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "ThickPerforatedVein" };
			return true;
		}
		if ("BulkPermeability" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "BulkPermeability" };
			return true;
		}
		if ("CompactedPermeability" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "CompactedPermeability" };
			return true;
		}
		if ("CasingOutsideDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "CasingOutsideDiameter" };
			return true;
		}
		if ("TunnelMaterialDensity" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "TunnelMaterialDensity" };
			return true;
		}
		if ("ShotDensity" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "ShotDensity" };
			return true;
		}
		if ("PerforationLength" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationLength" };
			return true;
		}
		if ("TunnelDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "TunnelDiameter" };
			return true;
		}
		if ("WellboreEffectiveTunnelDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "WellboreEffectiveTunnelDiameter" };
			return true;
		}
		if ("EffectivePerforationSkinWellbore" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "EffectivePerforationSkinWellbore" };
			return true;
		}
		if ("InternalPerforatedZoneRadius" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "InternalPerforatedZoneRadius" };
			return true;
		}
		if ("EffectivePerforationSkinRadius" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "EffectivePerforationSkinRadius" };
			return true;
		}
		if ("EffectiveCompactedTunnelDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "EffectiveCompactedTunnelDiameter" };
			return true;
		}
		if ("PercentCompactedPorosity" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PercentCompactedPorosity" };
			return true;
		}
		if ("PercentPerforatedOpenInterval" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PercentPerforatedOpenInterval" };
			return true;
		}
		if ("WeightedPermeabilityThickness" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "WeightedPermeabilityThickness" };
			return true;
		}
		if ("WeightedReservoirPressure" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "WeightedReservoirPressure" };
			return true;
		}
		if ("CompletionInterval" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "CompletionInterval" };
			return true;
		}
		if ("DeviationCorrectedPerforatedIntervals" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "DeviationCorrectedPerforatedIntervals" };
			return true;
		}
		if ("PerforatedIntervals" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforatedIntervals" };
			return true;
		}
		if ("SphericalFlowPermeability" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "SphericalFlowPermeability" };
			return true;
		}
		if ("SphericalFlowFlowRate" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "SphericalFlowFlowRate" };
			return true;
		}
		if ("CasingThermalConductivity" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "CasingThermalConductivity" };
			return true;
		}
		if ("PerforationWellType" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationWellType" };
			return true;
		}
		if ("PerforationTubingDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationTubingDiameter" };
			return true;
		}
		if ("PerforationTubingRoughness" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationTubingRoughness" };
			return true;
		}
		if ("PerforationSGPR" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationSGPR" };
			return true;
		}
		if ("PerforationCorrelation" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationCorrelation" };
			return true;
		}
		// The property name and the stored attribute differ from here on: LastModifiedTime is
		// stored as ModifiedAt.
		if ("LastModifiedTime" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "ModifiedAt" };
			return true;
		}
		// IsMigratedData is read from the IsMigrated attribute.
		if ("IsMigratedData" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "IsMigrated" };
			return true;
		}
		if ("ToolString" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "ToolString" };
			return true;
		}
		if ("PressureDrawdown" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PressureDrawdown" };
			return true;
		}
		if ("CropRateProfileId" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "CropRateProfileId" };
			return true;
		}
		if ("NodeSizeAnalysisType" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "NodeSizeAnalysisType" };
			return true;
		}
		if ("IsModified" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "IsModified" };
			return true;
		}
		if ("IsEditable" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "IsEditable" };
			return true;
		}
		// CasingThickness is stored under AnnulusThickness, so a search for a CasingThickness
		// attribute finds nothing.
		if ("CasingThickness" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "AnnulusThickness" };
			return true;
		}
		if ("Name" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "Name" };
			return true;
		}
		// The property's unit suffix is dropped in storage: TimeoutInSecond maps to Timeout.
		if ("TimeoutInSecond" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "Timeout" };
			return true;
		}
		if ("JobName" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "JobName" };
			return true;
		}
		if ("PerforatedThickness" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforatedThickness" };
			return true;
		}
		if ("WellProcess" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "WellProcess" };
			return true;
		}
		if ("PerforationDetails" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationDetails" };
			return true;
		}
		if ("PerforationCalculationMethod" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationCalculationMethod" };
			return true;
		}
		if ("PerforationLes" == propertyName)
		{
			partName = null;
			attributeNames = new string[1] { "PerforationLes" };
			return true;
		}
		// Any name not listed above, including base-class properties, is resolved by the base
		// accessor.
		return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
	}

	/// <summary>
	/// Looks up an entity in the meta model and requests a simple table reference for it, then
	/// returns an empty array; it adds nothing to the parameter, condition, join or attribute lists
	/// it receives.
	/// </summary>
	protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
	{
		IEntityDefinition entity = metaModel.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 44556));
		ISimpleTableReference tableReference = getSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), entity);
		return new string[0];
	}

	/// <summary>
	/// Each HasImpl forwards to the same base check, so the answer is the same whichever interface
	/// asks.
	/// </summary>
	bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId durableId)
	{
		return HasImpl(durableId);
	}

	bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId durableId)
	{
		return HasImpl(durableId);
	}

	bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
	{
		return HasImpl(durableId);
	}

	/// <summary>
	/// Runs before an impl is removed. It converts the impl to its facade and gets that facade's
	/// accessor; the removal is cancelled only when a facade exists and the accessor's
	/// OnFacadeDeleting returns false.
	/// </summary>
	private void OnImplDeletingEventHandlerMember_0(object sender, ImplDeletingEventArgs<IImplPerforationAnalysisOperation> args)
	{
		PerforationAnalysisOperation perforationAnalysisOperation = Host.Admin.ToFacade<PerforationAnalysisOperation>(args.Impl);
		// The explicit cast throws InvalidCastException if the host returns a facade accessor of
		// another type, before the null check below is reached.
		Accessor<PerforationAnalysisOperation, IImplPerforationAnalysisOperation> accessor = (Accessor<PerforationAnalysisOperation, IImplPerforationAnalysisOperation>)Host.Admin.GetFacadeAccessor(args.Impl);
		// When there is no facade for the impl, the condition is false and the removal goes ahead
		// without a veto.
		if (perforationAnalysisOperation != null && !accessor.OnFacadeDeleting(perforationAnalysisOperation))
		{
			args.SetCancelled();
		}
	}

	/// <summary>
	/// Builds an impl around an existing stored root part, sharing this accessor's cache and data
	/// source with it.
	/// </summary>
	protected override IImplPerforationAnalysisOperation MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		// The double cast through object and DataObject means rootPart must in fact be a
		// DataObject, or this line throws InvalidCastException.
		IImplPerforationAnalysisOperation implPerforationAnalysisOperation = new PerforationAnalysisOperationSeabedImpl(base.Cache, this, DataSource, (IDictionaryObject)(DataObject)(object)rootPart);
		// Registering the new impl in the impl cache lets later lookups for the same record reach
		// this instance.
		base.ImplCache.Register(implPerforationAnalysisOperation);
		PerforationAnalysisOperation perforationAnalysisOperation = Host.Admin.ToFacade<PerforationAnalysisOperation>(implPerforationAnalysisOperation);
		return implPerforationAnalysisOperation;
	}

	/// <summary>
	/// The explicit MakeNewImpl overloads for the other contracts all forward to the root-part
	/// overload, so they get the same registration step.
	/// </summary>
	IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	/// <summary>
	/// Builds an impl from initial value pairs instead of a stored part; unlike the root-part
	/// overload, this one does not register the impl in the impl cache.
	/// </summary>
	protected override IImplPerforationAnalysisOperation MakeNewImpl(object[] initValuePairs)
	{
		return new PerforationAnalysisOperationSeabedImpl(base.Cache, this, DataSource, initValuePairs);
	}

	/// <summary>
	/// The model item contract also forwards to the root-part overload, so impls created through it
	/// are registered like the others.
	/// </summary>
	IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}
}
