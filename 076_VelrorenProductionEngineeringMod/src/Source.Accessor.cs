using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.System;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for Source
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for Source")]
    [ExcludeFromCodeCoverage]
    public class SourceAccessor : Accessor<Source, IImplSource>
    {
        public static IEnumerable<PQCurve> PrimePQCurve(IEnumerable<Source> objects,
                                                                              string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, Model.Strings.PrimePQCurve, propertyNames).Cast<PQCurve>();
        }

        /// <summary>
        /// A domain object is created event
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// A domain object is deleted event.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>
        /// A domain object is changed event.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }


        private SourceAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Immediate subtypes of Source
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]{};
            }
        }

        internal static SourceAccessor Create(IDomainObjectHost host)
        {
            return new SourceAccessor(host);
        }


        /// <summary>
        /// Obtains the instance of the facade accessor from the host.
        /// </summary>
        /// <param name="host">The host, which is considered as a context,
        /// to return the instance from. Must not be null.</param>
        /// <returns>The instance of the appropriate facade accessor.</returns>
        /// <exception cref="ArgumentException">Thrown when host is null.
        /// </exception>
        public static SourceAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (SourceAccessor)Accessor<Source, IImplSource>.GetFacadeAccessor(host);
        }


        /// <summary>
        /// Create a query object to retrieve Source from the input data source using
        /// constraints stored in the input query criteria object. The parameter bindings
        /// required for the query will be returned in the out parameter - parameterBindings.
        /// </summary>
        /// <param name="dataSource">The data source from which the object is retrieved from.</param>
        /// <param name="criteria">Input object containing constraints to build the query object.</param>
        /// <param name="parameterBindings">Out parameter returning the bindings used in the query.</param>
        /// <returns>Query object used for retrieving Source objects based on specified constraints in the query criteria.</returns>
        /// <example>
        /// Build and return a query object to get Source objects that have Name
        /// equal to "Smith" sorted in descending order based on the StartDate.
        ///
        /// SourceAccessor accessor = SourceAccessor.GetFacadeAccessor(host);
        /// SourceAccessor.QueryCriteria criteria = new SourceAccessor.QueryCriteria();
        ///  // EQUALS constraint
        /// criteria.Name.EqualsTo("Smith");
        ///  // Sort in descending order depending on StartDate.
        /// criteria.StartDate.SortInDescendingOrder();
        /// IValueOperand[] parameterBindings; // returns the array of parameter bindings (in this case only name).
        /// ISelectQuery query = accessor.GetQuery(dataSource, criteria, out parameterBindings);
        /// </example>
        public ISelectQuery GetQuery(INuDataSource dataSource, SourceAccessor.QueryCriteria criteria,
                                     out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        /// <summary>
        /// This method is used to instantiate a Source object from a domainObjectImpl.
        /// The method might or might not necessarily instantiate a new facade object
        /// and hence developer should not assume that each invocation of the method would
        /// return a new object.
        /// </summary>
        /// <param name="domainObjectImpl">The backing implementation object of the facade object that is being created.</param>
        /// <returns>The Source facade object whose backing implementation object is domainObjectImpl.
        /// </returns>
        public override Source Materialize(IImplSource domainObjectImpl)
        {
            return new Source(this, domainObjectImpl);
        }


        /// <summary>
        /// Queries the domain object type Source using the constraints present in the
        /// QueryCriteria object and gets a collection of result objects.
        /// </summary>
        /// <param name="dataSource">The data source which will be queried for the results.</param>
        /// <param name="criteria">Criteria to query the object.</param>
        /// <returns>Collection of result objects of type Source. The collection is never null but could be empty.</returns>
        /// <example>
        /// Get all Source objects whose Name is "Smith" sort in descending order of StartDate depending on StartDate property and
        /// prime policy ForEachObject on State property.
        ///
        /// SourceAccessor accessor = SourceAccessor.GetFacadeAccessor(host);
        /// SourceAccessor.QueryCriteria criteria = new SourceAccessor.QueryCriteria();
        ///  //EQUALS constraint
        /// criteria.Name.EqualsTo("Smith");
        ///  // Sort in descending order depending on StartDate.
        /// criteria.StartDate.SortInDescendingOrder();
        /// // Execute the query to get the objects.
        /// ICollection objects = accessor.Query(dataSource, criteria, new string[] { Source.PrimePolicy.ForEachObject, Source.StateProperty.Name});
        /// </example>
        public ICollection<Source> Query(INuDataSource dataSource, SourceAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }




        /// <summary>
        /// Queries the domain object type Source using the constraints present in the
        /// QueryCriteria object and gets a collection of result objects with primed properties based
        /// on the input array containing rules for primed properties.
        /// </summary>
        /// <param name="dataSource">The data source which will be queried for the results.'</param>
        /// <param name="criteria">Criteria to query the object.</param>
        /// <param name="propertyNames">Array containing rules for performing the prime operation on the
        /// properties of the Source objects.</param>
        /// <returns>Collection of result objects of type Source. The collection is never null but could be empty.</returns>
        public ICollection<Source> Query(INuDataSource dataSource, SourceAccessor.QueryCriteria criteria,
                                                          string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }


        /// <summary>
        /// Queries the domain object type Source using the constraints present in the
        /// QueryCriteria object and gets the matching number of Source objects.
        /// </summary>
        /// <param name="dataSource">The data source which will be queried for the results.</param>
        /// <param name="criteria">Criteria to query the object.</param>
        /// <returns>The number of Source objects matching the criteria.</returns>
        public new int QueryCount(INuDataSource dataSource, SourceAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }








        /// <summary>
        /// This class represents the query criteria.  Please create an instance of
        /// this class and set the constraints using 'NuQueryOperators' for your query.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {

            ///<summary>
            /// Depending on the context (Pipesim, ProART), boundary data can either be provided using a PQ curve, or by entering primitive values. This property
            /// allows you to specify whether this Source will be defined using the PQCurve property, or by setting the simpler properties (the other properties
            /// of this class). The following columns are considered when UsePQCurve is true:
            /// PQCurveId
            /// </summary>
            public QueryConstraint<Boolean> UsePQCurve;

            ///<summary>
            /// Upstream equipment might override the value of this field
            /// The following columns are considered:
            /// BVTEMP
            /// </summary>
            public QueryConstraint<Double> Temperature;

            ///<summary>
            /// Indicates which flow rate should be used as self when calculating OD.
            /// The following columns are considered:
            /// BVSELECTEDRATETYPE
            /// </summary>
            public QueryConstraint<FlowRateType> SelectedRateType;

            ///<summary>
            /// The matter flow rate. Measured in standard volume flow.
            /// The following columns are considered:
            /// BVGRATE
            /// </summary>
            public QueryConstraint<Double> GasFlowRate;

            ///<summary>
            /// The matter flow rate. Measured in standard volume flow.
            /// The following columns are considered:
            /// BVLRATE
            /// </summary>
            public QueryConstraint<Double> LiquidFlowRate;

            ///<summary>
            /// The matter flow rate. Measured in standard mass flow.
            /// The following columns are considered:
            /// BVMRATE
            /// </summary>
            public QueryConstraint<Double> MassFlowRate;

            ///<summary>
            /// Upstream equipment might override the value of this field
            /// The following columns are considered:
            /// BVPRESSURE
            /// </summary>
            public QueryConstraint<Double> Pressure;

            ///<summary>
            /// Indicates the interpretation of the GasRatio.
            /// The following columns are considered:
            /// BVSELECTEDGRTYPE
            /// </summary>
            public QueryConstraint<GasOilRatioType> UseGasRatio;

            ///<summary>
            /// Indicates the interpretation of the WaterRatio.
            /// The following columns are considered:
            /// BVSELECTEDWRTYPE
            /// </summary>
            public QueryConstraint<GasWaterRatioType> UseWaterRatio;

            ///<summary>
            /// The GOR value used when GasRatio.Type is GOR
            /// The following columns are considered:
            /// BVGOR
            /// </summary>
            public QueryConstraint<Double> GOR;

            ///<summary>
            /// The OGR value used when GasRatio.Type is OGR
            /// The following columns are considered:
            /// BVOGR
            /// </summary>
            public QueryConstraint<Double> OGR;

            ///<summary>
            /// The GLR value used when GasRatio.Type is GLR
            /// The following columns are considered:
            /// BVGLR
            /// </summary>
            public QueryConstraint<Double> GLR;

            ///<summary>
            /// The LGR value used when GasRatio.Type is LGR
            /// The following columns are considered:
            /// BVLGR
            /// </summary>
            public QueryConstraint<Double> LGR;

            ///<summary>
            /// The GWR value used when WaterRatio.Type is GWR
            /// The following columns are considered:
            /// BVGWR
            /// </summary>
            public QueryConstraint<Double> GWR;

            ///<summary>
            /// The WGR value used when WaterRatio.Type is WGR
            /// The following columns are considered:
            /// BVWGR
            /// </summary>
            public QueryConstraint<Double> WGR;

            ///<summary>
            /// The water cut value used when WaterRatio.Type is WaterCut
            /// The following columns are considered:
            /// BVWATERCUT
            /// </summary>
            public QueryConstraint<Double> WaterCut;

            ///<summary>
            /// Defines how the fixed phase volume fraction of this source is defined. If true, the
            /// user-defined calculation overrides will be used to calculate it. If false, it will
            /// be calculated from the fluid compositions
            /// The following columns are considered:
            /// BVISUSINGFIXVFOVERRIDES
            /// </summary>
            public QueryConstraint<Boolean> UseFluidOverrides;

            ///<summary>
            /// Property to indicate if the fluid overrides are initialized.
            /// The following columns are considered:
            /// BVISFIXEDVFOVERRIDESINIT
            /// </summary>
            public QueryConstraint<Boolean> OverridesInitialized;

            ///<summary>
            /// The following columns are considered when UsePQCurve is true (PQ curve data is imported from an
            /// external application):
            /// BVPQCURVEEXTERNALID
            /// Apart from the above columns, the data for the PQCurve can be obtained only by navigating from
            /// association to the PQCurve object.
            /// </summary>
            public QueryConstraint<PQCurve> PQCurve;

            ///<summary>
            /// Upstream equipment for source is always WellHead
            /// The following columns are considered:
            /// EQWELLHEAD
            /// </summary>
            public QueryConstraint<WellHead> Parent;

            ///<summary>
            /// Property to access instance of fluid associated with Source.
            /// The following columns are considered:
            /// SOFLUID
            /// </summary>
            public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;

            ///<summary>
            /// Property to access instance of fluid associated with Source.
            /// The following columns are considered:
            /// SOFLUID
            /// </summary>
            public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;

            ///<summary>
            /// Property to access instance of fluid associated with Source.
            /// The following columns are considered:
            /// SOFLUID
            /// </summary>
            public QueryConstraint<MFLFluid> AssociatedMFLFluid;

            ///<summary>
            /// Property to access the instance of fluid associated with Source.
            /// The following columns are considered:
            /// SOFLUID
            /// </summary>
            public QueryConstraint<Fluid> Fluids;

        } // END Description: FACADEACCESSOR CLASS QueryCriteria
    }// END Description: FACADEACCESSOR CLASS SourceAccessor

} // END Description: NUCLEUS NAMESPACE Velroren.Production.Engineering.Model.StandardDomain
