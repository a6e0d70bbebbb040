namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ServiceModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using System.Collections.Generic;
    using IModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using INT1 = System.Int16;
    using INT2 = System.Int32;
    using INT4 = System.Int64;
    using INT8 = System.Int64;
    using UINT1 = System.Byte;
    using UINT2 = System.UInt16;
    using UINT4 = System.UInt32;
    using UINT8 = System.UInt64;
    using REAL4 = System.Single;
    using REAL8 = System.Double;
    using MASS = System.Double;
    using MOLE = System.Double;
    using MOLEP = System.Double;
    using LENGTH = System.Double;
    using AREA = System.Double;
    using VOLUME = System.Double;
    using TIME = System.Double;
    using HZ = System.Double;
    using PRESSURE = System.Double;
    using TEMPERATURE = System.Double;
    using DELTA_TEMPERATURE = System.Double;
    using DP_PRESS_TEMP = System.Double;
    using ENERGY = System.Double;
    using MASS_PER_MASS = System.Double;
    using MASS_PER_MOLE = System.Double;
    using MASS_PER_TIME = System.Double;
    using ACCELERATION = System.Double;
    using CONCENTRATION = System.Double;
    using MASS_PER_MASSP = System.Double;
    using POWER = System.Double;
    using MASS_PER_MASS2 = System.Double;
    using MASS_PER_MASS3 = System.Double;
    using MASS_PER_TIMEP = System.Double;
    using MASS_PER_TIME_HR = System.Double;
    using LENGTH_PER_TIME = System.Double;
    using PERMEABILITY = System.Double;
    using EXPFACTOR = System.Double;
    using LOGSCALE = System.Double;
    using SHEAR_RATE = System.Double;
    using SPECIFIC_ENERGY = System.Double;
    using SQN = System.Double;
    using STRAIN = System.Double;
    using SPECIFIC_GRAVITY = System.Double;
    using GRADABS_FRACTION = System.Double;
    using GRADABS_PRESSURE = System.Double;
    using CONCENTRATION_PART_PER_MASSP_M = System.Double;
    using CONCENTRATION_G_MASSP = System.Double;
    using CONCENTRATION_G_VOLUMEP = System.Double;
    using CONCENTRATION_KG_VOLUMEP = System.Double;
    using CONCENTRATION_LBM_VOLUMEP = System.Double;
    using CONCENTRATION_ETB_VOLUMEP = System.Double;
    using CONCENTRATION_PPM_MASSP = System.Double;
    using CONCENTRATION_PPM_VOLUMEP = System.Double;
    using CONCENTRATION_KPPM_VOLUMEP = System.Double;
    using CONCENTRATION_PPG_VOLUMEP = System.Double;
    using CONCENTRATION_NUM_PER_VOLUMEP = System.Double;
    using CONCENTRATION_MOLE_M = System.Double;
    using CONCENTRATION_MOLE_VOLUME = System.Double;
    using CONCENTRATION_MOLE_PART_PER_MASSP_M = System.Double;
    using CONCENTRATION_GRAIN_DENSITY = System.Double;
    using CONCENTRATION_N_USGF = System.Double;
    using MEDIUM_NOISE = System.Double;
    using DEVIATION = System.Double;
    using PLANE_ANGLE = System.Double;
    using CO2_EMISSION = System.Double;
    using CO2_INTENSITY = System.Double;

    /// <summary>
    /// <b>HydraulicFractureCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplHydraulicFractureCompletionModel mapped
    /// to the Seabed data store.
    /// </summary>
    [Description("<b>HydraulicFractureCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplHydraulicFractureCompletionModel mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class HydraulicFractureCompletionModelSeabedImplAccessor : ImplAccessor<IImplHydraulicFractureCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private HydraulicFractureCompletionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImpl_Removing;
        }

        /// <summary>
        /// Data model type of the objects handled by this accessor.
        /// </summary>
        protected override StringDataModelType DataModelType => ms_RealDataModelType;

        private readonly static StringDataModelType ms_RealDataModelType = new StringDataModelType("HydraulicFractureCompletionModel");

        /// <summary>
        /// This method is internal so that a specialized implementation may call it.
        /// </summary>
        /// <param name="impl"> impl member variable. </param>
        /// <returns>Returns true when the event handling succeeds.</returns>
        internal bool CallOnImplRemoving(IImplHydraulicFractureCompletionModel impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Static initializer of this class to be called by the <see cref="HydraulicFractureCompletionModelSeabedPersistenceFactory">Seabed persistence factory</see> when it is created.
        /// </summary>
        /// <param name="dataSource">[ref] dataSource member variable.</param>
        /// <param name="host">[ref] host member variable.</param>
        /// <param name="associationService">[ref] associationService member variable.</param>
        internal static HydraulicFractureCompletionModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new HydraulicFractureCompletionModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Interface method to retrieve an domain object implementation for updating by specifying an absolute durable Id.
        /// </summary>
        /// <param name="durableId">The value of the durable id, which can be null (or DurableId.Nil) to retrieve the implementation of the Root.</param>
        /// <returns>Returns an updatable implementation object that the user can typecast to <see cref="IImplModelItem"/> when durableId specifies a IModelItem or
        /// its subclass.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Interface method to retrieve an domain object implementation for updating by specifying an absolute durable Id.
        /// </summary>
        /// <param name="durableId">The value of the durable id, which can be null (or DurableId.Nil) to retrieve the implementation of the Root.</param>
        /// <returns>Returns an updatable implementation object that the user can typecast to <see cref="IImplCompletionModel"/> when durableId specifies a ICompletionModel or
        /// its subclass.</returns>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Given a property name, find the part name, attribute names 
        /// for this property
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <param name="partName">[out] Part Name</param>
        /// <param name="attributeNames">[out] Attribute names that this property is mapped to</param>
        /// <returns>Returns true if a part can be determined for this propertyName.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("FRACTURE_HALF_LENGTH" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FRACTURE_HALF_LENGTH" };
                return true;
            }

            if ("FRACTURE_PERMEABILITY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FRACTURE_PERMEABILITY" };
                return true;
            }

            if ("FRACTURE_WIDTH" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FRACTURE_WIDTH" };
                return true;
            }

            if ("GAS_OIL_RATIO" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "GAS_OIL_RATIO" };
                return true;
            }

            if ("POROSITY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "POROSITY" };
                return true;
            }

            if ("RESERVOIR_PERMEABILITY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RESERVOIR_PERMEABILITY" };
                return true;
            }

            if ("RESERVOIR_RADIUS" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RESERVOIR_RADIUS" };
                return true;
            }

            if ("RESERVOIR_THICKNESS" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RESERVOIR_THICKNESS" };
                return true;
            }

            if ("TIME_OF_PROD" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TIME_OF_PROD" };
                return true;
            }

            if ("TOTAL_COMPRESSIBILITY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TOTAL_COMPRESSIBILITY" };
                return true;
            }

            if ("USETRANSIENT" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "USETRANSIENT" };
                return true;
            }

            if ("USEVOGEL" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "USEVOGEL" };
                return true;
            }

            if ("USEWATERCUT" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "USEWATERCUT" };
                return true;
            }

            if ("__RECORD_ID__" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "__RECORD_ID__" };
                return true;
            }

            if ("ÏñØτÖÙôπ¤ÜÞÑ±ñ¸ô©" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "KEY" };
                return true;
            }

            if ("ÐñÍåÉåÐÙÒÊßÇÕÙÈôç" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MODEL_KEY" };
                return true;
            }

            if ("ÕÎÒÃÕßÝÜÞÛÏÎÞÎ£·α" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MODEL_TYPE" };
                return true;
            }

            if ("ÐÉÑßßÎßãÊàØÕÐÍ¹" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "NAME" };
                return true;
            }

            if ("ORIGINALHOLDER" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ORIGINALHOLDER" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Given a Part Name, recursively derive conditions, parameters (parameter bindings), and table joins
        /// required for this part, and add them to the existing conditions, parameterBindings, and joins.
        /// </summary>
        /// <param name="partName">Part Name</param>
        /// <param name="metaModel">Standard domain model</param>
        /// <param name="queryFactory">Used to construct conditionals</param>
        /// <param name="getSimpleTableReference">Delegate function getting the simple table reference - preserves
        /// standard and custom instance of query model.</param>
        /// <param name="tableReferences">tableReferences</param>
        /// <param name="parameterBindings">parameterBindings</param>
        /// <param name="conditions">conditions</param>
        /// <param name="joins">joins</param>
        /// <param name="otherAttributes">otherAttributes</param>
        /// <returns>Returns an array of strings. Each string is the attribute name.</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, System.Collections.Generic.IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
        {
            IEntityDefinition hydraulicFractureCompletionModelEntity = metaModel.GetEntity("HydraulicFractureCompletionModel");
            ISimpleTableReference mHydraulicFractureCompletionModel = getSimpleTableReference("Resolved", hydraulicFractureCompletionModelEntity);
            if (!String.IsNullOrEmpty(partName))
            {
                // for Seabed, there are no part real names, so ignore.
            }
            return new string[0];
        }

        /// <summary>
        /// Interface method to determine if there is implementation object for a durable Id.
        /// </summary>
        /// <param name="durableId">The durable Id.</param>
        /// <returns>Returns true only when there is an update-able implementation existing
        /// for the durableId.  This only works if the durableId identifies an instance of ModelItem or its subclass.</returns>
        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Interface method to determine if there is implementation object for a durable Id.
        /// </summary>
        /// <param name="durableId">The durable Id.</param>
        /// <returns>Returns true only when there is an update-able implementation existing
        /// for the durableId.  This only works if the durableId identifies an instance of ModelItem or its subclass.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Called when a publisher wants to remove implementation Impl object from the ImplAccessor.
        /// One use of this is to protect the object from deletion if its associated facade object is still outstanding.
        /// </summary>
        /// <param name="sender">The object that requests the removal.</param>
        /// <param name="e">The event arguments that describes the object being removed.</param>
        private void OnImpl_Removing(object sender, ImplDeletingEventArgs<IImplHydraulicFractureCompletionModel> e)
        {
            // If the Facade is still around, do not permit the implementation object to be released.
            HydraulicFractureCompletionModel facade = Host.Admin.ToFacade<HydraulicFractureCompletionModel>(e.Impl);
            Accessor<HydraulicFractureCompletionModel, IImplHydraulicFractureCompletionModel> facadeAccessor = (Accessor<HydraulicFractureCompletionModel, IImplHydraulicFractureCompletionModel>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != facade)
            {
                if (!facadeAccessor.OnFacadeDeleting(facade))
                {
                    e.SetCancelled();
                    return;
                }
            }
        }

        /// <summary>
        /// Interface method to make new implementation object of the ICompletionModel or its subclass.
        /// </summary>
        /// <param name="rootPart">The part that encompasses the entire domain object, typically the key part.</param>
        /// <returns>Returns a new implementation object that the user can typecast to IImplCompletionModel or its subclass.</returns>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Make a new implementation of HydraulicFractureCompletionModel type from its initialization value pairs.
        /// </summary>
        /// <returns>Returns a new impl object when it succeeds.</returns>
        protected override IImplHydraulicFractureCompletionModel MakeNewImpl(params object[] initValuePairs)
        {
            return new HydraulicFractureCompletionModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Interface method to make new implementation object of the IModelItem or its subclass.
        /// </summary>
        /// <param name="rootPart">The part that encompasses the entire domain object, typically the key part.</param>
        /// <returns>Returns a new implementation object that the user can typecast to IImplModelItem or its subclass.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Make a new domain object wrapping around the basic OPERA DBC object.
        /// </summary>
        /// <param name="rootPart">The part that encompasses the entire domain object, typically the key part.</param>
        /// <returns>Returns a new impl object when it succeeds.</returns>
        protected override IImplHydraulicFractureCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {
          IImplHydraulicFractureCompletionModel ret = new HydraulicFractureCompletionModelSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
          ImplCache.Register(ret);

          // When we make the new Impl, we will automatically also create the correct new Facade
          Host.Admin.ToFacade<HydraulicFractureCompletionModel>(ret);
          return ret;
        }

        /// <summary>
        /// Make the Seabed query processor.
        /// </summary>
        /// <param name="metaModel">The meta model.</param>
        /// <returns>Returns the QueryProcessor instance.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the implementation object from the data store and from this accessor.
        /// </summary>
        /// <param name="impl">Implementation object being deleted.</param>
        /// <returns>true if the deletion succeeded, false otherwise.</returns>
        public override bool DeleteImpl(IImplHydraulicFractureCompletionModel impl)
        {
            IImplHydraulicFractureCompletionModel fImpl = (IImplHydraulicFractureCompletionModel)impl;
            return fImpl.IsGood && ((HydraulicFractureCompletionModelSeabedImpl)fImpl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// <b>QueryProcessor</b> class is derived from the CompletionModelSeabedImplAccessor.QueryProcessor class for querying HydraulicFractureCompletionModel objects.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Constructor to initialize the metaModel member variable.
            /// </summary>
            /// <param name="metaModel">Initializes the metaModel member variable.</param>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Returns the name of the root entity type.
            /// </summary>
            protected override string RootEntityTypeName =>  "HydraulicFractureCompletionModel";

            /// <summary>
            /// Returns the concrete subtype names.
            /// </summary>
            /// <returns>Returns a list of concrete subtype names.</returns>
            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.FractureHalfLength"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.FractureHalfLength"/> property is found.</returns>
            protected IConditional GetFractureHalfLength(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.FractureHalfLength.Operator == PredicateOperator.IS_NULL || 
                 criteria.FractureHalfLength.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_HALF_LENGTH"), mHydraulicFractureCompletionModel), criteria.FractureHalfLength.Operator); 
                  return result;
              }

              if (! ( criteria.FractureHalfLength.Operator == PredicateOperator.BETWEEN ||
                     criteria.FractureHalfLength.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_HALF_LENGTH"), mHydraulicFractureCompletionModel), criteria.FractureHalfLength.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.FractureHalfLength.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.FractureHalfLength.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FractureHalfLength.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.FracturePermeability"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.FracturePermeability"/> property is found.</returns>
            protected IConditional GetFracturePermeability(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.FracturePermeability.Operator == PredicateOperator.IS_NULL || 
                 criteria.FracturePermeability.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_PERMEABILITY"), mHydraulicFractureCompletionModel), criteria.FracturePermeability.Operator); 
                  return result;
              }

              if (! ( criteria.FracturePermeability.Operator == PredicateOperator.BETWEEN ||
                     criteria.FracturePermeability.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_PERMEABILITY"), mHydraulicFractureCompletionModel), criteria.FracturePermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.FracturePermeability.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.FracturePermeability.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FracturePermeability.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.FractureWidth"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.FractureWidth"/> property is found.</returns>
            protected IConditional GetFractureWidth(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.FractureWidth.Operator == PredicateOperator.IS_NULL || 
                 criteria.FractureWidth.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_WIDTH"), mHydraulicFractureCompletionModel), criteria.FractureWidth.Operator); 
                  return result;
              }

              if (! ( criteria.FractureWidth.Operator == PredicateOperator.BETWEEN ||
                     criteria.FractureWidth.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_WIDTH"), mHydraulicFractureCompletionModel), criteria.FractureWidth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.FractureWidth.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.FractureWidth.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FractureWidth.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.IsGasModel"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.IsGasModel"/> property is found.</returns>
            protected IConditional GetIsGasModel(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.IsGasModel.Operator == PredicateOperator.IS_NULL || 
                 criteria.IsGasModel.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("GAS_OIL_RATIO"), mHydraulicFractureCompletionModel), criteria.IsGasModel.Operator); 
                  return result;
              }

              if (! ( criteria.IsGasModel.Operator == PredicateOperator.BETWEEN ||
                     criteria.IsGasModel.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("GAS_OIL_RATIO"), mHydraulicFractureCompletionModel), criteria.IsGasModel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "::UNITLESS"));


                if (criteria.IsGasModel.SetConstraintValues != null)
                {
                  // set comparison values                
				  // only Enum/bool types are passed in from model directly. For this, we must convert over to blob d,8 vector. 				   
				  int[] converted = new int[criteria.IsGasModel.SetConstraintValues.Count];
				  List<bool> xsetConstraintValues = (List<bool>)criteria.IsGasModel.SetConstraintValues;
				  for (int i = 0; i < criteria.IsGasModel.SetConstraintValues.Count; i++)
				  {				    
				    converted[i] = HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(xsetConstraintValues[i]);
				  }
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(converted)));
				  
                } // otherwise, just create the query expression with singleton values ..
                else
                {
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.IsGasModel.SingletonConstraintValue))));				
			    }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.Porosity"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.Porosity"/> property is found.</returns>
            protected IConditional GetPorosity(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.Porosity.Operator == PredicateOperator.IS_NULL || 
                 criteria.Porosity.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("POROSITY"), mHydraulicFractureCompletionModel), criteria.Porosity.Operator); 
                  return result;
              }

              if (! ( criteria.Porosity.Operator == PredicateOperator.BETWEEN ||
                     criteria.Porosity.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("POROSITY"), mHydraulicFractureCompletionModel), criteria.Porosity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.Porosity.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Porosity.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Porosity.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.ReservoirPermeability"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.ReservoirPermeability"/> property is found.</returns>
            protected IConditional GetReservoirPermeability(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.ReservoirPermeability.Operator == PredicateOperator.IS_NULL || 
                 criteria.ReservoirPermeability.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_PERMEABILITY"), mHydraulicFractureCompletionModel), criteria.ReservoirPermeability.Operator); 
                  return result;
              }

              if (! ( criteria.ReservoirPermeability.Operator == PredicateOperator.BETWEEN ||
                     criteria.ReservoirPermeability.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_PERMEABILITY"), mHydraulicFractureCompletionModel), criteria.ReservoirPermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.ReservoirPermeability.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirPermeability.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirPermeability.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.ReservoirRadius"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.ReservoirRadius"/> property is found.</returns>
            protected IConditional GetReservoirRadius(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.ReservoirRadius.Operator == PredicateOperator.IS_NULL || 
                 criteria.ReservoirRadius.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_RADIUS"), mHydraulicFractureCompletionModel), criteria.ReservoirRadius.Operator); 
                  return result;
              }

              if (! ( criteria.ReservoirRadius.Operator == PredicateOperator.BETWEEN ||
                     criteria.ReservoirRadius.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_RADIUS"), mHydraulicFractureCompletionModel), criteria.ReservoirRadius.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.ReservoirRadius.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirRadius.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirRadius.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.ReservoirThickness"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.ReservoirThickness"/> property is found.</returns>
            protected IConditional GetReservoirThickness(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.ReservoirThickness.Operator == PredicateOperator.IS_NULL || 
                 criteria.ReservoirThickness.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_THICKNESS"), mHydraulicFractureCompletionModel), criteria.ReservoirThickness.Operator); 
                  return result;
              }

              if (! ( criteria.ReservoirThickness.Operator == PredicateOperator.BETWEEN ||
                     criteria.ReservoirThickness.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_THICKNESS"), mHydraulicFractureCompletionModel), criteria.ReservoirThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.ReservoirThickness.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirThickness.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirThickness.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.Time"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.Time"/> property is found.</returns>
            protected IConditional GetTime(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.Time.Operator == PredicateOperator.IS_NULL || 
                 criteria.Time.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TIME_OF_PROD"), mHydraulicFractureCompletionModel), criteria.Time.Operator); 
                  return result;
              }

              if (! ( criteria.Time.Operator == PredicateOperator.BETWEEN ||
                     criteria.Time.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TIME_OF_PROD"), mHydraulicFractureCompletionModel), criteria.Time.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.Time.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Time.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Time.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.TotalCompressibility"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.TotalCompressibility"/> property is found.</returns>
            protected IConditional GetTotalCompressibility(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.TotalCompressibility.Operator == PredicateOperator.IS_NULL || 
                 criteria.TotalCompressibility.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TOTAL_COMPRESSIBILITY"), mHydraulicFractureCompletionModel), criteria.TotalCompressibility.Operator); 
                  return result;
              }

              if (! ( criteria.TotalCompressibility.Operator == PredicateOperator.BETWEEN ||
                     criteria.TotalCompressibility.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TOTAL_COMPRESSIBILITY"), mHydraulicFractureCompletionModel), criteria.TotalCompressibility.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "::LENGTH"));


                if (criteria.TotalCompressibility.SetConstraintValues != null)
                {
                  // set comparison values                
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TotalCompressibility.SetConstraintValues)));
                } // otherwise, just create the query expression with singleton values ..
                else
                {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TotalCompressibility.SingletonConstraintValue)));
                }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.UseTransientModel"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.UseTransientModel"/> property is found.</returns>
            protected IConditional GetUseTransientModel(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.UseTransientModel.Operator == PredicateOperator.IS_NULL || 
                 criteria.UseTransientModel.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USETRANSIENT"), mHydraulicFractureCompletionModel), criteria.UseTransientModel.Operator); 
                  return result;
              }

              if (! ( criteria.UseTransientModel.Operator == PredicateOperator.BETWEEN ||
                     criteria.UseTransientModel.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USETRANSIENT"), mHydraulicFractureCompletionModel), criteria.UseTransientModel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "::UNITLESS"));


                if (criteria.UseTransientModel.SetConstraintValues != null)
                {
                  // set comparison values                
				  // only Enum/bool types are passed in from model directly. For this, we must convert over to blob d,8 vector. 				   
				  int[] converted = new int[criteria.UseTransientModel.SetConstraintValues.Count];
				  List<bool> xsetConstraintValues = (List<bool>)criteria.UseTransientModel.SetConstraintValues;
				  for (int i = 0; i < criteria.UseTransientModel.SetConstraintValues.Count; i++)
				  {				    
				    converted[i] = HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(xsetConstraintValues[i]);
				  }
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(converted)));
				  
                } // otherwise, just create the query expression with singleton values ..
                else
                {
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseTransientModel.SingletonConstraintValue))));				
			    }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.UseVogelBelowBubblepoint"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.UseVogelBelowBubblepoint"/> property is found.</returns>
            protected IConditional GetUseVogelBelowBubblepoint(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NULL || 
                 criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEVOGEL"), mHydraulicFractureCompletionModel), criteria.UseVogelBelowBubblepoint.Operator); 
                  return result;
              }

              if (! ( criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.BETWEEN ||
                     criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEVOGEL"), mHydraulicFractureCompletionModel), criteria.UseVogelBelowBubblepoint.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "::UNITLESS"));


                if (criteria.UseVogelBelowBubblepoint.SetConstraintValues != null)
                {
                  // set comparison values                
				  // only Enum/bool types are passed in from model directly. For this, we must convert over to blob d,8 vector. 				   
				  int[] converted = new int[criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count];
				  List<bool> xsetConstraintValues = (List<bool>)criteria.UseVogelBelowBubblepoint.SetConstraintValues;
				  for (int i = 0; i < criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count; i++)
				  {				    
				    converted[i] = HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(xsetConstraintValues[i]);
				  }
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(converted)));
				  
                } // otherwise, just create the query expression with singleton values ..
                else
                {
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelBelowBubblepoint.SingletonConstraintValue))));				
			    }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets conditions for <see cref="HydraulicFractureCompletionModel.UseVogelWaterCutCorrection"/> (HydraulicFractureCompletionModel) property.
            /// </summary>
            /// <param name="criteria">QueryCriteria.</param>
            /// <param name="parameterBindings">List to contain the parameter bindings.</param>
            /// <returns>Returns a conditional object if conditions for <see cref="HydraulicFractureCompletionModel.UseVogelWaterCutCorrection"/> property is found.</returns>
            protected IConditional GetUseVogelWaterCutCorrection(HydraulicFractureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference mHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));


              if (criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NULL || 
                 criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NOT_NULL  )
              {
                  result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEWATERCUT"), mHydraulicFractureCompletionModel), criteria.UseVogelWaterCutCorrection.Operator); 
                  return result;
              }

              if (! ( criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.BETWEEN ||
                     criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.NOT_BETWEEN 
                    )
                 )
              { 
                result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEWATERCUT"), mHydraulicFractureCompletionModel), criteria.UseVogelWaterCutCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "::UNITLESS"));


                if (criteria.UseVogelWaterCutCorrection.SetConstraintValues != null)
                {
                  // set comparison values                
				  // only Enum/bool types are passed in from model directly. For this, we must convert over to blob d,8 vector. 				   
				  int[] converted = new int[criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count];
				  List<bool> xsetConstraintValues = (List<bool>)criteria.UseVogelWaterCutCorrection.SetConstraintValues;
				  for (int i = 0; i < criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count; i++)
				  {				    
				    converted[i] = HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(xsetConstraintValues[i]);
				  }
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(converted)));
				  
                } // otherwise, just create the query expression with singleton values ..
                else
                {
				  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HydraulicFractureCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelWaterCutCorrection.SingletonConstraintValue))));				
			    }

                return result;
              }
               return result;

            }

            /// <summary>
            /// Gets the primary key attributes.
            /// </summary>
            /// <returns>Returns an array of primary key attributes.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition hydraulicFractureCompletionModelEntity = Model.GetEntity("HydraulicFractureCompletionModel");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(hydraulicFractureCompletionModelEntity.GetAttribute("__RECORD_ID__"), GetSimpleTableReference("Resolved", hydraulicFractureCompletionModelEntity))};
            }

            /// <summary>
            /// Makes the Seabed query statement from the QueryCriteria.
            /// </summary>
            /// <param name="xcriteria">QueryCriteria.</param>
            /// <param name="conditions">List of IConditional's.</param>
            /// <param name="parameterBindings">Parameter bindings.</param>
            /// <returns>Returns true when the query statement is made.</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                HydraulicFractureCompletionModelAccessor.QueryCriteria criteria = (HydraulicFractureCompletionModelAccessor.QueryCriteria)xcriteria;

                bool recognized = true;

                {
                 if (criteria.FractureHalfLength != null)
                 {
                     if (criteria.FractureHalfLength.Operator != null)
                   {
                        AddIfNonNull(conditions, GetFractureHalfLength(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_HALF_LENGTH"), xmHydraulicFractureCompletionModel), criteria.FractureHalfLength.Ordering, criteria.FractureHalfLength.OrderRank);


                }
                 if (criteria.FracturePermeability != null)
                 {
                     if (criteria.FracturePermeability.Operator != null)
                   {
                        AddIfNonNull(conditions, GetFracturePermeability(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_PERMEABILITY"), xmHydraulicFractureCompletionModel), criteria.FracturePermeability.Ordering, criteria.FracturePermeability.OrderRank);


                }
                 if (criteria.FractureWidth != null)
                 {
                     if (criteria.FractureWidth.Operator != null)
                   {
                        AddIfNonNull(conditions, GetFractureWidth(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("FRACTURE_WIDTH"), xmHydraulicFractureCompletionModel), criteria.FractureWidth.Ordering, criteria.FractureWidth.OrderRank);


                }
                 if (criteria.IsGasModel != null)
                 {
                     if (criteria.IsGasModel.Operator != null)
                   {
                        AddIfNonNull(conditions, GetIsGasModel(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("GAS_OIL_RATIO"), xmHydraulicFractureCompletionModel), criteria.IsGasModel.Ordering, criteria.IsGasModel.OrderRank);


                }
                 if (criteria.Porosity != null)
                 {
                     if (criteria.Porosity.Operator != null)
                   {
                        AddIfNonNull(conditions, GetPorosity(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("POROSITY"), xmHydraulicFractureCompletionModel), criteria.Porosity.Ordering, criteria.Porosity.OrderRank);


                }
                 if (criteria.ReservoirPermeability != null)
                 {
                     if (criteria.ReservoirPermeability.Operator != null)
                   {
                        AddIfNonNull(conditions, GetReservoirPermeability(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_PERMEABILITY"), xmHydraulicFractureCompletionModel), criteria.ReservoirPermeability.Ordering, criteria.ReservoirPermeability.OrderRank);


                }
                 if (criteria.ReservoirRadius != null)
                 {
                     if (criteria.ReservoirRadius.Operator != null)
                   {
                        AddIfNonNull(conditions, GetReservoirRadius(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_RADIUS"), xmHydraulicFractureCompletionModel), criteria.ReservoirRadius.Ordering, criteria.ReservoirRadius.OrderRank);


                }
                 if (criteria.ReservoirThickness != null)
                 {
                     if (criteria.ReservoirThickness.Operator != null)
                   {
                        AddIfNonNull(conditions, GetReservoirThickness(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("RESERVOIR_THICKNESS"), xmHydraulicFractureCompletionModel), criteria.ReservoirThickness.Ordering, criteria.ReservoirThickness.OrderRank);


                }
                 if (criteria.Time != null)
                 {
                     if (criteria.Time.Operator != null)
                   {
                        AddIfNonNull(conditions, GetTime(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TIME_OF_PROD"), xmHydraulicFractureCompletionModel), criteria.Time.Ordering, criteria.Time.OrderRank);


                }
                 if (criteria.TotalCompressibility != null)
                 {
                     if (criteria.TotalCompressibility.Operator != null)
                   {
                        AddIfNonNull(conditions, GetTotalCompressibility(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("TOTAL_COMPRESSIBILITY"), xmHydraulicFractureCompletionModel), criteria.TotalCompressibility.Ordering, criteria.TotalCompressibility.OrderRank);


                }
                 if (criteria.UseTransientModel != null)
                 {
                     if (criteria.UseTransientModel.Operator != null)
                   {
                        AddIfNonNull(conditions, GetUseTransientModel(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USETRANSIENT"), xmHydraulicFractureCompletionModel), criteria.UseTransientModel.Ordering, criteria.UseTransientModel.OrderRank);


                }
                 if (criteria.UseVogelBelowBubblepoint != null)
                 {
                     if (criteria.UseVogelBelowBubblepoint.Operator != null)
                   {
                        AddIfNonNull(conditions, GetUseVogelBelowBubblepoint(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEVOGEL"), xmHydraulicFractureCompletionModel), criteria.UseVogelBelowBubblepoint.Ordering, criteria.UseVogelBelowBubblepoint.OrderRank);


                }
                 if (criteria.UseVogelWaterCutCorrection != null)
                 {
                     if (criteria.UseVogelWaterCutCorrection.Operator != null)
                   {
                        AddIfNonNull(conditions, GetUseVogelWaterCutCorrection(criteria, parameterBindings));
                   }
                ISimpleTableReference xmHydraulicFractureCompletionModel = GetSimpleTableReference("Resolved", Model.GetEntity("HydraulicFractureCompletionModel"));
                     AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xmHydraulicFractureCompletionModel.QueryEntity.GetAttribute("USEWATERCUT"), xmHydraulicFractureCompletionModel), criteria.UseVogelWaterCutCorrection.Ordering, criteria.UseVogelWaterCutCorrection.OrderRank);


                }
                }

                recognized = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


                TableReferences["Resolved"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("HydraulicFractureCompletionModel"), "Resolved");
                IEntityDefinition xhydraulicFractureCompletionModelEntity = Model.GetEntity("HydraulicFractureCompletionModel");
                ISimpleTableReference xmHydraulicFractureCompletionModel1 = GetSimpleTableReference("Resolved", xhydraulicFractureCompletionModelEntity);

                return recognized;
            }
            private static String[] ms_ConcreteSubtypeNames = new string[] { "HydraulicFractureCompletionModel"};
        }
    }
}
