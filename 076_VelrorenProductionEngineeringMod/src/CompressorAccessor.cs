/*
 * Handles persistence access for Compressor facades. It exposes the base accessor's events and
 * query operations with compressor-typed criteria, wraps implementation objects in facades, and
 * extends deletion so that a compressor's catalog data is removed before the compressor itself.
 * Deletion runs the reciprocating-specific step and then the generic compressor step. Each step
 * uses its own transaction and is skipped when the catalog data is not of its type. The compressor
 * then goes to the base Delete. Instances are built by CreateFacadeAccessor because the
 * constructor is private, and callers reach them through GetFacadeAccessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using AccessorType = Velroren.Production.Engineering.Model.StandardDomain.CompressorAccessor;
using FacadeType = Velroren.Production.Engineering.Model.StandardDomain.Compressor;
using ImplFacadeType = Velroren.Production.Engineering.Model.StandardDomain.IImplCompressor;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for Compressor")]
    [ExcludeFromCodeCoverage]
    public class CompressorAccessor : Accessor<FacadeType, ImplFacadeType>
    {
        /// <summary>
        /// Forwards subscriptions to the base accessor's Created event, so handlers attached here
        /// receive the base's notifications.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Deleted and Changed are redeclared with new but still forward to the base events, so
        /// handlers land in the same place whichever accessor type the caller holds.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : PumpAccessor.QueryCriteria
        {
            /// <summary>
            /// Route, HonourStonewallLimit and IsReciprocating add compressor-specific constraints
            /// to the inherited pump criteria.
            /// </summary>
            public QueryConstraint<PumpRoute> Route;

            public QueryConstraint<bool> HonourStonewallLimit;

            public QueryConstraint<bool> IsReciprocating;
        }

        /// <summary>
        /// Clears the catalog data first and only then deletes the compressor. If either catalog
        /// step throws, base.Delete is not reached and the compressor remains.
        /// </summary>
        public override bool Delete(Compressor compressor)
        {
            AccessorType.DeleteCompressorData(compressor);
            return base.Delete(compressor);
        }

        /// <summary>
        /// Static and public, so catalog cleanup can run without an accessor instance. The
        /// reciprocating-specific step runs before the generic one.
        /// </summary>
        public static void DeleteCompressorData(Compressor compressor)
        {
            DeleteCompressorSpecificData(compressor);
            DeleteGenericPumpCompressorData(compressor);
        }

        private static void DeleteCompressorSpecificData(Compressor compressor)
        {
            // The as-cast yields null both when CatalogData is null and when it is another type,
            // and either way this step has nothing to delete.
            ReciprocatingCompressorCatalogData catalogData = compressor.CatalogData as ReciprocatingCompressorCatalogData;
            if (catalogData == null)
            {
                return;
            }

            // The host comes from the service directory rather than from an accessor instance,
            // because the method is static.
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // The catalog object is locked in the transaction before its accessor deletes it,
                // and Commit is the last step. An exception from Delete leaves the using block
                // without committing.
                transaction.Lock(catalogData);
                ReciprocatingCompressorCatalogDataAccessor.GetFacadeAccessor(host).Delete(catalogData);
                transaction.Commit();
            }
        }

        private static void DeleteGenericPumpCompressorData(Compressor compressor)
        {
            // Same pattern as the reciprocating step, but for CompressorCatalogData, whose
            // accessor's Delete also removes the performance curve entries first.
            var catalogData = compressor.CatalogData as CompressorCatalogData;
            if (catalogData == null)
            {
                return;
            }

            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(catalogData);
                CompressorCatalogDataAccessor.GetFacadeAccessor(host).Delete(catalogData);
                transaction.Commit();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Validation of argument is OK in the method")]
        private CompressorAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Reports no immediate subtypes, returning a fresh empty array on every read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Validation of argument is done in the constructor")]
        internal static CompressorAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            return new CompressorAccessor(host);
        }

        public static new CompressorAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the base lookup returns an object for host
            // that is not a CompressorAccessor.
            return (CompressorAccessor) Accessor<FacadeType, ImplFacadeType>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// This and the Query and QueryCount members hide the base ones only to accept the
        /// compressor-specific QueryCriteria, and each forwards unchanged to the base.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Wraps an implementation object in a new Compressor facade bound to this accessor,
        /// building a new facade on every call.
        /// </summary>
        public override FacadeType Materialize(ImplFacadeType domainObjectImpl)
        {
            return new FacadeType(this, domainObjectImpl);
        }

        public new ICollection<FacadeType> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public new ICollection<FacadeType> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
