/*
 * Gives typed access to GISBookmark domain objects by forwarding to the generic Accessor base,
 * which does the actual querying and event handling. The constructor is private, so instances come
 * from the internal CreateInstance factory or from the base GetFacadeAccessor lookup, whose result
 * is cast to this type. Query calls pass a nested QueryCriteria through to the base, and
 * Materialize wraps each implementation object in a GISBookmark that keeps a reference to this
 * accessor. The three events only relay subscriptions to the base events.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Windows.Forms;
    using System.ServiceModel;
    using Newtonsoft.Json;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Common.Diagnostics;
    //======================================================================

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// Facade level accessor class for <see cref="GISBookmark"/> domain class.
    /// </summary>
    [Description("Facade accessor for GISBookmark")]
    [ExcludeFromCodeCoverage]
    public class GISBookmarkAccessor : Accessor<GISBookmark, IImplGISBookmark>
    {

        /// <summary>
        /// Occurs after a instance has been created.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            // The handler is stored by the base event, so subscribing here or on the base reaches
            // the same subscription; the same holds for Deleted and Changed.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Occurs after a instance has been deleted.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Occurs after a instance has been changed.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Hides the default implicit constructor.
        /// </summary>
        GISBookmarkAccessor(IDomainObjectHost host) : base(host)
        {
        } // .ctor

        /// <summary>
        /// Gets the sequence of domain classes derived from <see cref="GISBookmark"/>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[] { }; } }

        /// <summary>
        /// This is the only way to construct an instance outside this class, because the
        /// constructor is private; each call builds a new accessor and does not reuse one.
        /// </summary>
        internal static GISBookmarkAccessor CreateInstance(IDomainObjectHost host)
        {
            return (new GISBookmarkAccessor(host));
        }

        /// <summary>
        /// The new modifier hides the base method so callers get the typed accessor. If the base
        /// returns an accessor of another type for this host, the cast throws InvalidCastException.
        /// </summary>
        public new static GISBookmarkAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (GISBookmarkAccessor)Accessor<GISBookmark, IImplGISBookmark>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Inside this class, the QueryCriteria name resolves to the nested type below, so only
        /// GISBookmark criteria are accepted here. The base fills parameterBindings.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Passing this lets the resulting GISBookmark refer back to the accessor that created it.
        /// </summary>
        public override GISBookmark Materialize(IImplGISBookmark domainObjectImpl)
        {
            return new GISBookmark(this, domainObjectImpl);
        }

        /// <summary>
        /// This overload and the one taking propertyNames return whatever collection the base
        /// produces, unchanged.
        /// </summary>
        public ICollection<GISBookmark> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<GISBookmark> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Takes the same criteria type as Query, so one criteria object can be used both to count
        /// and to fetch.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {

            /// <summary>
            /// Every constraint field starts as null and is set by the caller. Because of the new
            /// modifier, like-named members of NamedItemAccessor.QueryCriteria are hidden rather
            /// than overridden, so code holding a base-typed reference reads the base members, not
            /// these.
            /// </summary>
            public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Crs = null;
            /// <summary>
            /// The four double constraints share one declaration and each has its own null
            /// initializer.
            /// </summary>
            public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> Maxx = null, Maxy = null, Minx = null, Miny = null;
            public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Model> Model = null;

        } // QueryCriteria

    } // class GISBookmarkAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
