/*
 * Creates, registers, deletes and queries connection implementation objects backed by an
 * OdtDataSource, and also exposes them through the IImplModelItem accessor interface by forwarding
 * each interface member to the typed base method. The constructor hooks the removal event, so a
 * deletion is cancelled when the facade's accessor refuses it. Property names map one-to-one onto
 * attributes of the same name, and unknown names fall back to the base mapping. The nested
 * QueryProcessor turns ConnectionAccessor.QueryCriteria into conditionals plus a parallel list of
 * parameter bindings, where each parameter operand's index is the binding count at the moment it
 * is built. It then hands the same lists to the model item query processor for inherited criteria.
 * Relationship priming handles measurement points itself and passes every other relationship name
 * to the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ConnectionSeabedImplAccessor</b> is the implementation accessor for IImplConnection mapped to the Seabed data store.
	/// </summary>
	[Description("<b>ConnectionSeabedImplAccessor</b> is the implementation accessor for IImplConnection mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class ConnectionSeabedImplAccessor : ImplAccessor<IImplConnection>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Private members

		/// <summary>
		/// Static, so a single instance is shared by every accessor of this type; it is built once
		/// from the connection entity name and returned by DataModelType.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType(EntityNames.ENTITY_CONNECTION);
		#endregion //Private members
		
		#region Standard constructors and methods

		/// <summary>
		/// Private, so instances come only from Create. The base receives the data source, host and
		/// association service before the removal handler is attached.
		/// </summary>
		private ConnectionSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// The handler overload bound here is the one whose signature matches the ImplRemoving
			// delegate type. The subscription lasts for the accessor's lifetime because nothing in
			// this class removes it.
			ImplRemoving += OnRemoveConnectionSeabedImpl;
		}

		protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

		/// <summary>
		/// Returns whatever the base OnImplRemoving decides for the given impl, with no
		/// connection-specific checks of its own.
		/// </summary>
		internal bool OnRemoveConnectionSeabedImpl(IImplConnection impl)
		{
			return OnImplRemoving(impl);
		}

#pragma warning disable 0169
		/**
   * client SHOULD NOT USE THIS - This is used by the Admin class in the Hosting layer to dynamically add the new 
   * Accessor to the Host.
   */
		internal static ConnectionSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
		{
			// Passes the three arguments unchanged to the private constructor, so each call yields
			// a new accessor with its own removal subscription.
			return new ConnectionSeabedImplAccessor(dataSource, host, associationService);
		}
#pragma warning restore 0169



		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Explicit interface member that forwards to the typed GetImpl; the IImplConnection result
		/// is returned as IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		#endregion //IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Each listed property maps to a null part name and a one-element list holding the same
		/// attribute name, and the method returns true. For example, ATTRIBUTE_NAME yields partName
		/// null and attributeNames { ATTRIBUTE_NAME }. A fresh array is built on every call, so
		/// callers cannot change a shared list.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			switch (propertyName)
			{

				case AttributeNames.ATTRIBUTE_ENDPORT:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_ENDPORT };
					return true;

				case AttributeNames.ATTRIBUTE_NAME:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_NAME };
					return true;

				case AttributeNames.ATTRIBUTE_NETWORK:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_NETWORK };
					return true;

				case AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE };
					return true;

				case AttributeNames.ATTRIBUTE_ST_ENDEQUIPMENT:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_ST_ENDEQUIPMENT };
					return true;

				case AttributeNames.ATTRIBUTE_ST_ENDEQUIPMENTKEY:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_ST_ENDEQUIPMENTKEY };
					return true;

				case AttributeNames.ATTRIBUTE_ST_STARTEQUIPMENT:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_ST_STARTEQUIPMENT };
					return true;

				case AttributeNames.ATTRIBUTE_ST_STARTEQUIPMENTKEY:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_ST_STARTEQUIPMENTKEY };
					return true;

				case AttributeNames.ATTRIBUTE_STARTPORT:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_STARTPORT };
					return true;

				case AttributeNames.ATTRIBUTE_UNIQUEID:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_UNIQUEID };
					return true;

				case AttributeNames.ATTRIBUTE_UNIQUENUMBER:

					partName = null;
					attributeNames = new string[] { AttributeNames.ATTRIBUTE_UNIQUENUMBER };
					return true;

			}
			// Any property not listed above, including inherited model item properties, is
			// resolved by the base, which sets both out values and decides the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Returns an empty array for every partName and adds nothing to parameterBindings,
		/// conditions, joins or otherAttributes, so connections contribute no part-level
		/// conditions.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplConnection>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins,
			IList<string> otherAttributes)
		{
			IEntityDefinition entity0 = metaModel.GetEntity(EntityNames.ENTITY_CONNECTION);
			ISimpleTableReference strTableReference0 = getSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0);

			return new string[] {  };
		}
		#endregion //Standard constructors and methods

		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Explicit interface member that forwards to the typed HasImpl, so both entry points give
		/// the same answer for an id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		#endregion //IAbstractEntityImplAccessor<IImplModelItem> Members

		#region Reference member implementations

		/// <summary>
		/// Looks up the facade and its accessor for the impl being deleted. Deletion is cancelled
		/// only when a facade exists and the accessor's OnFacadeDeleting returns false. When no
		/// facade exists, args is left untouched and the deletion goes ahead.
		/// </summary>
		private void OnRemoveConnectionSeabedImpl(object sender, ImplDeletingEventArgs<IImplConnection> args)
		{
			Connection facade = Host.Admin.ToFacade<Connection>(args.Impl);
			Accessor<Connection, IImplConnection> accessor = (Accessor<Connection, IImplConnection>)Host.Admin.GetFacadeAccessor(args.Impl);
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				args.SetCancelled();
			}
		}

		/// <summary>
		/// Builds a new impl from initialisation value pairs using the shared Cache, this accessor
		/// and the DataSource. Unlike the root part overload, this one does not register the impl
		/// in ImplCache.
		/// </summary>
		protected override IImplConnection  MakeNewImpl(object[] initValuePairs)
		{
 			return new ConnectionSeabedImpl(Cache, this, DataSource, initValuePairs);
		}


		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Forwards to the protected overload, so impls created through the interface are
		/// registered in ImplCache as well.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// The root part is cast first to DataObject and then to IDictionaryObject. A rootPart of
		/// any other concrete type throws InvalidCastException before any impl is built.
		/// </summary>
		protected override IImplConnection  MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplConnection impl = new ConnectionSeabedImpl(Cache, this, DataSource,(IDictionaryObject)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);
			// Registration happens before the impl is returned, so the cache already holds it when
			// the caller receives it.
			ImplCache.Register(impl);
			Connection facade = Host.Admin.ToFacade<Connection>(impl);
			return impl;
		}

		#endregion //IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// A new processor is created on every call, bound to the given meta model. No processor
		/// state carries over between queries.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new ConnectionSeabedImplAccessor.QueryProcessor(metaModel);
		}

		#region QueryProcessor

		/// <summary>
		/// Derives from the model item query processor, so criteria that belong to inherited model
		/// item properties are handled by the base MakeQueryFromCriteria.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			#region Constructors and methods

			public QueryProcessor(IModel metaModel) : base(metaModel)
			{ 
			}
			#endregion //Constructors and methods

			#region Overrides

			/// <summary>
			/// Names the connection entity as the root of every query this processor builds.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return EntityNames.ENTITY_CONNECTION; }
			}

			/// <summary>
			/// Returns the shared static array itself rather than a copy. Its single entry is the
			/// connection entity, so connection is the only concrete type queried.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			#endregion //Overrides
#pragma warning disable 0169
			#region PrimaryKeyCriteria

			//Provide criteria methods for processing criteria that have been flagged as applicable to the primary key (the super types don't have their own primary keys)

			protected IConditional GetEndEquipment(ConnectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// For EQUAL_TO and NOT_EQUAL_TO, builds a three-part AND over the network element
				// entity. The element's ID is compared with a parameter, its ENDEQUIPMENT must
				// equal the connection's ID, and its NETWORKELEMENTTYPE must equal the end
				// equipment type value. IN and NOT_IN throw NotSupportedException. Any operator
				// not handled returns null, which makes MakeQueryFromCriteria return false.
				IEntityDefinition entity0 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);
				IEntityDefinition entity1 = Model.GetEntity(EntityNames.ENTITY_NETWORKELEMENT);
				ISimpleTableReference strTableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0);
				// Both network element references are requested under the same key. EQUAL_TO uses
				// the first and NOT_EQUAL_TO uses the second.
				ISimpleTableReference strTableReference1 = GetSimpleTableReference("ec1PT1009", entity1);
				ISimpleTableReference staTableReference3 = GetSimpleTableReference("ec1PT1009", entity1);
				IModel iModel0 = Model;
				if (criteria.EndEquipment.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")));
				}
				else if (criteria.EndEquipment.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")));
				}
				else if (criteria.EndEquipment.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter operand takes index parameterBindings.Count before the binding
					// is appended. With two bindings already present, the operand refers to index
					// 2, and the Add below fills exactly that slot.
					IConditional iConditional2 = 
					StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0))
						,
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ENDEQUIPMENT), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference0))
							,
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NetworkElementTypes.ATTRIBUTE_VALUE_ENDEQUIPMENT, QueryDataTypes.VARCHAR, "")))));
					// Binds the Id of the single constraint value as an INTEGER. This must follow
					// construction of the operand so that the index and the list position match.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EndEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));
					return iConditional2;
				}
				else if (criteria.EndEquipment.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Only the ID comparison is negated. The link to the connection and the end
					// equipment type test stay as equality predicates.
					IConditional iConditional3 = 
					StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ID), staTableReference3), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0))
						,
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ENDEQUIPMENT), staTableReference3), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference0))
							,
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE), staTableReference3), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NetworkElementTypes.ATTRIBUTE_VALUE_ENDEQUIPMENT, QueryDataTypes.VARCHAR, "")))));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EndEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));
					return iConditional3;
				}
				else if (criteria.EndEquipment.Operator == PredicateOperator.IN)
				{
					throw new NotSupportedException();	
				}
				else if (criteria.EndEquipment.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotSupportedException();	
				}
				return null;
			}
			/// <summary>
			/// IS_NULL and IS_NOT_NULL become a unary predicate on the ENDPORT column with no
			/// binding. BETWEEN and NOT_BETWEEN fall through and return null without adding a
			/// binding. Every other operator compares ENDPORT with a single INTEGER parameter.
			/// </summary>
			protected IConditional GetEndPort(ConnectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference strTableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, Model.GetEntity(EntityNames.ENTITY_CONNECTION));
				if(criteria.EndPort.Operator == PredicateOperator.IS_NULL || criteria.EndPort.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(strTableReference0.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_ENDPORT), strTableReference0),
						criteria.EndPort.Operator);
					return result;
				}
				else if(
					criteria.EndPort.Operator != PredicateOperator.BETWEEN && 
					criteria.EndPort.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken from the binding count before one binding is
					// appended below, keeping the operand and its value aligned.
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(strTableReference0.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_ENDPORT), strTableReference0),
						criteria.EndPort.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ""));
					// A set value is bound as one array parameter and must be an int[], or the
					// cast throws InvalidCastException. Otherwise the singleton value is bound.
					if (criteria.EndPort.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.EndPort.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EndPort.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}
			protected IConditional GetMeasurements(ConnectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);

				ISimpleTableReference tableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0);

				IModel iModel0 = Model;

				return null;
			}
			/// <summary>
			/// The NETWORK column is tested directly on the connection entity, so no join is
			/// needed. Operators other than the six handled here return null, which makes
			/// MakeQueryFromCriteria return false.
			/// </summary>
			protected IConditional GetNetwork(ConnectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);
				ISimpleTableReference strTableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0);
				IModel iModel0 = Model;
      
				if (criteria.Network.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.IS_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional iConditional1 =	StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					// The network facade is converted to its NetworkSeabedImpl. Its root part is
					// fetched, created if null, and its integer ID becomes the bound value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject) ToImpl<NetworkSeabedImpl>((criteria.Network.SingletonConstraintValue))).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID))));
					return iConditional1;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional iConditional2 =	StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject) ToImpl<NetworkSeabedImpl>((criteria.Network.SingletonConstraintValue))).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID))));
					return iConditional2;
				}
				else if (criteria.Network.Operator == PredicateOperator.IN)
				{

					// IN compares NETWORK against a single parameter slot. That slot holds either
					// an array of ids or one id, so exactly one binding is added in either branch.
					IConditional iConditional3 =	StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Network.SetConstraintValues != null)
					{
						// The id array has one entry per set member, in list order. For example,
						// three networks yield an int[3] whose entry i is the ID of member i. The
						// set must be an IList of Network, or the cast throws
						// InvalidCastException.
						int[] networkIds = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++)
						{
							networkIds[i] = ((AbstractDOGObject) ToImpl<NetworkSeabedImpl>(((IList<Velroren.Production.Engineering.Model.StandardDomain.Network>) criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(networkIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject) ToImpl<NetworkSeabedImpl>((criteria.Network.SingletonConstraintValue))).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID))));
					}
					return iConditional3;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_IN)
				{


					// Mirrors the IN branch with NOT_IN, and binds ids the same way.
					IConditional iConditional4 =	StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_NETWORK), strTableReference0),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Network.SetConstraintValues != null)
					{
						int[] networkIds = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++)
						{
							networkIds[i] = ((AbstractDOGObject) ToImpl<NetworkSeabedImpl>(((IList<Velroren.Production.Engineering.Model.StandardDomain.Network>) criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(networkIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject) ToImpl<NetworkSeabedImpl>((criteria.Network.SingletonConstraintValue))).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt(AttributeNames.ATTRIBUTE_ID))));
					}
					return iConditional4;
				}
				return null;
			}
			/// <summary>
			/// Same construction as GetEndEquipment, but joins through the STARTEQUIPMENT attribute
			/// and requires the start equipment type value. IN and NOT_IN throw
			/// NotSupportedException, and unhandled operators return null.
			/// </summary>
			protected IConditional GetStartEquipment(ConnectionAccessor.QueryCriteria criteria,	IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);
				IEntityDefinition entity1 = Model.GetEntity(EntityNames.ENTITY_NETWORKELEMENT);
				ISimpleTableReference strTableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0);
				ISimpleTableReference strTableReference1 = GetSimpleTableReference("ec1PT1010", entity1);
				ISimpleTableReference staTableReference3 = GetSimpleTableReference("ec1PT1010", entity1);
				IModel iModel0 = Model;
				if (criteria.StartEquipment.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")));
				}
				else if (criteria.StartEquipment.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")));
				}
				else if (criteria.StartEquipment.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional iConditional2 = 
					StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0))
						,
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_STARTEQUIPMENT), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference0))
							,
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE), strTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NetworkElementTypes.ATTRIBUTE_VALUE_STARTEQUIPMENT, QueryDataTypes.VARCHAR, "")))));
					// Appended after the operand is built, so the binding lands at the index the
					// operand was given.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StartEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));
					return iConditional2;
				}
				else if (criteria.StartEquipment.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional iConditional3 = 
					StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_ID), staTableReference3), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0))
						,
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_STARTEQUIPMENT), staTableReference3), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_ID), strTableReference0))
							,
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity1.GetAttribute(AttributeNames.ATTRIBUTE_NETWORKELEMENTTYPE), staTableReference3), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NetworkElementTypes.ATTRIBUTE_VALUE_STARTEQUIPMENT, QueryDataTypes.VARCHAR, "")))));
					// Only the ID comparison uses NOT_EQUAL_TO. The join to the connection and the
					// type test remain equalities.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StartEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));
					return iConditional3;
				}
				else if (criteria.StartEquipment.Operator == PredicateOperator.IN)
				{
					throw new NotSupportedException();	
				}
				else if (criteria.StartEquipment.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotSupportedException();	
				}
				return null;
			}
			/// <summary>
			/// Same rules as GetEndPort, applied to the STARTPORT column. The null tests add no
			/// binding, BETWEEN and NOT_BETWEEN return null, and every other operator adds exactly
			/// one INTEGER binding.
			/// </summary>
			protected IConditional GetStartPort(ConnectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference strTableReference0 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, Model.GetEntity(EntityNames.ENTITY_CONNECTION));
				if(criteria.StartPort.Operator == PredicateOperator.IS_NULL || criteria.StartPort.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(strTableReference0.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_STARTPORT), strTableReference0),
						criteria.StartPort.Operator);
					return result;
				}
				else if(
					criteria.StartPort.Operator != PredicateOperator.BETWEEN && 
					criteria.StartPort.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(strTableReference0.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_STARTPORT), strTableReference0),
						criteria.StartPort.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ""));
					if (criteria.StartPort.SetConstraintValues != null)
					{
						// A set value must be an int[] to be bound as one array parameter, or the
						// cast throws InvalidCastException.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.StartPort.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StartPort.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}
			#endregion //PrimaryKeyCriteria
#pragma warning restore 0169
			/// <summary>
			/// The key is the connection ID alone, read through the table reference stored under
			/// the ID key.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity0 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(AttributeNames.ATTRIBUTE_ID), GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity0)) };
			}
			
			/// <summary>
			/// Criteria are processed in a fixed order: start port, end port, network, end
			/// equipment, start equipment, measurements, then the base. Each parameter index equals
			/// the binding count when it is built, so this order also fixes the order of
			/// parameterBindings. Reordering these blocks keeps the indexes consistent only if each
			/// condition is still built just before its own bindings are added.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				ConnectionAccessor.QueryCriteria criteria = (ConnectionAccessor.QueryCriteria)xcriteria;
				bool queryIsFeasible = true;
				// A null StartPort adds neither a condition nor an ordering. When it is present,
				// ordering is applied even if no operator is set.
				if (criteria.StartPort != null)
				{
					if (criteria.StartPort.Operator != null)
					{
						AddIfNonNull(conditions, GetStartPort(criteria, parameterBindings));
					}
					// Ordering was asked about in the QueryCriteria, so see if it's there and fill constraint
					ISimpleTableReference tblRefForStartPort = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, Model.GetEntity(EntityNames.ENTITY_CONNECTION));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tblRefForStartPort.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_STARTPORT), tblRefForStartPort), criteria.StartPort.Ordering, criteria.StartPort.OrderRank);
				}
				if (criteria.EndPort != null)
				{
					if (criteria.EndPort.Operator != null)
					{
						AddIfNonNull(conditions, GetEndPort(criteria, parameterBindings));
					}
					// Ordering was asked about in the QueryCriteria, so see if it's there and fill constraint
					ISimpleTableReference tblRefForEndPort = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, Model.GetEntity(EntityNames.ENTITY_CONNECTION));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tblRefForEndPort.QueryEntity.GetAttribute(AttributeNames.ATTRIBUTE_ENDPORT), tblRefForEndPort), criteria.EndPort.Ordering, criteria.EndPort.OrderRank);
				}
				if (criteria.Network != null)
				{
					// Network, end equipment and start equipment are treated as required once
					// present. A null condition stops the method with false.
					IConditional cond = GetNetwork(criteria, parameterBindings);
					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						// Returning here skips the remaining criteria and the base processing.
						// Conditions and bindings added earlier stay in the caller's lists.
						return false;
					}
					// The ordering check runs after the condition and its binding are already
					// added, so the exception leaves those entries in the lists.
					if (criteria.Network.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException();
					}
				}
				if (criteria.EndEquipment != null)
				{
					IConditional cond = GetEndEquipment(criteria, parameterBindings);
					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						return false;
					}
					if (criteria.EndEquipment.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException();
					}
				}
				if (criteria.StartEquipment != null)
				{
					IConditional cond = GetStartEquipment(criteria, parameterBindings);
					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						return false;
					}
					if (criteria.StartEquipment.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException();
					}
				}
				// Measurements add a condition only when an operator is set, and any ordering
				// other than NONE throws NotSupportedException.
				if (criteria.Measurements != null)
				{
					if (criteria.Measurements.Operator != null)
					{
						AddIfNonNull(conditions, GetMeasurements(criteria, parameterBindings));
					}
					if (criteria.Measurements.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException();
					}
				}
				// The base appends its conditions and bindings after those added above. Its result
				// becomes the method's result.
				queryIsFeasible = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Runs after the base, replacing whatever table reference is stored under the ID
				// key with a new simple reference on the connection entity.
				TableReferences[AttributeNames.ATTRIBUTE_ID] = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(EntityNames.ENTITY_CONNECTION), AttributeNames.ATTRIBUTE_ID);
				IEntityDefinition entity9 = Model.GetEntity(EntityNames.ENTITY_CONNECTION);
				ISimpleTableReference tblRef9 = GetSimpleTableReference(AttributeNames.ATTRIBUTE_ID, entity9);
				return queryIsFeasible;
			}

			#region Data Members
			/// <summary>
			/// Static and shared by every QueryProcessor instance; returned by
			/// GetConcreteSubtypeNames.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { EntityNames.ENTITY_CONNECTION };
			#endregion //Data Members

		}
		#endregion //QueryProcessor
		/// <summary>
		/// Evaluation stops at the first false. An impl that is not good is rejected untouched, and
		/// when the impl's own Delete fails, the base DeleteImpl is never called. The cast throws
		/// InvalidCastException for an impl that is not a ConnectionSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplConnection impl)

		{

			return impl.IsGood && ((Velroren.Production.Engineering.Model.StandardDomain.ConnectionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);

		}

		#region Graph

		/// <summary>
		/// Loads dependent objects and data into the sub-graph of the connected graph
		/// of objects that are attached through the inverse ends of the relationships
		/// specified in the relationshipNames collection.
		/// </summary>
		/// <param name="objects">The primary objects, from which to extend the dependent object graph.</param>
		/// <param name="relationshipName">The name of the relationship</param>
		/// <param name="propertyNames">The attributes that the primed objects should cache.</param>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplConnection> objects,
			string relationshipName, string[] propertyNames)
		{
			// Only the measurement points relationship is primed here. The selector reads
			// ConnectionPoint from each measurement point, and the callback passes the connection
			// impl and its primed data to UpdateMeasurementsCache.
			switch (relationshipName)
			{
				case
					AssociationNames.METHOD_CONNECTION_MEASUREMENTPOINTS
					:
					// It is a relationship IN the same domain.
					return base.PrimeSimpleInverseRelationship<IImplMeasurementPoint>(objects, AttributeNames.METHOD_CONNECTION_MEASUREMENTPOINTS, AssociationNames.METHOD_CONNECTIONPOINT_CONNECTION, propertyNames,
													x => x.ConnectionPoint,
													(x, y) => ((ConnectionSeabedImpl) x).UpdateMeasurementsCache(y));

				// Every other relationship name, including ones this accessor does not know, is
				// passed unchanged to the base.
				default:
					return base.PrimeRelationship(objects, relationshipName, propertyNames);
			}
		}
		#endregion //Graph
	}
    #endregion //Reference member implementations

}
