/*
 * Maps PQ curve implementation objects onto a store and builds curve queries for it. It creates
 * implementations either from initial value pairs or from a loaded root part. It also reports
 * which stored attribute backs each curve property, and builds query conditions from curve
 * criteria through the nested query processor. Removal is guarded in two ways: the constructor
 * hooks a handler on ImplRemoving that lets the facade accessor veto it, and DeleteImpl only calls
 * the base delete after the implementation's own Delete succeeds. The explicit interface members
 * forward to the typed methods so the accessor also serves as a model-item accessor.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("<b>PQCurveSeabedImplAccessor</b> is the implementation accessor for IImplPQCurve mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class PQCurveSeabedImplAccessor : ImplAccessor<IImplPQCurve>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so instances come only from Create. Subscribing in the constructor means the
		/// veto handler is attached to each instance before any removal can be raised on it.
		/// </summary>
		private PQCurveSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplPQCurve>>(OnPQCurveSeabedImplAccessorImplRemoving);
		}

		/// <summary>
		/// Every instance returns the same static type, built from the curve root entity name.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get { return s_DataModelType; }
		}
		
		/// <summary>
		/// Hands internal callers the base removal check for one implementation and returns its
		/// result unchanged.
		/// </summary>
		internal bool OnPQCurveSeabedImplAccessorImplDeleteRemove(IImplPQCurve impl)
		{
			return OnImplRemoving(impl);
		}

		internal static PQCurveSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new PQCurveSeabedImplAccessor(dataSource, host, associationService);
		}


		/// <summary>
		/// Forwards to the typed GetImpl and returns the IImplPQCurve result as an IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId impl_id)
		{
			return GetImpl(impl_id);
		}


		/// <summary>
		/// Each of the six curve properties maps to one attribute with the same name and a null
		/// part name. For example, PQList yields partName null and attributeNames { PQList }. Any
		/// other name falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, 
			out string partName, out IList<string> attributeNames)
		{
			if (PQCurveAccessor.CurvePropertyNames.FlowRateType == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.FlowRateType };
				return true;
			}
			if (PQCurveAccessor.CurvePropertyNames.PQCurveId == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.PQCurveId };
				return true;
			}
			if (PQCurveAccessor.CurvePropertyNames.PQList == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.PQList };
				return true;
			}
			if (PQCurveAccessor.CurvePropertyNames.NumberOfPQDataValues == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.NumberOfPQDataValues };
				return true;
			}
			if (PQCurveAccessor.CurvePropertyNames.PQCurveDataModelType == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.PQCurveDataModelType };
				return true;
			}
			if (PQCurveAccessor.CurvePropertyNames.PQCurveSource == propertyName)
			{
				partName = null;
				attributeNames = new string[]{ PQCurveAccessor.CurvePropertyNames.PQCurveSource };
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Looks up the root curve entity and gets a table reference for the curve file name
		/// through the supplied delegate. It adds nothing to the passed lists and returns an empty
		/// array.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName,
			IModel metaModel, IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplPQCurve>.GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes)
		{
			IEntityDefinition entDef = metaModel.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO);
			ISimpleTableReference tr = getSimpleTableReference.Invoke(PQCurveAccessor.CurveEntityName.FileNameQO, entDef);
			return new string[]{};
		}
		
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId impl_id)
		{
			return HasImpl(impl_id);
		}
		
		/// <summary>
		/// Converts the removed implementation to its PQCurve facade and gets its facade accessor.
		/// The event is cancelled only when a facade exists and OnFacadeDeleting returns false. The
		/// accessor cast runs before the null check, so a result of another type throws
		/// InvalidCastException even when there is no facade.
		/// </summary>
		private void OnPQCurveSeabedImplAccessorImplRemoving(object o, ImplDeletingEventArgs<IImplPQCurve> e)
		{
			PQCurve pqCurveX = Host.Admin.ToFacade<PQCurve>(e.Impl);
			Accessor<PQCurve, IImplPQCurve> acc = (Accessor<PQCurve,IImplPQCurve>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (pqCurveX != null
				&& ! acc.OnFacadeDeleting(pqCurveX))
			{
				e.SetCancelled();
			}

		}
		
		/// <summary>
		/// Builds a new implementation from initial value pairs. Unlike the root-part overload, it
		/// does not register the result in ImplCache here.
		/// </summary>
		protected override IImplPQCurve MakeNewImpl(object[] initValuePairs)
		{ 
			return new PQCurveSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an already loaded root part, which must be a DataObject or the cast throws. It
		/// registers the implementation in ImplCache before resolving its facade.
		/// </summary>
		protected override IImplPQCurve MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplPQCurve impl = new PQCurveSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
			this.ImplCache.Register(impl);
			PQCurve pqCurveX = Host.Admin.ToFacade<PQCurve>(impl);
			
			return impl;
		}

		/// <summary>
		/// Forwards to the typed overload so generic model-item callers get the same registration.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <exclude/>
		/// 
		/// <summary>
		/// Override that creates a query processor for use when BREs.
		/// </summary>
		/// 
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}
		
		/// <summary>
		/// Evaluation short-circuits: an implementation that is not IsGood returns false without
		/// touching storage. The base delete runs only after PQCurveSeabedImpl.Delete returns true.
		/// The cast requires a PQCurveSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplPQCurve impl)
		{
			return impl.IsGood && (((PQCurveSeabedImpl)impl).Delete()) && base.DeleteImpl(impl);
		}
		
		/// <summary>
		/// For the DataValues relationship, loads the PQ data items through the inverse PQList
		/// relationship and uses each item's PQCurve to find its owner. It then pushes each curve's
		/// items into that curve's PQ list cache. Other relationship names go to the base.
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplPQCurve> objects, string relationshipName, string[] propertyNames)
		{
			if (relationshipName == ModelItemAccessor.RelationshipNames.DataValues)
			{
				return base.PrimeSimpleInverseRelationship<IImplPQData>(objects, PQCurveAccessor.CurveEntityName.RootEntityName, PQCurveAccessor.CurvePropertyNames.PQList, propertyNames, delegate(IImplPQData x) { return x.PQCurve; }, delegate(IImplPQCurve x, IEnumerable<IImplPQData> y) { ((PQCurveSeabedImpl)x).UpdatePQListCache(y); });
			}

			return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}
		/// <remarks>
		/// QueryProcessor for IImplPQCurve.
		/// </remarks>

		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// GetConcreteSubtypeNames reports just the root curve entity, and this one array is
			/// shared by all processors.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { PQCurveAccessor.CurveEntityName.RootEntityName };

			public QueryProcessor(IModel metaModel) : base(metaModel) { }
			protected override string RootEntityTypeName { get { return PQCurveAccessor.CurveEntityName.RootEntityName; } }
			protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }

			/// <summary>
			/// Builds the FlowRateType condition. IS_NULL and IS_NOT_NULL give a unary predicate
			/// with no parameter. BETWEEN and NOT_BETWEEN produce no predicate and return null.
			/// Every other operator gives a binary predicate bound to one new parameter.
			/// </summary>
			protected IConditional GetFlowRateType(PQCurveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tr = GetSimpleTableReference(PQCurveAccessor.CurveEntityName.FileNameQO, Model.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO));
				if (criteria.FlowRateType.Operator == PredicateOperator.IS_NULL ||
					criteria.FlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute(PQCurveAccessor.CurvePropertyNames.FlowRateType), tr), criteria.FlowRateType.Operator);
					return conditional;
				}
				else if (criteria.FlowRateType.Operator != PredicateOperator.BETWEEN && 
						criteria.FlowRateType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is the binding count before the value is appended below.
					// With two existing bindings, for example, the operand uses index 2 and its
					// value becomes bindings[2].
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute(PQCurveAccessor.CurvePropertyNames.FlowRateType), tr),
						criteria.FlowRateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
						QueryDataTypes.NVARCHAR, PQCurveAccessor.CurvePropertyNames.FlowRateType));

					// A set constraint is converted value by value to strings and bound as one
					// array value. The cast requires the set to be a concrete List<FlowRateType>.
					if (criteria.FlowRateType.SetConstraintValues != null)
					{
						string[] values = new string[criteria.FlowRateType.SetConstraintValues.Count];
						List<FlowRateType> flowRateTypes = (List<FlowRateType>)criteria.FlowRateType.SetConstraintValues;
						for (int i = 0; i < criteria.FlowRateType.SetConstraintValues.Count; i++)
						{
							values[i] = PQCurveSeabedImpl.ConvertToString(flowRateTypes[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PQCurveSeabedImpl.ConvertToString(criteria.FlowRateType.SingletonConstraintValue))));
					}

					return conditional;
				}
				return conditional;
			}
			
			/// <summary>
			/// Resolves the curve table reference but returns null, so a PQList operator
			/// contributes no condition of its own.
			/// </summary>
			protected IConditional GetPQList(PQCurveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entDef = Model.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO);
				ISimpleTableReference tr = GetSimpleTableReference(PQCurveAccessor.CurveEntityName.FileNameQO, entDef);
				IModel model = this.Model;

				return null;
			}

			/// <summary>
			/// The key is the single PQCurveId attribute on the curve file table reference.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entDef = Model.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO);
				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(entDef.GetAttribute(PQCurveAccessor.CurvePropertyNames.PQCurveId),
						GetSimpleTableReference(PQCurveAccessor.CurveEntityName.FileNameQO, entDef)) };
			}

			/// <summary>
			/// FlowRateType conditions are added first, then PQList, then the base criteria.
			/// Ordering on either property throws NotSupportedException before the base call runs.
			/// The returned flag is whatever the base reports.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory qFact = new StructuredQueryFactory();
				PQCurveAccessor.QueryCriteria criteria = (PQCurveAccessor.QueryCriteria) xcriteria;
				bool hasInstancePred = true;
				if (criteria.FlowRateType != null)
				{
					if (criteria.FlowRateType.Operator != null)
					{
						base.AddIfNonNull(conditions, GetFlowRateType(criteria, parameterBindings));
					}
					if (criteria.FlowRateType.Ordering != Ordering.Default)
					{
						throw new NotSupportedException("Ordering by flow rate type is not supported.");
					}
				}
				if (criteria.PQList != null)
				{
					if (criteria.PQList.Operator != null)
					{
						base.AddIfNonNull(conditions, GetPQList(criteria, parameterBindings));
					}
					if (criteria.PQList.Ordering != Ordering.Default)
					{
						throw new NotSupportedException("Ordering by PQ list is not supported.");
					}
				}
				hasInstancePred = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the curve file entry in TableReferences is replaced by a
				// fresh simple table reference to the root entity.
				TableReferences[PQCurveAccessor.CurveEntityName.FileNameQO] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO), PQCurveAccessor.CurveEntityName.FileNameQO);
				IEntityDefinition entDef = Model.GetEntity(PQCurveAccessor.CurveEntityName.RootEntityNameQO);
				ISimpleTableReference tr = GetSimpleTableReference(PQCurveAccessor.CurveEntityName.FileNameQO, entDef);
				
				return hasInstancePred;
			}
		}

		#region Private data

		/// <summary>
		/// Shared type built from the curve root entity name and returned by DataModelType for
		/// every instance.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType s_DataModelType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(PQCurveAccessor.CurveEntityName.RootEntityName);
		
		#endregion
	}
}
