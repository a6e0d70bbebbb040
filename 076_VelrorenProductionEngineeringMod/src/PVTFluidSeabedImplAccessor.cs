using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Model.StandardDomain 
{ 
    #region Accessor for type PVTFluidSeabedImpl
    /// <summary>
    ///     <b>PVTFluidSeabedImplAccessor</b> is the implementation accessor for <see cref="PVTFluidSeabedImpl"/>, which is the class
    ///     which implements the DOG class <see cref="PVTFluid"/>.
    /// </summary>
    /// 
    [Description("<b>PVTFluidSeabedImplAccessor</b> is the implementation accessor for IImplPVTFluid mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class PVTFluidSeabedImplAccessor 
        : ImplAccessor<IImplPVTFluid>, IAbstractEntityImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplFileBasedFluid>
    {

        //Prevents the class from being created by user code - class accessors should only be created by the
        //default data source.
        //Hides the parent's constructor.

        private PVTFluidSeabedImplAccessor([NotNull] OdtDataSource dataSource, [NotNull] IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) 
            : base(dataSource, host, associationService) 
        {
            ImplRemoving += OnImplRemoving;
        }

        /// <summary>
        /// Gets the StringDataModelType of this accessor instance
        /// </summary>
        protected override StringDataModelType DataModelType { get { return s_DataModelType; } }
        /// <summary>
        /// Stores the StringDataModelType for this accessor instance
        /// </summary>
        private static readonly StringDataModelType s_DataModelType = new StringDataModelType( @"PVTFluidSeabed" );

        internal bool InternalOnImplRemoving(IImplPVTFluid impl)
        {
            return OnImplRemoving(impl);
        }


        #region Serialization of part parameters

        /// <summary>
        /// Creates an instance of the current accessor type.
        /// </summary>
        /// <param name="dataSource">The data source holding this accessor.</param>
        /// <param name="host">The domain object host holding this accessor</param>
        /// <returns>A newly created accessor instance.</returns>
        /// <remarks>This method should not be called from outside the model infrastructure. In order to get an instance
        /// of the accessor for a particular entity type, get the accessor from an entity model factory.</remarks>
        internal static PVTFluidSeabedImplAccessor
            Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PVTFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion

        #region Overrides of ImplAccessor<PVTFluidSeabedImpl>

        /// <inheritdoc/>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <inheritdoc/>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <inheritdoc/>
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <inheritdoc/>
        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }



        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if(@"DURABLE_ID" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"DURABLE_ID"};  
                return true;
            }
            if(@"OWNING_DOMAIN_ID" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNING_DOMAIN_ID"};  
                return true;
            }
            if(@"OWNING_DOMAIN_CLASS" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNING_DOMAIN_CLASS"};  
                return true;
            }
            if(@"OWNING_COLLECTION_ROLE" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNING_COLLECTION_ROLE"};  
                return true;
            }
            if(@"OWNING_COLLECTION_KEY" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNING_COLLECTION_KEY"};  
                return true;
            }
            if(@"OWNING_COLLECTION_CLASS" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNING_COLLECTION_CLASS"};  
                return true;
            }
            if(@"OWNER_SERIAL_NO" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OWNER_SERIAL_NO"};  
                return true;
            }
            if(@"ISDELETED" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"ISDELETED"};  
                return true;
            }
            if(@"GOR" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"GOR"};  
                return true;
            }
            if(@"GOR_BASIS" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"GOR_BASIS"};  
                return true;
            }
            if(@"GLR" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"GLR"};  
                return true;
            }
            if(@"OIL_DENSITY" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"OIL_DENSITY"};  
                return true;
            }
            if(@"GAS_SPECIFIC_GRAVITY" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"GAS_SPECIFIC_GRAVITY"};  
                return true;
            }
            if(@"CgrcnName" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"COND_GAS_REL_COND_NAME"};  
                return true;
            }
            if(@"PlctnName" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"PHYSICAL_LOCATION_NAME"};  
                return true;
            }
            if(@"FLUID_TYPE" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"FLUID_TYPE"};  
                return true;
            }
            if(@"FLUID_COMPOSITION" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"FLUID_COMPOSITION"};  
                return true;
            }
            if(@"FLUID_SOURCE" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"FLUID_SOURCE"};  
                return true;
            }
            if(@"FLUID_LAST_TP" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"FLUID_LAST_TP"};  
                return true;
            }
            if(@"DISCONTINUITIES_USED" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"DISCONTINUITIES_USED"};  
                return true;
            }
            if(@"REGRESSION_DATA_USED" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"REGRESSION_DATA_USED"};  
                return true;
            }
            if(@"MODELNAME" == propertyName)
            {
                partName = null;
                attributeNames = new[]{@"MODELNAME"};  
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Constructs the sql conditions and parameters for a single part.
        /// </summary>
        ///
        /// <param name="partName">The name of the part to construct the sql for.</param>
        /// <param name="metaModel">The model hosting the query to be constructed.</param>
        /// <param name="queryFactory">A factory for sql queries.</param>
        /// <param name="getSimpleTableReference">no doc.</param>
        /// <param name="tableReferences">The collection of table references that this condition and parameter set will
        /// be appended to. May be increased by this method.</param>
        /// <param name="parameterBindings">The collection of parameters that this condition and parameter set will be
        /// appended to. May be increased by this method.</param>
        /// <param name="conditions">The collection of conditionals that this condition and parameter set will
        /// be appended to. May be increased by this method.</param>
        /// <param name="joins">The collection of joins that this condition and parameter set will
        /// be appended to. May be increased by this method.</param>
        /// <param name="otherAttributes">The optional other attributes that needs to be fetched on query.</param>
        /// <returns>An array of strings whose first element is the table name qualifier, and whose subsequent members are the conditionals appropriate
        /// to the part, with the ? character for parameters AND the parameter list, substitutions for the ?).</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
                                                                   GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
                                                                   IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
                                                                   IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var rootEntity = metaModel.GetEntity(@"PVTFluidSeabed");
            var rootOpr = getSimpleTableReference(@"root", rootEntity);

            // No special manufacture required to get attributes from the root table/entity
            if(string.IsNullOrEmpty(partName))
            {
                return new string[]
                           {
                           };
            }

            return new string[]
                       {
                       };
        }




        
        /// <inheritdoc/>
        bool IAbstractEntityImplAccessor<IImplFileBasedFluid>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <inheritdoc/>
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <inheritdoc/>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <inheritdoc/>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }




        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplPVTFluid> e)
        {
            
            var fac = Host.Admin.ToFacade<PVTFluid>( e.Impl );
            var acc = (Accessor< PVTFluid, IImplPVTFluid >)Host.Admin.GetFacadeAccessor( e.Impl );
        
            if(fac != null)
            {
                 if(!acc.OnFacadeDeleting(fac))
                    e.SetCancelled();
            }
        }

        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        protected override IImplPVTFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new PVTFluidSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);

            ImplCache.Register(impl);

            Host.Admin.ToFacade<PVTFluid>( impl );

            return impl;  
        }

        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        protected override IImplPVTFluid MakeNewImpl(object[] initValuePairs)
        {
            return new PVTFluidSeabedImpl( Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #endregion


        #region Overrides of ImplAccessor<IImplPVTFluid>

        /// <inheritdoc cref="ImplAccessor{T}.DeleteImpl(IDomainObjectImpl)" />
        public override bool DeleteImpl( IImplPVTFluid impl )
        {
            return impl.IsGood && ((PVTFluidSeabedImpl)impl).Delete() && base.DeleteImpl( impl );
        }

        #endregion

        

        #region Query Processor

        /// <summary>Provides query construction services for instances of PVTFluidSeabedImpl.</summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : FileBasedFluidSeabedImplAccessor.QueryProcessor
        {
            static string[] ms_ConcreteSubtypeNames = new[]{"PVTFluidSeabed"};

            /// <summary>Constructor</summary>
            /// <param name="metaModel">(no doc)</param>
            public QueryProcessor(IModel metaModel) : base(metaModel) {}

            /// <inheritdoc/>
            protected override string RootEntityTypeName { get { return "PVTFluidSeabed"; } }

            /// <inheritdoc/>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <inheritdoc/>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity( @"PVTFluidSeabed" );
                return new[]
                           {
                               StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( @"DURABLE_ID" ), GetSimpleTableReference( @"root", entity ) )
                           };
            }

            /// <inheritdoc/>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                var criteria = ( PVTFluidAccessor.QueryCriteria )xcriteria;

                var ret = true;
                ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                TableReferences[@"root"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"PVTFluidSeabed"), @"root");

                var entity = Model.GetEntity( @"PVTFluidSeabed" );
                    var opr = GetSimpleTableReference( @"root", entity );



                return ret;
            


            }
        }

        #endregion

    }

    #endregion
}
