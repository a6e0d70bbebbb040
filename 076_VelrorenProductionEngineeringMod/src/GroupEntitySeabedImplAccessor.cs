namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	/// <summary>
	/// <b>GroupEntitySeabedImplAccessor</b> is the
	/// implementation accessor for IImplGroupEntity mapped to the 
	/// <b>Seabed</b> data store.
	/// </summary>
	[System.ComponentModel.Description( "<b>GroupEntitySeabedImplAccessor</b> is the implementation accessor for IImplGroupEntity mapped to the Seabed data store." )]
	[ExcludeFromCodeCoverage]
	public class GroupEntitySeabedImplAccessor
		: ImplAccessor<IImplGroupEntity>
	{
		/// <summary>
		///  Private Constructor to ensure that it's only constructed
		///  on demand.
		/// </summary>
		/// <param name="dataSource">The <b>OdtDataSource</b> that we will
		///  retrieve the data from.</param>
		/// <param name="host">
		///  The <see cref="IDomainObjectHost"/> that will own all of this data.
		///  This is a generic interface to the more concrete domain 
		///  object management host.
		/// </param>
		/// <param name="associationService">
		///  If this accessor has relationship associations, then
		///  it will be aggregated in the association service and this
		///  service will permit generic access to them.
		/// </param>
		private GroupEntitySeabedImplAccessor( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
			Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService )
			: base( dataSource, host, associationService )
		{
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplGroupEntity>>( OnImplRemovingHandler );
		}

		private static StringDataModelType m_SeabedStringDataModelType = new StringDataModelType( "GroupEntity" );
		/// <summary>
		/// This overloaded version of Data Model Type of current table.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return m_SeabedStringDataModelType;
			}
		}

	 /// <summary>
	 ///  This method is for the purposes of aggregation testing.
	 ///  DO NOT use OnImplRemoving directly.
	 /// </summary>
	 internal bool OnImplRemovingTester( IImplGroupEntity impl )
	 {
		return this.OnImplRemoving( impl );
	 }

		/// <summary>
		/// Factory method used to instantiate the GroupEntitySeabedImplAccessor wrapper of the actual accessor.
		/// </summary>
		internal static GroupEntitySeabedImplAccessor Create( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
			Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService )
		{
			return new GroupEntitySeabedImplAccessor( dataSource, host, associationService );
		}

		/// <summary>
		/// Calls the PartName,Attribute linked list Generator Method.
		/// </summary>
		/// <returns>
		/// Returns The Part Name and Attribute Name for the Property Name passed as parameter.If Property is not found returns an empty string and empty string list. Defaults to Seabed Implementation.
		/// </returns>
		protected override bool GetPartAndAttributeForProperty( string propertyName,
			out string partName,
			out IList<string> attributeNames)
		{
			if("Id" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Id"};
				return true;
			}
			if("InsertUser" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"InsertUser"};
				return true;
			}
			if("InsertDate" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"InsertDate"};
				return true;
			}
			if("UpdateUser" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"UpdateUser"};
				return true;
			}
			if("UpdateDate" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"UpdateDate"};
				return true;
			}
			if("Name" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Name"};
				return true;
			}
			if("Category" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Category"};
				return true;
			}
			if("Operation" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Operation"};
				return true;
			}
			partName = string.Empty;
			attributeNames = new List<string>();
			return false;
		}

		/// <summary>
		/// This function returns query conditions and parameters for the current partName. Defaults to Seabed Implementation.
		/// </summary>
		/// <returns>
		/// Returns the AttributeConditions and SqlParameterValues matching the PartName supplied as parameter. Defaults to Seabed Implementation.
		/// </returns>
		protected override string[] GetPartConditionsAndParameters( string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplGroupEntity>.GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes )
		{
			IEntityDefinition tableEntity = metaModel.GetEntity( "GroupEntity" );
			ISimpleTableReference mainEntityTable = getSimpleTableReference( "t0", tableEntity );
			if ( string.IsNullOrEmpty( partName ) )
			{
				return new string[ 0 ];
			}
			else
			{
				return new string[ 0 ];
			}
		}
		private void OnImplRemovingHandler( object sender, ImplDeletingEventArgs<IImplGroupEntity> args )
		{
			GroupEntity facade = (GroupEntity)( this.Host.Admin.ToFacade<GroupEntity>( ((IDomainObjectImpl)args.Impl) ) );
			Accessor<GroupEntity, IImplGroupEntity> acc = (Accessor<GroupEntity, IImplGroupEntity>)(this.Host.Admin.GetFacadeAccessor( (IDomainObjectImpl)args.Impl ));
			if ( null != facade )
			{
				if( !acc.OnFacadeDeleting( facade ) )
				{
					args.SetCancelled();
				}
			}
		}

		/// <summary>
		/// Creates a new implementation instance whose properties are
		/// initialized from the given key value pairs.
		/// </summary>
		protected override IImplGroupEntity MakeNewImpl( object[] initValuePairs )
		{
			return new GroupEntitySeabedImpl( this.Cache, this, this.DataSource, initValuePairs );
		}

		/// <summary>
		/// Given an existing , register the a new entity facade
		/// instance in the facade cache of instances. The implementation properties must already be initialized.
		/// </summary>
		/// <param name="rootPart">
		/// The root part object that we will use to initialize the object.
		/// </param>
		protected override IImplGroupEntity MakeNewImpl( IDictionaryObjectEx rootPart )
			{
				IImplGroupEntity returnObject = new GroupEntitySeabedImpl( this.Cache, this, this.DataSource, (DataObject)rootPart );
				this.ImplCache.Register( returnObject );
				this.Host.Admin.ToFacade<GroupEntity>( ((IDomainObjectImpl)returnObject) );
		
				return returnObject;
			}
		/// <summary>
		/// This overloaded version of Query Processor.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}

		/// <summary>
		/// This method deletes the impl (and its phantom) from the data store.
		/// </summary>
		/// <param name="impl">
		/// specify the impl to be deleted
		/// </param>
		/// <returns>
		/// Specifies if the Deletion was successful or not
		/// </returns>
		public override bool DeleteImpl( IImplGroupEntity impl )
		{
			bool isDataStoreKeyGood = impl.IsGood;
			bool isSuccess = isDataStoreKeyGood && ( (GroupEntitySeabedImpl)impl ).Delete( );
			return isSuccess && base.DeleteImpl( impl );
		}

		/// <summary>
		/// A class that encapsulates details about processing a structured query into an ODT specific query.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor
			: AbstractQueryProcessor
		{
			/// <summary>
			/// Simple constructor.
			/// </summary>
			/// <param name="metaModel">
			/// The set of entity types that provide metadata for the query.
			/// </param>
			public QueryProcessor( IModel metaModel )
				: base( metaModel )
			{
			}

			/// <summary>
			/// Implements the RootEntityTypeName faceted method. 
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "GroupEntity";
				}
			}

			/// <summary>
			/// Implements the GetConcreteSubtypeNames faceted method. 
			/// </summary>
			protected override string[] GetConcreteSubtypeNames( )
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Implementation of the 'ConstraintType' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetConstraintType( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				IEntityDefinition entity = this.Model.GetEntity( "GroupEntity" );
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", entity );

				if ( criteria.ConstraintType.Operator == PredicateOperator.IS_NULL ||
					 criteria.ConstraintType.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "Category" ), table),
					criteria.ConstraintType.Operator );
				}
				else if ( criteria.ConstraintType.Operator != PredicateOperator.BETWEEN &&
					criteria.ConstraintType.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "Category" ), table),
						criteria.ConstraintType.Operator,
					StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));

					if ( criteria.ConstraintType.SetConstraintValues != null )
					{
						string [] valueItems = new string[criteria.ConstraintType.SetConstraintValues.Count];
						List<OptimizerConstraintTypes> itemsValues = (List<OptimizerConstraintTypes>)criteria.ConstraintType.SetConstraintValues;
						for ( int i = 0; i < criteria.ConstraintType.SetConstraintValues.Count; i++ )
						{
							valueItems[i] = GroupEntitySeabedImpl.ConvertToString(itemsValues[i]);
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( valueItems ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( GroupEntitySeabedImpl.ConvertToString(criteria.ConstraintType.SingletonConstraintValue) ) ) );
					}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'GroupItemIds' criteria.
			/// </summary>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			protected IConditional GetGroupItemIds( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{

				// Initialize entity type and table reference.
				IEntityDefinition entity = this.Model.GetEntity( "GroupEntity" );
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", entity );
				IModel model = this.Model;
				return null;
			}

			/// <summary>
			/// Implementation of the 'Id' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetId( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.Id.Operator == PredicateOperator.IS_NULL ||
					 criteria.Id.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "Id" ), table),
					criteria.Id.Operator );
				}
				else if ( criteria.Id.Operator != PredicateOperator.BETWEEN &&
					criteria.Id.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "Id" ), table),
						criteria.Id.Operator,
					StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "ExternalId" ));

					if ( criteria.Id.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (int[])criteria.Id.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Id.SingletonConstraintValue ) ) );
					}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'InsertDate' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetInsertDate( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.InsertDate.Operator == PredicateOperator.IS_NULL ||
					 criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "InsertDate" ), table),
					criteria.InsertDate.Operator );
				}
				else if ( criteria.InsertDate.Operator != PredicateOperator.BETWEEN &&
					criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "InsertDate" ), table),
						criteria.InsertDate.Operator,
					StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DATE, "UserInsertDate" ));

					if ( criteria.InsertDate.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (DateTime[])criteria.InsertDate.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertDate.SingletonConstraintValue ) ) );
					}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'InsertUser' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetInsertUser( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.InsertUser.Operator == PredicateOperator.IS_NULL ||
					 criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "InsertUser" ), table),
					criteria.InsertUser.Operator );
				}
				else if ( criteria.InsertUser.Operator != PredicateOperator.BETWEEN &&
					criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN )
				{
				if ( criteria.InsertUser.IsCaseInsensitive )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
							ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(
								table.QueryEntity.GetAttribute( "InsertUser" ), table)),
						criteria.InsertUser.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));

					if ( criteria.InsertUser.SetConstraintValues != null )
					{
						string[] itemsValues = new string[criteria.InsertUser.SetConstraintValues.Count];
						criteria.InsertUser.SetConstraintValues.CopyTo( itemsValues, 0 );
						for ( int i = 0; i < itemsValues.Length; i++ )
						{
							itemsValues[i] = itemsValues[i].ToUpper( );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( itemsValues  ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertUser.SingletonConstraintValue.ToUpper( ) ) ) );
					}
				}
				else
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "InsertUser" ), table),
						criteria.InsertUser.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));
					
					if ( criteria.InsertUser.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (string[])criteria.InsertUser.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertUser.SingletonConstraintValue ) ) );
					}
				}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'Name' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetName( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.Name.Operator == PredicateOperator.IS_NULL ||
					 criteria.Name.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "Name" ), table),
					criteria.Name.Operator );
				}
				else if ( criteria.Name.Operator != PredicateOperator.BETWEEN &&
					criteria.Name.Operator != PredicateOperator.NOT_BETWEEN )
				{
				if ( criteria.Name.IsCaseInsensitive )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
							ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(
								table.QueryEntity.GetAttribute( "Name" ), table)),
						criteria.Name.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));

					if ( criteria.Name.SetConstraintValues != null )
					{
						string[] itemsValues = new string[criteria.Name.SetConstraintValues.Count];
						criteria.Name.SetConstraintValues.CopyTo( itemsValues, 0 );
						for ( int i = 0; i < itemsValues.Length; i++ )
						{
							itemsValues[i] = itemsValues[i].ToUpper( );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( itemsValues  ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue.ToUpper( ) ) ) );
					}
				}
				else
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "Name" ), table),
						criteria.Name.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));
					
					if ( criteria.Name.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (string[])criteria.Name.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue ) ) );
					}
				}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'Operation' criteria.
			/// </summary>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			protected IConditional GetOperation( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize entity type and table reference.
				IEntityDefinition entity = this.Model.GetEntity( "GroupEntity" );
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", entity );
				IModel model = this.Model;
				if ( criteria.Operation.Operator == PredicateOperator.IS_NULL )
				{
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.IS_NULL );
				}
				else if ( criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL )
				{
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.IS_NOT_NULL );
				}
				else if ( criteria.Operation.Operator == PredicateOperator.EQUAL_TO )
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "ExternalId", (int)(0) ) );
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" ) ) ) );
					return condition;
				}
				else if ( criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO )
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "ExternalId", (int)(0) ) );
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" ) ) ) );
					return condition;
				}
				else if ( criteria.Operation.Operator == PredicateOperator.IN )
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "ExternalId", (int)(0) ) );
					if ( criteria.Operation.SetConstraintValues != null )
					{
						int[] internalIds = new int[ criteria.Operation.SetConstraintValues.Count ];
						for ( int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++ )
						{
							internalIds[i] = ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( ((IList<WellOptimizerOperation>)( criteria.Operation.SetConstraintValues ))[i] ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( internalIds ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" ) ) ) );
					}
					return condition;
				}
				else if ( criteria.Operation.Operator == PredicateOperator.NOT_IN )
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute( "Operation" ), table), PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "ExternalId", (int)(0) ) );
					if ( criteria.Operation.SetConstraintValues != null )
					{
						int[] internalIds = new int[ criteria.Operation.SetConstraintValues.Count ];
						for ( int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++ )
						{
							internalIds[i] = ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( ((IList<WellOptimizerOperation>)( criteria.Operation.SetConstraintValues ))[i] ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( internalIds ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( (WellOptimizerOperationSeabedImpl) this.ToImpl<WellOptimizerOperationSeabedImpl>( criteria.Operation.SingletonConstraintValue ) ).GetRootPart( EntityCreateOption.CreateIfNotExists ).GetInt( "Id" ) ) ) );
					}
					return condition;
				}
				return null;
			}

			/// <summary>
			/// Implementation of the 'UpdateDate' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetUpdateDate( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.UpdateDate.Operator == PredicateOperator.IS_NULL ||
					 criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "UpdateDate" ), table),
					criteria.UpdateDate.Operator );
				}
				else if ( criteria.UpdateDate.Operator != PredicateOperator.BETWEEN &&
					criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "UpdateDate" ), table),
						criteria.UpdateDate.Operator,
					StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DATE, "UserInsertDate" ));

					if ( criteria.UpdateDate.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (DateTime[])criteria.UpdateDate.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateDate.SingletonConstraintValue ) ) );
					}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implementation of the 'UpdateUser' criteria.
			/// </summary>
			/// <param name="criteria">
			/// Criteria is encapsulation for all query sources.
			/// </param>
			/// <param name="parameterBindings">
			/// Value to be bind in this query.
			/// </param>
			protected IConditional GetUpdateUser( GroupEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Initialize condition.
				IConditional condition = null;

				// Initialize entity type and table reference.
				ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );

				if ( criteria.UpdateUser.Operator == PredicateOperator.IS_NULL ||
					 criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						table.QueryEntity.GetAttribute( "UpdateUser" ), table),
					criteria.UpdateUser.Operator );
				}
				else if ( criteria.UpdateUser.Operator != PredicateOperator.BETWEEN &&
					criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN )
				{
				if ( criteria.UpdateUser.IsCaseInsensitive )
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
							ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(
								table.QueryEntity.GetAttribute( "UpdateUser" ), table)),
						criteria.UpdateUser.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));

					if ( criteria.UpdateUser.SetConstraintValues != null )
					{
						string[] itemsValues = new string[criteria.UpdateUser.SetConstraintValues.Count];
						criteria.UpdateUser.SetConstraintValues.CopyTo( itemsValues, 0 );
						for ( int i = 0; i < itemsValues.Length; i++ )
						{
							itemsValues[i] = itemsValues[i].ToUpper( );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( itemsValues  ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateUser.SingletonConstraintValue.ToUpper( ) ) ) );
					}
				}
				else
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							table.QueryEntity.GetAttribute( "UpdateUser" ), table),
						criteria.UpdateUser.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "PropertyType" ));
					
					if ( criteria.UpdateUser.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (string[])criteria.UpdateUser.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateUser.SingletonConstraintValue ) ) );
					}
				}
				return condition;			 
			}
				return condition;
			}

			/// <summary>
			/// Implements the GetPrimaryKeyAttributes method from AbstractQueryProcessor. This is
			/// presently used only in metamodel generation. Exposing function
			/// on <see cref="IStructuredModelQuerier" />
			/// requires this method to be implemented.
			/// </summary>
			/// <returns>
			/// The set of primary key operands.
			/// </returns>
			public override IOperand[] GetPrimaryKeyAttributes( )
			{
				IEntityDefinition tableEntity = Model.GetEntity( "GroupEntity" );
				return new IOperand[]
						   {
							   StarfishQueryFactory.CreateAttributeOperand( tableEntity.GetAttribute( "Id" ), GetSimpleTableReference( "t0", tableEntity )),
						   };
			}

			/// <summary>
			/// Implements the MakeQueryFromCriteria method from AbstractQueryProcessor.
			/// </summary>
			/// <param name="xcriteria">
			/// The criteria that will be used to generate the ODT queries.
			/// </param>
			/// <param name="conditions">
			/// List of conditions to be added into
			/// QueryObject.IModel query
			/// under part 'where'
			/// </param>
			/// <param name="parameterBindings">
			/// List of parameters to be added to the
			/// QueryObject.IModel.Root.WhereConditions.Conditions
			/// </param>
			/// <returns>
			/// True if some conditions were added to the clause, false if no conditions were added.
			/// </returns>
			public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				GroupEntityAccessor.QueryCriteria criteria = (GroupEntityAccessor.QueryCriteria)xcriteria;

				bool wasConditionAppended = true;
				if ( criteria.Id != null )
				{
					if ( criteria.Id.Operator != null )
					{
						AddIfNonNull( conditions, this.GetId( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "Id" ), table),
						criteria.Id.Ordering, criteria.Id.OrderRank );
				}
				if ( criteria.InsertUser != null )
				{
					if ( criteria.InsertUser.Operator != null )
					{
						AddIfNonNull( conditions, this.GetInsertUser( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "InsertUser" ), table),
						criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank );
				}
				if ( criteria.InsertDate != null )
				{
					if ( criteria.InsertDate.Operator != null )
					{
						AddIfNonNull( conditions, this.GetInsertDate( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "InsertDate" ), table),
						criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank );
				}
				if ( criteria.UpdateUser != null )
				{
					if ( criteria.UpdateUser.Operator != null )
					{
						AddIfNonNull( conditions, this.GetUpdateUser( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "UpdateUser" ), table),
						criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank );
				}
				if ( criteria.UpdateDate != null )
				{
					if ( criteria.UpdateDate.Operator != null )
					{
						AddIfNonNull( conditions, this.GetUpdateDate( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "UpdateDate" ), table),
						criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank );
				}
				if ( criteria.Name != null )
				{
					if ( criteria.Name.Operator != null )
					{
						AddIfNonNull( conditions, this.GetName( criteria, parameterBindings ) );
					}
					ISimpleTableReference table = this.GetSimpleTableReference( "t0", this.Model.GetEntity( "GroupEntity" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( table.QueryEntity.GetAttribute( "Name" ), table),
						criteria.Name.Ordering, criteria.Name.OrderRank );
				}
				if ( criteria.ConstraintType != null )
				{
					if ( criteria.ConstraintType.Operator != null )
					{
						AddIfNonNull( conditions, this.GetConstraintType( criteria, parameterBindings ) );
					}
					if ( criteria.ConstraintType.Ordering != Ordering.None )
					{
						throw new NotImplementedException(  );
					}
				}
				if ( criteria.Operation != null )
				{
					IConditional opCondition = this.GetOperation( criteria, parameterBindings );
					if ( null != opCondition )
					{
						AddIfNonNull( conditions, opCondition );
					}
					else
					{
					return false;
					}
					if ( criteria.Operation.Ordering != Ordering.None )
					{
						throw new NotImplementedException(  );
					}
				}
				if ( criteria.GroupItemIds != null )
				{
					if ( criteria.GroupItemIds.Operator != null )
					{
						AddIfNonNull( conditions, this.GetGroupItemIds( criteria, parameterBindings ) );
					}
					if ( criteria.GroupItemIds.Ordering != Ordering.None )
					{
						throw new NotImplementedException(  );
					}
				}
				TableReferences[ "t0" ] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("GroupEntity"), "t0");

				IEntityDefinition entity = this.Model.GetEntity( "GroupEntity" );
				ISimpleTableReference mainTable = this.GetSimpleTableReference( "t0", entity );

				return  wasConditionAppended;
			}
			/// <summary>Metadata information to implement the query.</summary>
			private static string[] ms_ConcreteSubtypeNames =
				new string[] { "GroupEntity" };
		}
	}
}
