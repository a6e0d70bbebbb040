using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Common.Diagnostics;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Defines the Seabed implementation accessor for the IImplNetworkSimOperation interface.
	/// </summary>
	[Description("<b>NetworkSimOperationSeabedImplAccessor</b> is the implementation accessor for IImplNetworkSimOperation mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class NetworkSimOperationSeabedImplAccessor
		: ImplAccessor<IImplNetworkSimOperation>
		, IAbstractEntityImplAccessor<IImplOperation>
		, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructors
		private NetworkSimOperationSeabedImplAccessor( 
			OdtDataSource dataSource
			, IDomainObjectHost host
			, IDomainObjectAssociationService<AbstractDOGObject> associationService
			)
			: base( dataSource, host, associationService)
		{

			ImplRemoving += AccessorImpl_ImplRemoving;
		}
	
		#endregion Constructors
		#region ImplDelegate Overrides

		/// <summary>
		/// Defines the DataModelType property.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return ms_NetworkSimOperationType; } }

		#endregion ImplDelegate Overrides
		#region Public Methods
        #region IImplAccessor Methods

        #endregion IImplAccessor Methods
        #region IImpl methods

        #endregion IImpl methods

        #region IContainedImpl methods

        #endregion IContainedImpl methods
		#endregion Public Methods
		#region Internal Methods
		/// <summary>
		/// Disable warning about ExcludeFromCodeCoverageAttribute usage
		/// [start]
		/// </summary>
		[SuppressMessage("Microsoft.Usage", 
                         "CA2207:InitializeValueTypeStaticFieldsInline", 
						 Justification="Preexisting code")]
		/// <summary>
		/// [end]
		/// </summary>
		static StringDataModelType ms_NetworkSimOperationType = new StringDataModelType( "NetworkSimOperation" );

		/// <summary>
		/// Notifies the base accessor that the given impl is being removed.
		/// </summary>
		/// <param name="impl">The impl being removed.</param>
		internal bool OnImplRemoving( 
			IImplNetworkSimOperation impl
			)
		{
			return base.OnImplRemoving( impl );
		}//end IImplRemoving

		/// <summary>
		/// Constructor for this type.  Use this to keep the implementation type private except
		/// to internal classes.
		/// </summary>
		/// <param name="dataSource">The data source of the impls</param>
		/// <param name="host">The host where the impl is visible</param>
		/// <param name="associationService">The association services</param>
		internal static NetworkSimOperationSeabedImplAccessor Create(
			OdtDataSource dataSource
			, IDomainObjectHost host
			, IDomainObjectAssociationService<AbstractDOGObject> associationService
			)
		{
			return new NetworkSimOperationSeabedImplAccessor( dataSource, host, associationService );
		}//end Construct
		#endregion Internal Methods

		#region Protected Methods
		///<Note>
		/// <summary>
		/// This method returns the part name and attribute name corresponding to the given property.
		/// </summary>
		/// <param name="propertyName">The name of the property to map to relational concepts.</param>
		/// <param name="partName">On success, returns the corresponding part name. Otherwise, returns null.</param>
		/// <param name="attributeNames">On success, returns the corresponding attribute names. Otherwise, returns null.</param>
		/// <returns>True if valid part and attribute was found. Otherwise, false.</returns>
		/// </Note>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames  )
		{
			if( @"UseSurfaceBoundaryConditions" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"USE_SURFACE_BOUNDARY_CONDITIONS" };
				return true;
			}
			if( @"OperationName" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"OPERATION_NAME" };
				return true;
			}
			if( @"OperatorCode" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"OPERATOR_CODE" };
				return true;
			}
			if( @"RecordedDate" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"RECORDED_DATE" };
				return true;
			}
			if( @"Workoverflag" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"WORKOVERFLAG" };
				return true;
			}
			if( @"OperationType" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"OPERATION_TYPE" };
				return true;
			}
			if( @"Operation" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"OPERATION_ID" };
				return true;
			}
			if( @"ModelItem" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"MODELITEM_ID" };
				return true;
			}
			if( @"ReactionType" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"REACTION_TYPE" };
				return true;
			}
			if( @"ParameterValue" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"PARM_VALUE" };
				return true;
			}
			if( @"ValidationStringDependentAttributes" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"VALIDATION_STRING_DEPENDENT_ATTRIBUTES" };
				return true;
			}
			if( @"Project" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"PROJECT_ID" };
				return true;
			}
			if( @"Revision" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"REVISION_ID" };
				return true;
			}
			if( @"DbObjectVersionStamp" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"DB_OBJECT_VERSION_STAMP" };
				return true;
			}
			if( @"UpName" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"UPNAME" };
				return true;
			}
			if( @"XmlClob" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"XMLCLOB" };
				return true;
			}
			if( @"Id" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"ID" };
				return true;
			}
			if( @"Locked" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"LOCKED" };
				return true;
			}
			if( @"DomainObjectString" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"DOMAIN_OBJECT_STRING" };
				return true;
			}
			if( @"Name" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"NAME" };
				return true;
			}
			if( @"CreatedBy" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { @"CREATED_BY" };
				return true;
			}
			return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
		}

		/// <summary>
		/// This method returns the part conditions and parameters corresponding to the given part name.
		/// unreferenced formal parameters disabled as they preserve non-member auto-gen interface
		/// uniformity across entity classes.
		/// </summary>
		/// <param name="partName">The part name with which to find corresponding conditions and parameters.</param>
		/// <param name="metaModel">The metamodel to use in generating conditions and parameters.</param>
		/// <param name="queryFactory">The query factory to use in generating conditions and parameters.</param>
		/// <param name="getSimpleTableReference">The factory method for table references.</param>
		/// <param name="tableReferences">The table references output by this method.</param>
		/// <param name="parameterBindings">The parameter bindings output by this method.</param>
		/// <param name="conditions">The conditions output by this method.</param>
		/// <param name="joins">The joins output by this method.</param>
		/// <param name="otherAttributes">The other attributes output by this method.</param>
		/// <returns>The attribute names of the part; empty for this entity.</returns>
		protected override string[] GetPartConditionsAndParameters( 
			string partName,
			IModel metaModel, 
			IStructuredQueryFactory queryFactory, 
			GetSimpleTableReference getSimpleTableReference, 
			IDictionary<string, ISimpleTableReference> tableReferences, 
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions, 
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes
			)
		{
			IEntityDefinition entity_NetworkSimOperation = metaModel.GetEntity( @"NetworkSimOperation" );
			ISimpleTableReference table_NetworkSimOperationOPERATION = getSimpleTableReference( @"OPERATION", entity_NetworkSimOperation );
			return new string[]{};
		}//end GetPartConditionsAndParameters
		#endregion	   Protected Methods

		#region Explicit Interface
        /// <summary>
        /// Tests to see if an impl is currently known.
        /// </summary>
        /// <param name="key">The impl instance id to test.</param>
        /// <returns>True if the instance is currently known.</returns>
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId key)
        {
            return this.HasImpl(key);
        }

        /// <summary>
        /// Tests to see if an impl is currently known.
        /// </summary>
        /// <param name="key">The impl instance id to test.</param>
        /// <returns>True if the instance is currently known.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
        {
            return this.HasImpl(key);
        }


		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}

		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}
		#endregion Explicit Interface

		#region Accessor Event Handlers
		/// <summary>
		/// Default implementation handler for handling the ImplRemoving event.
		/// </summary>
		/// <param name="sender">Sender of ImplRemoving events.</param>
		/// <param name="e">Event delegate for the impl removing event.</param>
		private void AccessorImpl_ImplRemoving( object sender, ImplDeletingEventArgs<IImplNetworkSimOperation> e )
		{
			NetworkSimOperation facade = Host.Admin.ToFacade<NetworkSimOperation>( e.Impl );
			Accessor<NetworkSimOperation, IImplNetworkSimOperation> accessor = (Accessor<NetworkSimOperation, IImplNetworkSimOperation>)Host.Admin.GetFacadeAccessor( e.Impl );
			if(facade != null && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}
		}
		#endregion

		#region Internal Class QueryProcessor
		/// <summary>
		/// Disable warning about ExcludeFromCodeCoverageAttribute usage
		/// [start]
		/// </summary>
		[SuppressMessage("Microsoft.Usage", 
                         "CA2210:AssembliesShouldHaveValidStrongNames", 
						 Justification="Code generation limitation")]
		/// <summary>
		/// [end]
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
		{
			#region Constants
			/// <summary>
			/// Disable warning about ExcludeFromCodeCoverageAttribute usage
			/// [start]
			/// </summary>
			[SuppressMessage("Microsoft.Performance", 
							 "CA1819:PropertiesShouldNotReturnArrays", 
							 Justification="Preexisting code")]
			/// <summary>
			/// [end]
			/// </summary>
			static string[] ms_ConcreteSubtypeNames = { @"NetworkSimOperation" };
			#endregion Constructors
			#region Constructors
			/// <summary>
			/// Constructor for this type.
			/// </summary>
			[SuppressMessage("Microsoft.Design", 
							 "CA1062:ValidateArgumentsOfPublicMethods", 
							 Justification="Generated Code clean up defect")]
            public QueryProcessor( IModel metaModel )
				: base( metaModel )
			{}//end(constructor)
			#endregion Constructors
			#region Query Processing Methods
#pragma warning disable 0109

			/// <summary>
			/// Gets the name of the root entity type of the query.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return @"NetworkSimOperation"; }
			}//end(RootEntityTypeName)

			/// <summary>
			/// Disable warning about ExcludeFromCodeCoverageAttribute usage
			/// [start]
			/// </summary>
			[SuppressMessage("Microsoft.Design", 
							 "CA1024:UsePropertiesWhereAppropriate", 
							 Justification="Derived class restriction")]
			/// <summary>
			/// [end]
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}//end(GetConcreteSubtypeNames)


			/// <summary>
			/// Disable warning about ExcludeFromCodeCoverageAttribute usage
			/// [start]
			/// </summary>
			[SuppressMessage("Microsoft.Design", 
							 "CA1062:ValidateArgumentsOfPublicMethods", 
							 Justification="Generated Code clean up defect")]
			/// <summary>
			/// [end]
			/// </summary>
			protected IConditional GetUseSurfaceBoundaryConditions( NetworkSimOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference table_NetworkSimOperationOPERATION = GetSimpleTableReference( @"OPERATION", Model.GetEntity( @"NetworkSimOperation" ) );
				if( criteria.UseSurfaceBoundaryConditions.Operator == PredicateOperator.IS_NULL || criteria.UseSurfaceBoundaryConditions.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditional = StarfishQueryFactory.CreatePredicate(  StarfishQueryFactory.CreateAttributeOperand( table_NetworkSimOperationOPERATION.QueryEntity.GetAttribute( @"USE_SURFACE_BOUNDARY_CONDITIONS" ), table_NetworkSimOperationOPERATION ), criteria.UseSurfaceBoundaryConditions.Operator  );
					return conditional;
				}
				if( criteria.UseSurfaceBoundaryConditions.Operator == PredicateOperator.BETWEEN || criteria.UseSurfaceBoundaryConditions.Operator == PredicateOperator.NOT_BETWEEN )
				{//FGroups: between operators should have already been converted into two conditions so should not occur at this point.";
					return conditional;
				}
#pragma warning restore 0109
				conditional = StarfishQueryFactory.CreateBinaryPredicate(  StarfishQueryFactory.CreateAttributeOperand( table_NetworkSimOperationOPERATION.QueryEntity.GetAttribute( @"USE_SURFACE_BOUNDARY_CONDITIONS" ), table_NetworkSimOperationOPERATION ), criteria.UseSurfaceBoundaryConditions.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, @"UseSurfaceBoundaryConditions" ) );
				if(criteria.UseSurfaceBoundaryConditions.SetConstraintValues != null)
				{
					int[] USE_SURFACE_BOUNDARY_CONDITIONS = new int[criteria.UseSurfaceBoundaryConditions.SetConstraintValues.Count];
					System.Collections.Generic.List<bool> set = (System.Collections.Generic.List<bool>)criteria.UseSurfaceBoundaryConditions.SetConstraintValues;
					for( int i = 0; i < criteria.UseSurfaceBoundaryConditions.SetConstraintValues.Count ; i++ )
					{
					USE_SURFACE_BOUNDARY_CONDITIONS[i] = OperationSeabedImpl.ConvertToInt32Internal(set[i] );
					}
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( USE_SURFACE_BOUNDARY_CONDITIONS ) ) );
				}
				else
				{
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( OperationSeabedImpl.ConvertToInt32Internal(criteria.UseSurfaceBoundaryConditions.SingletonConstraintValue) ) ) );
				}
				return conditional;
			}



			/// <summary>
			/// Disable warning about ExcludeFromCodeCoverageAttribute usage
			/// [start]
			/// </summary>
			[SuppressMessage("Microsoft.Design", 
							 "CA1024:UsePropertiesWhereAppropriate", 
							 Justification="Derived class restriction")]
			/// <summary>
			/// [end]
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity( @"NetworkSimOperation" );
				ISimpleTableReference tbl = GetSimpleTableReference( @"OPERATION", entity );
				return new IOperand[]{ StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( @"ID" ), tbl ) };
			}//end(GetPrimaryKeyAttributes)


			/// <summary>
			/// Disable warning about ExcludeFromCodeCoverageAttribute usage
			/// [start]
			/// </summary>
			[SuppressMessage("Microsoft.Design", 
							 "CA1062:ValidateArgumentsOfPublicMethods", 
							 Justification="Generated Code clean up defect")]
			[SuppressMessage("Microsoft.Globalization", 
							 "CA1309:UseOrdinalStringComparison", 
							 Justification="Generated Code clean up defect")]
			/// <summary>
			/// [end]
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				NetworkSimOperationAccessor.QueryCriteria criteria = (NetworkSimOperationAccessor.QueryCriteria)xcriteria;
				// Disable warning about preprocessor directives
				// [start]
				bool isDerived = true;
				// [end]
				if( criteria.UseSurfaceBoundaryConditions != null)
				{
					if( criteria.UseSurfaceBoundaryConditions.Operator != null )
					{
					AddIfNonNull( conditions, GetUseSurfaceBoundaryConditions( criteria, parameterBindings ) );
					}
					ISimpleTableReference orderingTable = GetSimpleTableReference( @"OPERATION", Model.GetEntity( @"NetworkSimOperation" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( orderingTable.QueryEntity.GetAttribute( @"USE_SURFACE_BOUNDARY_CONDITIONS" ), orderingTable ), criteria.UseSurfaceBoundaryConditions.Ordering, criteria.UseSurfaceBoundaryConditions.OrderRank );
				}

			// Disable warning about preprocessor directives
			// [start]
				isDerived &= base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );
				TableReferences[@"OPERATION"] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( @"NetworkSimOperation" ), @"OPERATION" );
				IEntityDefinition entity_NetworkSimOperation = Model.GetEntity( @"NetworkSimOperation" );
				ISimpleTableReference table_NetworkSimOperationOPERATION = GetSimpleTableReference( @"OPERATION", entity_NetworkSimOperation );
				// [end]
				return isDerived;
			}//end(MakeQueryFromCriteria)
			#endregion Query Processing Methods
		}//end QueryProcessor
		#endregion	Internal Class QueryProcessor
		#region Template Model Interface

		#region Relational Mappings

        /// <summary>
        /// Disable warning about deadlock with using Attribute performance hint on property.
        /// [start]
        /// </summary>
        [SuppressMessage("Microsoft.Performance",
                         "CA1802:UseLiteralsWhereAppropriate",
                         Justification="Preexisting Code.")]
        /// <summary>
        /// [end]
        /// </summary>
		protected override IImplNetworkSimOperation MakeNewImpl(object[] initValuePairs)
		{
			return new NetworkSimOperationSeabedImpl(
				Cache, this, DataSource, initValuePairs);
		}//end MakeNewImpl
		
        /// <summary>
        /// Disable warning about deadlock with using Attribute performance hint on property.
        /// [start]
        /// </summary>
        [SuppressMessage("Microsoft.Performance",
                         "CA1802:UseLiteralsWhereAppropriate",
                         Justification = "Preexisting Code.")]
        /// <summary>
        /// [end]
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

         /// <summary>
         /// Disable warning about deadlock with using Attribute performance hint on property.
         /// [start]
         /// </summary>
         [SuppressMessage("Microsoft.Performance",
                          "CA1802:UseLiteralsWhereAppropriate",
                          Justification = "Preexisting Code.")]
         /// <summary>
         /// [end]
         /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }//end MakeNewImpl

        /// <summary>
        /// Disable warning about deadlock with using Attribute performance hint on property.
        /// [start]
        /// </summary>
        [SuppressMessage("Microsoft.Performance",
                         "CA1802:UseLiteralsWhereAppropriate",
                         Justification = "Preexisting Code.")]
        /// <summary>
        /// [end]
        /// </summary>
		protected override IImplNetworkSimOperation MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			IImplNetworkSimOperation impl = new NetworkSimOperationSeabedImpl(
				Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
			ImplCache.Register( impl );
			Host.Admin.ToFacade<NetworkSimOperation>( impl );
			return impl;
		}//end MakeNewImpl

		/// <summary>
		/// Disable warning about ExcludeFromCodeCoverageAttribute usage
		/// [start]
		/// </summary>
		[SuppressMessage("Microsoft.Design", 
						 "CA1062:ValidateArgumentsOfPublicMethods", 
						 Justification="Preexisting Code.")]
		/// <summary>
		/// [end]
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}//end MakeQueryProcessor
		#endregion Relational Mappings
		#region Persistence
		/// <summary>
		/// Disable warning about ExcludeFromCodeCoverageAttribute usage
		/// [start]
		/// </summary>
		[SuppressMessage("Microsoft.Design", 
						 "CA1062:ValidateArgumentsOfPublicMethods", 
						 Justification="Preexisting Code.")]
		/// <summary>
		/// [end]
		/// </summary>
		public override bool DeleteImpl( IImplNetworkSimOperation impl )
		{
			return impl.IsGood && ((NetworkSimOperationSeabedImpl)impl).Delete() && base.DeleteImpl( impl );
		}//end DeleteImpl
		#endregion Persistence
		#endregion Template Model Interface
	}//end NetworkSimOperationSeabedImplAccessor
}//end namespace
