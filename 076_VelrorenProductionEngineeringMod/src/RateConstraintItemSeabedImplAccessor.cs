/*
 * Maps the rate constraint item entity between domain facades and its stored rows. The accessor
 * creates, finds, deletes and removes implementation objects and translates facade property names
 * into stored attribute names, while the nested QueryProcessor turns a
 * RateConstraintItemAccessor.QueryCriteria into query conditions, positional parameter bindings
 * and ordering requests. Instances are built only through Create, and the constructor hooks the
 * ImplRemoving event so that the facade accessor can veto a removal. New impls built from a root
 * part are registered in the impl cache and then given a facade. A query runs the scalar criteria
 * first, then the two reference criteria, then the inherited named-item criteria, and finally
 * resets the root table reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Accessor for IImplRateConstraintItem that also serves as the named-item and model-item
	/// accessor through explicit interface members, each of which forwards to the typed member of
	/// the same name.
	/// </summary>
	[Description("<b>RateConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplRateConstraintItem mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class RateConstraintItemSeabedImplAccessor : ImplAccessor<IImplRateConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Built once from the entity name and shared by every instance; DataModelType hands back
		/// this same object each time.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType( RateConstraintItemConstants.EntityName );

		/// <summary>
		/// Private, so Create is the only way to get an instance. The subscription makes every
		/// ImplRemoving raise go through the (object, args) overload of
		/// OnRateConstraintItemSeabedImplRemoving; the delegate type picks that overload and not
		/// the bool-returning one of the same name.
		/// </summary>
		private RateConstraintItemSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService ) : base( dataSource, host, associationService )
		{
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplRateConstraintItem>>( OnRateConstraintItemSeabedImplRemoving );
		}

		protected override StringDataModelType DataModelType
		{
			get
			{
				return RateConstraintItemSeabedImplAccessor.ms_DataModelType;
			}
		}

		/// <summary>
		/// Takes the impl directly instead of event arguments and returns whatever the inherited
		/// OnImplRemoving returns, so callers get the base outcome without building an
		/// ImplDeletingEventArgs.
		/// </summary>
		internal bool OnRateConstraintItemSeabedImplRemoving( IImplRateConstraintItem rateConstraintItemImpl )
		{
			return this.OnImplRemoving( (IImplRateConstraintItem)rateConstraintItemImpl );
		}

		/// <summary>
		/// Factory used in place of the private constructor; each call returns a new accessor bound
		/// to the given data source, host and association service.
		/// </summary>
		internal static RateConstraintItemSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
		{
			return new RateConstraintItemSeabedImplAccessor( dataSource, host, associationService );
		}

		/// <summary>
		/// Model-item view of lookup; the typed GetImpl result is returned as is, relying on
		/// IImplRateConstraintItem converting implicitly to IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId itemId )
		{
			return this.GetImpl( itemId );
		}

		/// <summary>
		/// Named-item view of lookup, forwarding to the typed GetImpl in the same way.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl( DurableId itemId )
		{
			return this.GetImpl( itemId );
		}

		/// <summary>
		/// Resolves a facade property name to where it is stored. Every name recognised here is
		/// held on the root (partName null) in exactly one attribute. The checks run top to bottom
		/// and the first match wins. Most names map to themselves, but the four role names map to
		/// separate attribute constants: for example, OperationRole yields the single attribute
		/// OperationRoleAttrib. Any other name falls through to the base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
		{
			if( OilFlowRateConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ OilFlowRateConstants.KeyAttributeName };
				return true;
			}
			if( WaterFlowRateConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ WaterFlowRateConstants.KeyAttributeName };
				return true;
			}
			if( GasFlowRateConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ GasFlowRateConstants.KeyAttributeName };
				return true;
			}
			if( LiquidFlowRateConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ LiquidFlowRateConstants.KeyAttributeName };
				return true;
			}
			if( MassFlowRateConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ MassFlowRateConstants.KeyAttributeName };
				return true;
			}
			if( ConstraintNameConstants.KeyAttributeName == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ ConstraintNameConstants.KeyAttributeName };
				return true;
			}
			if( RateConstraintItemConstants.ConstraintNameAttrib == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.ConstraintNameAttrib };
				return true;
			}
			if( RateConstraintItemConstants.GasFlowRateAttrib == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.GasFlowRateAttrib };
				return true;
			}
			if( BackingAttributeConstants.ImplId == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ BackingAttributeConstants.ImplId };
				return true;
			}
			// The role names differ from their stored attribute names, so the attribute constant
			// is returned instead of the property name.
			if( RateConstraintItemConstants.BoundaryNodeRole == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.BoundaryNodeRoleAttrib };
				return true;
			}
			if( RateConstraintItemConstants.OperationRole == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.OperationRoleAttrib };
				return true;
			}
			if( RateConstraintItemConstants.BoundaryNodeTypeRole == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.BoundaryNodeTypeAttrib };
				return true;
			}
			if( RateConstraintItemConstants.OperationTypeRole == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.OperationTypeAttrib };
				return true;
			}
			if( RateConstraintItemConstants.OilFlowRateAttrib == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.OilFlowRateAttrib };
				return true;
			}
			if( RateConstraintItemConstants.WaterFlowRateAttrib == propertyName )
			{
				partName = null;
				attributeNames = new string[]{ RateConstraintItemConstants.WaterFlowRateAttrib };
				return true;
			}

			// Names not handled above, including inherited named-item properties, are resolved by
			// the base accessor, which also sets both out values.
			return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
		}

		/// <summary>
		/// Looks up the entity definition and asks the callback for the entity-reference table, but
		/// appends nothing to conditions, joins, bindings or other attributes and returns an empty
		/// array. A request for any part therefore adds no extra query conditions for this entity.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(
			string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplRateConstraintItem>.GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes )
		{
			IEntityDefinition entityDefinition = metaModel.GetEntity( RateConstraintItemConstants.EntityName );
			ISimpleTableReference tableReference = getSimpleTableReference( DomainObjectConstants.EntityReferenceName, entityDefinition );

			return new string[0];
		}

		/// <summary>
		/// Named-item existence check, answered by the typed HasImpl for the same id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl( DurableId itemId )
		{
			return this.HasImpl( itemId );
		}

		/// <summary>
		/// Model-item existence check, answered by the typed HasImpl for the same id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId itemId )
		{
			return this.HasImpl( itemId );
		}

		/// <summary>
		/// Veto hook for removal. The impl is turned into its facade and its facade accessor is
		/// fetched; the accessor is cast unconditionally, so a different accessor type throws
		/// InvalidCastException. If no facade is returned, the removal goes ahead. If a facade
		/// exists, OnFacadeDeleting decides, and a false result cancels the removal through the
		/// event arguments.
		/// </summary>
		private void OnRateConstraintItemSeabedImplRemoving( object sender, ImplDeletingEventArgs<IImplRateConstraintItem> e )
		{
			RateConstraintItem rateConstraintItem = this.Host.Admin.ToFacade<RateConstraintItem>( e.Impl );

			var accr = (Accessor<RateConstraintItem, IImplRateConstraintItem>)this.Host.Admin.GetFacadeAccessor( e.Impl );

			// The && short-circuit means OnFacadeDeleting is called only when a facade was found.
			if( ( rateConstraintItem != null ) && ( !accr.OnFacadeDeleting( rateConstraintItem ) ) )
			{
				e.SetCancelled();
			}
		}

		/// <summary>
		/// Named-item creation from a root part; the argument type selects the IDictionaryObjectEx
		/// overload, so the impl is registered and given a facade.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		/// <summary>
		/// Builds an impl from initial value pairs. Unlike the root-part overload, this one neither
		/// registers the impl in ImplCache nor creates its facade here.
		/// </summary>
		protected override IImplRateConstraintItem MakeNewImpl( object[] initValuePairs )
		{
			return new RateConstraintItemSeabedImpl( this.Cache, this, this.DataSource, initValuePairs );
		}

		/// <summary>
		/// Model-item creation from a root part, routed to the same registering overload as the
		/// named-item version.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		/// <summary>
		/// Wraps an existing root part, which must also be an IDictionaryObject or the cast throws
		/// InvalidCastException. The impl is registered in ImplCache before ToFacade is called, and
		/// the facade result is discarded because only its creation is wanted.
		/// </summary>
		protected override IImplRateConstraintItem MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			IImplRateConstraintItem retImpl = new RateConstraintItemSeabedImpl( this.Cache, this, this.DataSource, (IDictionaryObject)rootPart );
			this.ImplCache.Register( retImpl );
			this.Host.Admin.ToFacade<RateConstraintItem>( retImpl ); // Ensure that the facade object in the DOG is instantiated.
			return retImpl;
		}

		/// <summary>
		/// Each call yields a fresh QueryProcessor bound to the given meta model; no processor is
		/// kept between queries.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}

		/// <summary>
		/// Deletion takes three steps that stop at the first false. An impl whose IsGood is false
		/// is rejected at once. Otherwise the impl must be a RateConstraintItemSeabedImpl (any
		/// other type throws InvalidCastException), and it deletes its own stored data. Only when
		/// that succeeds does the base accessor finish the deletion. For example, if Delete returns
		/// false, base.DeleteImpl is never called and false is returned.
		/// </summary>
		public override bool DeleteImpl( IImplRateConstraintItem impl )
		{
			return impl.IsGood && ( (RateConstraintItemSeabedImpl)impl ).Delete() && base.DeleteImpl( impl );
		}

		/// <summary>
		/// Query translator for rate constraint items. It handles the six scalar attributes and the
		/// Operation and BoundaryNode references, and leaves the inherited named-item criteria to
		/// the base NamedItemSeabedImplAccessor.QueryProcessor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor( IModel metaModel ) : base( metaModel )
			{
			}

			/// <summary>
			/// Tells the base processor which entity is the query root.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return RateConstraintItemConstants.EntityName;
				}
			}

			/// <summary>
			/// Builds the condition for the BoundaryNode reference, which is stored as an
			/// entity-type column plus an ID column. IS_NULL matches when either column is null
			/// (OR), and IS_NOT_NULL needs both to be set (AND); neither binds a parameter. The
			/// equality and set operators compare only the ID column with the ImplId read from the
			/// referenced item's root part. Any other operator returns null, which
			/// MakeQueryFromCriteria turns into a false result.
			/// </summary>
			protected IConditional GetBoundaryNode( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IEntityDefinition rootEntityDefinition = this.Model.GetEntity( RateConstraintItemConstants.EntityName );
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, rootEntityDefinition );
				IModel metaModel = this.Model;

				if( criteria.BoundaryNode.Operator == PredicateOperator.IS_NULL )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeEntityType ), rootTableReference ),
							PredicateOperator.IS_NULL ), LogicalOperator.OR,
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
							PredicateOperator.IS_NULL ) );
					return retCondition;
				}
				else if( criteria.BoundaryNode.Operator == PredicateOperator.IS_NOT_NULL )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeEntityType ), rootTableReference ),
							PredicateOperator.IS_NOT_NULL ), LogicalOperator.AND,
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
							PredicateOperator.IS_NOT_NULL ) );
					return retCondition;
				}
				else if( criteria.BoundaryNode.Operator == PredicateOperator.EQUAL_TO )
				{
					IConditional retCondition;
					
					// The parameter index is taken from parameterBindings.Count before the
					// matching value is added, so operand and value line up. For example, with two
					// bindings already present, the operand refers to index 2 and the ImplId below
					// becomes element 2.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString , 0));
					// The singleton facade is converted to its NamedItemSeabedImpl, and its root
					// part is read with ReadAny to get the integer ImplId that the ID column
					// stores.
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								this.ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.BoundaryNode.Operator == PredicateOperator.NOT_EQUAL_TO )
				{
					IConditional retCondition;
					
					// Same as EQUAL_TO but negated; again only the ID column is compared, and
					// exactly one binding is added for the one operand.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								this.ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.BoundaryNode.Operator == PredicateOperator.IN )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					// With a set, all ImplIds go into one Int32 array bound as a single parameter.
					// For example, three boundary nodes produce a three-element array at the
					// operand's index. SetConstraintValues must be an IList<NamedItem>, or the
					// cast throws InvalidCastException.
					if( null != criteria.BoundaryNode.SetConstraintValues )
					{
						// The array is sized from the set's Count, so an empty set binds an empty
						// array.
						Int32[] valueArray = new Int32[criteria.BoundaryNode.SetConstraintValues.Count];

						for( int i=0; i<criteria.BoundaryNode.SetConstraintValues.Count; i++ )
							valueArray[i] = this.ToImpl<NamedItemSeabedImpl>( ( (IList<NamedItem>)criteria.BoundaryNode.SetConstraintValues )[i] ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId );
	
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											valueArray ) ) );
					}
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									this.ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.BoundaryNode.Operator == PredicateOperator.NOT_IN )
				{
					IConditional retCondition;
					
					// NOT_IN mirrors IN: the same single operand, and either an array of ImplIds
					// or the singleton's ImplId as the one binding.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.BoundaryNodeID ), rootTableReference ),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					if( null != criteria.BoundaryNode.SetConstraintValues )
					{
						Int32[] valueArray = new Int32[criteria.BoundaryNode.SetConstraintValues.Count];

						for( int i=0; i<criteria.BoundaryNode.SetConstraintValues.Count; i++ )
							valueArray[i] = this.ToImpl<NamedItemSeabedImpl>( ( (IList<NamedItem>)criteria.BoundaryNode.SetConstraintValues )[i] ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId );
	
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											valueArray ) ) );
					}
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									this.ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}

				return null;
			}

			/// <summary>
			/// Returns the shared static array, so every caller gets the same instance naming only
			/// this entity.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the condition for the ConstraintName string attribute. IS_NULL and
			/// IS_NOT_NULL pass the operator straight through with no binding. BETWEEN and
			/// NOT_BETWEEN leave the result null and bind nothing. Every other operator compares
			/// the column with one NVARCHAR parameter and adds exactly one binding, either the
			/// whole value set or the singleton.
			/// </summary>
			protected IConditional GetConstraintName( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.ConstraintName.Operator == PredicateOperator.IS_NULL ||
					criteria.ConstraintName.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( ConstraintNameConstants.KeyAttributeName ), rootTableReference ), criteria.ConstraintName.Operator );
					return retCondition;
				}
				else if( criteria.ConstraintName.Operator == PredicateOperator.BETWEEN ||
						 criteria.ConstraintName.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else if( criteria.ConstraintName.IsCaseInsensitive )
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
							ScalarFunctionType.UPPER,
							new IAttributeOperand[]{
								StarfishQueryFactory.CreateAttributeOperand(
									rootTableReference.QueryEntity.GetAttribute( ConstraintNameConstants.KeyAttributeName ), rootTableReference ) } ),
						criteria.ConstraintName.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "#" ) );
					if( null != criteria.ConstraintName.SetConstraintValues )
					{
						string[] valueArray = new string[criteria.ConstraintName.SetConstraintValues.Count];
						// The values are copied into a new array first, so upper-casing its
						// elements leaves the caller's collection unchanged.
						criteria.ConstraintName.SetConstraintValues.CopyTo( valueArray, 0 );
						for( int i=0; i<valueArray.Length; i++ )
							valueArray[i] = valueArray[i].ToUpper();
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											valueArray ) ) );
					}
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.ConstraintName.SingletonConstraintValue.ToUpper() ) ) );
				}
				else
				{
					// Case-sensitive path: the raw column is compared. A value set must really be
					// a string array, because the direct cast throws InvalidCastException for any
					// other collection type.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( ConstraintNameConstants.KeyAttributeName ), rootTableReference ),
						criteria.ConstraintName.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "#" ) );
					if( null != criteria.ConstraintName.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(String[])criteria.ConstraintName.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.ConstraintName.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// Builds the condition for the GasFlowRate double attribute. IS_NULL and IS_NOT_NULL
			/// need no binding, and BETWEEN and NOT_BETWEEN return null. Every other operator gets
			/// one DOUBLE parameter whose single binding is either the set, which must be a
			/// Double[], or the singleton value.
			/// </summary>
			protected IConditional GetGasFlowRate( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( GasFlowRateConstants.KeyAttributeName ), rootTableReference ), criteria.GasFlowRate.Operator );
					return retCondition;
				}
				else if( criteria.GasFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.GasFlowRate.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( GasFlowRateConstants.KeyAttributeName ), rootTableReference ),
						criteria.GasFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "d" ) );
					if( null != criteria.GasFlowRate.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(Double[])criteria.GasFlowRate.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.GasFlowRate.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// LiquidFlowRate works the same way as GasFlowRate against its own key attribute, with
			/// a DOUBLE parameter and one binding per operand.
			/// </summary>
			protected IConditional GetLiquidFlowRate( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( LiquidFlowRateConstants.KeyAttributeName ), rootTableReference ), criteria.LiquidFlowRate.Operator );
					return retCondition;
				}
				else if( criteria.LiquidFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.LiquidFlowRate.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( LiquidFlowRateConstants.KeyAttributeName ), rootTableReference ),
						criteria.LiquidFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "d" ) );
					if( null != criteria.LiquidFlowRate.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(Double[])criteria.LiquidFlowRate.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.LiquidFlowRate.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// MassFlowRate works the same way as GasFlowRate against its own key attribute, with a
			/// DOUBLE parameter and one binding per operand.
			/// </summary>
			protected IConditional GetMassFlowRate( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( MassFlowRateConstants.KeyAttributeName ), rootTableReference ), criteria.MassFlowRate.Operator );
					return retCondition;
				}
				else if( criteria.MassFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.MassFlowRate.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( MassFlowRateConstants.KeyAttributeName ), rootTableReference ),
						criteria.MassFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "d" ) );
					if( null != criteria.MassFlowRate.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(Double[])criteria.MassFlowRate.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.MassFlowRate.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// OilFlowRate works the same way as GasFlowRate against its own key attribute, with a
			/// DOUBLE parameter and one binding per operand.
			/// </summary>
			protected IConditional GetOilFlowRate( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.OilFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.OilFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( OilFlowRateConstants.KeyAttributeName ), rootTableReference ), criteria.OilFlowRate.Operator );
					return retCondition;
				}
				else if( criteria.OilFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.OilFlowRate.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( OilFlowRateConstants.KeyAttributeName ), rootTableReference ),
						criteria.OilFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "d" ) );
					if( null != criteria.OilFlowRate.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(Double[])criteria.OilFlowRate.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.OilFlowRate.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// Builds the condition for the Operation reference, stored as OperationEntityType plus
			/// OperationID. It follows the same scheme as GetBoundaryNode: OR of nulls for IS_NULL,
			/// AND of non-nulls for IS_NOT_NULL, and comparison of OperationID with ImplId values
			/// from OperationSeabedImpl for the other operators. Any other operator returns null.
			/// </summary>
			protected IConditional GetOperation( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IEntityDefinition rootEntityDefinition = this.Model.GetEntity( RateConstraintItemConstants.EntityName );
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, rootEntityDefinition );
				IModel metaModel = this.Model;

				if( criteria.Operation.Operator == PredicateOperator.IS_NULL )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationEntityType ), rootTableReference ),
							PredicateOperator.IS_NULL ), LogicalOperator.OR,
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
							PredicateOperator.IS_NULL ) );
					return retCondition;
				}
				else if( criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationEntityType ), rootTableReference ),
							PredicateOperator.IS_NOT_NULL ), LogicalOperator.AND,
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
							PredicateOperator.IS_NOT_NULL ) );
					return retCondition;
				}
				else if( criteria.Operation.Operator == PredicateOperator.EQUAL_TO )
				{
					IConditional retCondition;
					
					// The index is read before the ImplId is appended, so the operand refers to
					// the value added next.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString , 0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								this.ToImpl<OperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								this.ToImpl<OperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.Operation.Operator == PredicateOperator.IN )
				{
					IConditional retCondition;
					
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					// With a set, the values must be an IList<Operation>; each is converted to its
					// ImplId, and the whole array goes in as one binding.
					if( null != criteria.Operation.SetConstraintValues )
					{
						Int32[] valueArray = new Int32[criteria.Operation.SetConstraintValues.Count];

						for( int i=0; i<criteria.Operation.SetConstraintValues.Count; i++ )
							valueArray[i] = this.ToImpl<OperationSeabedImpl>( ( (IList<Operation>)criteria.Operation.SetConstraintValues )[i] ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId );
	
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											valueArray ) ) );
					}
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									this.ToImpl<OperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}
				else if( criteria.Operation.Operator == PredicateOperator.NOT_IN )
				{
					IConditional retCondition;
					
					// NOT_IN uses the same single operand and the same set-or-singleton binding as
					// IN above.
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootEntityDefinition.GetAttribute( RateConstraintItemConstants.OperationID ), rootTableReference ),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, ParameterType.DataValue.ClrNameString, 0 ) );
					if( null != criteria.Operation.SetConstraintValues )
					{
						Int32[] valueArray = new Int32[criteria.Operation.SetConstraintValues.Count];

						for( int i=0; i<criteria.Operation.SetConstraintValues.Count; i++ )
							valueArray[i] = this.ToImpl<OperationSeabedImpl>( ( (IList<Operation>)criteria.Operation.SetConstraintValues )[i] ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId );
	
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											valueArray ) ) );
					}
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									this.ToImpl<OperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ).GetRootPart( EntityCreateOption.ReadAny ).GetInt( BackingAttributeConstants.ImplId ) ) ) );
					return retCondition;
				}

				return null;
			}

			/// <summary>
			/// WaterFlowRate works the same way as GasFlowRate against its own key attribute, with
			/// a DOUBLE parameter and one binding per operand.
			/// </summary>
			protected IConditional GetWaterFlowRate( RateConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional retCondition = null;
				ISimpleTableReference rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( RateConstraintItemConstants.EntityName ) );

				if( criteria.WaterFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.WaterFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					retCondition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( WaterFlowRateConstants.KeyAttributeName ), rootTableReference ), criteria.WaterFlowRate.Operator );
					return retCondition;
				}
				else if( criteria.WaterFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.WaterFlowRate.Operator == PredicateOperator.NOT_BETWEEN )
				{
					// ... can't do this for extended classes
				}
				else
				{
					retCondition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							rootTableReference.QueryEntity.GetAttribute( WaterFlowRateConstants.KeyAttributeName ), rootTableReference ),
						criteria.WaterFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "d" ) );
					if( null != criteria.WaterFlowRate.SetConstraintValues )
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
											(Double[])criteria.WaterFlowRate.SetConstraintValues ) ) );
					else
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
										criteria.WaterFlowRate.SingletonConstraintValue ) ) );
				}

				return retCondition;
			}

			/// <summary>
			/// One-element list of concrete types, so queries are limited to this entity and
			/// include no subtypes.
			/// </summary>
			static private string[] ms_ConcreteSubtypeNames = new string[]{ RateConstraintItemConstants.EntityName };
		
			/// <summary>
			/// The primary key is the single ImplId attribute on the entity-reference table, which
			/// matches the column the reference criteria compare against.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition rootEntityDefinition = this.Model.GetEntity( RateConstraintItemConstants.EntityName );

				return new IOperand[]
				{
					StarfishQueryFactory.CreateAttributeOperand(
						rootEntityDefinition.GetAttribute( BackingAttributeConstants.ImplId ),
						this.GetSimpleTableReference(DomainObjectConstants.EntityReferenceName, rootEntityDefinition))
				};
			}
			
			/// <summary>
			/// Appends conditions and bindings for each criterion that is set. The argument must be
			/// a RateConstraintItemAccessor.QueryCriteria or the cast throws InvalidCastException.
			/// Each Get method adds exactly one binding per parameter operand, at the index it read
			/// from parameterBindings.Count, so bindings stay in step whatever order the criteria
			/// are processed in.
			/// </summary>
			public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				RateConstraintItemAccessor.QueryCriteria criteria = (RateConstraintItemAccessor.QueryCriteria)xcriteria;
				bool retBoolean = true;
				IEntityDefinition rootEntityDefinition;
				ISimpleTableReference rootTableReference;

				// A scalar criterion adds a condition only when its Operator is set. Its ordering
				// is requested in any case, so a criterion can be used for sorting alone.
				if( null != criteria.OilFlowRate )
				{
					if( null != criteria.OilFlowRate.Operator )
						this.AddIfNonNull( conditions, this.GetOilFlowRate( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					// Sort requests go through AddOrderingIfNotNone with the criterion's Ordering
					// and OrderRank.
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( OilFlowRateConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.OilFlowRate.Ordering, criteria.OilFlowRate.OrderRank );
				}

				if( null != criteria.WaterFlowRate )
				{
					if( null != criteria.WaterFlowRate.Operator )
						this.AddIfNonNull( conditions, this.GetWaterFlowRate( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( WaterFlowRateConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.WaterFlowRate.Ordering, criteria.WaterFlowRate.OrderRank );
				}

				if( null != criteria.GasFlowRate )
				{
					if( null != criteria.GasFlowRate.Operator )
						this.AddIfNonNull( conditions, this.GetGasFlowRate( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( GasFlowRateConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank );
				}

				if( null != criteria.LiquidFlowRate )
				{
					if( null != criteria.LiquidFlowRate.Operator )
						this.AddIfNonNull( conditions, this.GetLiquidFlowRate( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( LiquidFlowRateConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank );
				}

				if( null != criteria.MassFlowRate )
				{
					if( null != criteria.MassFlowRate.Operator )
						this.AddIfNonNull( conditions, this.GetMassFlowRate( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( MassFlowRateConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank );
				}

				if( null != criteria.ConstraintName )
				{
					if( null != criteria.ConstraintName.Operator )
						this.AddIfNonNull( conditions, this.GetConstraintName( criteria, parameterBindings ) );

					ISimpleTableReference queryTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ) );
					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(
							queryTableReference.QueryEntity.GetAttribute( ConstraintNameConstants.KeyAttributeName ),
							queryTableReference ),
						criteria.ConstraintName.Ordering, criteria.ConstraintName.OrderRank );
				}

				// Reference criteria are not gated on Operator. An unsupported operator makes
				// GetOperation return null, and the method returns false at once. Conditions and
				// bindings already appended for earlier criteria stay in the lists, and the base
				// criteria and the table-reference reset are skipped.
				if( null != criteria.Operation )
				{   
					IConditional condition = this.GetOperation(criteria, parameterBindings);
					if(condition != null)
						this.AddIfNonNull( conditions, condition);
					else
						return false;
					// Sorting by a reference is not supported, so any Ordering other than None
					// throws NotImplementedException after the condition has been added.
					if( Ordering.None != criteria.Operation.Ordering )
						throw new NotImplementedException();
				}
			
				// BoundaryNode follows the same rules as Operation: a null condition returns
				// false, and any ordering throws.
				if( null != criteria.BoundaryNode )
				{   
					IConditional condition = this.GetBoundaryNode(criteria, parameterBindings);
					if(condition != null)
						this.AddIfNonNull( conditions, condition);
					else
						return false;
					if( Ordering.None != criteria.BoundaryNode.Ordering )
						throw new NotImplementedException();
				}
			
				// The inherited named-item criteria are added after this entity's own, and the
				// base result becomes this method's result.
				retBoolean = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				#region Add to TableReferences
				// Runs after the base call and replaces any existing entry under the
				// entity-reference name with a fresh table reference for this entity.
				this.TableReferences[ DomainObjectConstants.EntityReferenceName ] = 
					AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
						this.Model.GetEntity( Velroren.Production.Engineering.Model.StandardDomain.RateConstraintItemConstants.EntityName ),
						DomainObjectConstants.EntityReferenceName );
				
				rootEntityDefinition = this.Model.GetEntity( RateConstraintItemConstants.EntityName );
				rootTableReference = this.GetSimpleTableReference( DomainObjectConstants.EntityReferenceName, rootEntityDefinition );
				#endregion
			
				return retBoolean;
			}
		}
	}
}
