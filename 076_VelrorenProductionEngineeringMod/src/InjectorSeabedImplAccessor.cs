namespace Velroren.Production.Engineering.Model.StandardDomain {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

	/// <summary>
	/// <b>InjectorSeabedImplAccessor</b> is the implementation accessor for IImplInjector mapped to the Seabed data store.
	/// </summary>
	[Description("<b>InjectorSeabedImplAccessor</b> is the implementation accessor for IImplInjector mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class InjectorSeabedImplAccessor : ImplAccessor<IImplInjector>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Private Fields
		private static StringDataModelType ms_TypeNameCache = new StringDataModelType("Injector");
		#endregion

		#region Constructors

		/// <summary>
		/// Construct an accessor for IImplInjector based on a structured data source.
		/// </summary>
		private InjectorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base(dataSource, host, associationService)
		{
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplInjector>>(OnMandatoryFluidMissing);
		}

		#endregion

		#region Properties and Methods

		/// <summary>
		/// Get the DataModelType cache container.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_TypeNameCache;
			}
		}

		/// <summary>
		/// Check if an impl object is being removed.
		/// </summary>
		internal bool ImplRemovingInternal(IImplInjector impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Create a new entity implementation accessor.
		/// </summary>
		internal static InjectorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new InjectorSeabedImplAccessor(dataSource, host, associationService);
		}

		#region IAbstractEntityImplAccessor<IImplModelItem> Explicit Interface Members
		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplModelItem&gt; overrider for base method.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplNamedItem> Explicit Interface Members
		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplNamedItem&gt; overrider for base method.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplEquipment> Explicit Interface Members
		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplEquipment&gt; overrider for base method.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}
		#endregion

		/// <summary>
		/// Perform a custom mapping from the specified property name to a persistence part/attribute or OQL select items.
		/// </summary>
		/// <exclude/>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (PropertyName.Injector.UniqueKey == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.UniqueKey };
				return true;
			}
			else if (PropertyName.Injector.OverridesInitialized == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.OverridesInitialized };
				return true;
			}
			else if (PropertyName.Injector.UseFluidOverrides == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.UseFluidOverrides };
				return true;
			}
			else if (PropertyName.Injector.WaterCut == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.WaterCut };
				return true;
			}
			else if (PropertyName.Injector.InjectedFluid == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.InjectedFluid };
				return true;
			}
			else if (PropertyName.Injector.LiquidFlowRate == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.LiquidFlowRate };
				return true;
			}
			else if (PropertyName.Injector.GasFlowRate == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.GasFlowRate };
				return true;
			}
			else if (PropertyName.Injector.UseGasRatio == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.UseGasRatio };
				return true;
			}
			else if (PropertyName.Injector.UseWaterRatio == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.UseWaterRatio };
				return true;
			}
			else if (PropertyName.Injector.GOR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.GOR };
				return true;
			}
			else if (PropertyName.Injector.OGR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.OGR };
				return true;
			}
			else if (PropertyName.Injector.GLR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.GLR };
				return true;
			}
			else if (PropertyName.Injector.LGR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.LGR };
				return true;
			}
			else if (PropertyName.Injector.GWR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.GWR };
				return true;
			}
			else if (PropertyName.Injector.WGR == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.WGR };
				return true;
			}
			else if (PropertyName.Injector.MassFlowRate == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.MassFlowRate };
				return true;
			}
			else if (PropertyName.Injector.Temperature == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.Temperature };
				return true;
			}
			else if (PropertyName.Injector.FlowrateType == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.FlowrateType };
				return true;
			}
			else if (PropertyName.Injector.AssociatedBlackOilFluid == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.AssociatedBlackOilFluidId };
				return true;
			}
			else if (PropertyName.Injector.AssociatedCompositionalFluid == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.AssociatedCompositionalFluidId };
				return true;
			}
			else if (PropertyName.Injector.AssociatedMFLFluid == propertyName)
			{
				// Mapping for simple part/attribute/complex mapping
				partName = null;
				attributeNames = new[] { CompleteAttributeName.Injector.AssociatedMFLFluidId };
				return true;
			}
			else if (PropertyName.Injector.Fluids == propertyName)
			{
				// No Seabed persistence mapping for property.
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		
		/// <summary>
		/// Return the specified part conditions and non-standard bindings needed by the DOG mapping for the specified part.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition rootEntity = metaModel.GetEntity(SchemaEntityName.Injector);
			ISimpleTableReference rootTableRef = getSimpleTableReference(QueryTableReferenceNames.Injector, rootEntity);

			// No part conditions or joins are imposed.
			return new string[] {};
		}

		#region IAbstractEntityImplAccessor HasImpl Explicit Interface Members
		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplEquipment&gt; overrider for base method.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplNamedItem&gt; overrider for base method.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Explicit IAbstractEntityImplAccessor&lt;IImplModelItem&gt; overrider for base method.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}
		#endregion

		#endregion
		#region Private Event Handlers

		/// <summary>
		/// Let the facade accessor veto the delete operation of the Injector.
		/// </summary>
		private void OnMandatoryFluidMissing(object sender, ImplDeletingEventArgs<IImplInjector> e)
		{
			Injector impl = Host.Admin.ToFacade<Injector>(e.Impl);
			Accessor<Injector, IImplInjector> iface = (Accessor<Injector, IImplInjector>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (impl != null)
			{
				if (!iface.OnFacadeDeleting(impl))
				{
					e.SetCancelled();
				}
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// When implemented by a concrete implementation accessor, this method must return a QueryProcessor instance
		/// for the specific metamodel instance used by the implementation accessor.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		#endregion



		#region Implementations of IImplObjectAccessor internal interface

		/// <inheritdoc />
		protected override IImplInjector MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplInjector impl = new InjectorSeabedImpl(
				Cache,
				this,
				DataSource,
				(Infrastructure.DictionaryCache.IDictionaryObject)rootPart);
			
			ImplCache.Register(impl);

			// Admin.ToFacade. This forces all subsequently accessed parts to be loaded at the same time.
			// Without this call we would incrementally load parts which could lead to inconsistent behaviour.
			Host.Admin.ToFacade<Injector>(impl);

			return impl;
		}

		#endregion

		/// <summary>
		/// Create with init.
		/// </summary>
		protected override IImplInjector MakeNewImpl(object[] initValuePairs)
		{
			return new InjectorSeabedImpl(
									Cache,
									this,
									DataSource,
									initValuePairs);
		}
		#region IAbstractEntityImplAccessor<IImplEquipment> Explicit Interface Members
		/// <summary>
		/// Implementation of Explicit IAbstractEntityImplAccessor&lt;IImplEquipment&gt;.MakeNewImpl().
		/// Create a new abstract entity impl and register it with the impl cache.
		/// Note that the dictionary objects are handled elsewhere.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		#region IImplObjectAccessor internal interface

		/// <inheritdoc />
		public override bool DeleteImpl(IImplInjector impl)
		{
			return impl.IsGood && ((InjectorSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion
		#region IAbstractEntityImplAccessor<IImplNamedItem> Explicit Interface Members
		/// <summary>
		/// Implementation of Explicit IAbstractEntityImplAccessor&lt;IImplNamedItem&gt;.MakeNewImpl().
		/// Create a new abstract entity impl and register it with the impl cache.
		/// Note that the dictionary objects are handled elsewhere.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		#region IAbstractEntityImplAccessor<IImplModelItem> Explicit Interface Members
		/// <summary>
		/// Implementation of Explicit IAbstractEntityImplAccessor&lt;IImplModelItem&gt;.MakeNewImpl().
		/// Create a new abstract entity impl and register it with the impl cache.
		/// Note that the dictionary objects are handled elsewhere.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		#region QueryProcessor
		/// <summary>
		/// QueryProcessor is a query object that can evaluate queries against the Seabed OD (Object
		/// Database). The processor can be used for any Metamodel instance for the Seabed OD. It does
		/// not have any state - it simply defines methods that can be used to generate DataObjectQuery
		/// instances that use the Metamodel instance that is provided.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor: EquipmentSeabedImplAccessor.QueryProcessor
		{
			private static string[] ms_ConcreteSubtypeNames = new string[] { SchemaEntityName.Injector };

			#region Construction
			/// <summary>
			/// Instantiate the query processor with a specific metamodel.
			/// </summary>
			/// <param name="metaModel">An instance of the metamodel.</param>
			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}
			#endregion

			#region Table references and conditions
			/// <summary>
			/// Get the root entity.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return SchemaEntityName.Injector;
				}
			}
			/// <summary>
			/// Get a binary predicate involving AssociatedBlackOilFluid.
			/// </summary>
			protected IConditional GetAssociatedBlackOilFluid(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition rootEntity = Model.GetEntity(SchemaEntityName.Injector);
				ISimpleTableReference rootTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, rootEntity);
				IModel metaModel = Model;
				// Use of the test for null is normally avoided by generating specific query
				// methods for null/non-null cases - see UseJoins in the Metamodel file.
				//
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId))));
					}
					return test1;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedBlackOilFluid), rootTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.BlackOilFluid_UniqueId))));
					}
					return test1;
				}
				return null;
			}
			/// <summary>
			/// Get a binary predicate involving AssociatedCompositionalFluid.
			/// </summary>
			protected IConditional GetAssociatedCompositionalFluid(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition rootEntity = Model.GetEntity(SchemaEntityName.Injector);
				ISimpleTableReference rootTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, rootEntity);
				IModel metaModel = Model;
				// Use of the test for null is normally avoided by generating specific query
				// methods for null/non-null cases - see UseJoins in the Metamodel file.
				//
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.AssociatedCompositionalFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId))));
					}
					return test1;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedCompositionalFluid), rootTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.AssociatedCompositionalFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.CompositionalFluid_UniqueId))));
					}
					return test1;
				}
				return null;
			}
			/// <summary>
			/// Get a binary predicate involving AssociatedMFLFluid.
			/// </summary>
			protected IConditional GetAssociatedMFLFluid(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition rootEntity = Model.GetEntity(SchemaEntityName.Injector);
				ISimpleTableReference rootTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, rootEntity);
				IModel metaModel = Model;
				// Use of the test for null is normally avoided by generating specific query
				// methods for null/non-null cases - see UseJoins in the Metamodel file.
				//
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId))));
					return test1;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<MFLFluidSeabedImpl>(((IList<MFLFluid>)criteria.AssociatedMFLFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId))));
					}
					return test1;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional test1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(IntMappedPersistentPropertyName.Injector_AssociatedMfl), rootTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SchemaEntityName.Injector, 0));
					if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; ++i)
						{
							values[i] = ToImpl<MFLFluidSeabedImpl>(((IList<MFLFluid>)criteria.AssociatedMFLFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNever).GetInt(CompletePropertyName.MFLFluid_UniqueId))));
					}
					return test1;
				}
				return null;
			}
			/// <summary>
			/// Get the names of the concrete subtypes.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			/// <summary>
			/// Get a conditional involing FlowrateType using the given criteria.
			/// </summary>
			protected IConditional GetFlowrateType(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.FlowrateType.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidFlowRateType), queryTableRef),
						criteria.FlowrateType.Operator);
					return query;
				}
				if (criteria.FlowrateType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidFlowRateType), queryTableRef),
						criteria.FlowrateType.Operator);
					return query;
				}
				if (criteria.FlowrateType.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.FlowrateType.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidFlowRateType), queryTableRef),
					criteria.FlowrateType.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EnumUnderlyingTypeMapping.Injector_FlowRateType));
				if (criteria.FlowrateType.SetConstraintValues != null)
				{
					var values = new string[criteria.FlowrateType.SetConstraintValues.Count];
					var enumVals = (List<FlowRateType>)criteria.FlowrateType.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = InjectorSeabedImpl.ConvertToString(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(InjectorSeabedImpl.ConvertToString(criteria.FlowrateType.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving Fluids using the given criteria.
			/// </summary>
			protected IConditional GetFluids(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition rootEntity = Model.GetEntity(SchemaEntityName.Injector);
				ISimpleTableReference rootTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, rootEntity);
				IModel metaModel = Model;
				return null; // No Seabed persistence mapping for property.
			}
			/// <summary>
			/// Get a conditional involving GasFlowRate using the given criteria.
			/// </summary>
			protected IConditional GetGasFlowRate(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasFlowRate), queryTableRef),
						criteria.GasFlowRate.Operator);
					return query;
				}
				if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasFlowRate), queryTableRef),
						criteria.GasFlowRate.Operator);
					return query;
				}
				if (criteria.GasFlowRate.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.GasFlowRate.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasFlowRate), queryTableRef),
					criteria.GasFlowRate.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidGasFlowRate));
				if (criteria.GasFlowRate.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving GLR using the given criteria.
			/// </summary>
			protected IConditional GetGLR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.GLR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGLR), queryTableRef),
						criteria.GLR.Operator);
					return query;
				}
				if (criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGLR), queryTableRef),
						criteria.GLR.Operator);
					return query;
				}
				if (criteria.GLR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.GLR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGLR), queryTableRef),
					criteria.GLR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidGLR));
				if (criteria.GLR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.GLR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving GOR using the given criteria.
			/// </summary>
			protected IConditional GetGOR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.GOR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGOR), queryTableRef),
						criteria.GOR.Operator);
					return query;
				}
				if (criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGOR), queryTableRef),
						criteria.GOR.Operator);
					return query;
				}
				if (criteria.GOR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.GOR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGOR), queryTableRef),
					criteria.GOR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidGOR));
				if (criteria.GOR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.GOR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving GWR using the given criteria.
			/// </summary>
			protected IConditional GetGWR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.GWR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGWR), queryTableRef),
						criteria.GWR.Operator);
					return query;
				}
				if (criteria.GWR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGWR), queryTableRef),
						criteria.GWR.Operator);
					return query;
				}
				if (criteria.GWR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.GWR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGWR), queryTableRef),
					criteria.GWR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidGWR));
				if (criteria.GWR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.GWR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.GWR.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving InjectedFluid using the given criteria.
			/// </summary>
			protected IConditional GetInjectedFluid(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.InjectedFluid.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidId), queryTableRef),
						criteria.InjectedFluid.Operator);
					return query;
				}
				if (criteria.InjectedFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidId), queryTableRef),
						criteria.InjectedFluid.Operator);
					return query;
				}
				if (criteria.InjectedFluid.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.InjectedFluid.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidId), queryTableRef),
					criteria.InjectedFluid.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EnumUnderlyingTypeMapping.Injector_FluidType));
				if (criteria.InjectedFluid.SetConstraintValues != null)
				{
					var values = new string[criteria.InjectedFluid.SetConstraintValues.Count];
					var enumVals = (List<FluidType>)criteria.InjectedFluid.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = InjectorSeabedImpl.ConvertToString(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(InjectorSeabedImpl.ConvertToString(criteria.InjectedFluid.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving LGR using the given criteria.
			/// </summary>
			protected IConditional GetLGR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.LGR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLGR), queryTableRef),
						criteria.LGR.Operator);
					return query;
				}
				if (criteria.LGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLGR), queryTableRef),
						criteria.LGR.Operator);
					return query;
				}
				if (criteria.LGR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.LGR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLGR), queryTableRef),
					criteria.LGR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidLGR));
				if (criteria.LGR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.LGR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.LGR.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving LiquidFlowRate using the given criteria.
			/// </summary>
			protected IConditional GetLiquidFlowRate(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLiquidFlowRate), queryTableRef),
						criteria.LiquidFlowRate.Operator);
					return query;
				}
				if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLiquidFlowRate), queryTableRef),
						criteria.LiquidFlowRate.Operator);
					return query;
				}
				if (criteria.LiquidFlowRate.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.LiquidFlowRate.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLiquidFlowRate), queryTableRef),
					criteria.LiquidFlowRate.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidLiquidFlowRate));
				if (criteria.LiquidFlowRate.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving MassFlowRate using the given criteria.
			/// </summary>
			protected IConditional GetMassFlowRate(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidMassFlowRate), queryTableRef),
						criteria.MassFlowRate.Operator);
					return query;
				}
				if (criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidMassFlowRate), queryTableRef),
						criteria.MassFlowRate.Operator);
					return query;
				}
				if (criteria.MassFlowRate.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.MassFlowRate.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidMassFlowRate), queryTableRef),
					criteria.MassFlowRate.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidMassFlowRate));
				if (criteria.MassFlowRate.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.MassFlowRate.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving OGR using the given criteria.
			/// </summary>
			protected IConditional GetOGR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.OGR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOGR), queryTableRef),
						criteria.OGR.Operator);
					return query;
				}
				if (criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOGR), queryTableRef),
						criteria.OGR.Operator);
					return query;
				}
				if (criteria.OGR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.OGR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOGR), queryTableRef),
					criteria.OGR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidOGR));
				if (criteria.OGR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.OGR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving OverridesInitialized using the given criteria.
			/// </summary>
			protected IConditional GetOverridesInitialized(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.OverridesInitialized.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOverridesInitialized), queryTableRef),
						criteria.OverridesInitialized.Operator);
					return query;
				}
				if (criteria.OverridesInitialized.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOverridesInitialized), queryTableRef),
						criteria.OverridesInitialized.Operator);
					return query;
				}
				if (criteria.OverridesInitialized.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.OverridesInitialized.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOverridesInitialized), queryTableRef),
					criteria.OverridesInitialized.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CompletePropertyName.Injector_InjectedFluidOverridesInitialized));
				if (criteria.OverridesInitialized.SetConstraintValues != null)
				{
					var values = new int[criteria.OverridesInitialized.SetConstraintValues.Count];
					var enumVals = (List<bool>)criteria.OverridesInitialized.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverridesInitialized.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving Temperature using the given criteria.
			/// </summary>
			protected IConditional GetTemperature(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.Temperature.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidTemperature), queryTableRef),
						criteria.Temperature.Operator);
					return query;
				}
				if (criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidTemperature), queryTableRef),
						criteria.Temperature.Operator);
					return query;
				}
				if (criteria.Temperature.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.Temperature.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidTemperature), queryTableRef),
					criteria.Temperature.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidTemperature));
				if (criteria.Temperature.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.Temperature.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving UseFluidOverrides using the given criteria.
			/// </summary>
			protected IConditional GetUseFluidOverrides(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidUseFluidOverrides), queryTableRef),
						criteria.UseFluidOverrides.Operator);
					return query;
				}
				if (criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidUseFluidOverrides), queryTableRef),
						criteria.UseFluidOverrides.Operator);
					return query;
				}
				if (criteria.UseFluidOverrides.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.UseFluidOverrides.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidUseFluidOverrides), queryTableRef),
					criteria.UseFluidOverrides.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CompletePropertyName.Injector_InjectedFluidUseFluidOverrides));
				if (criteria.UseFluidOverrides.SetConstraintValues != null)
				{
					var values = new int[criteria.UseFluidOverrides.SetConstraintValues.Count];
					var enumVals = (List<bool>)criteria.UseFluidOverrides.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseFluidOverrides.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving UseGasRatio using the given criteria.
			/// </summary>
			protected IConditional GetUseGasRatio(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasRateType), queryTableRef),
						criteria.UseGasRatio.Operator);
					return query;
				}
				if (criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasRateType), queryTableRef),
						criteria.UseGasRatio.Operator);
					return query;
				}
				if (criteria.UseGasRatio.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.UseGasRatio.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasRateType), queryTableRef),
					criteria.UseGasRatio.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EnumUnderlyingTypeMapping.Injector_GasOilRatioType));
				if (criteria.UseGasRatio.SetConstraintValues != null)
				{
					var values = new string[criteria.UseGasRatio.SetConstraintValues.Count];
					var enumVals = (List<GasOilRatioType>)criteria.UseGasRatio.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = InjectorSeabedImpl.ConvertToString(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(InjectorSeabedImpl.ConvertToString(criteria.UseGasRatio.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving UseWaterRatio using the given criteria.
			/// </summary>
			protected IConditional GetUseWaterRatio(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterRateType), queryTableRef),
						criteria.UseWaterRatio.Operator);
					return query;
				}
				if (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterRateType), queryTableRef),
						criteria.UseWaterRatio.Operator);
					return query;
				}
				if (criteria.UseWaterRatio.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.UseWaterRatio.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterRateType), queryTableRef),
					criteria.UseWaterRatio.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EnumUnderlyingTypeMapping.Injector_GasWaterRatioType));
				if (criteria.UseWaterRatio.SetConstraintValues != null)
				{
					var values = new string[criteria.UseWaterRatio.SetConstraintValues.Count];
					var enumVals = (List<GasWaterRatioType>)criteria.UseWaterRatio.SetConstraintValues;
					for (int i = 0; i < values.Length; i++)
						values[i] = InjectorSeabedImpl.ConvertToString(enumVals[i]);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(InjectorSeabedImpl.ConvertToString(criteria.UseWaterRatio.SingletonConstraintValue))));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving WaterCut using the given criteria.
			/// </summary>
			protected IConditional GetWaterCut(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.WaterCut.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterCut), queryTableRef),
						criteria.WaterCut.Operator);
					return query;
				}
				if (criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterCut), queryTableRef),
						criteria.WaterCut.Operator);
					return query;
				}
				if (criteria.WaterCut.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.WaterCut.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterCut), queryTableRef),
					criteria.WaterCut.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidWaterCut));
				if (criteria.WaterCut.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.WaterCut.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
				}
				return query;
			}
			/// <summary>
			/// Get a conditional involving WGR using the given criteria.
			/// </summary>
			protected IConditional GetWGR(InjectorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional query;

				query = null;
				ISimpleTableReference queryTableRef = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
				if (criteria.WGR.Operator == PredicateOperator.IS_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWGR), queryTableRef),
						criteria.WGR.Operator);
					return query;
				}
				if (criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Use of the test for null is normally avoided by generating a specific query
					// method for null - see UseNullQuery in the Metamodel file.
					//
					query = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWGR), queryTableRef),
						criteria.WGR.Operator);
					return query;
				}
				if (criteria.WGR.Operator == PredicateOperator.BETWEEN)
				{
					// Between isn't a binary test, so it can't simply be parameterized.
					return query;
				}
				if (criteria.WGR.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// For NOT_BETWEEN it is not possible to parameterize the query against
					// an arbitrary constraint value.
					return query;
				}
				
				query = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWGR), queryTableRef),
					criteria.WGR.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompletePropertyName.Injector_InjectedFluidWGR));
				if (criteria.WGR.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((double[])criteria.WGR.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.WGR.SingletonConstraintValue)));
				}
				return query;
			}
			#endregion

			#region Primary keys
			/// <summary>
			/// Return the browsable attributes for a query.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity(SchemaEntityName.Injector);
				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(IntMappedPersistentPropertyName.Injector_InjectedFluidUniqueId), GetSimpleTableReference(QueryTableReferenceNames.Injector, entity))
					};
			}
			#endregion

			#region Execution and results
			/// <summary>
			/// Add the conditions and parameter bindings that reflect the criteria specified
			/// in the AbstractQueryCriteria built using the FluentQuery Mini-DSL.
			/// </summary>
			/// <returns>True if query was contstructed, or false if the query is not valid for the source.</returns>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				InjectorAccessor.QueryCriteria criteria = (InjectorAccessor.QueryCriteria)xcriteria;
				bool rv = true;
				if (criteria.GasFlowRate != null)
				{
					if (criteria.GasFlowRate.Operator != null)
					{
						AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_0 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_0.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGasFlowRate), attribute_0), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
				}
				if (criteria.InjectedFluid != null)
				{
					if (criteria.InjectedFluid.Operator != null)
					{
						AddIfNonNull(conditions, GetInjectedFluid(criteria, parameterBindings));
					}
					if (criteria.InjectedFluid.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.LiquidFlowRate != null)
				{
					if (criteria.LiquidFlowRate.Operator != null)
					{
						AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_2 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_2.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLiquidFlowRate), attribute_2), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
				}
				if (criteria.MassFlowRate != null)
				{
					if (criteria.MassFlowRate.Operator != null)
					{
						AddIfNonNull(conditions, GetMassFlowRate(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_4 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_4.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidMassFlowRate), attribute_4), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
				}
				if (criteria.Temperature != null)
				{
					if (criteria.Temperature.Operator != null)
					{
						AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_5 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_5.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidTemperature), attribute_5), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
				}
				if (criteria.FlowrateType != null)
				{
					if (criteria.FlowrateType.Operator != null)
					{
						AddIfNonNull(conditions, GetFlowrateType(criteria, parameterBindings));
					}
					if (criteria.FlowrateType.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.UseGasRatio != null)
				{
					if (criteria.UseGasRatio.Operator != null)
					{
						AddIfNonNull(conditions, GetUseGasRatio(criteria, parameterBindings));
					}
					if (criteria.UseGasRatio.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.UseWaterRatio != null)
				{
					if (criteria.UseWaterRatio.Operator != null)
					{
						AddIfNonNull(conditions, GetUseWaterRatio(criteria, parameterBindings));
					}
					if (criteria.UseWaterRatio.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.GOR != null)
				{
					if (criteria.GOR.Operator != null)
					{
						AddIfNonNull(conditions, GetGOR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_9 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_9.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGOR), attribute_9), criteria.GOR.Ordering, criteria.GOR.OrderRank);
				}
				if (criteria.OGR != null)
				{
					if (criteria.OGR.Operator != null)
					{
						AddIfNonNull(conditions, GetOGR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_11 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_11.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOGR), attribute_11), criteria.OGR.Ordering, criteria.OGR.OrderRank);
				}
				if (criteria.GLR != null)
				{
					if (criteria.GLR.Operator != null)
					{
						AddIfNonNull(conditions, GetGLR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_13 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_13.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGLR), attribute_13), criteria.GLR.Ordering, criteria.GLR.OrderRank);
				}
				if (criteria.LGR != null)
				{
					if (criteria.LGR.Operator != null)
					{
						AddIfNonNull(conditions, GetLGR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_15 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_15.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidLGR), attribute_15), criteria.LGR.Ordering, criteria.LGR.OrderRank);
				}
				if (criteria.GWR != null)
				{
					if (criteria.GWR.Operator != null)
					{
						AddIfNonNull(conditions, GetGWR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_17 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_17.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidGWR), attribute_17), criteria.GWR.Ordering, criteria.GWR.OrderRank);
				}
				if (criteria.WGR != null)
				{
					if (criteria.WGR.Operator != null)
					{
						AddIfNonNull(conditions, GetWGR(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_19 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_19.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWGR), attribute_19), criteria.WGR.Ordering, criteria.WGR.OrderRank);
				}
				if (criteria.WaterCut != null)
				{
					if (criteria.WaterCut.Operator != null)
					{
						AddIfNonNull(conditions, GetWaterCut(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_21 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_21.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidWaterCut), attribute_21), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
				}
				if (criteria.UseFluidOverrides != null)
				{
					if (criteria.UseFluidOverrides.Operator != null)
					{
						AddIfNonNull(conditions, GetUseFluidOverrides(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_23 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_23.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidUseFluidOverrides), attribute_23), criteria.UseFluidOverrides.Ordering, criteria.UseFluidOverrides.OrderRank);
				}
				if (criteria.OverridesInitialized != null)
				{
					if (criteria.OverridesInitialized.Operator != null)
					{
						AddIfNonNull(conditions, GetOverridesInitialized(criteria, parameterBindings));
					}
					ISimpleTableReference attribute_25 = GetSimpleTableReference(QueryTableReferenceNames.Injector, Model.GetEntity(SchemaEntityName.Injector));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attribute_25.QueryEntity.GetAttribute(CompleteAttributeName.Injector.InjectedFluidOverridesInitialized), attribute_25), criteria.OverridesInitialized.Ordering, criteria.OverridesInitialized.OrderRank);
				}
				if (criteria.AssociatedBlackOilFluid != null)
				{
					IConditional attribute_27 = GetAssociatedBlackOilFluid(criteria, parameterBindings);
					if (attribute_27 != null)
					{
						AddIfNonNull(conditions, attribute_27);
					}
					else
					{
						return false;
					}
					if (criteria.AssociatedBlackOilFluid.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.AssociatedCompositionalFluid != null)
				{
					IConditional attribute_29 = GetAssociatedCompositionalFluid(criteria, parameterBindings);
					if (attribute_29 != null)
					{
						AddIfNonNull(conditions, attribute_29);
					}
					else
					{
						return false;
					}
					if (criteria.AssociatedCompositionalFluid.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.AssociatedMFLFluid != null)
				{
					IConditional attribute_31 = GetAssociatedMFLFluid(criteria, parameterBindings);
					if (attribute_31 != null)
					{
						AddIfNonNull(conditions, attribute_31);
					}
					else
					{
						return false;
					}
					if (criteria.AssociatedMFLFluid.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				if (criteria.Fluids != null)
				{
					if (criteria.Fluids.Operator != null)
					{
						AddIfNonNull(conditions, GetFluids(criteria, parameterBindings));
					}
					if (criteria.Fluids.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				rv = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				TableReferences[QueryTableReferenceNames.Injector] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(SchemaEntityName.Injector), QueryTableReferenceNames.Injector);
				IEntityDefinition entity = Model.GetEntity(SchemaEntityName.Injector);
				ISimpleTableReference tableRef_0 = GetSimpleTableReference(QueryTableReferenceNames.Injector, entity);
				return rv;
			}
			#endregion
		}
		#endregion
	}
}
