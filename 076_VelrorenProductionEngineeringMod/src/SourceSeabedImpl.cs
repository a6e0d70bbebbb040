namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;

    [ExcludeFromCodeCoverage]
    public  class SourceSeabedImpl : EquipmentSeabedImpl, IImplSource
    {
        /// <summary>
        /// The meta model the cached queries were built for.
        /// </summary>
        private static IModel metaModel;

        /// <summary>
        /// The backing for the Part -> Table mapping.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// The query that finds the PQCurve by its id.
        /// </summary>
        private static ISelectQuery pqCurveQuery;

        /// <summary>
        /// The query that finds the Parent well head by its id.
        /// </summary>
        private static ISelectQuery parentQuery;

        /// <summary>
        /// The query that finds the associated black oil fluid by its id.
        /// </summary>
        private static ISelectQuery associatedBlackOilFluidQuery;

        /// <summary>
        /// The query that finds the associated compositional fluid by its id.
        /// </summary>
        private static ISelectQuery associatedCompositionalFluidQuery;

        /// <summary>
        /// The query that finds the associated MFL fluid by its id.
        /// </summary>
        private static ISelectQuery associatedMFLFluidQuery;

        /// <summary>
        /// The query that finds the black oil fluids owned by a source.
        /// </summary>
        private static ISelectQuery blackOilFluidsQuery;

        /// <summary>
        /// The query that finds the compositional fluids owned by a source.
        /// </summary>
        private static ISelectQuery compositionalFluidsQuery;

        /// <summary>
        /// The query that finds the PVT file fluids owned by a source.
        /// </summary>
        private static ISelectQuery pvtFileFluidsQuery;

        /// <summary>
        /// The query that finds the MFL fluids owned by a source.
        /// </summary>
        private static ISelectQuery mflFluidsQuery;

        /// <summary>
        /// The query that finds the tabular fluids owned by a source.
        /// </summary>
        private static ISelectQuery tabularFluidsQuery;

        // The cache reference for AssociatedBlackOilFluid
        private CacheReference<IImplBlackOilFluid> valueOfAssociatedBlackOilFluid = new CacheReference<IImplBlackOilFluid>();

        // The cache reference for AssociatedCompositionalFluid
        private CacheReference<IImplCompositionalFluid> valueOfAssociatedCompositionalFluid = new CacheReference<IImplCompositionalFluid>();

        // The cache reference for AssociatedMFLFluid
        private CacheReference<IImplMFLFluid> valueOfAssociatedMFLFluid = new CacheReference<IImplMFLFluid>();

        // The cache reference for Fluids
        private CollectionCache<IImplFluid> valueOfFluids = new CollectionCache<IImplFluid>();

        // The cache reference for Parent
        private CacheReference<IImplWellHead> valueOfParent = new CacheReference<IImplWellHead>();

        // The cache reference for PQCurve
        private CacheReference<IImplPQCurve> valueOfPQCurve = new CacheReference<IImplPQCurve>();

        /// <summary>
        /// Initializes a new instance of the SourceSeabedImpl class.
        /// </summary>
        /// <param name="cacheApiInstance">The API for managing all the Variable current data.</param>
        /// <param name="accessor">The implementation accessor.</param>
        /// <param name="dataSource">The underlying data source.</param>
        /// <param name="rootPart">The backing dictionary of the row for this object in the variable cached table (views will have multiple rows).</param>
        [SuppressMessage("Microsoft.Security.Constructors", "CS0808:CallBaseClassVirtualMethodInConstr", Justification = "We have proper guarding against virtual member invocation in constructors.")]
        internal SourceSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SourceSeabedImpl class.
        /// </summary>
        /// <param name="cacheApiInstance">The API for managing all the Variable current data.</param>
        /// <param name="accessor">The implementation accessor.</param>
        /// <param name="dataSource">The underlying data source.</param>
        /// <param name="initValuePairs">The list of attribute-value pairs to set the default value.</param>
        [SuppressMessage("Microsoft.Security.Constructors", "CS0808:CallBaseClassVirtualMethodInConstr", Justification = "We have proper guarding against virtual member invocation in constructors.")]
        internal SourceSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Converts from string to strongly typed enum type.
        /// </summary>
        /// <param name="originalValue">The string value.</param>
        /// <returns>The strongly type enum value.</returns>
        public static FlowRateType ConvertToFlowRateType(string originalValue)
        {
            return EnumHelper.FromString<FlowRateType>(originalValue);
        }

        /// <summary>
        /// Converts from string to strongly typed enum type.
        /// </summary>
        /// <param name="originalValue">The string value.</param>
        /// <returns>The strongly type enum value.</returns>
        public static GasOilRatioType ConvertToGasOilRatioType(string originalValue)
        {
            return EnumHelper.FromString<GasOilRatioType>(originalValue);
        }

        /// <summary>
        /// Converts from string to strongly typed enum type.
        /// </summary>
        /// <param name="originalValue">The string value.</param>
        /// <returns>The strongly type enum value.</returns>
        public static GasWaterRatioType ConvertToGasWaterRatioType(string originalValue)
        {
            return EnumHelper.FromString<GasWaterRatioType>(originalValue);
        }

        #region Public Implementation Properties

        /// <summary>
        /// Converts from strongly typed enum type to string.
        /// </summary>
        /// <param name="originalValue">The strongly typed enum value.</param>
        /// <returns>The string value.</returns>
        public static string ConvertToString(FlowRateType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Converts from strongly typed enum type to string.
        /// </summary>
        /// <param name="originalValue">The strongly typed enum value.</param>
        /// <returns>The string value.</returns>
        public static string ConvertToString(GasOilRatioType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Converts from strongly typed enum type to string.
        /// </summary>
        /// <param name="originalValue">The strongly typed enum value.</param>
        /// <returns>The string value.</returns>
        public static string ConvertToString(GasWaterRatioType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Gets or sets the Parent relationship.
        /// </summary>
        [Cached]
        public IImplWellHead Parent
        {
            get
            {
                return this.valueOfParent.Get(this.OnParentCacheDispatched);
            }

            set
            {
                if (value == null || (object)value != (object)this.Parent)
                {
                    IImplWellHead oldValue = this.Parent;
                    this.SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnParentDeletedDispatched);
                    this.valueOfParent.Uncache();

                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((WellHeadSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "Parent_Id", ((WellHeadSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated).GetInt("Id"));
                    }
                    else
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "Parent_Id", null);
                    }

                    if ((object)oldValue != null)
                    {
                        ((WellHeadSeabedImpl)oldValue).UncacheWellStreamOutlet(false);
                        ((WellHeadSeabedImpl)oldValue).RaiseCollectionChanged("Parent.Source");
                    }

                    if ((object)value != null)
                    {
                        ((WellHeadSeabedImpl)value).UncacheWellStreamOutlet(false);
                        ((WellHeadSeabedImpl)value).RaiseCollectionChanged("Parent.Source");
                    }

                    this.valueOfParent.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AssociatedBlackOilFluid relationship.
        /// </summary>
        [Cached]
        public IImplBlackOilFluid AssociatedBlackOilFluid
        {
            get
            {
                return this.valueOfAssociatedBlackOilFluid.Get(this.OnAssociatedBlackOilFluidCacheDispatched);
            }

            set
            {
                if (value == null || (object)value != (object)this.AssociatedBlackOilFluid)
                {
                    IImplBlackOilFluid oldValue = this.AssociatedBlackOilFluid;
                    this.SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnAssociatedBlackOilFluidDeletedDispatched);
                    this.valueOfAssociatedBlackOilFluid.Uncache();

                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedBlackOilFluid_Id", ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated).GetInt("Id"));
                    }
                    else
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedBlackOilFluid_Id", null);
                    }

                    this.valueOfAssociatedBlackOilFluid.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AssociatedCompositionalFluid relationship.
        /// </summary>
        [Cached]
        public IImplCompositionalFluid AssociatedCompositionalFluid
        {
            get
            {
                return this.valueOfAssociatedCompositionalFluid.Get(this.OnAssociatedCompositionalFluidCacheDispatched);
            }

            set
            {
                if (value == null || (object)value != (object)this.AssociatedCompositionalFluid)
                {
                    IImplCompositionalFluid oldValue = this.AssociatedCompositionalFluid;
                    this.SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnAssociatedCompositionalFluidDeletedDispatched);
                    this.valueOfAssociatedCompositionalFluid.Uncache();

                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedCompositionalFluid_Id", ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated).GetInt("Id"));
                    }
                    else
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedCompositionalFluid_Id", null);
                    }

                    this.valueOfAssociatedCompositionalFluid.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AssociatedMFLFluid relationship.
        /// </summary>
        [Cached]
        public IImplMFLFluid AssociatedMFLFluid
        {
            get
            {
                return this.valueOfAssociatedMFLFluid.Get(this.OnAssociatedMFLFluidCacheDispatched);
            }

            set
            {
                if (value == null || (object)value != (object)this.AssociatedMFLFluid)
                {
                    IImplMFLFluid oldValue = this.AssociatedMFLFluid;
                    this.SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnAssociatedMFLFluidDeletedDispatched);
                    this.valueOfAssociatedMFLFluid.Uncache();

                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedMFLFluid_Id", ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated).GetInt("Id"));
                    }
                    else
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "AssociatedMFLFluid_Id", null);
                    }

                    this.valueOfAssociatedMFLFluid.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets the Fluids relationship.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplFluid> Fluids
        {
            get
            {
                return this.valueOfFluids.Get(this.OnFluidsCacheDispatched);
            }
        }

        /// <summary>
        /// Gets or sets the GasFlowRate attribute.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "GasFlowRate");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "GasFlowRate", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the GLR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        public double GLR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "GLR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "GLR", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the GOR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        public double GOR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "GOR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "GOR", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the GWR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        public double GWR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "GWR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "GWR", value, false);
            }
        }

        /// <summary>
        /// Gets the actual interface type.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplSource);
            }
        }

        /// <summary>
        /// Gets or sets the LGR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        public double LGR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "LGR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "LGR", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the LiquidFlowRate attribute.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "LiquidFlowRate");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "LiquidFlowRate", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the MassFlowRate attribute.
        /// </summary>
        [UnitMeasurementAttribute("Mass_Flowrate")]
        public double MassFlowRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "MassFlowRate");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "MassFlowRate", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the OGR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        public double OGR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "OGR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "OGR", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the OverridesInitialized attribute.
        /// </summary>
        public bool OverridesInitialized
        {
            get
            {
                return this.GetInt(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "OverridesInitialized") != 0;
            }

            set
            {
                int intValue = value ? 1 : 0;
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "OverridesInitialized", intValue, false);
            }
        }

        /// <summary>
        /// Gets or sets the PQCurve relationship.
        /// </summary>
        [Cached]
        public IImplPQCurve PQCurve
        {
            get
            {
                return this.valueOfPQCurve.Get(this.OnPQCurveCacheDispatched);
            }

            set
            {
                if (value == null || (object)value != (object)this.PQCurve)
                {
                    IImplPQCurve oldValue = this.PQCurve;
                    this.SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnPQCurveDeletedDispatched);
                    this.valueOfPQCurve.Uncache();

                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((PQCurveSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "PQCurve_Id", ((PQCurveSeabedImpl)value).GetRootPart(EntityCreateOption.DefaultIfNotCreated).GetInt("Id"));
                    }
                    else
                    {
                        // Update Part -> Table Values
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "PQCurve_Id", null);
                    }

                    this.valueOfPQCurve.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure attribute.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        public double Pressure
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "Pressure");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "Pressure", value, false);
            }
        }

        /// <summary>
        /// Gets the Table Name.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("SeabedSource");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedRateType attribute.
        /// </summary>
        public FlowRateType SelectedRateType
        {
            get
            {
                return ConvertToFlowRateType(this.GetString(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "SelectedRateType"));
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "SelectedRateType", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Gets or sets the Temperature attribute.
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        public double Temperature
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "Temperature");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "Temperature", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the UseFluidOverrides attribute.
        /// </summary>
        public bool UseFluidOverrides
        {
            get
            {
                return this.GetInt(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "UseFluidOverrides") != 0;
            }

            set
            {
                int intValue = value ? 1 : 0;
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UseFluidOverrides", intValue, false);
            }
        }

        /// <summary>
        /// Gets or sets the UseGasRatio attribute.
        /// </summary>
        public GasOilRatioType UseGasRatio
        {
            get
            {
                return ConvertToGasOilRatioType(this.GetString(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "UseGasRatio"));
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "UseGasRatio", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Gets or sets the UsePQCurve attribute.
        /// </summary>
        public bool UsePQCurve
        {
            get
            {
                return this.GetInt(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "UsePQCurve") != 0;
            }

            set
            {
                int intValue = value ? 1 : 0;
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UsePQCurve", intValue, false);
            }
        }

        /// <summary>
        /// Gets or sets the UseWaterRatio attribute.
        /// </summary>
        public GasWaterRatioType UseWaterRatio
        {
            get
            {
                return ConvertToGasWaterRatioType(this.GetString(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "UseWaterRatio"));
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "UseWaterRatio", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Gets or sets the WaterCut attribute.
        /// </summary>
        [UnitMeasurementAttribute("Water_Cut")]
        public double WaterCut
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "WaterCut");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "WaterCut", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the WGR attribute.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        public double WGR
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DefaultIfNotCreated), "WGR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "WGR", value, false);
            }
        }

        #endregion

        #region Deletion Dispatchers

        /// <summary>
        /// Dispatches the deletion of the AssociatedBlackOilFluid target to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnAssociatedBlackOilFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnAssociatedBlackOilFluidTargetObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Dispatches the deletion of the AssociatedCompositionalFluid target to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnAssociatedCompositionalFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnAssociatedCompositionalFluidTargetObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Dispatches the deletion of the AssociatedMFLFluid target to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnAssociatedMFLFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnAssociatedMFLFluidTargetObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Dispatches the deletion of a Fluids item to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnFluidsDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnFluidsTargetObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Dispatches the deletion of the Parent target to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnParentDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnParentTargetObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Dispatches the deletion of the PQCurve target to the owning instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private static void OnPQCurveDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((SourceSeabedImpl)args.TargetObject).OnPQCurveTargetObjectDeleted(args.DeletedObject, null);
        }

        #endregion

        #region Model Constructed Helper Queries

        /// <summary>
        /// Gets the "SELECT Id from SeabedPQCurve WHERE Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetPQCurveQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref pqCurveQuery, model, queryFactory, "SeabedPQCurve", "pqCurve", "Id", "Id");
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedWellHead WHERE Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetParentQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(
                ref parentQuery,
                model,
                queryFactory,
                "SeabedWellHead",
                "wellHead",
                "Id",
                "AssociatedBlackOilFluid_Id",
                "AssociatedCompositionalFluid_Id",
                "AssociatedMFLFluid_Id",
                "Location_Id",
                "Name",
                "Network_Id",
                "Description",
                "Comment",
                "IsActive",
                "Tag",
                "DisplayOrder",
                "WellString_Id",
                "Id");
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedBlackOilFluid WHERE Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetAssociatedBlackOilFluidQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref associatedBlackOilFluidQuery, model, queryFactory, "SeabedBlackOilFluid", "blackOilFluid", "Id", BlackOilFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedCompositionalFluid WHERE Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetAssociatedCompositionalFluidQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref associatedCompositionalFluidQuery, model, queryFactory, "SeabedCompositionalFluid", "compositionalFluid", "Id", PhaseFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedMFLFluid WHERE Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetAssociatedMFLFluidQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref associatedMFLFluidQuery, model, queryFactory, "SeabedMFLFluid", "mflFluid", "Id", PhaseFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedBlackOilFluid WHERE SeabedSource_Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetBlackOilFluidsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref blackOilFluidsQuery, model, queryFactory, "SeabedBlackOilFluid", "blackOilFluid", "SeabedSource_Id", BlackOilFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedCompositionalFluid WHERE SeabedSource_Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetCompositionalFluidsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref compositionalFluidsQuery, model, queryFactory, "SeabedCompositionalFluid", "compositionalFluid", "SeabedSource_Id", PhaseFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedPvtFileFluid WHERE SeabedSource_Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetPvtFileFluidsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref pvtFileFluidsQuery, model, queryFactory, "SeabedPvtFileFluid", "pvtFileFluid", "SeabedSource_Id", CommonFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedMFLFluid WHERE SeabedSource_Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetMFLFluidsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref mflFluidsQuery, model, queryFactory, "SeabedMFLFluid", "mflFluid", "SeabedSource_Id", PhaseFluidAttributes());
        }

        /// <summary>
        /// Gets the "SELECT ... from SeabedTabularFluid WHERE SeabedSource_Id = ?" query.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery GetTabularFluidsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return BuildSelectQuery(ref tabularFluidsQuery, model, queryFactory, "SeabedTabularFluid", "tabularFluid", "SeabedSource_Id", CommonFluidAttributes());
        }

        /// <summary>
        /// Gets the attributes selected for black oil fluids.
        /// </summary>
        /// <returns>The attribute names.</returns>
        private static string[] BlackOilFluidAttributes()
        {
            return new[] { "Correlations_Id", "PhaseBehavior", "Units", "Color", "IsUserDefined", "Name", "SeabedSource_Id", "Calibration_Id", "Library_Id", "Template_Id", "Owner_Id", "Id" };
        }

        /// <summary>
        /// Gets the attributes selected for compositional and MFL fluids.
        /// </summary>
        /// <returns>The attribute names.</returns>
        private static string[] PhaseFluidAttributes()
        {
            return new[] { "PhaseBehavior", "Units", "Color", "IsUserDefined", "Name", "SeabedSource_Id", "Library_Id", "Template_Id", "Owner_Id", "Id" };
        }

        /// <summary>
        /// Gets the attributes selected for the remaining fluid kinds.
        /// </summary>
        /// <returns>The attribute names.</returns>
        private static string[] CommonFluidAttributes()
        {
            return new[] { "Units", "Color", "IsUserDefined", "Name", "SeabedSource_Id", "Library_Id", "Template_Id", "Owner_Id", "Id" };
        }

        /// <summary>
        /// Builds a select query filtering an integer attribute by a parameter, reusing the cached one while the meta model is unchanged.
        /// </summary>
        /// <param name="cachedQuery">The cached query.</param>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <param name="entityName">The entity to select from.</param>
        /// <param name="alias">The table alias.</param>
        /// <param name="filterAttribute">The attribute compared to the parameter.</param>
        /// <param name="attributeNames">The selected attributes.</param>
        /// <returns>The query.</returns>
        private static ISelectQuery BuildSelectQuery(ref ISelectQuery cachedQuery, IModel model, IStructuredQueryFactory queryFactory, string entityName, string alias, string filterAttribute, params string[] attributeNames)
        {
            if (cachedQuery != null && model == metaModel)
            {
                return cachedQuery;
            }

            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, alias);
            IOperand[] operands = attributeNames.Select(name => (IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(name), table)).ToArray();
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, operands);
            cachedQuery = queryFactory.CreateSelectQuery(
                expression,
                (ITableReference)table,
                (IConditional)queryFactory.CreateBinaryPredicate(
                    (IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(filterAttribute), table),
                    PredicateOperator.EQUAL_TO,
                    (IOperand)queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "param0", 0)),
                (IOrderSpecification[])null);
            metaModel = model;
            return cachedQuery;
        }

        /// <summary>
        /// Gets the map from each part to its attribute/property pairs.
        /// </summary>
        /// <returns>The part to attribute/property pairs map.</returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

                IDictionary<string, IList<string>> defaultTablePartDictionary = new Dictionary<string, IList<string>>(33);

                defaultTablePartDictionary.Add("UsePQCurve", new string[] { "UsePQCurve" });
                defaultTablePartDictionary.Add("Temperature", new string[] { "Temperature" });
                defaultTablePartDictionary.Add("SelectedRateType", new string[] { "SelectedRateType" });
                defaultTablePartDictionary.Add("GasFlowRate", new string[] { "GasFlowRate" });
                defaultTablePartDictionary.Add("LiquidFlowRate", new string[] { "LiquidFlowRate" });
                defaultTablePartDictionary.Add("MassFlowRate", new string[] { "MassFlowRate" });
                defaultTablePartDictionary.Add("Pressure", new string[] { "Pressure" });
                defaultTablePartDictionary.Add("UseGasRatio", new string[] { "UseGasRatio" });
                defaultTablePartDictionary.Add("UseWaterRatio", new string[] { "UseWaterRatio" });
                defaultTablePartDictionary.Add("GOR", new string[] { "GOR" });
                defaultTablePartDictionary.Add("OGR", new string[] { "OGR" });
                defaultTablePartDictionary.Add("GLR", new string[] { "GLR" });
                defaultTablePartDictionary.Add("LGR", new string[] { "LGR" });
                defaultTablePartDictionary.Add("GWR", new string[] { "GWR" });
                defaultTablePartDictionary.Add("WGR", new string[] { "WGR" });
                defaultTablePartDictionary.Add("WaterCut", new string[] { "WaterCut" });
                defaultTablePartDictionary.Add("UseFluidOverrides", new string[] { "UseFluidOverrides" });
                defaultTablePartDictionary.Add("OverridesInitialized", new string[] { "OverridesInitialized" });
                defaultTablePartDictionary.Add("User_Property", new string[] { "User_Property" });
                defaultTablePartDictionary.Add("Time_Stamp", new string[] { "Time_Stamp" });
                defaultTablePartDictionary.Add("Id", new string[] { "Id" });
                defaultTablePartDictionary.Add("Model_Id", new string[] { "Model" });
                defaultTablePartDictionary.Add("Scenario_Id", new string[] { "Scenario" });
                defaultTablePartDictionary.Add("Graph_Id", new string[] { "Graph" });
                defaultTablePartDictionary.Add("ReferenceGraph_Id", new string[] { "ReferenceGraph" });
                defaultTablePartDictionary.Add("PQCurve_Id", new string[] { "PQCurve" });
                defaultTablePartDictionary.Add("Parent_Id", new string[] { "Parent" });
                defaultTablePartDictionary.Add("AssociatedBlackOilFluid_Id", new string[] { "AssociatedBlackOilFluid" });
                defaultTablePartDictionary.Add("AssociatedCompositionalFluid_Id", new string[] { "AssociatedCompositionalFluid" });
                defaultTablePartDictionary.Add("AssociatedMFLFluid_Id", new string[] { "AssociatedMFLFluid" });
                defaultTablePartDictionary.Add("WellString_Id", new string[] { "WellString" });
                defaultTablePartDictionary.Add("Location_Id", new string[] { "Location" });
                defaultTablePartDictionary.Add("Network_Id", new string[] { "Network" });

                partToAttributePropertyPairsMap.Add(string.Empty, defaultTablePartDictionary);
            }

            return partToAttributePropertyPairsMap;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// When overridden in a derived class, returns whether or not the object being deleted can in fact actually be deleted.
        /// </summary>
        /// <param name="objectsToDelete">The objects to delete.</param>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            DomainObjectCollection<AbstractDOGObject> objectsBeingProcessed = objectsToDelete;
            if (!((SourceSeabedImplAccessor)this.GetImplAccessor<IImplSource>(this.DataSource)).CanDelete(this))
            {
                return false;
            }

            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (this.PQCurve != null)
            {
                if (((PQCurveSeabedImpl)this.PQCurve).CanDelete(objectsToDelete))
                {
                    // Lock It - Give exception if locked.
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(this.PQCurve));

                    // Queue It
                    objectsToDelete.Add((AbstractDOGObject)this.PQCurve);
                }
                else
                {
                    return false;
                }
            }

            if (this.valueOfFluids.TrueForAll(this.OnFluidsCacheDispatched, x => ((FluidSeabedImpl)x).CanDelete(objectsToDelete)))
            {
                this.valueOfFluids.ForEach(this.OnFluidsCacheDispatched, obj =>
                {
                    // Lock It - Give exception if locked.
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(obj));

                    // Queue It
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }

            return base.CanDelete(objectsBeingProcessed);
        }

        /// <summary>
        /// When overridden in a derived class, deletes the concrete implementation and removes the entries from the database which back the domain object that this object implements.
        /// </summary>
        /// <returns>True on success.</returns>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        bool IEquatable<IImplSource>.Equals(IImplSource other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// Query the fully populated referenced instance.
        /// </summary>
        /// <returns>The referenced instance.</returns>
        private IImplBlackOilFluid OnAssociatedBlackOilFluidCacheDispatched()
        {
            IImplBlackOilFluid returnValue = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx partWithColumns = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            if (partWithColumns != null)
            {
                obj = partWithColumns.Get("AssociatedBlackOilFluid_Id");
            }

            if (obj != DBNull.Value)
            {
                // Get the "SELECT ... from SeabedBlackOilFluid WHERE Id = ?" query.
                var entityQuery = GetAssociatedBlackOilFluidQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (returnValue == null)
                {
                    returnValue = this.QueryEntity<IImplBlackOilFluid>(
                        (ISimpleTableReference)entityQuery.TableReference,
                        entityQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "param0")));
                }
            }

            this.SubscribeToObjectDeleted((IDomainObjectImpl)returnValue, this, OnAssociatedBlackOilFluidDeletedDispatched);
            return returnValue;
        }

        /// <summary>
        /// Query the fully populated referenced instance.
        /// </summary>
        /// <returns>The referenced instance.</returns>
        private IImplCompositionalFluid OnAssociatedCompositionalFluidCacheDispatched()
        {
            IImplCompositionalFluid returnValue = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx partWithColumns = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            if (partWithColumns != null)
            {
                obj = partWithColumns.Get("AssociatedCompositionalFluid_Id");
            }

            if (obj != DBNull.Value)
            {
                // Get the "SELECT ... from SeabedCompositionalFluid WHERE Id = ?" query.
                var entityQuery = GetAssociatedCompositionalFluidQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (returnValue == null)
                {
                    returnValue = this.QueryEntity<IImplCompositionalFluid>(
                        (ISimpleTableReference)entityQuery.TableReference,
                        entityQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "param0")));
                }
            }

            this.SubscribeToObjectDeleted((IDomainObjectImpl)returnValue, this, OnAssociatedCompositionalFluidDeletedDispatched);
            return returnValue;
        }

        /// <summary>
        /// Query the fully populated referenced instance.
        /// </summary>
        /// <returns>The referenced instance.</returns>
        private IImplMFLFluid OnAssociatedMFLFluidCacheDispatched()
        {
            IImplMFLFluid returnValue = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx partWithColumns = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            if (partWithColumns != null)
            {
                obj = partWithColumns.Get("AssociatedMFLFluid_Id");
            }

            if (obj != DBNull.Value)
            {
                // Get the "SELECT ... from SeabedMFLFluid WHERE Id = ?" query.
                var entityQuery = GetAssociatedMFLFluidQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (returnValue == null)
                {
                    returnValue = this.QueryEntity<IImplMFLFluid>(
                        (ISimpleTableReference)entityQuery.TableReference,
                        entityQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "param0")));
                }
            }

            this.SubscribeToObjectDeleted((IDomainObjectImpl)returnValue, this, OnAssociatedMFLFluidDeletedDispatched);
            return returnValue;
        }

        /// <summary>
        /// Query the fully populated collection of fluids of every kind owned by this source.
        /// </summary>
        /// <returns>The fluids.</returns>
        private DomainObjectCollection<IImplFluid> OnFluidsCacheDispatched()
        {
            DomainObjectCollection<IImplFluid> returnValue = DomainObjectCollectionFactory<IImplFluid>.NewCollection();
            returnValue.AddRange(this.QueryFluids(GetBlackOilFluidsQuery));
            returnValue.AddRange(this.QueryFluids(GetCompositionalFluidsQuery));
            returnValue.AddRange(this.QueryFluids(GetPvtFileFluidsQuery));
            returnValue.AddRange(this.QueryFluids(GetMFLFluidsQuery));
            returnValue.AddRange(this.QueryFluids(GetTabularFluidsQuery));

            if (returnValue != null)
            {
                returnValue.CacheState = CollectionCacheState.Valid;
            }

            this.SubscribeToObjectDeleted<IImplFluid>(returnValue, this, OnFluidsDeletedDispatched);
            return returnValue;
        }

        /// <summary>
        /// Queries the fluids of one kind owned by this source.
        /// </summary>
        /// <param name="queryProvider">Provides the query for the fluid kind.</param>
        /// <returns>The fluids, or null when this source has no root part.</returns>
        private DomainObjectCollection<IImplFluid> QueryFluids(Func<IModel, IStructuredQueryFactory, ISelectQuery> queryProvider)
        {
            IDictionaryObjectEx part = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            object ownerId = DBNull.Value;
            if (part != null)
            {
                ownerId = part.GetInt("Id");
            }

            if (DBNull.Value == ownerId)
            {
                return null;
            }

            var entityQuery = queryProvider(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            var useCache = !part.IsNew;
            var entities = this.QueryEntities<IImplFluid>(
                (ISimpleTableReference)entityQuery.TableReference,
                entityQuery,
                useCache,
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ownerId, QueryDataTypes.INTEGER, "param0")));
            entities.CacheState = CollectionCacheState.Valid;
            return entities;
        }

        /// <summary>
        /// Query the fully populated referenced instance.
        /// </summary>
        /// <returns>The referenced instance.</returns>
        private IImplWellHead OnParentCacheDispatched()
        {
            IImplWellHead returnValue = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx partWithColumns = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            if (partWithColumns != null)
            {
                obj = partWithColumns.Get("Parent_Id");
            }

            if (obj != DBNull.Value)
            {
                // Get the "SELECT ... from SeabedWellHead WHERE Id = ?" query.
                var entityQuery = GetParentQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (returnValue == null)
                {
                    returnValue = this.QueryEntity<IImplWellHead>(
                        (ISimpleTableReference)entityQuery.TableReference,
                        entityQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "param0")));
                }
            }

            this.SubscribeToObjectDeleted((IDomainObjectImpl)returnValue, this, OnParentDeletedDispatched);
            return returnValue;
        }

        /// <summary>
        /// Query the fully populated referenced instance.
        /// </summary>
        /// <returns>The referenced instance.</returns>
        private IImplPQCurve OnPQCurveCacheDispatched()
        {
            IImplPQCurve returnValue = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx partWithColumns = this.GetRootPart(EntityCreateOption.DefaultIfNotCreated);
            if (partWithColumns != null)
            {
                obj = partWithColumns.Get("PQCurve_Id");
            }

            if (obj != DBNull.Value)
            {
                // Get the "SELECT Id from SeabedPQCurve WHERE Id = ?" query.
                var entityQuery = GetPQCurveQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (returnValue == null)
                {
                    returnValue = this.QueryEntity<IImplPQCurve>(
                        (ISimpleTableReference)entityQuery.TableReference,
                        entityQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "param0")));
                }
            }

            this.SubscribeToObjectDeleted((IDomainObjectImpl)returnValue, this, OnPQCurveDeletedDispatched);
            return returnValue;
        }

        #endregion

        #region Miscellaneous Toolkit Methods

        /// <summary>
        /// Handles when the cache is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

            this.UncachePQCurve(false);
            this.UncacheParent(false);
            this.UncacheAssociatedBlackOilFluid(false);
            this.UncacheAssociatedCompositionalFluid(false);
            this.UncacheAssociatedMFLFluid(false);
            this.UncacheFluids(false);
        }

        /// <summary>
        /// Uncache the AssociatedBlackOilFluid reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncacheAssociatedBlackOilFluid(bool evenIfSubscriptionsArePending)
        {
            this.valueOfAssociatedBlackOilFluid.Uncache();
        }

        /// <summary>
        /// Uncache the Fluids reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncacheFluids(bool evenIfSubscriptionsArePending)
        {
            this.valueOfFluids.Uncache();
        }

        /// <summary>
        /// Uncache the Parent reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncacheParent(bool evenIfSubscriptionsArePending)
        {
            this.valueOfParent.Uncache();
        }

        /// <summary>
        /// Uncache the AssociatedCompositionalFluid reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncacheAssociatedCompositionalFluid(bool evenIfSubscriptionsArePending)
        {
            this.valueOfAssociatedCompositionalFluid.Uncache();
        }

        /// <summary>
        /// Uncache the AssociatedMFLFluid reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncacheAssociatedMFLFluid(bool evenIfSubscriptionsArePending)
        {
            this.valueOfAssociatedMFLFluid.Uncache();
        }

        /// <summary>
        /// Uncache the PQCurve reference.
        /// </summary>
        /// <param name="evenIfSubscriptionsArePending">Bool indicating whether to uncache even when subscriptions are pending.</param>
        internal void UncachePQCurve(bool evenIfSubscriptionsArePending)
        {
            this.valueOfPQCurve.Uncache();
        }

        /// <summary>
        /// Sets the part by its logical name.
        /// </summary>
        /// <param name="partName">The part name.</param>
        /// <param name="part">The part.</param>
        /// <returns>bool value of true if set correctly.</returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// The event handler for AssociatedBlackOilFluidTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnAssociatedBlackOilFluidTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncacheAssociatedBlackOilFluid(true);
            }
        }

        /// <summary>
        /// The event handler for AssociatedCompositionalFluidTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnAssociatedCompositionalFluidTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncacheAssociatedCompositionalFluid(true);
            }
        }

        /// <summary>
        /// The event handler for AssociatedMFLFluidTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnAssociatedMFLFluidTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncacheAssociatedMFLFluid(true);
            }
        }

        /// <summary>
        /// The event handler for FluidsTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnFluidsTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncacheFluids(true);
            }
        }

        /// <summary>
        /// The event handler for ParentTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnParentTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncacheParent(true);
            }
        }

        /// <summary>
        /// The event handler for PQCurveTarget deleted or data modified notification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnPQCurveTargetObjectDeleted(object sender, EventArgs args)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & PartState.Deleted) == PartState.Deleted)
            {
                this.UncachePQCurve(true);
            }
        }

        #endregion

        /// <summary>
        /// Runs the visitor over the relationships of this object and applies the results to the specified version, following the cloning rule of each relationship.
        /// </summary>
        /// <param name="visitor">The type of visitor used to execute the fields in the model version.</param>
        /// <param name="implVersion">The model type object being cloned.</param>
        /// <param name="cloningContext">The cloning context.</param>
        /// <param name="destinationDataSource">The destination data source.</param>
        /// <returns>The cloned objects root.</returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            SourceSeabedImpl implVersionSource = (SourceSeabedImpl)implVersion;
            if (implVersionSource == null)
            {
                return null;
            }

            ChasingTechnique changeRule = ChasingTechnique.Chase;
            // Clone the reference using the expected logic.
            if (this.PQCurve != null)
            {
                changeRule = implVersion.GetCloningRule("PQCurve", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    PQCurveSeabedImpl forcedCast0 = (PQCurveSeabedImpl)this.PQCurve;
                    implVersionSource.PQCurve = (IImplPQCurve)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    PQCurveSeabedImpl forcedCast1 = (PQCurveSeabedImpl)this.PQCurve;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.PQCurve = (PQCurveSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.PQCurve = null;
                }
            }

            if (this.Parent != null)
            {
                changeRule = implVersion.GetCloningRule("Parent", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    WellHeadSeabedImpl forcedCast0 = (WellHeadSeabedImpl)this.Parent;
                    implVersionSource.Parent = (IImplWellHead)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    WellHeadSeabedImpl forcedCast1 = (WellHeadSeabedImpl)this.Parent;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.Parent = (WellHeadSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.Parent = null;
                }
            }

            if (this.AssociatedBlackOilFluid != null)
            {
                changeRule = implVersion.GetCloningRule("AssociatedBlackOilFluid", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    BlackOilFluidSeabedImpl forcedCast0 = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    implVersionSource.AssociatedBlackOilFluid = (IImplBlackOilFluid)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    BlackOilFluidSeabedImpl forcedCast1 = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.AssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.AssociatedBlackOilFluid = null;
                }
            }

            if (this.AssociatedCompositionalFluid != null)
            {
                changeRule = implVersion.GetCloningRule("AssociatedCompositionalFluid", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    CompositionalFluidSeabedImpl forcedCast0 = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    implVersionSource.AssociatedCompositionalFluid = (IImplCompositionalFluid)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    CompositionalFluidSeabedImpl forcedCast1 = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.AssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.AssociatedCompositionalFluid = null;
                }
            }

            if (this.AssociatedMFLFluid != null)
            {
                changeRule = implVersion.GetCloningRule("AssociatedMFLFluid", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    MFLFluidSeabedImpl forcedCast0 = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    implVersionSource.AssociatedMFLFluid = (IImplMFLFluid)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    MFLFluidSeabedImpl forcedCast1 = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.AssociatedMFLFluid = (MFLFluidSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.AssociatedMFLFluid = null;
                }
            }

            if (this.Fluids != null)
            {
                changeRule = implVersion.GetCloningRule("Fluids", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    // Clone the collection by iterating and cloning each item; the children
                    // attach themselves to the new parent when they are cloned.
                    IEnumerator<IImplFluid> implVersionSourceEnumerator = this.Fluids.OrderBy(x => x.Id).GetEnumerator();
                    while (implVersionSourceEnumerator.MoveNext())
                    {
                        FluidSeabedImpl forcedCast0 = (FluidSeabedImpl)implVersionSourceEnumerator.Current;
                        IVersionableImpl resultImpl = visitor.Execute(forcedCast0, destinationDataSource);
                    }
                }
            }

            if (this.WellString != null)
            {
                changeRule = implVersion.GetCloningRule("WellString", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    WellStringSeabedImpl forcedCast0 = (WellStringSeabedImpl)this.WellString;
                    implVersionSource.WellString = (IImplWellString)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    WellStringSeabedImpl forcedCast1 = (WellStringSeabedImpl)this.WellString;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.WellString = (WellStringSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.WellString = null;
                }
            }

            if (this.Location != null)
            {
                changeRule = implVersion.GetCloningRule("Location", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    EquipmentLocationSeabedImpl forcedCast0 = (EquipmentLocationSeabedImpl)this.Location;
                    implVersionSource.Location = (IImplEquipmentLocation)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    EquipmentLocationSeabedImpl forcedCast1 = (EquipmentLocationSeabedImpl)this.Location;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.Location = (EquipmentLocationSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.Location = null;
                }
            }

            if (this.Network != null)
            {
                changeRule = implVersion.GetCloningRule("Network", cloningContext);
                if (changeRule == ChasingTechnique.Chase)
                {
                    NetworkSeabedImpl forcedCast0 = (NetworkSeabedImpl)this.Network;
                    implVersionSource.Network = (IImplNetwork)visitor.Execute(forcedCast0, destinationDataSource);
                }

                if (changeRule == ChasingTechnique.Resolve)
                {
                    NetworkSeabedImpl forcedCast1 = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(forcedCast1, destinationDataSource, obj => implVersionSource.Network = (NetworkSeabedImpl)obj);
                }

                if (changeRule == ChasingTechnique.Detach)
                {
                    implVersionSource.Network = null;
                }
            }

            return implVersionSource;
        }

        /// <summary>
        /// Creates a new object version.
        /// </summary>
        /// <param name="visitor">The type of visitor used to execute the fields in the model version. Can be null when using the DXL Model Data Format Type visitor.</param>
        /// <param name="versionInfo">The version information for the model tree being copied.</param>
        /// <param name="destinationDataSource">The destination data source.</param>
        /// <returns>The cloned objects root.</returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            SourceSeabedImpl implVersionSource = null;

            IDomainObject returnValueSource = ((SourceAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);

            // Cast the new object to the Impl interface that the domain object returned from the create call is branded as!!! If you cast the implementation instead of the returned value then a cast exception will occur since the implementation object hasn't been fully re-created yet.
            // This branches the underlying interface with the new concretion.
            implVersionSource = (SourceSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplSource>(returnValueSource);

            #region Transition the relationship related foreign keys.

            if (this.GetRootPart(EntityCreateOption.DefaultIfNotCreated) != null)
            {
                IDictionaryObjectEx implVersionPart = implVersionSource.GetRootPart(EntityCreateOption.Create);

                // Part: RootModel
                implVersionPart.Set("VersionInfo", versionInfo);
                implVersionPart.Set("GasFlowRate", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("GasFlowRate"));
                implVersionPart.Set("GLR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("GLR"));
                implVersionPart.Set("GOR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("GOR"));
                implVersionPart.Set("GWR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("GWR"));
                implVersionPart.Set("LGR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("LGR"));
                implVersionPart.Set("LiquidFlowRate", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("LiquidFlowRate"));
                implVersionPart.Set("MassFlowRate", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("MassFlowRate"));
                implVersionPart.Set("OGR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("OGR"));
                implVersionPart.Set("OverridesInitialized", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("OverridesInitialized"));
                implVersionPart.Set("Pressure", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Pressure"));
                implVersionPart.Set("SelectedRateType", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("SelectedRateType"));
                implVersionPart.Set("Temperature", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Temperature"));
                implVersionPart.Set("UseFluidOverrides", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("UseFluidOverrides"));
                implVersionPart.Set("UseGasRatio", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("UseGasRatio"));
                implVersionPart.Set("UsePQCurve", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("UsePQCurve"));
                implVersionPart.Set("UseWaterRatio", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("UseWaterRatio"));
                implVersionPart.Set("WaterCut", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("WaterCut"));
                implVersionPart.Set("WGR", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("WGR"));
                implVersionPart.Set("Time_Stamp", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Time_Stamp"));
                implVersionPart.Set("User_Property", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("User_Property"));
                implVersionPart.Set("Version", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Version"));
                implVersionPart.Set("ReqMemoryFlag", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("ReqMemoryFlag"));
                implVersionPart.Set("Scenario_Id", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Scenario_Id"));
                implVersionPart.Set("Model_Id", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Model_Id"));
                implVersionPart.Set("Is_Expanded", this.GetRootPart(EntityCreateOption.DefaultIfNotCreated).Get("Is_Expanded"));
            }

            #endregion

            return implVersionSource;
        }

        /// <summary>
        /// Updates the Fluids cache
        /// </summary>
        /// <param name="collection">The collection which needs to be cached</param>
        public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
        {
            this.UpdateCollectionCache<IImplFluid>(this.valueOfFluids, collection, OnFluidsDeletedDispatched);
        }
    }
}
