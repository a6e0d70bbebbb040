/*
 * Creates, finds and deletes flowline impl objects stored in an OdtDataSource, and also serves
 * them through the equipment, model-item and named-item accessor interfaces by forwarding to the
 * same ImplAccessor calls. Instances come only from the static Create factory. The constructor
 * hooks a removal handler that asks the flowline's facade accessor whether deletion may go ahead,
 * and cancels it if not. New impls built from a dictionary root part are registered in ImplCache
 * and turned into a facade, while those built from init value pairs are only constructed. Property
 * names resolve to one attribute with no part, and unknown names fall through to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplNamedItem>
	{
		/// <summary>
		/// Returns the static ms_DataModelType, so every instance of this accessor reports the same
		/// data model type.
		/// </summary>
		protected override StringDataModelType DataModelType => ms_DataModelType;

		/// <summary>
		/// Private, so Create is the only way shown to build one. Each instance subscribes its own
		/// OnFlowlineRemoving, so removals through any accessor instance get the facade veto check.
		/// </summary>
		private FlowlineSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Subscribing here, before the object is returned from Create, means no impl can be
			// removed through this accessor without the handler being attached.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplFlowline>>(OnFlowlineRemoving);
		}

		/// <summary>
		/// Lets other code in the assembly reach the protected OnImplRemoving, which notifies
		/// OnFlowlineRemoving among any other subscribers. Its bool result is passed back
		/// unchanged.
		/// </summary>
		internal bool RaiseImplRemoving(IImplFlowline impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Only entry point for construction. It passes the data source, host and association
		/// service straight to the private constructor.
		/// </summary>
		internal static FlowlineSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new FlowlineSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// These explicit GetImpl implementations return the base IImplFlowline lookup unchanged.
		/// They compile only because IImplFlowline converts implicitly to IImplModelItem,
		/// IImplNamedItem and IImplEquipment, so all three interfaces see the same object for a
		/// given DurableId.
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
		/// Checks the property name against a fixed sequence of strings from dh17u8.mf5ztghr, and
		/// the first match wins. On a match it reports a null part and a one-element attribute
		/// list, then returns true. Comparison uses string ==, so a null propertyName matches no
		/// branch unless the looked-up string is also null, and falls through to the base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// In most branches the attribute name comes from the same mf5ztghr call as the
			// comparison, so it equals the property name that matched.
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 2013) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 2013) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 38256) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 38256) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 60597) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 60597) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 11186) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 11186) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 33871) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 33871) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 30296) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 30296) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 54175) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 54175) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 2632) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 2632) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 63353) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 63353) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 29809) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 29809) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 11606) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 11606) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 15543) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 15543) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 62180) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 62180) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 60254) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 60254) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 52107) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 52107) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 21996) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 21996) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 45732) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 45732) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 20131) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 20131) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 39885) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 39885) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 5333) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 5333) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 12490) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 12490) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 60403) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 60403) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 49433) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 49433) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 33823) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 33823) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 8347) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 8347) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 44803) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 44803) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 12475) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 12475) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 52606) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 52606) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 23461) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 23461) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 1541) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 1541) };
				return true;
			}
			// This branch and the next three fetch the attribute with a different argument from
			// the comparison. The reported attribute therefore does not come from the same call as
			// the matched property name.
			if (JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 50336) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 25802) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 64642) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 37841) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 47889) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 62186) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 19869) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 52584) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 52584) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 33686) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 33686) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 44962) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 44962) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 19737) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 19737) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 21632) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 21632) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 42005) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 42005) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 61531) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 61531) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 24167) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 24167) };
				return true;
			}
			if (JetBrains.Annotations.dh17u8.mf5ztghr("", 62833) == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 62833) };
				return true;
			}
			// Any name not handled above is delegated to the base class, which decides the part,
			// the attributes and the return value.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Looks up an entity definition in the meta-model and asks the getSimpleTableReference
		/// callback for a table reference to it. The method then returns an empty array and does
		/// not add to the parameter, condition, join or attribute lists it was given.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 4359));
			ISimpleTableReference tableReference = getSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), entity);
			return new string[0];
		}

		/// <summary>
		/// As with GetImpl, all three interface forms of HasImpl answer from the single base
		/// lookup, so they agree for any DurableId.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Resolves the facade and its accessor for the impl being removed. The removal is
		/// cancelled only when a facade exists and OnFacadeDeleting returns false. When ToFacade
		/// yields null, the event is left alone and the removal proceeds.
		/// </summary>
		private void OnFlowlineRemoving(object sender, ImplDeletingEventArgs<IImplFlowline> e)
		{
			Flowline flowline = Host.Admin.ToFacade<Flowline>((IDomainObjectImpl)e.Impl);
			// Direct cast, so a facade accessor of any other type throws InvalidCastException. The
			// cast runs before the facade null check.
			Accessor<Flowline, IImplFlowline> accessor = (Accessor<Flowline, IImplFlowline>)(object)Host.Admin.GetFacadeAccessor((IDomainObjectImpl)e.Impl);
			if (flowline != null && !accessor.OnFacadeDeleting(flowline))
			{
				e.SetCancelled();
			}
		}

		/// <summary>
		/// Builds the seabed impl over the root part, registers it in ImplCache, then calls
		/// ToFacade. The returned facade is discarded, so the call is made only for what ToFacade
		/// does with the new impl.
		/// </summary>
		protected override IImplFlowline MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplFlowline implFlowline = new FlowlineSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(object)rootPart);
			ImplCache.Register(implFlowline);
			Host.Admin.ToFacade<Flowline>((IDomainObjectImpl)implFlowline);
			return implFlowline;
		}

		/// <summary>
		/// Forwards to the root-part overload, so impls created through the equipment interface are
		/// also registered and given a facade call.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Same forwarding for the named-item interface. The object returned is the IImplFlowline
		/// from the overload above.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Unlike the root-part overload, this one neither registers the new impl in ImplCache nor
		/// calls ToFacade. It only constructs it from the init value pairs.
		/// </summary>
		protected override IImplFlowline MakeNewImpl(object[] initValuePairs)
		{
			return new FlowlineSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Same forwarding for the model-item interface, so all three interface paths share the one
		/// construction and registration sequence.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Creates a fresh QueryProcessor over the given meta-model on every call. Nothing is
		/// cached on the accessor.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Both conditions must hold before the base removal runs. Because &amp;&amp;
		/// short-circuits, Delete is never called on an impl whose IsGood is false. For example,
		/// IsGood true and Delete false returns false without touching the base. The cast to
		/// FlowlineSeabedImpl is direct, so an IImplFlowline of another class throws instead of
		/// returning false.
		/// </summary>
		public override bool DeleteImpl(IImplFlowline impl)
		{
			if (((IDomainObjectImpl)impl).IsGood && ((FlowlineSeabedImpl)(object)impl).Delete())
			{
				return base.DeleteImpl(impl);
			}
			return false;
		}
	}
}
