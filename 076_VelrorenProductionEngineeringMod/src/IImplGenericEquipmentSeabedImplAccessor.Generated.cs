/*
 * Provides the GenericEquipment implementation accessor for the Seabed data store, created only
 * through the static Create method because its constructor is private. It maps facade property
 * names to stored attribute names, supplies the nested QueryProcessor for queries, builds impls
 * either over an existing dictionary object or from initial value pairs, and deletes them.
 * Explicit IAbstractEntityImplAccessor implementations for IImplEquipment, IImplNamedItem and
 * IImplModelItem forward GetImpl, HasImpl and MakeNewImpl to the typed members, so one accessor
 * serves each of those base interfaces. A handler wired in the constructor lets the facade layer
 * cancel removal of an impl.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

/// <summary>
/// <b>GenericEquipmentSeabedImplAccessor</b> is the implementation accessor for IImplGenericEquipment mapped to the Seabed data store.
/// </summary>
[ExcludeFromCodeCoverage]
[Description("<b>GenericEquipmentSeabedImplAccessor</b> is the implementation accessor for IImplGenericEquipment mapped to the Seabed data store.")]
public partial class GenericEquipmentSeabedImplAccessor : ImplAccessor<IImplGenericEquipment>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
{
	/// <summary>
	/// Set once in the static constructor and returned by DataModelType for every instance.
	/// </summary>
	private static readonly StringDataModelType ms_DataModelType;

	/// <summary>
	/// Every instance routes ImplRemoving through OnGenericEquipmentRemoving; nothing in this class
	/// detaches the handler.
	/// </summary>
	private GenericEquipmentSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
	{
		ImplRemoving += OnGenericEquipmentRemoving;
	}

	protected override StringDataModelType DataModelType => ms_DataModelType;

	/// <summary>
	/// Exposes the protected OnImplRemoving to the rest of the assembly and returns its result
	/// unchanged.
	/// </summary>
	internal bool RaiseImplRemoving(IImplGenericEquipment impl)
	{
		return OnImplRemoving(impl);
	}

	internal static GenericEquipmentSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
	{
		return new GenericEquipmentSeabedImplAccessor(dataSource, host, associationService);
	}

	/// <summary>
	/// The typed impl is returned through the base interface, so lookups by DurableId share one
	/// implementation.
	/// </summary>
	IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
	{
		return GetImpl(id);
	}

	IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
	{
		return GetImpl(id);
	}

	IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
	{
		return GetImpl(id);
	}

	/// <summary>
	/// Maps a facade property name to stored attribute names with ordinal, case-sensitive
	/// comparison; each match sets partName to null and one attribute name. Scalar properties keep
	/// their own name. Reference paths map Oid to the bare reference column and the key parts to
	/// suffixed columns, so "ContainingEquipment.DbKey" gives "ContainingEquipment_Db_Key". Only
	/// ContainingEquipment has a DbKind entry; Equipment.DbKind, ProcessStreamCollection.DbKind and
	/// any unmatched name fall through to the base method.
	/// </summary>
	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
	{
		if ("DischargePressure" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"DischargePressure"};
			return true;
		}
		if ("DischargeTemperature" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"DischargeTemperature"};
			return true;
		}
		if ("Duty" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"Duty"};
			return true;
		}
		if ("PressureDrop" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"PressureDrop"};
			return true;
		}
		if ("PressureRatio" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"PressureRatio"};
			return true;
		}
		if ("PressureSpec" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"PressureSpec"};
			return true;
		}
		if ("Route" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"Route"};
			return true;
		}
		if ("TemperatureDifferential" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"TemperatureDifferential"};
			return true;
		}
		if ("TemperatureSpec" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"TemperatureSpec"};
			return true;
		}
		if ("ContainingEquipment.Oid" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ContainingEquipment"};
			return true;
		}
		if ("ContainingEquipment.DbKey" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ContainingEquipment_Db_Key"};
			return true;
		}
		if ("ContainingEquipment.DbOwner" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ContainingEquipment_Db_Owner"};
			return true;
		}
		if ("ContainingEquipment.DbKind" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ContainingEquipment_Db_Kind"};
			return true;
		}
		if ("Equipment.Oid" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"Equipment"};
			return true;
		}
		if ("Equipment.DbKey" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"Equipment_Db_Key"};
			return true;
		}
		if ("Equipment.DbOwner" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"Equipment_Db_Owner"};
			return true;
		}
		if ("ProcessStreamCollection.Oid" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ProcessStreamCollection"};
			return true;
		}
		if ("ProcessStreamCollection.DbKey" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ProcessStreamCollection_Db_Key"};
			return true;
		}
		if ("ProcessStreamCollection.DbOwner" == propertyName)
		{
			partName = null;
			attributeNames = new string[1]{"ProcessStreamCollection_Db_Owner"};
			return true;
		}
		return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
	}

	/// <summary>
	/// Returns an empty array for every part name, null included, and itself adds nothing to
	/// conditions, joins, parameterBindings or otherAttributes; only the entity lookup and the
	/// table reference delegate run.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Excessive complexity, it cannot be split!")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Excessive coupling, it cannot be split!")]
	protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplGenericEquipment>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
	{
		IEntityDefinition entity = metaModel.GetEntity("GenericEquipment");
		ISimpleTableReference simpleTableReference = getSimpleTableReference.Invoke("GenericEquipment", entity);
		string.IsNullOrEmpty(partName);
		return new string[0];
	}

	bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
	{
		return HasImpl(id);
	}

	bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
	{
		return HasImpl(id);
	}

	bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
	{
		return HasImpl(id);
	}

	/// <summary>
	/// Cancels the removal when a facade exists for the impl and its accessor's OnFacadeDeleting
	/// returns false. The accessor is fetched and cast before the null check, so a different
	/// accessor type throws InvalidCastException even when there is no facade. The object cast
	/// makes the null test a plain reference comparison.
	/// </summary>
	private void OnGenericEquipmentRemoving(object sender, ImplDeletingEventArgs<IImplGenericEquipment> e)
	{
		GenericEquipment genericEquipment = Host.Admin.ToFacade<GenericEquipment>(e.Impl);
		Accessor<GenericEquipment, IImplGenericEquipment> accessor = (Accessor<GenericEquipment, IImplGenericEquipment>)Host.Admin.GetFacadeAccessor(e.Impl);
		if ((object)genericEquipment != null && !accessor.OnFacadeDeleting(genericEquipment))
		{
			e.SetCancelled();
		}
	}

	/// <summary>
	/// Wraps an existing root dictionary object, registers the impl in ImplCache, then calls
	/// ToFacade and discards the returned facade.
	/// </summary>
	protected override IImplGenericEquipment MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		IImplGenericEquipment impl = new GenericEquipmentSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
		ImplCache.Register(impl);
		Host.Admin.ToFacade<GenericEquipment>(impl);
		return impl;
	}

	IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	/// <summary>
	/// Builds an impl from initial value pairs; unlike the root-part overload, it neither registers
	/// the impl in ImplCache nor calls ToFacade here.
	/// </summary>
	protected override IImplGenericEquipment MakeNewImpl(params object[] initValuePairs)
	{
		return new GenericEquipmentSeabedImpl(Cache, this, DataSource, initValuePairs);
	}

	IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	/// <summary>
	/// Each call creates a new QueryProcessor for the given meta model.
	/// </summary>
	protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
	{
		return new QueryProcessor(metaModel);
	}

	/// <summary>
	/// Removes an impl from the database/dictionary, returning whether the removal was successful.
	/// </summary>
	/// <param name="impl">The impl to remove.</param>
	/// <returns>True if the impl was successfully removed.</returns>
	/// <remarks>This act invalidates impl pointed at by @c impl, so should be called before getting rid of the impl.
	/// Sub-calsses should call the base version of this method after their own custom delete work if the base impl is valid.
	/// </remarks>
	public override bool DeleteImpl(IImplGenericEquipment impl)
	{
		// The && chain short-circuits: an impl whose IsGood is false returns false at once, and
		// base.DeleteImpl runs only when the impl's own Delete returns true. The cast throws
		// InvalidCastException for an impl that is not a GenericEquipmentSeabedImpl.
		return impl.IsGood && ((GenericEquipmentSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
	}

	/// <summary>
	/// Runs once before the type is first used, so DataModelType never sees an unset field.
	/// </summary>
	static GenericEquipmentSeabedImplAccessor()
	{
		ms_DataModelType = new StringDataModelType("GenericEquipment");
	}
}
