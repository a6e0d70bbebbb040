namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Common.Diagnostics;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Facade accessor for CatalogVersion
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for CatalogVersion")]
    public partial class CatalogVersionAccessor : Accessor<CatalogVersion, IImplCatalogVersion>
    {
        #region Events
        /// <summary>
        /// The event raised after objects of this class were created
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            // Handlers are stored on the base accessor's event, so subscribing here or through the
            // base reference is the same subscription and must be removed the same way.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were deleted
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were changed
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor is private so instances come only from CreateAccessor, keeping one
        /// creation path per host.
        /// </summary>
        private CatalogVersionAccessor(IDomainObjectHost host)
            : base(host)
        { /* do nothing more */  }
        #endregion

        #region Property ImmediateSubtypes
        /// <summary>
        /// The immediate subtypes of this type
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // An empty array states that CatalogVersion has no direct subtypes; a fresh array is
            // built on every read, so callers cannot alter a shared list.
            get { return new Type[] 
            	{ 
            	 };
            }
        }
        #endregion

        #region Accessor factory method + facade accessor retrieval
        /// <summary>
        /// Factory method to create domain object accessor
        /// </summary>
        internal static CatalogVersionAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CatalogVersionAccessor(host);
        }

        /// <summary>
        /// Return the domain object accessor associated with the specified host
        /// </summary>
        public static CatalogVersionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the accessor registered for this host under CatalogVersion was
            // built by CreateAccessor; any other Accessor subclass registered there makes this
            // throw InvalidCastException rather than return null.
            return (CatalogVersionAccessor)Accessor<CatalogVersion, IImplCatalogVersion>.GetFacadeAccessor(host);
        }
        #endregion

        #region Query methods
        /// <summary>
        /// Create select query for CatalogVersion based on specified criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast to AbstractQueryCriteria is needed so overload resolution picks the base
            // method; without it this call would bind back to this same overload and recurse until
            // the stack overflows.
            return this.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        /// <summary>
        /// Return the domain object facade instance associated with the specified domain object implementation instance.
        /// </summary>
        public override CatalogVersion Materialize(IImplCatalogVersion domainObjectImpl)
        {
            // A new facade is created on every call, so two calls with the same implementation
            // give two distinct wrapper objects; compare them through the implementation, not by
            // reference.
            return new CatalogVersion(this, domainObjectImpl);
        }

        /// <summary>
        /// Find all CatalogVersion objects matching the specified criteria.
        /// </summary>
        public ICollection<CatalogVersion> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The explicit cast routes the call to the base Query overload; dropping it makes this
            // method call itself endlessly.
            return Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Find all CatalogVersion objects matching the specified criteria.
        /// </summary>
        public ICollection<CatalogVersion> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Same rule as the two-argument overload: the cast selects the base method, so
            // removing it turns this into unbounded recursion.
            return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        /// <summary>
        /// Count all CatalogVersion objects matching the specified criteria.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast picks the base QueryCount; without it the call resolves to this method
            // again.
            return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// This is used as parameter to the Query methods, in order to restrict the
        /// results to instances of type CatalogVersion matching the specified constraints.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : AbstractQueryCriteria
        {
            /// <summary>
            /// Matching criteria for the Id property
            /// </summary>
            public QueryConstraint<int> Id;
            /// <summary>
            /// Matching criteria for the InsertUser property
            /// </summary>
            public QueryConstraint<string> InsertUser;
            /// <summary>
            /// Matching criteria for the InsertDate property
            /// </summary>
            public QueryConstraint<DateTime> InsertDate;
            /// <summary>
            /// Matching criteria for the UpdateUser property
            /// </summary>
            public QueryConstraint<string> UpdateUser;
            /// <summary>
            /// Matching criteria for the UpdateDate property
            /// </summary>
            public QueryConstraint<DateTime> UpdateDate;
            /// <summary>
            /// Matching criteria for the VersionNumber property
            /// </summary>
            public QueryConstraint<int> VersionNumber;
            /// <summary>
            /// Matching criteria for the Comments property
            /// </summary>
            public QueryConstraint<string> Comments;
            /// <summary>
            /// Matching criteria for the BlobData property
            /// </summary>
            public QueryConstraint<System.IO.Stream> BlobData;
            /// <summary>
            /// Matching criteria for the CatalogEntry property
            /// </summary>
            public QueryConstraint<GlobalCatalog> CatalogEntry;
        }
        #endregion
    }


    /// <summary>
    /// Facade accessor for CheckValve
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for CheckValve")]
    public partial class CheckValveAccessor : Accessor<CheckValve, IImplCheckValve>
    {
        #region Events
        /// <summary>
        /// The event raised after objects of this class were created
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were deleted
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were changed
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors
        private CheckValveAccessor(IDomainObjectHost host)
            : base(host)
        { /* do nothing more */  }
        #endregion

        #region Property ImmediateSubtypes
        /// <summary>
        /// The immediate subtypes of this type
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // No direct subtypes of CheckValve are declared; the array is rebuilt per read.
            get { return new Type[] 
            	{ 
            	 };
            }
        }
        #endregion

        #region Accessor factory method + facade accessor retrieval
        /// <summary>
        /// Factory method to create domain object accessor
        /// </summary>
        internal static CheckValveAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CheckValveAccessor(host);
        }

        /// <summary>
        /// Return the domain object accessor associated with the specified host
        /// </summary>
        public static CheckValveAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the accessor registered for this host under CheckValve is a
            // CheckValveAccessor; a different registration fails with InvalidCastException.
            return (CheckValveAccessor)Accessor<CheckValve, IImplCheckValve>.GetFacadeAccessor(host);
        }
        #endregion

        #region Query methods
        /// <summary>
        /// Create select query for CheckValve based on specified criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast forces binding to the base GetQuery; without it this overload would call
            // itself and overflow the stack.
            return this.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        /// <summary>
        /// Return the domain object facade instance associated with the specified domain object implementation instance.
        /// </summary>
        public override CheckValve Materialize(IImplCheckValve domainObjectImpl)
        {
            // Each call wraps the implementation in a new CheckValve, so facade identity is not
            // preserved between calls.
            return new CheckValve(this, domainObjectImpl);
        }

        /// <summary>
        /// Find all CheckValve objects matching the specified criteria.
        /// </summary>
        public ICollection<CheckValve> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast selects the base Query overload and prevents self-recursion.
            return Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Find all CheckValve objects matching the specified criteria.
        /// </summary>
        public ICollection<CheckValve> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Without the cast this resolves to the same overload and recurses.
            return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        /// <summary>
        /// Count all CheckValve objects matching the specified criteria.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast selects the base QueryCount rather than this method.
            return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// This is used as parameter to the Query methods, in order to restrict the
        /// results to instances of type CheckValve matching the specified constraints.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Matching criteria for the CheckValveSetting property
            /// </summary>
            public QueryConstraint<CheckValveOptions> CheckValveSetting;
        }
        #endregion
    }


    /// <summary>
    /// Facade accessor for CoatingHeatTransfer
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for CoatingHeatTransfer")]
    public class CoatingHeatTransferAccessor : Accessor<CoatingHeatTransfer, IImplCoatingHeatTransfer>
    {
        #region Events
        /// <summary>
        /// The event raised after objects of this class were created
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were deleted
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were changed
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors
        private CoatingHeatTransferAccessor(IDomainObjectHost host)
            : base(host)
        { /* do nothing more */  }
        #endregion

        #region Property ImmediateSubtypes
        /// <summary>
        /// The immediate subtypes of this type
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // No direct subtypes of CoatingHeatTransfer are declared; a new empty array is
            // returned each time.
            get { return new Type[] 
            	{ 
            	 };
            }
        }
        #endregion

        #region Accessor factory method + facade accessor retrieval
        /// <summary>
        /// Factory method to create domain object accessor
        /// </summary>
        internal static CoatingHeatTransferAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CoatingHeatTransferAccessor(host);
        }

        /// <summary>
        /// Return the domain object accessor associated with the specified host
        /// </summary>
        public static CoatingHeatTransferAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast relies on the host registering a CoatingHeatTransferAccessor for this type;
            // otherwise it throws InvalidCastException.
            return (CoatingHeatTransferAccessor)Accessor<CoatingHeatTransfer, IImplCoatingHeatTransfer>.GetFacadeAccessor(host);
        }
        #endregion

        #region Query methods
        /// <summary>
        /// Create select query for CoatingHeatTransfer based on specified criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast makes the call bind to the base GetQuery; removing it causes infinite
            // recursion.
            return this.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        /// <summary>
        /// Return the domain object facade instance associated with the specified domain object implementation instance.
        /// </summary>
        public override CoatingHeatTransfer Materialize(IImplCoatingHeatTransfer domainObjectImpl)
        {
            // A fresh facade is built per call, so equal implementations do not yield the same
            // facade reference.
            return new CoatingHeatTransfer(this, domainObjectImpl);
        }

        /// <summary>
        /// Find all CoatingHeatTransfer objects matching the specified criteria.
        /// </summary>
        public ICollection<CoatingHeatTransfer> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast routes to the base Query; without it this overload calls itself.
            return Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Find all CoatingHeatTransfer objects matching the specified criteria.
        /// </summary>
        public ICollection<CoatingHeatTransfer> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The cast is what keeps this from calling itself.
            return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        /// <summary>
        /// Count all CoatingHeatTransfer objects matching the specified criteria.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast selects the base QueryCount overload.
            return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// This is used as parameter to the Query methods, in order to restrict the
        /// results to instances of type CoatingHeatTransfer matching the specified constraints.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Matching criteria for the Description property
            /// </summary>
            public QueryConstraint<string> Description;
            /// <summary>
            /// Matching criteria for the ThermalConductivity property
            /// </summary>
            public QueryConstraint<double> ThermalConductivity;
            /// <summary>
            /// Matching criteria for the Thickness property
            /// </summary>
            public QueryConstraint<double> Thickness;
            /// <summary>
            /// Matching criteria for the PipeHeatTransfer property
            /// </summary>
            public QueryConstraint<PipeHeatTransfer> PipeHeatTransfer;
        }
        #endregion
    }


    /// <summary>
    /// Facade accessor for Comment
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Comment")]
    public class CommentAccessor : Accessor<Comment, IImplComment>
    {
        #region Events
        /// <summary>
        /// The event raised after objects of this class were created
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were deleted
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// The event raised after objects of this class were changed
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors
        private CommentAccessor(IDomainObjectHost host)
            : base(host)
        { /* do nothing more */  }
        #endregion

        #region Property ImmediateSubtypes
        /// <summary>
        /// The immediate subtypes of this type
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // No direct subtypes of Comment are declared; the empty array is rebuilt on each read.
            get { return new Type[] 
            	{ 
            	 };
            }
        }
        #endregion

        #region Accessor factory method + facade accessor retrieval
        /// <summary>
        /// Factory method to create domain object accessor
        /// </summary>
        internal static CommentAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CommentAccessor(host);
        }

        /// <summary>
        /// Return the domain object accessor associated with the specified host
        /// </summary>
        public static CommentAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast relies on the host registering a CommentAccessor for Comment; any other
            // accessor there throws InvalidCastException.
            return (CommentAccessor)Accessor<Comment, IImplComment>.GetFacadeAccessor(host);
        }
        #endregion

        #region Query methods
        /// <summary>
        /// Create select query for Comment based on specified criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast binds to the base GetQuery; without it this overload recurses until the
            // stack overflows.
            return this.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        /// <summary>
        /// Return the domain object facade instance associated with the specified domain object implementation instance.
        /// </summary>
        public override Comment Materialize(IImplComment domainObjectImpl)
        {
            // Each call creates a new Comment wrapper, so repeated calls give distinct objects.
            return new Comment(this, domainObjectImpl);
        }

        /// <summary>
        /// Find all Comment objects matching the specified criteria.
        /// </summary>
        public ICollection<Comment> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast chooses the base Query overload over this one.
            return Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Find all Comment objects matching the specified criteria.
        /// </summary>
        public ICollection<Comment> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Removing the cast makes this overload call itself.
            return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        /// <summary>
        /// Count all Comment objects matching the specified criteria.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The cast selects the base QueryCount and avoids self-recursion.
            return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// This is used as parameter to the Query methods, in order to restrict the
        /// results to instances of type Comment matching the specified constraints.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Matching criteria for the Content property
            /// </summary>
            public QueryConstraint<string> Content;
            /// <summary>
            /// Matching criteria for the FontName property
            /// </summary>
            public QueryConstraint<string> FontName;
            /// <summary>
            /// Matching criteria for the FontSize property
            /// </summary>
            public QueryConstraint<double> FontSize;
            /// <summary>
            /// Matching criteria for the FontColor property
            /// </summary>
            public QueryConstraint<int> FontColor;
            /// <summary>
            /// Matching criteria for the BackgroundColor property
            /// </summary>
            public QueryConstraint<int> BackgroundColor;
            /// <summary>
            /// Matching criteria for the CharactersPerLine property
            /// </summary>
            public QueryConstraint<int> CharactersPerLine;
        }
        #endregion
    }
}
