/*
 * Connects the Zone domain type to records in the Seabed data store. The accessor builds
 * ZoneSeabedImpl objects, answers for them through the IImplNamedItem and IImplModelItem accessor
 * interfaces, maps property names to stored attributes, and deletes them. The constructor wires
 * OnImplRemoving to ImplRemoving, so the Zone facade's accessor can cancel a removal. Queries go
 * through the nested QueryProcessor that MakeQueryProcessor creates. Its MakeQueryFromCriteria
 * walks each Zone criterion in a fixed order, turns it into a condition over the Zone table, and
 * appends literal values to the shared parameterBindings list, whose current count is the index of
 * each new placeholder. It then passes the same lists to the named-item processor it derives from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{			
	/// <summary>
	/// <para><b>ZoneSeabedImplAccessor</b> is the implementation accessor for IImplZone mapped to the Seabed data store.</para>
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("<b>ZoneSeabedImplAccessor</b> is the implementation accessor for IImplZone mapped to the Seabed data store.")]
	public class ZoneSeabedImplAccessor : ImplAccessor<IImplZone>,
		IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// One StringDataModelType instance holding "Zone" is shared by every accessor of this
		/// class and handed out by DataModelType.
		/// </summary>
		private static StringDataModelType _dataModelType = new StringDataModelType(@"Zone");

		/// <summary>
		/// Initializes a new instance of the <see cref="ZoneSeabedImplAccessor" /> class.
		/// </summary>
		/// <param name="dataSource">The OdtDataSource.</param>
		/// <param name="host">The host.</param>
		/// <param name="associationService">The AssociationService.</param>
		private ZoneSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Subscribing once per instance means every ImplRemoving notification for a Zone impl
			// reaches OnImplRemoving, where the Zone facade accessor may cancel it.
			ImplRemoving += OnImplRemoving;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ZoneSeabedImplAccessor" /> class.
		/// </summary>
		/// <param name="dataSource">The OdtDataSource.</param>
		/// <param name="host">The host.</param>
		/// <param name="associationService">The AssociationService.</param>
		/// <returns>The new accessor.</returns>
		internal static ZoneSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			// The constructor is private, so this factory is how code outside the class obtains an
			// accessor; it only forwards the three arguments.
			return new ZoneSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// <para><para>DataModelType defines an "owning type" (in the OO sense) for the purpose of checking that zones can only be changed by the corresponding implementation.</para></para>
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			// Returns the shared static instance rather than building one, so every call on every
			// accessor yields the same object.
			get { return _dataModelType; }
		}
		
		/// <summary>
		/// Raises the removing notification for the impl provided.
		/// </summary>
		/// <param name="impl">The impl instance that is being removed.</param>
		/// <returns>True if the removal may go ahead.</returns>
		internal bool doRemoveImpl(IImplZone impl)
		{
			// The base. prefix calls the base class's OnImplRemoving, not this class's private
			// handler of the same name, whose signature differs; the base's boolean is returned
			// unchanged.
			return base.OnImplRemoving(impl);
		}

		
		#region IAbstractEntityImplAccessor<IImplNamedItem>
			
		/// <summary>
		/// Forwards to the accessor's own GetImpl, which returns IImplZone; the value reaches the
		/// caller as IImplNamedItem by implicit reference conversion, so this compiles only while
		/// IImplZone converts to IImplNamedItem.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id) 	// covariant return type
		{
			return GetImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplModelItem>
			
		/// <summary>
		/// Same forwarding as the IImplNamedItem version, with the IImplZone result converted to
		/// IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) 	// covariant return type
		{
			return GetImpl(id);
		}

		#endregion		
		
				
		/// <summary>
		/// <para>Get the name of the part and attribute for the property.</para>
		/// <para>This is used in generated code, unless you use a SpecializedImplAccessor. In that case modify there.</para>
		/// </summary>
		/// <param name="propertyName">The property name that uniquely identifies a property.</param>
		/// <param name="partName">the name of the part.</param>
		/// <param name="attributeNames">the name of the attribute.</param>
		/// <remarks>This can be overridden by code that you write.</remarks>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Each listed property is a plain attribute of the root record: partName stays null
			// and the single attribute name equals the property name. For example, "Temperature"
			// gives partName null, attributeNames ["Temperature"] and true. The string == here is
			// ordinal and case-sensitive, so "temperature" misses every branch and goes to the
			// base.
			if(@"DefaultTopDepth" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"DefaultTopDepth" };
				return true;
			}
			if(@"DefaultBottomDepth" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"DefaultBottomDepth" };
				return true;
			}
			if(@"Temperature" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"Temperature" };
				return true;
			}
			if(@"Pressure" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"Pressure" };
				return true;
			}
			if(@"Material" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"Material" };
				return true;
			}
			if(@"Network" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"Network" };
				return true;
			}
			if(@"AssociatedBlackOilFluid" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"AssociatedBlackOilFluid" };
				return true;
			}
			// FK is the same attribute that GetPrimaryKeyAttributes reads and that the association
			// filters read from related records to bind their values.
			if(@"FK" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"FK" };
				return true;
			}
			if(@"AssociatedCompositionalFluid" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"AssociatedCompositionalFluid" };
				return true;
			}
			if(@"AssociatedMFLFluid" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { @"AssociatedMFLFluid" };
				return true;
			}
			// Any name not matched by the ten checks above, including null, goes to the base
			// implementation, which then sets the out values and the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		
		/// <summary>
		/// <para>Gets role path elements for relationship navigation.</para>
		/// <para>Derived classes override this to return the actual role path elements for relationship navigation - something like a CalculatedObjectProperty for a relationship. If we generate metadata for that type of property then we don't need this.</para>
		/// This is used in generated code, unless you use a SpecializedImplAccessor. In that case modify there.
		/// </summary>
		/// <param name="partName">The name of the the part of the object.</param>
		/// <param name="metaModel">The metamodel.</param>
		/// <param name="queryFactory">The query factory.</param>
		/// <param name="getSimpleTableReference">The function to find the table reference.</param>
		/// <param name="tableReferences">The collection of tables used in the query.</param>
		/// <param name="parameterBindings">The collection of value operands providing literals to the query.</param>
		/// <param name="conditions">The collection of conditions generated as a result of portions of the criteria that we have translated to conditions.</param>
		/// <param name="joins">The tables that need to be joined to the query.</param>
		/// <param name="otherAttributes">The collection of attributes names of criteria for which we have no mapping - so that we can throw an exception.</param>
		/// <returns>An array of role items.</returns>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition zoneFK = metaModel.GetEntity(@"Zone");
			ISimpleTableReference zoneFKTable = getSimpleTableReference(@"Zone", zoneFK);
			if(string.IsNullOrEmpty(partName))
			{
				return new string[0];
			}
			return new string[0];
		}
		
		#region IAbstractEntityImplAccessor<IImplNamedItem>
			
		/// <summary>
		/// Both explicit interface versions route to the same HasImpl of this accessor, so they
		/// give the same answer for a given id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplModelItem>
			
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		#endregion				
		
		/// <summary>
		/// Both the facade lookup and the accessor lookup run before the null test. The cast throws
		/// InvalidCastException if GetFacadeAccessor returns anything but an Accessor&lt;Zone,
		/// IImplZone&gt;. With no facade, the removal is not cancelled here. Otherwise, a false
		/// from OnFacadeDeleting marks the event args cancelled.
		/// </summary>
		private void OnImplRemoving(object sendor, ImplDeletingEventArgs<IImplZone> eventArgs)
		{
			Zone zone = Host.Admin.ToFacade<Zone>(eventArgs.Impl);
			var accessor = (Accessor<Zone, IImplZone>)Host.Admin.GetFacadeAccessor(eventArgs.Impl);
			if (zone != null && !accessor.OnFacadeDeleting(zone))
			{
				eventArgs.SetCancelled();
			}
		}

		/// <summary>
		/// rootPart is typed IDictionaryObjectEx, so overload resolution picks the protected
		/// MakeNewImpl(IDictionaryObjectEx) below, which registers the impl and creates its facade,
		/// rather than the object[] overload.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// <para>Make a new impl without a root part.</para>
		/// <para>Do not call MakeNewImpl(null) as we need do do more than create the object.</para>
		/// </summary>
		protected override IImplZone MakeNewImpl(object[] initValuePairs)
		{
			// This overload only constructs the impl from the init value pairs. Unlike the
			// root-part overload, it neither registers the impl in ImplCache nor calls ToFacade.
			return new ZoneSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Same routing as the IImplNamedItem version: the root-part overload is chosen, so the new
		/// impl is registered and given a facade.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// <para>Make a new impl with a root part.</para>
		/// </summary>
		protected override IImplZone MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The cast to DataObject throws InvalidCastException for any other IDictionaryObjectEx
			// implementation; a null rootPart passes the cast as null and reaches the
			// ZoneSeabedImpl constructor.
			IImplZone newImpl = new ZoneSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			// The impl goes into ImplCache before ToFacade is called on it.
			ImplCache.Register(newImpl);
			// The facade that ToFacade returns is not kept here; the call is made for its effect
			// on the host, and the impl itself is returned.
			Host.Admin.ToFacade<Zone>(newImpl);
			return newImpl;
		}
		
		/// <summary>
		/// <para>Make a QueryProcessor for this domain class.</para>
		/// <para>This is used in generated code, unless you use a SpecializedImplAccessor. In that case modify there.</para>
		/// </summary>
		/// <param name="metaModel">The metamodel.</param>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Each call builds a new nested QueryProcessor over the given metamodel; the accessor
			// keeps no reference to it.
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Called to delete the the impl provided.
		/// </summary>
		/// <param name="impl">The impl to delete.</param>
		/// <returns>True if the impl was deleted, false if not... It may not have been part of the current datasource. So if the impl's host cannot access or update the data source.</returns>
		public override bool DeleteImpl(IImplZone impl)
		{
			// RemoveImpl should have been called (by a remove()), giving any listeners a chance to say "no".
			// So now we just call Delete to reset the impl cache.
			return (impl.IsGood && ((ZoneSeabedImpl)impl).Delete() && base.DeleteImpl(impl));
		}

		#region QueryProcessor

		/// <summary>
		/// <para>Query processor for ZoneSeabed implementation of Zone.</para>
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{		
			/// <summary>
			/// Static and shared: GetConcreteSubtypeNames hands this same array to every caller, so
			/// writing into the returned array changes it for all processors.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { "Zone" };

			/// <summary>
			/// Nothing Zone-specific is set up; the metamodel goes straight to the named-item
			/// processor's constructor.
			/// </summary>
			public QueryProcessor(IModel metaModel) : 
				base(metaModel)
			{
			}
	
			/// <summary>
			/// Names Zone as the root entity of the queries this processor builds; it is the same
			/// name used for the Zone table reference in every filter method.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return "Zone"; }
			}

			/// <summary>
			/// Builds the condition for the AssociatedBlackOilFluid criterion against the Zone
			/// row's BlackOilFluidFK column. IS_NULL and IS_NOT_NULL need no parameter. EQUAL_TO,
			/// NOT_EQUAL_TO, IN and NOT_IN compare the column with an INTEGER parameter. Its value
			/// is the FK read from the related BlackOilFluidSeabedImpl's root part, which is
			/// created if missing. Any other operator returns null, and MakeQueryFromCriteria then
			/// answers false.
			/// </summary>
			protected IConditional GetAssociatedBlackOilFluid(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Aliases. The StyleCop rule SA1309 says not to start variables with underscore.
				IEntityDefinition zoneFK = Model.GetEntity("Zone");
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", zoneFK);
				IModel mmd = this.Model;

				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder index is parameterBindings.Count, taken before the Add on
					// the next line, so the placeholder and its bound value sit at the same
					// position. Example: with two bindings already present, the operand gets index
					// 2 and the FK value becomes element 2.
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					// ToImpl maps the BlackOilFluid in the criterion to its impl.
					// GetRootPart(EntityCreateOption.CreateIfMissing) makes a root part if none
					// exists, and then its integer FK is read. A value whose impl is another class
					// makes the cast throw.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					// For a set, all fluids become one int[] of FK values bound as a single
					// parameter. With no set, the singleton fluid's single FK value is bound
					// instead.
					if(criteria.AssociatedBlackOilFluid.SetConstraintValues != null) 
					{ 
						// SetConstraintValues must be an IList<BlackOilFluid>, or the cast below
						// throws InvalidCastException. Example: two fluids whose root parts hold
						// FK 4 and 9 yield ids {4, 9}, bound at the placeholder index.
						int[] ids = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}
				// NOT_IN builds its parameter exactly as IN does; only the operator given to the
				// predicate differs.
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("BlackOilFluidFK"), zoneFKTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.AssociatedBlackOilFluid.SetConstraintValues != null) 
					{ 
						int[] ids = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((BlackOilFluidSeabedImpl)ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}

				// Reached for any operator not tested above, including a null Operator, because
				// this method does not test for null first.
				return null;
			}

			/// <summary>
			/// Same pattern as GetAssociatedBlackOilFluid, but the column is CompositionalFluidFK
			/// and each related CompositionalFluid is resolved through CompositionalFluidSeabedImpl
			/// to its FK.
			/// </summary>
			protected IConditional GetAssociatedCompositionalFluid(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Aliases. The StyleCop rule SA1309 says not to start variables with underscore.
				IEntityDefinition zoneFK = Model.GetEntity("Zone");
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", zoneFK);
				IModel mmd = this.Model;

				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					// The value is appended right after the placeholder was created at the old
					// count, which keeps the index and the position aligned.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.AssociatedCompositionalFluid.SetConstraintValues != null) 
					{ 
						// An IList<CompositionalFluid> is required here; each element's root-part
						// FK fills the matching slot of ids, in list order.
						int[] ids = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.AssociatedCompositionalFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("CompositionalFluidFK"), zoneFKTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.AssociatedCompositionalFluid.SetConstraintValues != null) 
					{ 
						int[] ids = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.AssociatedCompositionalFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompositionalFluidSeabedImpl)ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}

				// Operators not handled above give null, and MakeQueryFromCriteria then returns
				// false.
				return null;
			}

			/// <summary>
			/// Same scheme again for the MFLFluidFK column, with MFLFluid values resolved through
			/// MFLFluidSeabedImpl.
			/// </summary>
			protected IConditional GetAssociatedMFLFluid(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Aliases. The StyleCop rule SA1309 says not to start variables with underscore.
				IEntityDefinition zoneFK = Model.GetEntity("Zone");
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", zoneFK);
				IModel mmd = this.Model;

				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.AssociatedMFLFluid.SetConstraintValues != null) 
					{ 
						// ids has one slot per element of SetConstraintValues, filled in list
						// order, and the whole array is bound as one parameter.
						int[] ids = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(((IList<MFLFluid>)criteria.AssociatedMFLFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("MFLFluidFK"), zoneFKTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.AssociatedMFLFluid.SetConstraintValues != null) 
					{ 
						int[] ids = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(((IList<MFLFluid>)criteria.AssociatedMFLFluid.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((MFLFluidSeabedImpl)ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}

				// A null here makes MakeQueryFromCriteria return false for the whole criteria
				// object.
				return null;
			}		
			
			protected override string[] GetConcreteSubtypeNames()
			{
				// Only Zone is listed as a concrete subtype, and the same shared array is returned
				// every time.
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Filters on the DefaultBottomDepth column, which is taken from the QueryEntity of the
			/// Zone table reference. Null tests pass the criterion's operator straight through with
			/// no parameter. The other operators handled here pair a DOUBLE placeholder at index
			/// parameterBindings.Count with either the whole double[] from SetConstraintValues or
			/// the single value.
			/// </summary>
			protected IConditional GetDefaultBottomDepth(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
				if (criteria.DefaultBottomDepth.Operator == PredicateOperator.IS_NULL || criteria.DefaultBottomDepth.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultBottomDepth"), zoneFKTable), criteria.DefaultBottomDepth.Operator);
					return predicate;
				}
				if (criteria.DefaultBottomDepth.Operator != PredicateOperator.BETWEEN && criteria.DefaultBottomDepth.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultBottomDepth"), zoneFKTable),
						criteria.DefaultBottomDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null)
					);
					// SetConstraintValues is cast straight to double[], so a set held in any other
					// collection type throws InvalidCastException. Example: EQUAL_TO with
					// singleton 1200.5 and three earlier bindings yields placeholder 3, with
					// 1200.5 bound at position 3.
					if (criteria.DefaultBottomDepth.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.DefaultBottomDepth.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DefaultBottomDepth.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Mirrors GetDefaultBottomDepth for the DefaultTopDepth column, with the same DOUBLE
			/// placeholder and the same direct double[] cast.
			/// </summary>
			protected IConditional GetDefaultTopDepth(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
				if (criteria.DefaultTopDepth.Operator == PredicateOperator.IS_NULL || criteria.DefaultTopDepth.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultTopDepth"), zoneFKTable), criteria.DefaultTopDepth.Operator);
					return predicate;
				}
				if (criteria.DefaultTopDepth.Operator != PredicateOperator.BETWEEN && criteria.DefaultTopDepth.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultTopDepth"), zoneFKTable),
						criteria.DefaultTopDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null)
					);
					if (criteria.DefaultTopDepth.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.DefaultTopDepth.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DefaultTopDepth.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			protected IConditional GetFluids(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Aliases. The StyleCop rule SA1309 says not to start variables with underscore.
				IEntityDefinition zoneFK = Model.GetEntity("Zone");
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", zoneFK);
				IModel mmd = this.Model;
				return null;
			}

			/// <summary>
			/// Material is compared as text: the placeholder is NVARCHAR, and each ZoneMaterial
			/// value is turned into a string by ZoneSeabedImpl.ConvertToString before binding.
			/// </summary>
			protected IConditional GetMaterial(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
				if (criteria.Material.Operator == PredicateOperator.IS_NULL || criteria.Material.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Material"), zoneFKTable), criteria.Material.Operator);
					return predicate;
				}
				if (criteria.Material.Operator != PredicateOperator.BETWEEN && criteria.Material.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Material"), zoneFKTable),
						criteria.Material.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, null)
					);
					if (criteria.Material.SetConstraintValues != null)
					{
						string[] convertedValues = new string[criteria.Material.SetConstraintValues.Count];
						// The set must be exactly a List<ZoneMaterial>, not just any IList. Each
						// converted string lands at the same index in convertedValues, which is
						// bound as one parameter.
						List<ZoneMaterial> actualValues = (List<ZoneMaterial>)criteria.Material.SetConstraintValues;
						for (int i = 0; i < criteria.Material.SetConstraintValues.Count; i++)
						{
							convertedValues[i] = ZoneSeabedImpl.ConvertToString(actualValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
					}
					else
					{
						// A lone value goes through the same conversion, so the set and single
						// forms bind matching strings.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ZoneSeabedImpl.ConvertToString(criteria.Material.SingletonConstraintValue))));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Filters on the NetworkFK column, built like the fluid filters. Null tests take no
			/// parameter. Comparison and membership tests bind the FK of the related
			/// NetworkSeabedImpl, or an int[] of such FKs for a set.
			/// </summary>
			protected IConditional GetNetwork(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Aliases. The StyleCop rule SA1309 says not to start variables with underscore.
				IEntityDefinition zoneFK = Model.GetEntity("Zone");
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", zoneFK);
				IModel mmd = this.Model;

				if (criteria.Network.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.IS_NULL);
				}
				if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.Network.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					return result;
				}
				if (criteria.Network.Operator == PredicateOperator.IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.Network.SetConstraintValues != null) 
					{ 
						// Requires an IList<Network>. Each Network's root part, created if
						// missing, supplies one FK to ids.
						int[] ids = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(((IList<Network>)criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}
				if (criteria.Network.Operator == PredicateOperator.NOT_IN)
				{
					IConditional result =
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFK.GetAttribute("NetworkFK"), zoneFKTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0)); 
					if(criteria.Network.SetConstraintValues != null) 
					{ 
						int[] ids = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; i++) 
						{
							ids[i] = ((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(((IList<Network>)criteria.Network.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids))); 
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((NetworkSeabedImpl)ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("FK")))); 
					}
					return result;
				}

				// A null here makes MakeQueryFromCriteria stop and return false before any later
				// criterion is looked at.
				return null;
			}

			/// <summary>
			/// Pressure uses the same DOUBLE scheme as the depth filters, including the direct cast
			/// of a set to double[].
			/// </summary>
			protected IConditional GetPressure(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
				if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Pressure"), zoneFKTable), criteria.Pressure.Operator);
					return predicate;
				}
				if (criteria.Pressure.Operator != PredicateOperator.BETWEEN && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Pressure"), zoneFKTable),
						criteria.Pressure.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null)
					);
					if (criteria.Pressure.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.Pressure.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Temperature follows the same DOUBLE scheme as Pressure and the depths. A
			/// NOT_EQUAL_TO 60 criterion on empty bindings gives placeholder 0, with 60 bound
			/// first.
			/// </summary>
			protected IConditional GetTemperature(ZoneAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
				if (criteria.Temperature.Operator == PredicateOperator.IS_NULL || criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Temperature"), zoneFKTable), criteria.Temperature.Operator);
					return predicate;
				}
				if (criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Temperature"), zoneFKTable),
						criteria.Temperature.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null)
					);
					if (criteria.Temperature.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.Temperature.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}
			
			/// <summary>
			/// The primary key is the single FK attribute of the Zone entity, read through the Zone
			/// table reference, so the returned array holds exactly one operand.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition zoneEntity = Model.GetEntity(@"Zone");
				return new IOperand[] 
				{
					StarfishQueryFactory.CreateAttributeOperand(zoneEntity.GetAttribute("FK"), GetSimpleTableReference("Zone", zoneEntity))
				};
			}

			/// <summary>
			/// Turns a Zone criteria object into conditions and bindings; the cast below throws for
			/// any other criteria type. Criteria are visited in a fixed order, and each filter uses
			/// parameterBindings.Count as its placeholder index, so that order fixes the binding
			/// positions. Example: Temperature EQUAL_TO 80 and Pressure EQUAL_TO 150 on empty
			/// bindings give Temperature index 0 and Pressure index 1.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				ZoneAccessor.QueryCriteria criteria = ((ZoneAccessor.QueryCriteria)xcriteria);
				bool result = true;


				// For the four numeric criteria, a condition is added only when an operator is
				// set, but the ordering is registered either way. A criterion that carries only an
				// Ordering therefore sorts without filtering.
				if (criteria.DefaultTopDepth != null)
				{
					if (criteria.DefaultTopDepth.Operator != null)
					{
						AddIfNonNull(conditions, GetDefaultTopDepth(criteria, parameterBindings));
					}
					ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultTopDepth"), zoneFKTable), criteria.DefaultTopDepth.Ordering, criteria.DefaultTopDepth.OrderRank);
				}
				if (criteria.DefaultBottomDepth != null)
				{
					if (criteria.DefaultBottomDepth.Operator != null)
					{
						AddIfNonNull(conditions, GetDefaultBottomDepth(criteria, parameterBindings));
					}
					ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("DefaultBottomDepth"), zoneFKTable), criteria.DefaultBottomDepth.Ordering, criteria.DefaultBottomDepth.OrderRank);
				}
				if (criteria.Temperature != null)
				{
					if (criteria.Temperature.Operator != null)
					{
						AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
					}
					ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Temperature"), zoneFKTable), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
				}
				if (criteria.Pressure != null)
				{
					if (criteria.Pressure.Operator != null)
					{
						AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
					}
					ISimpleTableReference zoneFKTable = GetSimpleTableReference("Zone", Model.GetEntity("Zone"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(zoneFKTable.QueryEntity.GetAttribute("Pressure"), zoneFKTable), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
				}
				if (criteria.Material != null)
				{
					if (criteria.Material.Operator != null)
					{
						AddIfNonNull(conditions, GetMaterial(criteria, parameterBindings));
					}
					// Material supports filtering only: any Ordering other than NotApplicableYet
					// throws NotImplementedException.
					if (criteria.Material.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				if (criteria.Network != null)
				{
					// Association criteria get no operator check: the filter method runs whenever
					// the criterion exists. A null result ends the whole translation with false,
					// which skips later criteria and the base call.
					IConditional queryPart = GetNetwork(criteria, parameterBindings);
					if (queryPart != null)
						AddIfNonNull(conditions, queryPart);
					else
						return false;
					// As with Material, ordering by Network is not supported and throws
					// NotImplementedException.
					if (criteria.Network.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				if (criteria.AssociatedBlackOilFluid != null)
				{
					IConditional queryPart = GetAssociatedBlackOilFluid(criteria, parameterBindings);
					if (queryPart != null)
						AddIfNonNull(conditions, queryPart);
					else
						return false;
					// Each fluid association follows the Network rule: a null condition returns
					// false, and any ordering other than NotApplicableYet throws.
					if (criteria.AssociatedBlackOilFluid.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				if (criteria.AssociatedCompositionalFluid != null)
				{
					IConditional queryPart = GetAssociatedCompositionalFluid(criteria, parameterBindings);
					if (queryPart != null)
						AddIfNonNull(conditions, queryPart);
					else
						return false;
					if (criteria.AssociatedCompositionalFluid.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				if (criteria.AssociatedMFLFluid != null)
				{
					IConditional queryPart = GetAssociatedMFLFluid(criteria, parameterBindings);
					if (queryPart != null)
						AddIfNonNull(conditions, queryPart);
					else
						return false;
					if (criteria.AssociatedMFLFluid.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				if (criteria.Fluids != null)
				{
					if (criteria.Fluids.Operator != null)
					{
						AddIfNonNull(conditions, GetFluids(criteria, parameterBindings));
					}
					// Ordering by Fluids is rejected the same way as ordering by the associations
					// above.
					if (criteria.Fluids.Ordering != Ordering.NotApplicableYet) { throw new NotImplementedException(); }
				}
				// The named-item processor then adds its own conditions to the same lists, so its
				// placeholders start after all the Zone bindings; its answer becomes this method's
				// result.
				result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the Zone entry in TableReferences is replaced by a new
				// simple table reference aliased Zone, overwriting any entry already under that
				// key.
				TableReferences["Zone"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Zone"), "Zone");		
				IEntityDefinition zoneEntity = Model.GetEntity("Zone");
				ISimpleTableReference zoneTable = GetSimpleTableReference("Zone", zoneEntity);
				return result;
			}
		}
		#endregion
	}
}
